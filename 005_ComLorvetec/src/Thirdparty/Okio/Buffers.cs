/*
 * Exposes a Java buffer class to .NET on Android by passing every call across JNI in both
 * directions. A managed call such as ReadInt looks up the Java method by its name-and-descriptor
 * string in the shared static _members, invokes it on this object's handle, and turns the JNI
 * result into a managed value. A Java call reaches managed code when a Register attribute names a
 * Get…Handler: that handler caches a delegate to a static n_ method, which maps the raw this
 * pointer back to its managed peer and calls the public virtual method, so a managed subclass
 * override runs. References cross as local JNI references: results are taken with
 * TransferLocalRef, and handles returned to Java are made by NewArray, NewString or
 * ToLocalJniHandle. _members, the cb_ caches and the Register strings must all name the same Java
 * methods and descriptors, or the lookup fails on the first call.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Thirdparty.Okio
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']"
	[global::Android.Runtime.Register ("com/lorvetec/thirdparty/okio/Buffers", DoNotGenerateAcw=true)]
	public class Buffers : global::Java.Lang.Object, global::Java.Lang.ICloneable {
		/// <summary>
		/// Binds the Java class com/lorvetec/thirdparty/okio/Buffers. Calls from .NET go to Java
		/// through _members, and calls from Java into a managed subclass come in through the n_
		/// methods. Each cb_ field caches one delegate, so later lookups of the same method reuse
		/// it rather than allocate another.
		/// </summary>
		static Delegate cb_clear;
#pragma warning disable 0169
		/// <summary>
		/// Reached by name through the third argument of the Register attribute on Clear, and used
		/// only when Java methods are bound for a managed subclass. Each call returns the one
		/// cached delegate, so the binding cost is paid once per method for the process.
		/// </summary>
		static Delegate GetClearHandler ()
		{
			// The check and the store are not locked. Two threads racing here may each build a
			// delegate, and the later store wins, but both delegates wrap the same n_Clear, so
			// callers see no difference.
			if (cb_clear == null)
				cb_clear = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Clear);
			// JNINativeWrapper.CreateDelegate wraps n_Clear so that a managed exception thrown by
			// an override is passed to Java as a pending exception rather than unwinding through
			// the native JNI frame.
			return cb_clear;
		}
		static void n_Clear (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this pointer belongs to the JNI call frame and is only
			// borrowed. GetObject returns the managed peer already registered for that Java
			// object, or builds one through the protected (IntPtr, JniHandleOwnership)
			// constructor.
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch, so a subclass override of Clear runs here; the base Clear would go
			// back to Java through _members.
			__this.Clear ();
		}
#pragma warning restore 0169

		static Delegate cb_close;
#pragma warning disable 0169
		static Delegate GetCloseHandler ()
		{
			if (cb_close == null)
				cb_close = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Close);
			return cb_close;
		}
		static void n_Close (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Close is dispatched the same way as Clear. Any work it does comes from the managed
			// override or, through the base method, from the Java Close.
			__this.Close ();
		}
#pragma warning restore 0169

		static Delegate cb_completeSegmentByteCount;
#pragma warning disable 0169
		static Delegate GetCompleteSegmentByteCountHandler ()
		{
			if (cb_completeSegmentByteCount == null)
				cb_completeSegmentByteCount = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_CompleteSegmentByteCount);
			return cb_completeSegmentByteCount;
		}
		static long n_CompleteSegmentByteCount (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The long goes back to Java unchanged, so the full 64-bit range is preserved in both
			// directions.
			return __this.CompleteSegmentByteCount ();
		}
#pragma warning restore 0169

		static Delegate cb_exhausted;
#pragma warning disable 0169
		static Delegate GetExhaustedHandler ()
		{
			if (cb_exhausted == null)
				cb_exhausted = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_Exhausted);
			return cb_exhausted;
		}
		static bool n_Exhausted (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Exhausted ();
		}
#pragma warning restore 0169

		static Delegate cb_flush;
#pragma warning disable 0169
		static Delegate GetFlushHandler ()
		{
			if (cb_flush == null)
				cb_flush = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Flush);
			return cb_flush;
		}
		static void n_Flush (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Flush has no arguments and no result, so only the this pointer has to be resolved
			// before the call.
			__this.Flush ();
		}
#pragma warning restore 0169

		static Delegate cb_getByte_J;
#pragma warning disable 0169
		static Delegate GetGetByte_JHandler ()
		{
			if (cb_getByte_J == null)
				cb_getByte_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_B) n_GetByte_J);
			return cb_getByte_J;
		}
		static sbyte n_GetByte_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// p0 is forwarded as is. Any check on its range is left to the managed override or to
			// the Java method it calls.
			return __this.GetByte (p0);
		}
#pragma warning restore 0169

		static Delegate cb_indexOf_B;
#pragma warning disable 0169
		static Delegate GetIndexOf_BHandler ()
		{
			if (cb_indexOf_B == null)
				cb_indexOf_B = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPB_J) n_IndexOf_B);
			return cb_indexOf_B;
		}
		static long n_IndexOf_B (IntPtr jnienv, IntPtr native__this, sbyte p0)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IndexOf (p0);
		}
#pragma warning restore 0169

		static Delegate cb_indexOf_BJ;
#pragma warning disable 0169
		static Delegate GetIndexOf_BJHandler ()
		{
			if (cb_indexOf_BJ == null)
				cb_indexOf_BJ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPBJ_J) n_IndexOf_BJ);
			return cb_indexOf_BJ;
		}
		static long n_IndexOf_BJ (IntPtr jnienv, IntPtr native__this, sbyte p0, long p1)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The sbyte and long keep the descriptor order, so p0 is the byte and p1 the long.
			return __this.IndexOf (p0, p1);
		}
#pragma warning restore 0169

		static Delegate cb_inputStream;
#pragma warning disable 0169
		static Delegate GetInputStreamHandler ()
		{
			if (cb_inputStream == null)
				cb_inputStream = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_InputStream);
			return cb_inputStream;
		}
		static IntPtr n_InputStream (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The override returns a System.IO.Stream. InputStreamAdapter.ToLocalJniHandle hands
			// Java an InputStream reference that reads from that stream, as a local reference for
			// Java to take over as the return value.
			return InputStreamAdapter.ToLocalJniHandle (__this.InputStream ());
		}
#pragma warning restore 0169

		static Delegate cb_outputStream;
#pragma warning disable 0169
		static Delegate GetOutputStreamHandler ()
		{
			if (cb_outputStream == null)
				cb_outputStream = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_OutputStream);
			return cb_outputStream;
		}
		static IntPtr n_OutputStream (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This is the mirror of n_InputStream: the managed stream is adapted to a Java
			// OutputStream, so Java's writes go into the override's stream.
			return OutputStreamAdapter.ToLocalJniHandle (__this.OutputStream ());
		}
#pragma warning restore 0169

		static Delegate cb_readByte;
#pragma warning disable 0169
		static Delegate GetReadByteHandler ()
		{
			if (cb_readByte == null)
				cb_readByte = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_B) n_ReadByte);
			return cb_readByte;
		}
		static sbyte n_ReadByte (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The sbyte from the override keeps its sign on the way back; for example a managed -1
			// becomes Java byte -1.
			return __this.ReadByte ();
		}
#pragma warning restore 0169

		static Delegate cb_readByteArray;
#pragma warning disable 0169
		static Delegate GetReadByteArrayHandler ()
		{
			if (cb_readByteArray == null)
				cb_readByteArray = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ReadByteArray);
			return cb_readByteArray;
		}
		static IntPtr n_ReadByteArray (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray creates a new Java byte[] holding the returned bytes and passes it
			// back as a local reference. The managed array itself never reaches Java.
			return JNIEnv.NewArray (__this.ReadByteArray ());
		}
#pragma warning restore 0169

		static Delegate cb_readByteArray_J;
#pragma warning disable 0169
		static Delegate GetReadByteArray_JHandler ()
		{
			if (cb_readByteArray_J == null)
				cb_readByteArray_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_ReadByteArray_J);
			return cb_readByteArray_J;
		}
		static IntPtr n_ReadByteArray_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// This overload differs from n_ReadByteArray only in the long p0 it forwards to
			// ReadByteArray(long).
			return JNIEnv.NewArray (__this.ReadByteArray (p0));
		}
#pragma warning restore 0169

		static Delegate cb_readByteString;
#pragma warning disable 0169
		static Delegate GetReadByteStringHandler ()
		{
			if (cb_readByteString == null)
				cb_readByteString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ReadByteString);
			return cb_readByteString;
		}
		static IntPtr n_ReadByteString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ReadByteString returns a Java-backed object. ToLocalJniHandle gives Java a fresh
			// local reference to the peer object rather than the wrapper's own reference, which
			// stays owned by the wrapper.
			return JNIEnv.ToLocalJniHandle (__this.ReadByteString ());
		}
#pragma warning restore 0169

		static Delegate cb_readByteString_J;
#pragma warning disable 0169
		static Delegate GetReadByteString_JHandler ()
		{
			if (cb_readByteString_J == null)
				cb_readByteString_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_ReadByteString_J);
			return cb_readByteString_J;
		}
		static IntPtr n_ReadByteString_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ReadByteString (p0));
		}
#pragma warning restore 0169

		static Delegate cb_readInt;
#pragma warning disable 0169
		static Delegate GetReadIntHandler ()
		{
			if (cb_readInt == null)
				cb_readInt = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ReadInt);
			return cb_readInt;
		}
		static int n_ReadInt (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Int, long and short values cross as plain JNI primitives. The ReadInt/ReadIntLe
			// pairs share a descriptor shape (PP_I) and differ only in the Java method each __id
			// names.
			return __this.ReadInt ();
		}
#pragma warning restore 0169

		static Delegate cb_readIntLe;
#pragma warning disable 0169
		static Delegate GetReadIntLeHandler ()
		{
			if (cb_readIntLe == null)
				cb_readIntLe = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ReadIntLe);
			return cb_readIntLe;
		}
		static int n_ReadIntLe (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ReadIntLe ();
		}
#pragma warning restore 0169

		static Delegate cb_readLong;
#pragma warning disable 0169
		static Delegate GetReadLongHandler ()
		{
			if (cb_readLong == null)
				cb_readLong = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_ReadLong);
			return cb_readLong;
		}
		static long n_ReadLong (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ReadLong ();
		}
#pragma warning restore 0169

		static Delegate cb_readLongLe;
#pragma warning disable 0169
		static Delegate GetReadLongLeHandler ()
		{
			if (cb_readLongLe == null)
				cb_readLongLe = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_ReadLongLe);
			return cb_readLongLe;
		}
		static long n_ReadLongLe (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ReadLongLe ();
		}
#pragma warning restore 0169

		static Delegate cb_readShort;
#pragma warning disable 0169
		static Delegate GetReadShortHandler ()
		{
			if (cb_readShort == null)
				cb_readShort = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_S) n_ReadShort);
			return cb_readShort;
		}
		static short n_ReadShort (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ReadShort ();
		}
#pragma warning restore 0169

		static Delegate cb_readShortLe;
#pragma warning disable 0169
		static Delegate GetReadShortLeHandler ()
		{
			if (cb_readShortLe == null)
				cb_readShortLe = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_S) n_ReadShortLe);
			return cb_readShortLe;
		}
		static short n_ReadShortLe (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ReadShortLe ();
		}
#pragma warning restore 0169

		static Delegate cb_readString_Ljava_nio_charset_Charset_;
#pragma warning disable 0169
		static Delegate GetReadString_Ljava_nio_charset_Charset_Handler ()
		{
			if (cb_readString_Ljava_nio_charset_Charset_ == null)
				cb_readString_Ljava_nio_charset_Charset_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_ReadString_Ljava_nio_charset_Charset_);
			return cb_readString_Ljava_nio_charset_Charset_;
		}
		static IntPtr n_ReadString_Ljava_nio_charset_Charset_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The charset argument is also a borrowed frame reference, so DoNotTransfer again.
			// This overload of GetObject takes no jnienv and resolves the handle to a
			// Java.Nio.Charset.Charset wrapper.
			global::Java.Nio.Charset.Charset p0 = global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (native_p0, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewString builds a Java String from the managed result so Java receives a
			// java.lang.String reference.
			return JNIEnv.NewString (__this.ReadString (p0));
		}
#pragma warning restore 0169

		static Delegate cb_readString_JLjava_nio_charset_Charset_;
#pragma warning disable 0169
		static Delegate GetReadString_JLjava_nio_charset_Charset_Handler ()
		{
			if (cb_readString_JLjava_nio_charset_Charset_ == null)
				cb_readString_JLjava_nio_charset_Charset_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJL_L) n_ReadString_JLjava_nio_charset_Charset_);
			return cb_readString_JLjava_nio_charset_Charset_;
		}
		/// <summary>
		/// The argument order, long then charset, matches the descriptor
		/// (JLjava/nio/charset/Charset;)Ljava/lang/String; that the Register attribute on
		/// ReadString(long, Charset) declares.
		/// </summary>
		static IntPtr n_ReadString_JLjava_nio_charset_Charset_ (IntPtr jnienv, IntPtr native__this, long p0, IntPtr native_p1)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Java.Nio.Charset.Charset p1 = global::Java.Lang.Object.GetObject<global::Java.Nio.Charset.Charset> (native_p1, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ReadString (p0, p1));
		}
#pragma warning restore 0169

		static Delegate cb_readUtf8;
#pragma warning disable 0169
		static Delegate GetReadUtf8Handler ()
		{
			if (cb_readUtf8 == null)
				cb_readUtf8 = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ReadUtf8);
			return cb_readUtf8;
		}
		static IntPtr n_ReadUtf8 (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Every string-returning callback (ReadUtf8, ReadUtf8Line, ReadUtf8LineStrict) follows
			// the same route: call the override, then convert its string with NewString.
			return JNIEnv.NewString (__this.ReadUtf8 ());
		}
#pragma warning restore 0169

		static Delegate cb_readUtf8_J;
#pragma warning disable 0169
		static Delegate GetReadUtf8_JHandler ()
		{
			if (cb_readUtf8_J == null)
				cb_readUtf8_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_L) n_ReadUtf8_J);
			return cb_readUtf8_J;
		}
		static IntPtr n_ReadUtf8_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ReadUtf8 (p0));
		}
#pragma warning restore 0169

		static Delegate cb_readUtf8Line;
#pragma warning disable 0169
		static Delegate GetReadUtf8LineHandler ()
		{
			if (cb_readUtf8Line == null)
				cb_readUtf8Line = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ReadUtf8Line);
			return cb_readUtf8Line;
		}
		static IntPtr n_ReadUtf8Line (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ReadUtf8Line ());
		}
#pragma warning restore 0169

		static Delegate cb_readUtf8LineStrict;
#pragma warning disable 0169
		static Delegate GetReadUtf8LineStrictHandler ()
		{
			if (cb_readUtf8LineStrict == null)
				cb_readUtf8LineStrict = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_ReadUtf8LineStrict);
			return cb_readUtf8LineStrict;
		}
		static IntPtr n_ReadUtf8LineStrict (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ReadUtf8LineStrict ());
		}
#pragma warning restore 0169

		static Delegate cb_require_J;
#pragma warning disable 0169
		static Delegate GetRequire_JHandler ()
		{
			if (cb_require_J == null)
				cb_require_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_Require_J);
			return cb_require_J;
		}
		static void n_Require_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Require returns nothing. An exception thrown by the override is surfaced to Java by
			// the wrapper built in CreateDelegate.
			__this.Require (p0);
		}
#pragma warning restore 0169

		static Delegate cb_size;
#pragma warning disable 0169
		static Delegate GetSizeHandler ()
		{
			if (cb_size == null)
				cb_size = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_Size);
			return cb_size;
		}
		static long n_Size (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Size passes the Java long straight back.
			return __this.Size ();
		}
#pragma warning restore 0169

		static Delegate cb_skip_J;
#pragma warning disable 0169
		static Delegate GetSkip_JHandler ()
		{
			if (cb_skip_J == null)
				cb_skip_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_Skip_J);
			return cb_skip_J;
		}
		static void n_Skip_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Skip forwards p0 without inspecting it.
			__this.Skip (p0);
		}
#pragma warning restore 0169

		static Delegate cb_timeout;
#pragma warning disable 0169
		static Delegate GetTimeoutHandler ()
		{
			if (cb_timeout == null)
				cb_timeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_Timeout);
			return cb_timeout;
		}
		static IntPtr n_Timeout (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Thirdparty.Okio.Buffers __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Buffers> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Timeout returns a Java-backed wrapper, so as in n_ReadByteString Java gets a new
			// local reference rather than the wrapper's own handle.
			return JNIEnv.ToLocalJniHandle (__this.Timeout ());
		}
#pragma warning restore 0169

		/// <summary>
		/// The new modifier hides the inherited class_ref, so code that names this class reaches
		/// the JNI class handle for Buffers rather than for java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The handle is the jclass that _members resolves from the class name, the same
				// one ThresholdClass returns.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is intentionally consistent with generated Android.Runtime.IJavaPeerable code")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// The base Java.Lang.Object uses this to find the member cache. Returning this class's
			// _members keeps base-class operations on the Buffers Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is intentionally consistent with generated Android.Runtime.IJavaPeerable code")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType this marks Buffers as the boundary between Java-declared
			// and managed-subclass behaviour when the runtime chooses between virtual and
			// non-virtual Java calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Style", "IDE1006:Naming Styles", Justification = "Naming is intentionally consistent with generated Android.Runtime.IJavaPeerable code")]
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			// ManagedPeerType is typeof(Buffers), the type passed to the XAPeerMembers constructor
			// below.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// The JNI class name must match the Java class exactly. Class and method IDs are resolved
		/// lazily and cached under each __id string, so a wrong name or descriptor shows up as a
		/// failure on the first call that uses it, not when the type loads.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/lorvetec/thirdparty/okio/Buffers", typeof (Buffers));

		/// <summary>
		/// The runtime calls this constructor when it wraps an existing Java object, for example
		/// from GetObject in the n_ methods. transfer says whether the wrapper takes ownership of
		/// javaReference or only borrows it.
		/// </summary>
		protected Buffers (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/constructor[@name='Buffers' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe Buffers () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Handle is already set when the runtime is attaching this managed object to a Java
			// instance that already exists. Creating another Java object at that point would leave
			// the managed peer pointing at a second, unrelated instance.
			if (Handle != IntPtr.Zero)
				return;

			const string __id = "()V";
			// GetType() rather than typeof(Buffers): for a managed subclass, the Java object
			// created is the subclass's own Java counterpart, so Java-side virtual calls route
			// back to managed overrides. The null argument list matches the ()V descriptor.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
			// TransferLocalRef lets the wrapper take over the local reference from construction
			// and manage it itself. The handle must be set before FinishCreateInstance, which
			// receives this and works through its handle.
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='clear' and count(parameter)=0]"
		[Register ("clear", "()V", "GetClearHandler")]
		public virtual unsafe void Clear ()
		{
			// The __id format is the Java method name, a dot, then the JNI descriptor. It must
			// agree with the Register attribute above, because _members uses it as the cache key
			// and the lookup signature.
			const string __id = "clear.()V";
			// If this is an instance of a managed subclass that overrides Clear, the call is made
			// non-virtually on the Java class. A base.Clear() in the override therefore reaches
			// Java's implementation instead of looping back through n_Clear.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='close' and count(parameter)=0]"
		[Register ("close", "()V", "GetCloseHandler")]
		public virtual unsafe void Close ()
		{
			const string __id = "close.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='completeSegmentByteCount' and count(parameter)=0]"
		[Register ("completeSegmentByteCount", "()J", "GetCompleteSegmentByteCountHandler")]
		public virtual unsafe long CompleteSegmentByteCount ()
		{
			const string __id = "completeSegmentByteCount.()J";
			// No parameters, so null is passed instead of an argument buffer, and the jlong result
			// is returned as is.
			return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='exhausted' and count(parameter)=0]"
		[Register ("exhausted", "()Z", "GetExhaustedHandler")]
		public virtual unsafe bool Exhausted ()
		{
			const string __id = "exhausted.()Z";
			// InvokeVirtualBooleanMethod converts the JNI boolean to a C# bool.
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='flush' and count(parameter)=0]"
		[Register ("flush", "()V", "GetFlushHandler")]
		public virtual unsafe void Flush ()
		{
			const string __id = "flush.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='getByte' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("getByte", "(J)B", "GetGetByte_JHandler")]
		public virtual unsafe sbyte GetByte (long p0)
		{
			const string __id = "getByte.(J)B";
			// stackalloc puts the argument slot on this method's stack frame, so it needs no heap
			// allocation and lasts only for this call; this is why the method is unsafe.
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The result keeps Java's signed byte range of -128 to 127, so a stored byte with all
			// bits set comes back as -1 and not 255.
			return _members.InstanceMethods.InvokeVirtualSByteMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='indexOf' and count(parameter)=1 and parameter[1][@type='byte']]"
		[Register ("indexOf", "(B)J", "GetIndexOf_BHandler")]
		public virtual unsafe long IndexOf (sbyte p0)
		{
			const string __id = "indexOf.(B)J";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Only the byte value is passed; with this descriptor the Java method receives no
			// offset.
			return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='indexOf' and count(parameter)=2 and parameter[1][@type='byte'] and parameter[2][@type='long']]"
		[Register ("indexOf", "(BJ)J", "GetIndexOf_BJHandler")]
		public virtual unsafe long IndexOf (sbyte p0, long p1)
		{
			const string __id = "indexOf.(BJ)J";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			// Slot order has to follow the descriptor (BJ)J: the sbyte in slot 0 and the long in
			// slot 1. Swapping them would pass mismatched JNI values.
			__args [1] = new JniArgumentValue (p1);
			return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='inputStream' and count(parameter)=0]"
		[Register ("inputStream", "()Ljava/io/InputStream;", "GetInputStreamHandler")]
		public virtual unsafe global::System.IO.Stream InputStream ()
		{
			const string __id = "inputStream.()Ljava/io/InputStream;";
			// InvokeVirtualObjectMethod returns a local reference.
			// InputStreamInvoker.FromJniHandle takes ownership of it with TransferLocalRef and
			// presents the Java InputStream as a System.IO.Stream.
			return Android.Runtime.InputStreamInvoker.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='outputStream' and count(parameter)=0]"
		[Register ("outputStream", "()Ljava/io/OutputStream;", "GetOutputStreamHandler")]
		public virtual unsafe global::System.IO.Stream OutputStream ()
		{
			const string __id = "outputStream.()Ljava/io/OutputStream;";
			// This is the same as InputStream, except OutputStreamInvoker presents the returned
			// Java OutputStream as a writable System.IO.Stream.
			return Android.Runtime.OutputStreamInvoker.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readByte' and count(parameter)=0]"
		[Register ("readByte", "()B", "GetReadByteHandler")]
		public virtual unsafe sbyte ReadByte ()
		{
			const string __id = "readByte.()B";
			// This is the single-byte read. The sign rules are those described for GetByte.
			return _members.InstanceMethods.InvokeVirtualSByteMethod (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readByteArray' and count(parameter)=0]"
		[Register ("readByteArray", "()[B", "GetReadByteArrayHandler")]
		public virtual unsafe byte[] ReadByteArray ()
		{
			const string __id = "readByteArray.()[B";
			// GetArray copies the Java byte[] into a new managed array and releases the local
			// reference. The cast is needed because GetArray returns Array. Because the element
			// type is byte, a Java byte of -1 appears here as 255, unlike ReadByte.
			return (byte[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readByteArray' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("readByteArray", "(J)[B", "GetReadByteArray_JHandler")]
		public virtual unsafe byte[] ReadByteArray (long p0)
		{
			const string __id = "readByteArray.(J)[B";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The long p0 is passed through unchanged to readByteArray(J). Its meaning and any
			// limit on it are decided on the Java side.
			return (byte[]) JNIEnv.GetArray (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef, typeof (byte));
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readByteString' and count(parameter)=0]"
		[Register ("readByteString", "()Lcom/lorvetec/thirdparty/okio/ByteString;", "GetReadByteStringHandler")]
		public virtual unsafe global::Com.Lorvetec.Thirdparty.Okio.ByteString ReadByteString ()
		{
			const string __id = "readByteString.()Lcom/lorvetec/thirdparty/okio/ByteString;";
			// TransferLocalRef hands the returned local reference to GetObject, which yields the
			// ByteString wrapper for that Java object.
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.ByteString> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readByteString' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("readByteString", "(J)Lcom/lorvetec/thirdparty/okio/ByteString;", "GetReadByteString_JHandler")]
		public virtual unsafe global::Com.Lorvetec.Thirdparty.Okio.ByteString ReadByteString (long p0)
		{
			const string __id = "readByteString.(J)Lcom/lorvetec/thirdparty/okio/ByteString;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// This overload adds a single long argument; the result is converted exactly as in the
			// no-argument ReadByteString.
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.ByteString> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readInt' and count(parameter)=0]"
		[Register ("readInt", "()I", "GetReadIntHandler")]
		public virtual unsafe int ReadInt ()
		{
			const string __id = "readInt.()I";
			// InvokeVirtualInt32Method returns the Java int as a C# int with no reinterpretation.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readIntLe' and count(parameter)=0]"
		[Register ("readIntLe", "()I", "GetReadIntLeHandler")]
		public virtual unsafe int ReadIntLe ()
		{
			const string __id = "readIntLe.()I";
			// This has the same JNI shape as ReadInt; only the Java method named in __id differs.
			return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readLong' and count(parameter)=0]"
		[Register ("readLong", "()J", "GetReadLongHandler")]
		public virtual unsafe long ReadLong ()
		{
			const string __id = "readLong.()J";
			// The Java long maps one to one onto C# long.
			return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readLongLe' and count(parameter)=0]"
		[Register ("readLongLe", "()J", "GetReadLongLeHandler")]
		public virtual unsafe long ReadLongLe ()
		{
			const string __id = "readLongLe.()J";
			return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readShort' and count(parameter)=0]"
		[Register ("readShort", "()S", "GetReadShortHandler")]
		public virtual unsafe short ReadShort ()
		{
			const string __id = "readShort.()S";
			// InvokeVirtualInt16Method returns the Java short as a C# short, which is signed on
			// both sides.
			return _members.InstanceMethods.InvokeVirtualInt16Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readShortLe' and count(parameter)=0]"
		[Register ("readShortLe", "()S", "GetReadShortLeHandler")]
		public virtual unsafe short ReadShortLe ()
		{
			const string __id = "readShortLe.()S";
			return _members.InstanceMethods.InvokeVirtualInt16Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readString' and count(parameter)=1 and parameter[1][@type='java.nio.charset.Charset']]"
		[Register ("readString", "(Ljava/nio/charset/Charset;)Ljava/lang/String;", "GetReadString_Ljava_nio_charset_Charset_Handler")]
		public virtual unsafe string ReadString (global::Java.Nio.Charset.Charset p0)
		{
			const string __id = "readString.(Ljava/nio/charset/Charset;)Ljava/lang/String;";
			try {
				var __args = stackalloc JniArgumentValue [1];
				// A null charset becomes IntPtr.Zero, which Java sees as null. How the Java method
				// treats null is up to that method.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// __rm holds the returned local reference until GetString consumes it on the next
				// line.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// GetString builds a managed string from the Java String and releases the local
				// reference because ownership is transferred.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The raw handle in __args is not a managed reference. KeepAlive keeps p0
				// reachable until the Java call returns, so its wrapper cannot be finalized and
				// its handle released while Java is still using it.
				GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readString' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='java.nio.charset.Charset']]"
		[Register ("readString", "(JLjava/nio/charset/Charset;)Ljava/lang/String;", "GetReadString_JLjava_nio_charset_Charset_Handler")]
		public virtual unsafe string ReadString (long p0, global::Java.Nio.Charset.Charset p1)
		{
			const string __id = "readString.(JLjava/nio/charset/Charset;)Ljava/lang/String;";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// Only p1 is an object here. The long p0 goes into slot 0 as a primitive, in
				// descriptor order.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// p1 is the only argument carried as a raw handle, so it is the only one that
				// needs keeping alive; p0 is a value.
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readUtf8' and count(parameter)=0]"
		[Register ("readUtf8", "()Ljava/lang/String;", "GetReadUtf8Handler")]
		public virtual unsafe string ReadUtf8 ()
		{
			const string __id = "readUtf8.()Ljava/lang/String;";
			// With no arguments, the result's local reference goes straight into GetString with
			// TransferLocalRef.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readUtf8' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("readUtf8", "(J)Ljava/lang/String;", "GetReadUtf8_JHandler")]
		public virtual unsafe string ReadUtf8 (long p0)
		{
			const string __id = "readUtf8.(J)Ljava/lang/String;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The single long is the only thing that distinguishes this call from ReadUtf8().
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readUtf8Line' and count(parameter)=0]"
		[Register ("readUtf8Line", "()Ljava/lang/String;", "GetReadUtf8LineHandler")]
		public virtual unsafe string ReadUtf8Line ()
		{
			const string __id = "readUtf8Line.()Ljava/lang/String;";
			// ReadUtf8Line converts its result exactly as ReadUtf8 does.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='readUtf8LineStrict' and count(parameter)=0]"
		[Register ("readUtf8LineStrict", "()Ljava/lang/String;", "GetReadUtf8LineStrictHandler")]
		public virtual unsafe string ReadUtf8LineStrict ()
		{
			const string __id = "readUtf8LineStrict.()Ljava/lang/String;";
			// ReadUtf8LineStrict calls a different Java method, readUtf8LineStrict, with the same
			// descriptor and conversion.
			return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='require' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("require", "(J)V", "GetRequire_JHandler")]
		public virtual unsafe void Require (long p0)
		{
			const string __id = "require.(J)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// p0 is passed to the Java require method. Any exception it raises surfaces from this
			// call.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='size' and count(parameter)=0]"
		[Register ("size", "()J", "GetSizeHandler")]
		public virtual unsafe long Size ()
		{
			const string __id = "size.()J";
			// The size is read on the Java side at each call; the wrapper keeps no copy.
			return _members.InstanceMethods.InvokeVirtualInt64Method (__id, this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='skip' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("skip", "(J)V", "GetSkip_JHandler")]
		public virtual unsafe void Skip (long p0)
		{
			const string __id = "skip.(J)V";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// Skip has no return value, so only the Java call itself, and any exception from it,
			// affects the caller.
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.okio']/class[@name='Buffers']/method[@name='timeout' and count(parameter)=0]"
		[Register ("timeout", "()Lcom/lorvetec/thirdparty/okio/Timeout;", "GetTimeoutHandler")]
		public virtual unsafe global::Com.Lorvetec.Thirdparty.Okio.Timeout Timeout ()
		{
			const string __id = "timeout.()Lcom/lorvetec/thirdparty/okio/Timeout;";
			// The returned local reference is given to GetObject, which produces the Timeout
			// wrapper for it.
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Okio.Timeout> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
		}

	}
}
