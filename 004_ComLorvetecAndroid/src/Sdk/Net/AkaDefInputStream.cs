/*
 * Wraps a Java InputStream subclass whose constructor takes a source stream and an
 * AkaDefHttpURLConn. A managed Stream is adapted into a Java InputStream before the Java
 * constructor runs. Read forwards to Java's single-byte read, and GetReadHandler with n_Read lets
 * a C# subclass override it when Java calls read.
 */
using System;
using System.IO;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Android.Sdk.Net
{
	/// <java-name>
	/// com/lorvetec/android/sdk/net/AkaDefInputStream
	/// </java-name>
	[global::Android.Runtime.Register ("com/lorvetec/android/sdk/net/AkaDefInputStream", DoNotGenerateAcw=true)]
	public partial class AkaDefInputStream : global::Java.IO.InputStream {

		/// <summary>
		/// Built on first use by GetReadHandler and reused afterwards.
		/// </summary>
		static Delegate cb_read;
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

		protected AkaDefInputStream (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/android/sdk/net/AkaDefInputStream", typeof (AkaDefInputStream));

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefInputStream']/constructor[@name='AkaDefInputStream' and count(parameter)=2 and parameter[1][@type='java.io.InputStream'] and parameter[2][@type='com.lorvetec.android.sdk.net.AkaDefHttpURLConn']]"
		[Register (".ctor", "(Ljava/io/InputStream;Lcom/lorvetec/android/sdk/net/AkaDefHttpURLConn;)V", "")]
		public unsafe AkaDefInputStream (global::System.IO.Stream p0, global::Com.Lorvetec.Android.Sdk.Net.AkaDefHttpURLConn p1)
			: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Stops if a Java peer is already bound, the same check the other wrappers make.
			if (Handle != IntPtr.Zero)
				return;

			// InputStreamAdapter turns the managed Stream into a Java InputStream local reference.
			// It is freed in finally once the Java constructor has taken its own reference, even
			// if construction throws.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// A null connection reaches Java as a null reference.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/io/InputStream;Lcom/lorvetec/android/sdk/net/AkaDefHttpURLConn;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/io/InputStream;Lcom/lorvetec/android/sdk/net/AkaDefHttpURLConn;)V", this, __args);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);

			}
		}

		static Delegate GetReadHandler ()
		{
			if (cb_read == null)
				cb_read = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_Read);
			return cb_read;
		}

		/// <summary>
		/// Called from Java: maps the Java this to its managed wrapper and returns that wrapper's
		/// Read result as the JNI int.
		/// </summary>
		static int n_Read (IntPtr jnienv, IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Android.Sdk.Net.AkaDefInputStream> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.Read ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.android.sdk.net']/class[@name='AkaDefInputStream']/method[@name='read' and count(parameter)=0]"
		[Register ("read", "()I", "GetReadHandler")]
		public override unsafe int Read ()
		{
			const string __id = "read.()I";
			try {
				// Follows the Java InputStream contract: a byte value from 0 to 255, or -1 at the
				// end of the stream.
				int __rm = _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				return __rm;
			} finally {
			}
		}

	}
}
