/*
 * Wraps a Java enum that has two constants, one for an invalid response and one for no connection.
 * Each constant property reads the Java static field through JNI on every access and maps the
 * returned reference to a managed `Error` peer. `ValueOf` and `Values` forward to the Java enum's
 * own static methods and convert their results back to managed objects. All of these calls use the
 * one static `_members` lookup for the Java class.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;

namespace Com.Syrilor.Androidsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='Error']"
	[global::Android.Runtime.Register ("com/syrilor/androidsdk/Error", DoNotGenerateAcw=true)]
	public sealed class Error : global::Java.Lang.Enum {
		// The following are fields from: com.syrilor.androidsdk.Error

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='Error']/field[@name='INVALID_RESPONSE']"
		[Register ("INVALID_RESPONSE")]
		public static global::Com.Syrilor.Androidsdk.Error InvalidResponse {
			get {
				// The lookup key is the field name and its JNI type descriptor joined by a dot.
				// TransferLocalRef lets GetObject release the local reference after it finds or
				// creates the peer.
				return global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.Error> (_members.StaticFields.GetObjectValue ("INVALID_RESPONSE.Lcom/syrilor/androidsdk/Error;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='Error']/field[@name='NO_CONNECTION']"
		[Register ("NO_CONNECTION")]
		public static global::Com.Syrilor.Androidsdk.Error NoConnection {
			get {
				return global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.Error> (_members.StaticFields.GetObjectValue ("NO_CONNECTION.Lcom/syrilor/androidsdk/Error;").Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Keyed on the enum's JNI class name. The constant properties, `ValueOf` and `Values` all
		/// resolve fields and methods through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/syrilor/androidsdk/Error", typeof (Error));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		/// <summary>
		/// Used when the runtime wraps an existing Java enum constant; `transfer` decides the
		/// handle's ownership.
		/// </summary>
		internal Error (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='Error']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("valueOf", "(Ljava/lang/String;)Lcom/syrilor/androidsdk/Error;", "")]
		public static unsafe Com.Syrilor.Androidsdk.Error ValueOf (string name)
		{
			// NewString creates a Java string as a local reference. The finally block deletes it
			// even when Java's `valueOf` throws, which it does for a name that matches no
			// constant.
			IntPtr native_name = JNIEnv.NewString (name);
			try {
				// Provides one argument slot on the stack. The pointer is valid only for the
				// duration of this call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_name);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/syrilor/androidsdk/Error;", __args);
				return global::Java.Lang.Object.GetObject<Com.Syrilor.Androidsdk.Error> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_name);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='Error']/method[@name='values' and count(parameter)=0]"
		[Register ("values", "()[Lcom/syrilor/androidsdk/Error;", "")]
		public static unsafe Com.Syrilor.Androidsdk.Error[] Values ()
		{
			try {
				var __rm = _members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/syrilor/androidsdk/Error;", null);
				// Converts the returned Java array into a managed `Error[]` and releases the
				// array's local reference.
				return (Com.Syrilor.Androidsdk.Error[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (Com.Syrilor.Androidsdk.Error));
			} finally {
			}
		}
	}
}
