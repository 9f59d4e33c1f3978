/*
 * Lets managed code call a Java object that implements the listener interface, and lets Java call
 * managed implementations of it. The invoker checks the handle's type and keeps a global reference
 * to the object's concrete class. It looks up the method IDs for beaconAdded and beaconDropped on
 * that class the first time each is called. The static n_ methods carry calls the other way: Java
 * calls them, and they find the managed listener and event object and forward the call. Dispose
 * frees the global class reference before the base release runs.
 */
using System;
using Android.Runtime;
using Com.Lorvetec.Mpulse.Core.Beacons;
using Java.Lang;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection.Events {

	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListener", DoNotGenerateAcw=true)]
	internal class IMPBeaconCollectorEventListenerInvoker : global::Java.Lang.Object, IMPBeaconCollectorEventListener {

		/// <summary>
		/// Member table for the interface itself. java_class_ref reads its class, which only
		/// Validate uses.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListener", typeof (IMPBeaconCollectorEventListenerInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// A global reference to the wrapped object's concrete class, not to the interface. Method
		/// IDs are looked up on it, and Dispose frees it.
		/// </summary>
		IntPtr class_ref;

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			// Reports the concrete class held in class_ref rather than the interface class.
			get { return class_ref; }
			}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Returns the managed listener for the handle, reusing an existing peer where one exists;
		/// transfer decides who owns the reference.
		/// </summary>
		public static IMPBeaconCollectorEventListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IMPBeaconCollectorEventListener> (handle, transfer);
		}

		/// <summary>
		/// Runs before the base constructor. A handle that does not implement the interface throws
		/// InvalidCastException naming both classes, instead of being wrapped.
		/// </summary>
		static IntPtr Validate (IntPtr handle)
		{
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
				              JNIEnv.GetClassNameFromInstance (handle), "com.lorvetec.mpulse.core.collection.events.MPBeaconCollectorEventListener"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			// Zeroing the field after the delete makes a repeated Dispose skip the delete.
			if (class_ref != IntPtr.Zero)
        			JNIEnv.DeleteGlobalRef (class_ref);
        		class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IMPBeaconCollectorEventListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that is valid only in the current native
			// frame. It is promoted to a global reference, and the local one is deleted at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}
		/// <summary>
		/// Cached delegate for the Java-to-managed beaconAdded path, built on the first request.
		/// </summary>
		static Delegate cb_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_;
#pragma warning disable 0169
		static Delegate GetBeaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_Handler ()
		{
			if (cb_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_ == null)
				cb_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_BeaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_);
			return cb_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_;
		}

		/// <summary>
		/// Both the listener and the event are looked up with DoNotTransfer because the references
		/// belong to the Java caller. p0 is null when Java passes null.
		/// </summary>
		static void n_BeaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IMPBeaconCollectorEventListener __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			MPBeaconCollectorEventObject? p0 = global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorEventObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BeaconAdded (p0);
		}
#pragma warning restore 0169

		IntPtr id_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_;
		public unsafe void BeaconAdded (MPBeaconCollectorEventObject? p0)
		{
			// A zero ID means not yet looked up. It is fetched once per invoker on the first call
			// and reused after that.
			if (id_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_ == IntPtr.Zero)
				id_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_ = JNIEnv.GetMethodID (class_ref, "beaconAdded", "(Lcom/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventObject;)V");
			JValue* __args = stackalloc JValue [1];
			// A null event is sent as a zero handle, which Java receives as null.
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_beaconAdded_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventObject_, __args);
		}

		static Delegate cb_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_;
#pragma warning disable 0169
		static Delegate GetBeaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_Handler ()
		{
			if (cb_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_ == null)
				cb_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_BeaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_);
			return cb_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_;
		}

		/// <summary>
		/// Same path as beaconAdded, but the argument is resolved as a drop event and forwarded to
		/// BeaconDropped.
		/// </summary>
		static void n_BeaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			IMPBeaconCollectorEventListener __this = global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			MPBeaconCollectorDropEventObject? p0 = global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorDropEventObject> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.BeaconDropped (p0);
		}
#pragma warning restore 0169

		IntPtr id_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_;
		public unsafe void BeaconDropped (MPBeaconCollectorDropEventObject? p0)
		{
			// Looked up lazily on the concrete class, as in BeaconAdded.
			if (id_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_ == IntPtr.Zero)
				id_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_ = JNIEnv.GetMethodID (class_ref, "beaconDropped", "(Lcom/lorvetec/mpulse/core/collection/events/MPBeaconCollectorDropEventObject;)V");
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			JNIEnv.CallVoidMethod  (Handle, id_beaconDropped_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorDropEventObject_, __args);
		}

	}
}
