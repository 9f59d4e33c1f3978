/*
 * Binds a Java helper class that builds URLs and URL stream handlers for HTTP connections through
 * static JNI calls. It holds no state of its own. The constant is compiled into C#, the
 * constructor only creates a Java instance, and both static methods pass their arguments to Java
 * and wrap the returned object.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Android.Sdk.Net
{
	/// <summary>
	/// <para>Helper class containing some functions for opening HTTP connections    </para>
	/// </summary>
	/// <java-name>
	/// com/lorvetec/android/sdk/net/AkaHttpHelper
	/// </java-name>
	[global::Android.Runtime.Register ("com/lorvetec/android/sdk/net/AkaHttpHelper", DoNotGenerateAcw=true)]
	public partial class AkaHttpHelper : global::Java.Lang.Object {

		/// <summary>
		/// Mirrors the Java static field SDK_LOGGING_IDENTIFIER. Because it is a C# const, its
		/// value is copied into calling assemblies at build time, so a change on the Java side
		/// needs this line changed too.
		/// </summary>
		[Register ("SDK_LOGGING_IDENTIFIER")]
		public const string SdkLoggingIdentifier = (string) "x-lorvetec-log";
		internal static new IntPtr class_ref {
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

		/// <summary>
		/// Used by the runtime to wrap an existing Java instance.
		/// </summary>
		protected AkaHttpHelper (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/android/sdk/net/AkaHttpHelper", typeof (AkaHttpHelper));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaHttpHelper']/constructor[@name='AkaHttpHelper' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe AkaHttpHelper ()
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java peer already exists for this instance.
			if (Handle != IntPtr.Zero)
				return;

			// The constructor takes no arguments, so null stands in place of an argument array.
			var __r = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaHttpHelper']/method[@name='getDefaultHandler' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[Register ("getDefaultHandler", "(Z)Ljava/net/URLStreamHandler;", "")]
		public static unsafe global::Java.Net.URLStreamHandler GetDefaultHandler (bool p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// The boolean is passed as a JNI boolean. The returned local reference is wrapped with
			// TransferLocalRef, giving null if Java returns null.
			var __rm = _members.StaticMethods.InvokeObjectMethod ("getDefaultHandler.(Z)Ljava/net/URLStreamHandler;", __args);
			return global::Java.Lang.Object.GetObject<global::Java.Net.URLStreamHandler> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaHttpHelper']/method[@name='getURLWithDefaultHandlers' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("getURLWithDefaultHandlers", "(Ljava/lang/String;Z)Ljava/net/URL;", "")]
		protected static unsafe global::Java.Net.URL GetURLWithDefaultHandlers (string p0, bool p1)
		{
			// Converts the C# string into a Java string local reference. It is released in finally
			// after the call so it does not stay in the local reference table.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				// Protected static, so only this class and its subclasses can call it. The
				// returned URL is wrapped the same way as GetDefaultHandler's result.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getURLWithDefaultHandlers.(Ljava/lang/String;Z)Ljava/net/URL;", __args);
				return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

	}
}
