/*
 * Wraps the Java class com/syrilor/androidsdk/QueuePassedInfo, which is built from one token
 * string and returns that token through SyriLorToken. Construction and the getter both go through
 * _members, and the n_ callback lets Java reach a managed override of the getter.
 */
using Android.Runtime;
using Com.Syrilor.Androidsdk;
using Java.Interop;
using System;
using System.Text;

#pragma warning disable CS1591

namespace Com.Syrilor.Androidsdk
{
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueuePassedInfo']"
	[global::Android.Runtime.Register ("com/syrilor/androidsdk/QueuePassedInfo", DoNotGenerateAcw=true)]
	public class QueuePassedInfo : global::Java.Lang.Object
	{

		/// <summary>
		/// Class handle of com/syrilor/androidsdk/QueuePassedInfo, resolved through the cached
		/// members.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// When an object's runtime type equals ThresholdType, the getter dispatches virtually. A
		/// managed subclass instead gets a direct call to this Java class's method.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a QueuePassedInfo that already exists in Java.
		/// </summary>
		protected QueuePassedInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueuePassedInfo']/constructor[@name='QueuePassedInfo' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe QueuePassedInfo (string syriLorToken) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips Java construction when this object is already bound to a Java instance.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// The token becomes a JNI local reference, freed in finally whether or not
			// construction succeeds.
			IntPtr native_syriLorToken = JNIEnv.NewString (syriLorToken);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_syriLorToken);
				// StartCreateInstance and FinishCreateInstance must get the same
				// "(Ljava/lang/String;)V" signature. SetHandle between them takes ownership of the
				// new reference.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", ((object) this).GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_syriLorToken);
			}
		}

		/// <summary>
		/// Cached delegate through which Java reaches a managed override of getSyriLorToken. It is
		/// tied by name to the Register attribute.
		/// </summary>
		static Delegate cb_getSyriLorToken;
#pragma warning disable 0169
		static Delegate GetGetSyriLorTokenHandler ()
		{
			if (cb_getSyriLorToken == null)
				cb_getSyriLorToken = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetSyriLorToken);
			return cb_getSyriLorToken;
		}

		/// <summary>
		/// Java calls this when a managed subclass overrides SyriLorToken; the returned string is a
		/// new local reference built from the managed value.
		/// </summary>
		static IntPtr n_GetSyriLorToken (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Syrilor.Androidsdk.QueuePassedInfo __this = global::Java.Lang.Object.GetObject<global::Com.Syrilor.Androidsdk.QueuePassedInfo> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.SyriLorToken);
		}
#pragma warning restore 0169

		// Metadata.xml XPath method reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='QueuePassedInfo']/method[@name='getSyriLorToken' and count(parameter)=0]"
		public virtual unsafe string SyriLorToken {
			[global::Android.Runtime.Register ("getSyriLorToken", "()Ljava/lang/String;", "GetGetSyriLorTokenHandler")]
			get {
				try {
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getSyriLorToken.()Ljava/lang/String;", this, null);
					// GetString releases the local reference from getSyriLorToken once the text
					// has been read out.
					return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Holds the class and method IDs; "getSyriLorToken.()Ljava/lang/String;" must match the
		/// Java method exactly.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/syrilor/androidsdk/QueuePassedInfo", typeof (global::Com.Syrilor.Androidsdk.QueuePassedInfo));
	}
}
#pragma warning restore CS1591
