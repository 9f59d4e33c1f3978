/*
 * Exposes a Java HttpURLConnection subclass to managed code. Every member forwards over JNI to the
 * Java class through the shared _members table, which looks methods and fields up by name and JNI
 * signature. Calls go both ways: public methods invoke the Java implementation, and each
 * Get...Handler builds a cached delegate whose n_ method finds the managed wrapper for a Java
 * object and calls its virtual member, so C# subclasses can override connect, disconnect,
 * usingProxy and the protected callbacks. The protected properties read and write the Java
 * instance fields directly, so they reflect the current Java state rather than a managed copy.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Android.Sdk.Net
{
	/// <summary>
	/// <para>A default URLConnection.    </para>
	/// </summary>
	/// <java-name>
	/// com/lorvetec/android/sdk/net/AkaDefHttpURLConn
	/// </java-name>
	[global::Android.Runtime.Register ("com/lorvetec/android/sdk/net/AkaDefHttpURLConn", DoNotGenerateAcw=true)]
	public partial class AkaDefHttpURLConn : global::Java.Net.HttpURLConnection {

		/// <summary>
		/// Each delegate is built the first time its Get...Handler is asked for it, then reused for
		/// every later request.
		/// </summary>
		static Delegate cb_connect;
		static Delegate cb_disconnect;
		static Delegate cb_logStats_JJ;
		static Delegate cb_onReadComplete_J;
		static Delegate cb_onUserReadStart_J;
		static Delegate cb_updateException_Ljava_lang_Exception_;
		static Delegate cb_usingProxy;
		[Register ("mException")]
		protected global::Java.Lang.Exception MException {
			// The field is looked up by name and JNI type signature on each read. TransferLocalRef
			// hands the returned local reference to the wrapper, and a null Java field gives a
			// null result.
			get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (_members.InstanceFields.GetObjectValue ("mException.Ljava/lang/Exception;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// The setter makes a temporary local reference for the JNI call. The finally block
				// frees it even if SetValue throws, and the Java field keeps its own reference to
				// the exception.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mException.Ljava/lang/Exception;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		[Register ("mLogStats")]
		protected bool MLogStats {
			get {
				// Primitive fields use the JNI signatures Z (boolean) and J (long), so no
				// references are created or released.
				bool __ret = _members.InstanceFields.GetBooleanValue ("mLogStats.Z", this);
				return __ret;
			}
			set {
				_members.InstanceFields.SetValue ("mLogStats.Z", this, value);
			}
		}

		[Register ("mStartTime")]
		protected long MStartTime {
			get {
				long __ret = _members.InstanceFields.GetInt64Value ("mStartTime.J", this);
				return __ret;
			}
			set {
				_members.InstanceFields.SetValue ("mStartTime.J", this, value);
			}
		}

		[Register ("mUrlConnection")]
		protected global::Java.Net.URLConnection MUrlConnection {
			get { return global::Java.Lang.Object.GetObject<global::Java.Net.URLConnection> (_members.InstanceFields.GetObjectValue ("mUrlConnection.Ljava/net/URLConnection;", this).Handle, JniHandleOwnership.TransferLocalRef); }
			set {
				// Same local-reference lifetime as the MException setter: the reference is created
				// for the call and freed in finally.
				IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("mUrlConnection.Ljava/net/URLConnection;", this, new JniObjectReference (native_value));
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Hides the inherited class_ref, so code in this namespace gets the JNI class handle of
		/// this Java class instead of HttpURLConnection's.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the base peer logic which JNI class and managed
		/// type this wrapper represents, so member calls resolve against this class rather than a
		/// parent.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object without creating a new one. The runtime uses it when
		/// turning a JNI handle into a managed instance, as the n_ methods do through GetObject.
		/// </summary>
		protected AkaDefHttpURLConn (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/android/sdk/net/AkaDefHttpURLConn", typeof (AkaDefHttpURLConn));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefHttpURLConn']/constructor[@name='AkaDefHttpURLConn' and count(parameter)=1 and parameter[1][@type='java.net.URL']]"
		[Register (".ctor", "(Ljava/net/URL;)V", "")]
		public unsafe AkaDefHttpURLConn (global::Java.Net.URL p0)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means a Java peer is already bound to this instance, so
			// construction stops here instead of creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// A null URL is passed to Java as a null reference.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// StartCreateInstance creates the Java object for the runtime type, so a managed
			// subclass gets its own Java class. SetHandle binds the wrapper to that object before
			// FinishCreateInstance completes construction with the same arguments.
			var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;)V", ((object) this).GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;)V", this, __args);
		}

		static Delegate GetConnectHandler ()
		{
			// On the first call, wraps n_Connect in a delegate that Java can call.
			if (cb_connect == null)
				cb_connect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Connect);
			return cb_connect;
		}

		static void n_Connect (IntPtr jnienv, IntPtr native__this)
		{
			// Finds or creates the managed wrapper for the Java object, using DoNotTransfer
			// because the JNI reference belongs to the calling Java frame. The call is virtual, so
			// a C# subclass override runs.
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Android.Sdk.Net.AkaDefHttpURLConn> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Connect ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefHttpURLConn']/method[@name='connect' and count(parameter)=0]"
		[Register ("connect", "()V", "GetConnectHandler")]
		public override unsafe void Connect ()
		{
			// Invokes Java connect virtually, so the override in the object's actual Java class
			// runs. Null means no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("connect.()V", this, null);
		}

		static Delegate GetDisconnectHandler ()
		{
			if (cb_disconnect == null)
				cb_disconnect = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_Disconnect);
			return cb_disconnect;
		}

		static void n_Disconnect (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Android.Sdk.Net.AkaDefHttpURLConn> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disconnect ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefHttpURLConn']/method[@name='disconnect' and count(parameter)=0]"
		[Register ("disconnect", "()V", "GetDisconnectHandler")]
		public override unsafe void Disconnect ()
		{
			// Disconnect forwards the same way, with no arguments.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("disconnect.()V", this, null);
		}

		static Delegate GetLogStats_JJHandler ()
		{
			if (cb_logStats_JJ == null)
				cb_logStats_JJ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long, long>) n_LogStats_JJ);
			return cb_logStats_JJ;
		}

		static void n_LogStats_JJ (IntPtr jnienv, IntPtr native__this, long p0, long p1)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Android.Sdk.Net.AkaDefHttpURLConn> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.LogStats (p0, p1);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefHttpURLConn']/method[@name='logStats' and count(parameter)=2 and parameter[1][@type='long'] and parameter[2][@type='long']]"
		[Register ("logStats", "(JJ)V", "GetLogStats_JJHandler")]
		protected virtual unsafe void LogStats (long p0, long p1)
		{
			// Both longs are passed by value in Java parameter order, and the stack array lives
			// only for this call.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("logStats.(JJ)V", this, __args);
		}

		static Delegate GetOnReadComplete_JHandler ()
		{
			if (cb_onReadComplete_J == null)
				cb_onReadComplete_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_OnReadComplete_J);
			return cb_onReadComplete_J;
		}

		static void n_OnReadComplete_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Android.Sdk.Net.AkaDefHttpURLConn> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnReadComplete (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefHttpURLConn']/method[@name='onReadComplete' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("onReadComplete", "(J)V", "GetOnReadComplete_JHandler")]
		protected virtual unsafe void OnReadComplete (long p0)
		{
			// One long argument, marshalled the same way as in LogStats.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onReadComplete.(J)V", this, __args);
		}

		static Delegate GetOnUserReadStart_JHandler ()
		{
			if (cb_onUserReadStart_J == null)
				cb_onUserReadStart_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, long>) n_OnUserReadStart_J);
			return cb_onUserReadStart_J;
		}

		/// <summary>
		/// Mirrors n_OnReadComplete_J, but for the onUserReadStart callback.
		/// </summary>
		static void n_OnUserReadStart_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Android.Sdk.Net.AkaDefHttpURLConn> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.OnUserReadStart (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefHttpURLConn']/method[@name='onUserReadStart' and count(parameter)=1 and parameter[1][@type='long']]"
		[Register ("onUserReadStart", "(J)V", "GetOnUserReadStart_JHandler")]
		protected virtual unsafe void OnUserReadStart (long p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("onUserReadStart.(J)V", this, __args);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefHttpURLConn']/method[@name='setCookies' and count(parameter)=2 and parameter[1][@type='java.net.URLConnection'] and parameter[2][@type='java.net.URL']]"
		[Register ("setCookies", "(Ljava/net/URLConnection;Ljava/net/URL;)V", "")]
		public static unsafe void SetCookies (global::Java.Net.URLConnection p0, global::Java.Net.URL p1)
		{
			// A static call with no instance. Either argument may be null and then reaches Java as
			// a null reference; what happens next depends on the Java setCookies.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
			_members.StaticMethods.InvokeVoidMethod ("setCookies.(Ljava/net/URLConnection;Ljava/net/URL;)V", __args);
		}

		static Delegate GetUpdateException_Ljava_lang_Exception_Handler ()
		{
			if (cb_updateException_Ljava_lang_Exception_ == null)
				cb_updateException_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_UpdateException_Ljava_lang_Exception_);
			return cb_updateException_Ljava_lang_Exception_;
		}

		static void n_UpdateException_Ljava_lang_Exception_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Android.Sdk.Net.AkaDefHttpURLConn> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The exception argument is also wrapped with DoNotTransfer, and a null Java exception
			// gives a null p0.
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Exception> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UpdateException (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefHttpURLConn']/method[@name='updateException' and count(parameter)=1 and parameter[1][@type='java.lang.Exception']]"
		[Register ("updateException", "(Ljava/lang/Exception;)V", "GetUpdateException_Ljava_lang_Exception_Handler")]
		protected virtual unsafe void UpdateException (global::Java.Lang.Exception p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Java.Lang.Exception derives from Throwable, whose Handle supplies the JNI reference.
			__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Throwable) p0).Handle);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("updateException.(Ljava/lang/Exception;)V", this, __args);
		}

		static Delegate GetUsingProxyHandler ()
		{
			// Uses Func rather than Action because usingProxy returns a boolean to Java.
			if (cb_usingProxy == null)
				cb_usingProxy = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_UsingProxy);
			return cb_usingProxy;
		}

		static bool n_UsingProxy (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Android.Sdk.Net.AkaDefHttpURLConn> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UsingProxy ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefHttpURLConn']/method[@name='usingProxy' and count(parameter)=0]"
		[Register ("usingProxy", "()Z", "GetUsingProxyHandler")]
		public override unsafe bool UsingProxy ()
		{
			const string __id = "usingProxy.()Z";
			try {
				// Returns the Java answer directly; nothing is cached on the managed side.
				bool __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			} finally {
			}
		}

	}
}
