/*
 * Exposes a Java class's build settings to .NET as C# constants, and lets managed code create or
 * wrap instances of that Java class. Everything that touches Java goes through the static _members
 * descriptor, which is keyed by the JNI class name. class_ref, ThresholdClass and ThresholdType
 * read their values from it, and the public constructor uses it to start and then finish a Java
 * constructor call. The Register attributes on the constants only record which Java field each one
 * mirrors.
 */
using Android.Runtime;
using Java.Interop;
using System;
namespace Com.Lorvetec.Mpulse.Android {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/android/BuildConfig", DoNotGenerateAcw=true)]
	public sealed partial class BuildConfig : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[global::Android.Runtime.Register ("APPLICATION_ID")]
		public const string ApplicationId = (string) "com.lorvetec.mpulse.android";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[global::Android.Runtime.Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[global::Android.Runtime.Register ("DEBUG")]
		public const bool Debug = (bool) false;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[global::Android.Runtime.Register ("FLAVOR")]
		public const string Flavor = (string) "";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']/field[@name='LIBRARY_PACKAGE_NAME']"
		[global::Android.Runtime.Register ("LIBRARY_PACKAGE_NAME")]
		public const string LibraryPackageName = (string) "com.lorvetec.mpulse.android";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[global::Android.Runtime.Register ("VERSION_CODE")]
		public const int VersionCode = (int) 1;

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[global::Android.Runtime.Register ("VERSION_NAME")]
		public const string VersionName = (string) "21.80.6";

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']/field[@name='gitCommit']"
		[global::Android.Runtime.Register ("gitCommit")]
		public const string GitCommit = (string) "dev";

		/// <summary>
		/// Returns the JNI handle of the Java class as resolved by _members. The new modifier hides
		/// the inherited member of the same name, so code in this assembly gets this class's
		/// handle.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// This property and ThresholdType give the Java class and the managed type this wrapper
		/// was written for, so the runtime can compare them with an instance's real types.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java object that already exists; transfer says whether the wrapper takes over
		/// the passed reference or leaves it with the caller.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.android']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// The base call passed no handle, so a non-zero Handle here means a Java object is
			// already attached, and returning skips creating a second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Starts Java construction for the runtime type and gets back a local reference.
				// SetHandle takes ownership of that reference, and FinishCreateInstance then runs
				// the no-argument Java constructor on the new object.
				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

		/// <summary>
		/// Built once by the static initializer and shared by every member; it binds the JNI class
		/// name to this managed type.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/android/BuildConfig", typeof (BuildConfig));
	}
}
