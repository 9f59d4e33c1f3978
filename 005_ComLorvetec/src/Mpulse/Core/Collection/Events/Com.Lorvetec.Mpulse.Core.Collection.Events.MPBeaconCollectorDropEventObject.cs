/*
 * Wraps a Java drop-event object so managed code can build one from a source name and a beacon,
 * and can read the name back through SourceName. The constructor passes the string and the beacon
 * handle to the Java constructor through the shared member table. The SourceName getter calls
 * getSourceName virtually. When Java calls getSourceName on a managed subclass, the registered
 * handler finds the managed peer and returns its SourceName as a new Java string. The beacon
 * accessor and the peer plumbing come from MPBeaconCollectorEventObject.
 */
using System;
using Android.Runtime;
using Com.Lorvetec.Mpulse.Core.Beacons;
using Java.Interop;
using Java.Lang;

namespace Com.Lorvetec.Mpulse.Core.Collection.Events {
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorDropEventObject", DoNotGenerateAcw=true)]
	public class MPBeaconCollectorDropEventObject : global::Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorEventObject {
		/// <summary>
		/// Caches the Java class and method lookups for this type. class_ref, JniPeerMembers and
		/// ThresholdClass all read from this one table.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/events/MPBeaconCollectorDropEventObject", typeof (MPBeaconCollectorDropEventObject));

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
		/// The runtime uses this to wrap an existing Java object; transfer says whether the wrapper
		/// takes over the given reference.
		/// </summary>
		protected MPBeaconCollectorDropEventObject (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", "")]
		public unsafe MPBeaconCollectorDropEventObject (string? p0, global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon? p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already bound to this wrapper, so creating
			// a second one is skipped.
			if (Handle != IntPtr.Zero)
				return;

			// NewString makes a local JNI reference, and the finally block must delete it. A null
			// p0 gives a zero handle, which Java sees as null.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : p1.Handle);
				// SetHandle binds the new object between StartCreateInstance and
				// FinishCreateInstance, so the wrapper owns the reference before the constructor
				// call completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Keeps p1 reachable, so its Java object is not released while its raw handle is
				// still in the argument array.
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Created lazily once and then held here, so the delegate given to the runtime stays
		/// referenced.
		/// </summary>
		static Delegate? cb_getSourceName;
#pragma warning disable 0169
		static Delegate GetGetSourceNameHandler ()
		{
			if (cb_getSourceName == null)
				cb_getSourceName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetSourceName);
			return cb_getSourceName;
		}

		/// <summary>
		/// Java enters here. The managed wrapper is looked up without taking over the caller's
		/// reference, and SourceName goes back as a fresh local string reference.
		/// </summary>
		static IntPtr n_GetSourceName (IntPtr jnienv, IntPtr native__this)
		{
			MPBeaconCollectorDropEventObject __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.Events.MPBeaconCollectorDropEventObject> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			return JNIEnv.NewString (__this.SourceName);
		}
#pragma warning restore 0169

		public virtual unsafe string? SourceName {
			[global::Android.Runtime.Register ("getSourceName", "()Ljava/lang/String;", "GetGetSourceNameHandler")]
			get {
				const string __id = "getSourceName.()Ljava/lang/String;";
					// The call is dispatched virtually, so a Java subclass override is honoured.
					// GetString takes over the returned local reference and releases it.
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

	}
}
