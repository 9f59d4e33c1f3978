using System;
using Android.Runtime;

namespace Com.Lorvetec.Android.Aka_common {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.android.aka_common']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/lorvetec/android/aka_common/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		/// <summary>The application id.</summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.aka_common']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = "com.lorvetec.android.aka_common";

		/// <summary>The build type.</summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.aka_common']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = "release";

		/// <summary>Whether the build is debuggable.</summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.aka_common']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = false;

		/// <summary>The flavor name.</summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.aka_common']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = "";

		/// <summary>The version code.</summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.aka_common']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = 3;

		/// <summary>The version name.</summary>
		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.aka_common']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = "20.32.19";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.android.aka_common']/class[@name='BuildConfig']/field[@name='gitCommit']"
		[global::Android.Runtime.Register ("gitCommit")]
		public const string GitCommit = "6282ff6161a417eea5ed4295df60f11016f5a24b";

		/// <summary>
		/// JNI class handle for com/lorvetec/android/aka_common/BuildConfig, taken from the shared
		/// peer members so every access reuses one type lookup.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the runtime the same peer members instance, so member lookups on this class go
		/// through the cached JNI type.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Marks this Java class as the point where overridden calls stop searching managed
		/// subclasses.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed type paired with ThresholdClass; both come from _members so they always describe
		/// the same peer.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object; transfer decides whether this wrapper takes over the JNI
		/// reference.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Built once per type; the JNI name must match the Register attribute above or lookups
		/// fail at run time.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/android/aka_common/BuildConfig", typeof (BuildConfig));
		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.android.aka_common']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A derived managed type may already have set the handle through its own base call;
			// creating a second Java object would orphan the first.
			if (Handle != IntPtr.Zero)
				return;

			// Starts the no-argument Java constructor for the runtime type, which may be a
			// subclass of BuildConfig.
			var __id = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
			// The new object arrives as a local reference; TransferLocalRef lets the wrapper own
			// it and promote it to a global one.
			SetHandle (__id.Handle, JniHandleOwnership.TransferLocalRef);
			// Runs the constructor body only after the handle is set, so callbacks into managed
			// code find a bound peer.
			_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
		}
	}
}
