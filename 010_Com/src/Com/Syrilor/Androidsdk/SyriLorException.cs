/*
 * Wraps the Java exception class com/syrilor/androidsdk/SyriLorException as a Java.Lang.Exception,
 * so managed code can create it with a message and handle it as a Java throwable. The one-string
 * constructor is reached through _members.
 */
using Android.Runtime;
using Com.Syrilor.Androidsdk;
using Java.Interop;
using System;

#pragma warning disable CS1591

namespace Com.Syrilor.Androidsdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorException']"
	[global::Android.Runtime.Register ("com/syrilor/androidsdk/SyriLorException", DoNotGenerateAcw=true)]
	public class SyriLorException : global::Java.Lang.Exception
	{

		/// <summary>
		/// Java class handle for this exception, resolved through _members instead of the one
		/// inherited from Java.Lang.Exception.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		protected SyriLorException (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='SyriLorException']/constructor[@name='SyriLorException' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe SyriLorException (string message) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The check reads Handle through Throwable; a set handle means a Java exception is
			// already bound, so construction stops here.
			if (((global::Java.Lang.Throwable) this).Handle != IntPtr.Zero)
				return;

			// The message is held as a local reference and released in finally, whether the Java
			// constructor runs or fails.
			IntPtr native_message = JNIEnv.NewString (message);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_message);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_message);
			}
		}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/syrilor/androidsdk/SyriLorException", typeof (global::Com.Syrilor.Androidsdk.SyriLorException));
	}
}
#pragma warning restore CS1591
