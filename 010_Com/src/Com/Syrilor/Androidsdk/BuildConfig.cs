/*
 * Exposes the Java library's build settings (application id, build type, debug flag, flavor,
 * version code and name) as C# constants and gives the Java class a managed peer type. Because
 * they are C# `const` fields, their values are compiled into any assembly that reads them, so
 * changing them here has no effect on callers until those callers are rebuilt. The shared
 * `_members` lookup supplies the Java class handle and method access behind every peer property
 * and the constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Syrilor.Androidsdk {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='BuildConfig']"
	[Register ("com/syrilor/androidsdk/BuildConfig", DoNotGenerateAcw=true)]
	public sealed class BuildConfig : global::Java.Lang.Object {
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='BuildConfig']/field[@name='APPLICATION_ID']"
		[Register ("APPLICATION_ID")]
		public const string ApplicationId = (string) "com.syrilor.androidsdk";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='BuildConfig']/field[@name='BUILD_TYPE']"
		[Register ("BUILD_TYPE")]
		public const string BuildType = (string) "release";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='BuildConfig']/field[@name='DEBUG']"
		[Register ("DEBUG")]
		public const bool Debug = (bool) false;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='BuildConfig']/field[@name='FLAVOR']"
		[Register ("FLAVOR")]
		public const string Flavor = (string) "";
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='BuildConfig']/field[@name='VERSION_CODE']"
		[Register ("VERSION_CODE")]
		public const int VersionCode = (int) 1;
		// Metadata.xml XPath field reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='BuildConfig']/field[@name='VERSION_NAME']"
		[Register ("VERSION_NAME")]
		public const string VersionName = (string) "2.0.17";

		/// <summary>
		/// Binds the managed type to the Java class by its slash-separated JNI name. Every peer
		/// property and the constructor read the class handle or method access from this one static
		/// instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/syrilor/androidsdk/BuildConfig", typeof (BuildConfig));

		/// <summary>
		/// Declared with `new` to hide the inherited member; returns the raw handle of the Java
		/// class reference held by `_members`.
		/// </summary>
		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports the Java class and the managed type this binding corresponds to, which the
		/// runtime compares with an instance's actual type when it dispatches calls.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java object. `transfer` tells the base whether to take over the handle
		/// or only borrow it.
		/// </summary>
		internal BuildConfig (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.syrilor.androidsdk']/class[@name='BuildConfig']/constructor[@name='BuildConfig' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe BuildConfig () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle is already set when a subclass or the runtime attached one, so no second
			// Java object is created.
			if (Handle != IntPtr.Zero)
				return;

			try {
				// Creation has two phases. StartCreateInstance allocates the Java object for the
				// no-argument `()V` constructor using the actual runtime type, SetHandle adopts
				// the returned local reference, and FinishCreateInstance then runs the Java
				// constructor on that object, so the handle must be set before it.
				JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}
	}
}
