using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core {
	/// <summary>
	/// Sends the SDK's notifications to the observers registered with it.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPNotificationCenter']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/MPNotificationCenter", DoNotGenerateAcw=true)]
	public class MPNotificationCenter : global::Java.Lang.Object {
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/MPNotificationCenter", typeof (MPNotificationCenter));

		internal static new IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// The runtime uses this to wrap an existing Java object; transfer says whether this
		// wrapper takes over the passed reference.
		protected MPNotificationCenter (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Metadata.xml XPath interface reference: path="/api/package[@name='com.lorvetec.mpulse.core']/interface[@name='MPNotificationCenter.MPNotificationCenterObserver']"
		[Register ("com/lorvetec/mpulse/core/MPNotificationCenter$MPNotificationCenterObserver", "", "")]
		public partial interface IMPNotificationCenterObserver : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {

			// The collector (MPBeaconCollector) observes the notification center through this method.
			[Register ("onNotification", "(Lcom/lorvetec/mpulse/core/MPNotificationCenter$MPNotification;)V", "")]
			void OnNotification (global::Com.Lorvetec.Mpulse.Core.MPNotificationCenter.MPNotification p0);
		}

		/// <summary>
		/// A notification the notification center sends to its observers.
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPNotificationCenter.MPNotification']"
		[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/MPNotificationCenter$MPNotification", DoNotGenerateAcw=true)]
		public class MPNotification : global::Java.Lang.Object {
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/MPNotificationCenter$MPNotification", typeof (MPNotification));

			internal static new IntPtr class_ref {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// The runtime uses this to wrap an existing Java object; transfer says whether this
			// wrapper takes over the passed reference.
			protected MPNotification (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
		}
	}
}
