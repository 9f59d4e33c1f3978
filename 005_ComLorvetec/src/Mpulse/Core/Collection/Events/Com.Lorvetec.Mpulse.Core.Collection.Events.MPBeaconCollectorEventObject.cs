/*
 * Wraps a Java subclass of java.util.EventObject that carries an event source and a beacon. The
 * constructor builds the Java object from both handles through the shared member table. The Beacon
 * getter calls getBeacon virtually and wraps the result. The registered handler lets Java call a
 * managed override of getBeacon. MPBeaconCollectorDropEventObject derives from this type.
 */
using System;
using Android.Runtime;
using Com.Lorvetec.Mpulse.Core.Beacons;
using Java.Interop;
using Java.Lang;
using Java.Util;

namespace Com.Lorvetec.Mpulse.Core.Collection.Events {

	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventObject", DoNotGenerateAcw=true)]
	public class MPBeaconCollectorEventObject : global::Java.Util.EventObject {
		/// <summary>
		/// Member table for this class; class_ref and the threshold properties read the class
		/// handle from it.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventObject", typeof (MPBeaconCollectorEventObject));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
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

		/// <summary>
		/// Used when the runtime wraps an existing Java object, including one created by a
		/// subclass.
		/// </summary>
		protected MPBeaconCollectorEventObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/Object;Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", "")]
		public unsafe MPBeaconCollectorEventObject (global::Java.Lang.Object? p0, global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon? p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// Skips creation when the base constructor has already bound a Java object.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// p0 is cast to Java.Lang.Object to get its handle. A null p0 or p1 is sent as a
				// zero handle.
				__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/Object;Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/Object;Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", this, __args);
			} finally {
				// Both arguments stay reachable until the Java constructor has finished using
				// their raw handles.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Delegate for the Java-to-managed getBeacon path; it is built once on the first request.
		/// </summary>
		static Delegate? cb_getBeacon;
#pragma warning disable 0169
		static Delegate GetGetBeaconHandler ()
		{
			if (cb_getBeacon == null)
				cb_getBeacon = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBeacon);
			return cb_getBeacon;
		}

		/// <summary>
		/// Java enters here. ToLocalJniHandle returns a new local reference to the managed Beacon,
		/// or zero when Beacon is null.
		/// </summary>
		static IntPtr n_GetBeacon (IntPtr jnienv, IntPtr native__this)
		{
			MPBeaconCollectorEventObject __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorEventObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.ToLocalJniHandle (__this.Beacon);
		}
#pragma warning restore 0169

		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon? Beacon {
			[global::Android.Runtime.Register ("getBeacon", "()Lcom/lorvetec/mpulse/core/beacons/MPBeacon;", "GetGetBeaconHandler")]
			get {
				const string __id = "getBeacon.()Lcom/lorvetec/mpulse/core/beacons/MPBeacon;";
					// GetObject takes over the returned local reference with TransferLocalRef and
					// yields null when Java returns null.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon?> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
