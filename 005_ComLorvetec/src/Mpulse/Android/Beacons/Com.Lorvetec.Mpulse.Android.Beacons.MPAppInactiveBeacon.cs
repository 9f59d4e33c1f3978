/*
 * Exposes a Java beacon class to .NET as a managed peer. Every member forwards through one static
 * JniPeerMembers table, which is bound to the Java class name, so each call crosses into the Java
 * implementation over JNI. The public constructor creates a new Java object and attaches its
 * handle. The protected constructor wraps a Java object that already exists. SendBeacon is a
 * static Java call and needs no instance.
 */
using System;
using System.Linq;
using Android.Runtime;
using Java.Interop;
using System.Runtime.ExceptionServices;

namespace Com.Lorvetec.Mpulse.Android.Beacons {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.android.beacons']/class[@name='MPAppInactiveBeacon']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/android/beacons/MPAppInactiveBeacon", DoNotGenerateAcw=true)]
	public class MPAppInactiveBeacon : global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon {

		/// <summary>
		/// Returns the JNI class handle held by the shared table; `new` hides the base class's
		/// class_ref so lookups made through this type resolve to this Java class.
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
			// Returning this class's table, not the base's, makes inherited member calls resolve
			// against this Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1855", Justification = "Avoid unintentionally changing from Object.GetType() to Type.MakeGenericType()")]
		protected override IntPtr ThresholdClass {
			// Together with ThresholdType, this lets the base runtime tell an instance of exactly
			// this bound type from a managed subclass of it.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage ("Performance", "CA1855", Justification = "Avoid unintentionally changing from Object.GetType() to Type.MakeGenericType()")]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference; transfer states whether this peer takes ownership of
		/// that handle or leaves it with the caller.
		/// </summary>
		protected MPAppInactiveBeacon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.android.beacons']/class[@name='MPAppInactiveBeacon']/constructor[@name='MPAppInactiveBeacon' and count(parameter)=0]"
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe MPAppInactiveBeacon () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// If a Java object is already attached by the time this body runs, creating a second
			// one would orphan it, so the constructor stops here.
			if (Handle != IntPtr.Zero)
				return;

			// Passing this.GetType() rather than a fixed type lets a managed subclass get its
			// matching Java object; SetHandle must sit between the start and finish calls so the
			// peer owns the new local reference before creation completes.
			global::Java.Interop.JniObjectReference reference = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType ());
			SetHandle (reference.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("()V", this);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.beacons']/class[@name='MPAppInactiveBeacon']/method[@name='sendBeacon' and count(parameter)=0]"
		[global::Android.Runtime.Register ("sendBeacon", "()V", "")]
		unsafe public static void SendBeacon ()
		{
			// The id is the Java method name plus its JNI signature; no arguments are passed, so
			// the argument pointer is null.
			_members.StaticMethods.InvokeVoidMethod ("sendBeacon.()V", null);
		}

		/// <summary>
		/// One table per class, created when the type is first used and read by every member above.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/android/beacons/MPAppInactiveBeacon", typeof (MPAppInactiveBeacon));
	}
}
