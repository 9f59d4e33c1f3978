/*
 * Binds the Java MPulseException runtime exception so managed code can create it and read its
 * message identifier. Both constructors create the Java object in steps: allocate it, attach its
 * handle to this peer, then run the Java constructor. MessageID works in both directions. A
 * managed read calls Java getMessageID, and a Java call to getMessageID on an object backed by a
 * managed subclass reaches the managed property through the registered handler.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Lorvetec.Mpulse.Core
{
    [global::Android.Runtime.Register("com/lorvetec/mpulse/core/MPulseException", DoNotGenerateAcw=true)]
    public class MPulseException : global::Java.Lang.RuntimeException
	{
		/// <summary>
		/// Register maps each constant to its Java static field. As C# constants, these values are
		/// compiled into the code that uses them.
		/// </summary>
		[global::Android.Runtime.Register ("c_strMPulseInternalNotInitialized")]
		public const string CStrMPulseInternalNotInitialized = (string) "MPulseException.MPulseInternalNotInitialized";
		[global::Android.Runtime.Register ("c_strMPContextNotInitialized")]
		public const string CStrMPContextNotInitialized = (string) "MPulseException.MPContextNotInitialized";

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/MPulseException", typeof (MPulseException));

		/// <summary>
		/// Caches the delegate for the Java-to-managed getMessageID callback, and the static field
		/// keeps it reachable while native code may call it.
		/// </summary>
		static Delegate cb_getMessageID;
		/// <summary>
		/// The handle of the Java class reference held by _members.
		/// </summary>
		internal static IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java exception reference that already exists, for example one that surfaced from
		/// a Java call.
		/// </summary>
		protected MPulseException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseException']/constructor[@name='MPulseException' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Object[]']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;[Ljava/lang/Object;)V", "")]
		public unsafe MPulseException (string p0, params global::Java.Lang.Object[] p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero handle means the Java object already exists, for example because Java
			// built it and the runtime then created this peer. Returning here avoids making a
			// second Java object.
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			// NewArray turns the params array into a Java Object[], and when p1 is null the
			// finally block skips the copy-back and delete.
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// StartCreateInstance uses the actual runtime type, so a managed subclass gets its
				// own Java class. SetHandle runs before FinishCreateInstance so that calls from
				// the Java constructor back into managed code find this peer.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;[Ljava/lang/Object;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;[Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				if (p1 != null) {
					// Copies the Java array elements back into p1 before deleting the local
					// reference, so any changes made on the Java side show up in the managed
					// array.
					JNIEnv.CopyArray (native_p1, p1);
					JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseException']/constructor[@name='MPulseException' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Throwable'] and parameter[3][@type='java.lang.Object[]']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/Throwable;[Ljava/lang/Object;)V", "")]
		public unsafe MPulseException (string p0, global::Java.Lang.Throwable p1, params global::Java.Lang.Object[] p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			IntPtr native_p2 = JNIEnv.NewArray (p2);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				// The cause Throwable is passed by its handle and is kept alive in the finally
				// block.
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (native_p2);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;[Ljava/lang/Object;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Throwable;[Ljava/lang/Object;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				if (p2 != null) {
					JNIEnv.CopyArray (native_p2, p2);
					JNIEnv.DeleteLocalRef (native_p2);
				}
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		static Delegate GetGetMessageIDHandler ()
		{
			// Creates the delegate the first time it is asked for and reuses it after that.
			if (cb_getMessageID == null)
				cb_getMessageID = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMessageID);
			return cb_getMessageID;
		}

		static IntPtr n_GetMessageID (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer, because native__this belongs to the JNI call and must not be freed
			// here.
			global::Com.Lorvetec.Mpulse.Core.MPulseException __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.MPulseException> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Reads the property virtually, so a managed override gets to answer, and hands Java a
			// new string reference.
			return JNIEnv.NewString (__this.MessageID);
		}
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseException']/method[@name='getMessageID' and count(parameter)=0]"
		public virtual unsafe string MessageID {
			[global::Android.Runtime.Register ("getMessageID", "()Ljava/lang/String;", "GetGetMessageIDHandler")]
			get {
				// Calls getMessageID through the virtual-method path of _members, and
				// TransferLocalRef frees the returned string reference after conversion.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getMessageID.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
	}
}
