/*
 * Wraps the Java launch-beacon class the same way as the inactive beacon, and adds a FirstInstall
 * boolean that works in both directions. Managed reads and writes call the Java isFirstInstall and
 * setFirstInstall methods virtually. The Register attributes on the accessors name handler methods
 * that build delegates, so Java can call back into managed code. On a callback, the delegate
 * reaches an n_ method, which looks up the managed peer for the Java object and goes through its
 * FirstInstall property. That way a managed subclass's override is the one that runs.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;
using System.Runtime.ExceptionServices;

namespace Com.Lorvetec.Mpulse.Android.Beacons {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.android.beacons']/class[@name='MPAppLaunchBeacon']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/android/beacons/MPAppLaunchBeacon", DoNotGenerateAcw=true)]
	public class MPAppLaunchBeacon : global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon {

		/// <summary>
		/// Hides the base class handle so lookups through this type use this Java class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1855", Justification = "Avoid unintentionally changing from Object.GetType() to Type.MakeGenericType()")]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1855", Justification = "Avoid unintentionally changing from Object.GetType() to Type.MakeGenericType()")]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1855", Justification = "Avoid unintentionally changing from Object.GetType() to Type.MakeGenericType()")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer decides who releases the handle.
		/// </summary>
		protected MPAppLaunchBeacon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.android.beacons']/class[@name='MPAppLaunchBeacon']/constructor[@name='MPAppLaunchBeacon' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe MPAppLaunchBeacon () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when a Java object is already attached, so no second instance is
			// made.
			if (Handle != IntPtr.Zero)
				return;

			global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType ());
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this);
		}

		/// <summary>
		/// Keeping the delegate in a static field holds a reference to it for as long as Java may
		/// call through it.
		/// </summary>
		static Delegate? cb_isFirstInstall;
#pragma warning disable 0169
		static Delegate GetIsFirstInstallHandler ()
		{
			// The delegate is built on the first request and reused afterwards.
			if (cb_isFirstInstall is null)
				cb_isFirstInstall = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsFirstInstall);
			return cb_isFirstInstall;
		}

		/// <summary>
		/// Entry point Java calls with its environment and the Java object pointer; it returns the
		/// managed property value as the JNI boolean.
		/// </summary>
		static bool n_IsFirstInstall (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer: the reference belongs to the calling frame, so the peer must not
			// release it; the ! asserts that a peer is found.
			global::Com.Lorvetec.Mpulse.Android.Beacons.MPAppLaunchBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Beacons.MPAppLaunchBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return __this.FirstInstall;
		}
#pragma warning restore 0169

		static Delegate? cb_setFirstInstall_Z;
#pragma warning disable 0169
		static Delegate GetSetFirstInstall_ZHandler ()
		{
			if (cb_setFirstInstall_Z is null)
				cb_setFirstInstall_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetFirstInstall_Z);
			return cb_setFirstInstall_Z;
		}

		/// <summary>
		/// Callback for setFirstInstall; p0 is the boolean Java passed in.
		/// </summary>
		static void n_SetFirstInstall_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Mpulse.Android.Beacons.MPAppLaunchBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Beacons.MPAppLaunchBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Assigning through the virtual property means a managed override of the setter
			// handles the Java call.
			__this.FirstInstall = p0;
		}
#pragma warning restore 0169

		public virtual unsafe bool FirstInstall {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.beacons']/class[@name='MPAppLaunchBeacon']/method[@name='isFirstInstall' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isFirstInstall", "()Z", "GetIsFirstInstallHandler")] get {
				const string __id = "isFirstInstall.()Z";

				// A virtual invoke dispatches on the Java object's runtime class, so a Java-side
				// override of isFirstInstall is honored.
				var __rm = _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				return __rm;
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.beacons']/class[@name='MPAppLaunchBeacon']/method[@name='setFirstInstall' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setFirstInstall", "(Z)V", "GetSetFirstInstall_ZHandler")] set {
				const string __id = "setFirstInstall.(Z)V";
				// One stack slot holds the single boolean argument, with no heap allocation per
				// call.
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.beacons']/class[@name='MPAppLaunchBeacon']/method[@name='sendBeacon' and count(parameter)=0]"
		[global::Android.Runtime.Register ("sendBeacon", "()V", "")]
		unsafe public static void SendBeacon ()
		{
			// Static call with no arguments, so the argument pointer is null.
			_members.StaticMethods.InvokeVoidMethod ("sendBeacon.()V", null);
		}

		/// <summary>
		/// Shared member table keyed by the Java class name; every accessor, constructor and
		/// handler above resolves methods through it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/android/beacons/MPAppLaunchBeacon", typeof (MPAppLaunchBeacon));
	}
}
