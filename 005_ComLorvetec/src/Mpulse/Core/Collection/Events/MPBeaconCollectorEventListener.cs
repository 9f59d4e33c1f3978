using System;
using Android.Runtime;
using Java.Interop;

#pragma warning disable 1591

namespace Com.Lorvetec.Mpulse.Core.Collection.Events {
	/// <summary>
	/// Maps this interface to the Java listener type; the third argument names the invoker class
	/// used to wrap Java instances that have no managed peer.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListener", "", "Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerInvoker")]
	public interface IMPBeaconCollectorEventListener : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable
	{

		/// <summary>
		/// The JNI signature must match the Java method exactly, and the connector must name the
		/// handler getter below, or native registration fails.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("beaconAdded", "(Lcom/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventObject;)V", "GetBeaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_Handler:Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerInvoker, mPulse_Droid")]
		void BeaconAdded (global::Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorEventObject p0);

		[global::Android.Runtime.RegisterAttribute ("beaconDropped", "(Lcom/lorvetec/mpulse/core/collection/events/MPBeaconCollectorDropEventObject;)V", "GetBeaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_Handler:Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerInvoker, mPulse_Droid")]
		void BeaconDropped (global::Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorDropEventObject p0);

	}

#if false // built from the complete copy in Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorEventListener.cs
	/// <summary>
	/// No Java wrapper is emitted for this class; it only wraps Java objects that already exist.
	/// </summary>
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListener", DoNotGenerateAcw=true)]
	internal class IMPBeaconCollectorEventListenerInvoker : global::Java.Lang.Object, IMPBeaconCollectorEventListener {

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListener", typeof (IMPBeaconCollectorEventListenerInvoker));

		static IntPtr java_class_ref {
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

		IntPtr class_ref;

		public static IMPBeaconCollectorEventListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMPBeaconCollectorEventListener> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs before the base constructor, so a wrongly typed handle throws before any peer
			// takes it over.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
						JNIEnv.GetClassNameFromInstance (handle), "com.lorvetec.mpulse.core.collection.events.MPBeaconCollectorEventListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			// Zeroed so a second Dispose does not delete the same global reference twice.
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMPBeaconCollectorEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// The local reference is valid only in the current JNI frame, so a global copy is kept
			// and the local one freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate? cb_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_;
#pragma warning disable 0169
		/// <summary>
		/// Held in a static field so native code keeps calling a live delegate that is created
		/// once.
		/// </summary>
		static Delegate GetBeaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_Handler () =>
			cb_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_ ??= new _JniMarshal_PPL_V (n_BeaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_);
#pragma warning restore 0169

		static void n_BeaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// DoNotTransfer, since these references belong to the calling Java frame and must not
			// be deleted here.
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorEventObject> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.BeaconAdded (p0);
		}

		static Delegate? cb_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_;
#pragma warning disable 0169
		static Delegate GetBeaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_Handler () =>
			cb_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_ ??= new _JniMarshal_PPL_V (n_BeaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_);
#pragma warning restore 0169

		static void n_BeaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			var p0 = global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorDropEventObject> (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.BeaconDropped (p0);
		}

	}
#endif

}

#pragma warning restore 1591
