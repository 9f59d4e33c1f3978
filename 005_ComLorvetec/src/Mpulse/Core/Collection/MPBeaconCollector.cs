/*
 * Exposes a Java beacon collector class to C#. Each property and method forwards over JNI to the
 * Java method with the matching name and signature, and the static n_ callbacks route calls from
 * Java back into managed overrides. Every forwarding member looks up its Java method through the
 * shared _members table using a "name.signature" string. It packs any arguments into a
 * stack-allocated JniArgumentValue array and wraps a returned reference in a managed peer. The cb_
 * fields lazily cache the delegates the runtime binds when a managed subclass overrides a member.
 * The BeaconAdded and BeaconDropped events share one weakly held listener, registered through
 * AddEventListener on first subscription and removed through RemoveEventListener once it has no
 * handlers.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	/// <summary>
	/// Binds this C# type to the Java class with that JNI name. DoNotGenerateAcw tells the build
	/// not to emit a Java wrapper class, because the Java class already exists and this type only
	/// wraps instances of it. The type also implements the notification-observer interface, so an
	/// instance can be passed wherever that interface is expected; OnNotification below is the
	/// member that satisfies it.
	/// </summary>
	[global::Android.Runtime.RegisterAttribute ("com/lorvetec/mpulse/core/collection/MPBeaconCollector", DoNotGenerateAcw=true)]
	public class MPBeaconCollector : global::Java.Lang.Object, global::Com.Lorvetec.Mpulse.Core.MPNotificationCenter.IMPNotificationCenterObserver {
		/// <summary>
		/// Cached delegate for the Java-to-managed path of getActionBeacon. It stays null until the
		/// runtime first asks for the handler, and the same delegate is reused for every later
		/// call.
		/// </summary>
		static Delegate cb_getActionBeacon;
#pragma warning disable 0169
		/// <summary>
		/// Named as the third argument of the Register attribute on the getter, so the runtime
		/// calls it when it binds a managed subclass that overrides ActionBeacon.
		/// JNINativeWrapper.CreateDelegate wraps n_GetActionBeacon so a managed exception goes
		/// through the runtime's handler instead of crossing the JNI boundary unhandled.
		/// </summary>
		static Delegate GetGetActionBeaconHandler ()
		{
			// The check and the assignment are not locked. Two threads may each build a delegate
			// and the last one stored is kept; both wrap the same static method, so either works.
			if (cb_getActionBeacon == null)
				cb_getActionBeacon = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetActionBeacon);
			return cb_getActionBeacon;
		}

		/// <summary>
		/// Java calls this when ActionBeacon is overridden in managed code. It finds the managed
		/// peer for the Java receiver and reads the virtual property so the override runs. It
		/// returns a new local reference that Java owns after the call; a null beacon becomes a
		/// zero handle, which Java sees as null.
		/// </summary>
		static IntPtr n_GetActionBeacon (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer is used because the receiver reference belongs to the JNI caller, so
			// the peer lookup must neither keep nor delete it.
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.ActionBeacon);
		}
#pragma warning restore 0169

		/// <summary>
		/// Each read goes to the Java getter and nothing is cached on the managed side, so the
		/// value always reflects the Java object's current state. Conditional Preserve keeps this
		/// member through linking only when the type itself is kept.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiActionBeacon ActionBeacon {
			[global::Android.Runtime.Register ("getActionBeacon", "()Lcom/lorvetec/mpulse/core/beacons/MPApiActionBeacon;", "GetGetActionBeaconHandler")]
			get {
				// The table in _members resolves this "name.signature" key to a JNI method ID on
				// first use and caches it; a typo in the string only shows up as a lookup failure
				// when the member is first called.
				const string __id = "getActionBeacon.()Lcom/lorvetec/mpulse/core/beacons/MPApiActionBeacon;";
				try {
					// A null argument pointer is valid because the Java method takes no
					// parameters. When this object is exactly this type, the Java method is called
					// virtually. When it is a managed subclass, it is called non-virtually, so an
					// override that calls base reaches the Java body instead of looping back into
					// itself.
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// TransferLocalRef hands the returned local reference to GetObject, which
					// releases it after finding or creating the wrapper; a null result from Java
					// yields a null beacon.
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiActionBeacon> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of getBeacons, built once on first request.
		/// </summary>
		static Delegate cb_getBeacons;
#pragma warning disable 0169
		/// <summary>
		/// Named in the getter's Register attribute and used only when a managed subclass overrides
		/// Beacons.
		/// </summary>
		static Delegate GetGetBeaconsHandler ()
		{
			if (cb_getBeacons == null)
				cb_getBeacons = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetBeacons);
			return cb_getBeacons;
		}

		/// <summary>
		/// Turns the managed list from the override into a Java handle for the caller. If the
		/// override returns an IList that is not already a Java-backed list, JavaList builds a new
		/// Java list from its items, so later edits to the managed list are not seen by Java.
		/// </summary>
		static IntPtr n_GetBeacons (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JavaList<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon>.ToLocalJniHandle (__this.Beacons);
		}
#pragma warning restore 0169

		/// <summary>
		/// The Java method is declared to return an ArrayList, so the result is wrapped as a
		/// JavaList whose reads and writes go through to that same Java list rather than to a
		/// managed copy.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		public virtual unsafe global::System.Collections.Generic.IList<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> Beacons {
			[global::Android.Runtime.Register ("getBeacons", "()Ljava/util/ArrayList;", "GetGetBeaconsHandler")]
			get {
				const string __id = "getBeacons.()Ljava/util/ArrayList;";
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// FromJniHandle takes ownership of the local reference and keeps its own
					// reference for the wrapper it returns; a null list from Java gives null.
					return JavaList<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon>.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of isDisableBatchSending.
		/// </summary>
		static Delegate cb_isDisableBatchSending;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getter callback once; the runtime asks for it only when a managed subclass
		/// overrides DisableBatchSending.
		/// </summary>
		static Delegate GetIsDisableBatchSendingHandler ()
		{
			if (cb_isDisableBatchSending == null)
				cb_isDisableBatchSending = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsDisableBatchSending);
			return cb_isDisableBatchSending;
		}

		/// <summary>
		/// Returns the flag directly, since a JNI boolean is a primitive and needs no reference
		/// handling.
		/// </summary>
		static bool n_IsDisableBatchSending (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.DisableBatchSending;
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setter half of DisableBatchSending; getter and setter have
		/// separate delegates because Java sees them as two methods.
		/// </summary>
		static Delegate cb_setDisableBatchSending_Z;
#pragma warning disable 0169
		/// <summary>
		/// Builds the setter callback on first request, matching the (Z)V signature with an Action
		/// taking a bool.
		/// </summary>
		static Delegate GetSetDisableBatchSending_ZHandler ()
		{
			if (cb_setDisableBatchSending_Z == null)
				cb_setDisableBatchSending_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetDisableBatchSending_Z);
			return cb_setDisableBatchSending_Z;
		}

		/// <summary>
		/// Java passes the new value as p0. Assigning it through the virtual property lets a
		/// managed override of the setter run.
		/// </summary>
		static void n_SetDisableBatchSending_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.DisableBatchSending = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both accessors call the Java isDisableBatchSending and setDisableBatchSending pair. The
		/// managed property keeps no copy of the flag, so the Java object is the only holder of the
		/// value.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		public virtual unsafe bool DisableBatchSending {
			[global::Android.Runtime.Register ("isDisableBatchSending", "()Z", "GetIsDisableBatchSendingHandler")]
			get {
				const string __id = "isDisableBatchSending.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setDisableBatchSending", "(Z)V", "GetSetDisableBatchSending_ZHandler")]
			set {
				const string __id = "setDisableBatchSending.(Z)V";
				try {
					// One slot matches the single boolean parameter in the (Z)V signature; stack
					// allocation means nothing has to be freed after the call.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
				}
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of getUnfinishedBeacon.
		/// </summary>
		static Delegate cb_getUnfinishedBeacon;
#pragma warning disable 0169
		/// <summary>
		/// Builds the getter callback on first request for a managed override of UnfinishedBeacon.
		/// </summary>
		static Delegate GetGetUnfinishedBeaconHandler ()
		{
			if (cb_getUnfinishedBeacon == null)
				cb_getUnfinishedBeacon = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetUnfinishedBeacon);
			return cb_getUnfinishedBeacon;
		}

		/// <summary>
		/// Sends the override's dictionary back to Java as a map handle.
		/// </summary>
		static IntPtr n_GetUnfinishedBeacon (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// As with the list, a managed dictionary that is not already Java-backed is copied
			// into a new Java map before the handle is returned, so the two do not stay in sync.
			return JavaDictionary<Java.Lang.Object, global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon>.ToLocalJniHandle (__this.UnfinishedBeacon);
		}
#pragma warning restore 0169

		/// <summary>
		/// Cached delegate for the setter half of UnfinishedBeacon.
		/// </summary>
		static Delegate cb_setUnfinishedBeacon_Ljava_util_Map_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the setter callback once, typed to take the map as a raw handle.
		/// </summary>
		static Delegate GetSetUnfinishedBeacon_Ljava_util_Map_Handler ()
		{
			if (cb_setUnfinishedBeacon_Ljava_util_Map_ == null)
				cb_setUnfinishedBeacon_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUnfinishedBeacon_Ljava_util_Map_);
			return cb_setUnfinishedBeacon_Ljava_util_Map_;
		}

		/// <summary>
		/// Java calls this when a managed override of the UnfinishedBeacon setter exists, passing
		/// the new map as native_p0.
		/// </summary>
		static void n_SetUnfinishedBeacon_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// DoNotTransfer wraps the map Java passed without taking over its reference; the
			// wrapper reads and writes through to that same Java map.
			global::System.Collections.Generic.IDictionary<Java.Lang.Object, global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> p0 = JavaDictionary<Java.Lang.Object, global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UnfinishedBeacon = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// The map is typed from arbitrary Java objects to beacons, and the signature fixes no key
		/// type; this is why the key-based methods below all take Java.Lang.Object.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		public virtual unsafe global::System.Collections.Generic.IDictionary<Java.Lang.Object, global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> UnfinishedBeacon {
			[global::Android.Runtime.Register ("getUnfinishedBeacon", "()Ljava/util/Map;", "GetGetUnfinishedBeaconHandler")]
			get {
				const string __id = "getUnfinishedBeacon.()Ljava/util/Map;";
				try {
					JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
					// Takes ownership of the returned local reference and wraps the Java map; a
					// null map from Java gives null.
					return JavaDictionary<Java.Lang.Object, global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon>.FromJniHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.Register ("setUnfinishedBeacon", "(Ljava/util/Map;)V", "GetSetUnfinishedBeacon_Ljava_util_Map_Handler")]
			set {
				const string __id = "setUnfinishedBeacon.(Ljava/util/Map;)V";
				// The handle is made before the try so the finally can delete it after the call; a
				// null dictionary gives a zero handle, which reaches Java as null.
				IntPtr native_value = JavaDictionary<Java.Lang.Object, global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon>.ToLocalJniHandle (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// The local reference is needed only for the call itself. Deleting it keeps
					// the JNI local-reference table from growing when the setter runs many times
					// on a long-lived thread.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					// Keeps the managed dictionary reachable until the Java call is over, so its
					// wrapper cannot be finalized while Java is still using the handle.
					GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cached delegate for the one-argument addBeacon overload. The overloads need separate
		/// fields because each has its own Java signature.
		/// </summary>
		static Delegate cb_addBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback the runtime binds when a managed subclass overrides
		/// AddBeacon(MPBeacon).
		/// </summary>
		static Delegate GetAddBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler ()
		{
			if (cb_addBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ == null)
				cb_addBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_);
			return cb_addBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
		}

		/// <summary>
		/// Wraps the Java beacon argument without taking the caller's reference and calls the
		/// one-argument overload, so a managed override handles beacons added from Java.
		/// </summary>
		static void n_AddBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddBeacon (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends the beacon's handle to Java's addBeacon; the collector keeps nothing on the
		/// managed side.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("addBeacon", "(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", "GetAddBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler")]
		public virtual unsafe void AddBeacon (global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0)
		{
			const string __id = "addBeacon.(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null beacon goes to Java as a null reference. What happens welvalin is decided on
				// the Java side.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the beacon wrapper alive until Java has returned, so its handle stays
				// valid for the whole call even if the caller held no other reference.
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the two-argument addBeacon overload that also takes timer options.
		/// </summary>
		static Delegate cb_addBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the four-parameter callback once: environment, receiver, beacon and options.
		/// </summary>
		static Delegate GetAddBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler ()
		{
			if (cb_addBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ == null)
				cb_addBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_);
			return cb_addBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_;
		}

		/// <summary>
		/// Each argument may arrive as a zero handle. GetObject then yields null and the override
		/// sees null for that parameter.
		/// </summary>
		static void n_AddBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddBeacon (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// This overload also passes a timer-options object. Its Java signature differs from the
		/// one-argument form, so it has its own cached delegate, handler and method ID.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("addBeacon", "(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "GetAddBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler")]
		public virtual unsafe void AddBeacon (global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p1)
		{
			const string __id = "addBeacon.(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V";
			try {
				// The two slots follow the Java signature, beacon first and options second.
				// Swapping them would hand Java objects of the wrong types.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both wrappers are kept alive until after the call; dropping either could let its
				// Java reference be released while Java still uses it.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		static Delegate cb_addBeaconObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_;
#pragma warning disable 0169
		static Delegate GetAddBeaconObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_Handler ()
		{
			if (cb_addBeaconObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_ == null)
				cb_addBeaconObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddBeaconObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_);
			return cb_addBeaconObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_;
		}

		/// <summary>
		/// Wraps the Java argument as its managed type and forwards it to the virtual method.
		/// </summary>
		static void n_AddBeaconObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Obfuscate.MPBeaconObfuscator p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Obfuscate.MPBeaconObfuscator> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddBeaconObfuscator (p0);
		}
#pragma warning restore 0169

		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("addBeaconObfuscator", "(Lcom/lorvetec/mpulse/core/obfuscate/MPBeaconObfuscator;)V", "GetAddBeaconObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_Handler")]
		public virtual unsafe void AddBeaconObfuscator (global::Com.Lorvetec.Mpulse.Core.Obfuscate.MPBeaconObfuscator p0)
		{
			// The key includes the full parameter type, so the exact Java overload is chosen.
			const string __id = "addBeaconObfuscator.(Lcom/lorvetec/mpulse/core/obfuscate/MPBeaconObfuscator;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of addEventListener.
		/// </summary>
		static Delegate cb_addEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback the runtime binds when a managed subclass overrides
		/// AddEventListener.
		/// </summary>
		static Delegate GetAddEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_Handler ()
		{
			if (cb_addEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_ == null)
				cb_addEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_AddEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_);
			return cb_addEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_;
		}

		/// <summary>
		/// The listener arrives as an interface handle. GetObject returns the managed object behind
		/// it, which for a listener created by the events below is the shared implementor.
		/// </summary>
		static void n_AddEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.AddEventListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Low-level registration that the BeaconAdded and BeaconDropped events call through
		/// EventHelper. A listener added here directly is not tracked by those events, so the
		/// caller must remove it with RemoveEventListener.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("addEventListener", "(Lcom/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListener;)V", "GetAddEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_Handler")]
		public virtual unsafe void AddEventListener (global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener p0)
		{
			const string __id = "addEventListener.(Lcom/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of addPendingEvent.
		/// </summary>
		static Delegate cb_addPendingEvent;
#pragma warning disable 0169
		/// <summary>
		/// Builds the two-parameter callback once, since the Java method takes only the receiver.
		/// </summary>
		static Delegate GetAddPendingEventHandler ()
		{
			if (cb_addPendingEvent == null)
				cb_addPendingEvent = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_AddPendingEvent);
			return cb_addPendingEvent;
		}

		/// <summary>
		/// With no arguments to convert, the callback only resolves the peer and forwards.
		/// </summary>
		static void n_AddPendingEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.AddPendingEvent ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Takes no arguments and returns nothing, so null is passed as the argument pointer.
		/// RemovePendingEvent below is the counterpart call, and any count or balance between the
		/// two is kept in Java.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("addPendingEvent", "()V", "GetAddPendingEventHandler")]
		public virtual unsafe void AddPendingEvent ()
		{
			const string __id = "addPendingEvent.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of addUnfinishedBeacon.
		/// </summary>
		static Delegate cb_addUnfinishedBeacon_Ljava_lang_Object_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the four-parameter callback for the key and beacon overload.
		/// </summary>
		static Delegate GetAddUnfinishedBeacon_Ljava_lang_Object_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler ()
		{
			if (cb_addUnfinishedBeacon_Ljava_lang_Object_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ == null)
				cb_addUnfinishedBeacon_Ljava_lang_Object_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddUnfinishedBeacon_Ljava_lang_Object_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_);
			return cb_addUnfinishedBeacon_Ljava_lang_Object_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
		}

		/// <summary>
		/// The key is taken as a plain Java object, so any Java type can serve as the key; only its
		/// handle is passed on.
		/// </summary>
		static void n_AddUnfinishedBeacon_Ljava_lang_Object_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.AddUnfinishedBeacon (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Hands a key and a beacon to Java. Only handles cross over, so any comparison Java
		/// applies to the key uses the Java object's own equality, not a C# Equals override on the
		/// wrapper.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("addUnfinishedBeacon", "(Ljava/lang/Object;Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", "GetAddUnfinishedBeacon_Ljava_lang_Object_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler")]
		public virtual unsafe void AddUnfinishedBeacon (Java.Lang.Object p0, global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p1)
		{
			const string __id = "addUnfinishedBeacon.(Ljava/lang/Object;Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				// The key goes first and the beacon second, in the order of the Java signature.
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Both arguments stay reachable until the Java call returns.
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of cancelAction.
		/// </summary>
		static Delegate cb_cancelAction;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of CancelAction.
		/// </summary>
		static Delegate GetCancelActionHandler ()
		{
			if (cb_cancelAction == null)
				cb_cancelAction = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_CancelAction);
			return cb_cancelAction;
		}

		/// <summary>
		/// Resolves the peer and calls the virtual method, so an override sees cancellations
		/// started from Java.
		/// </summary>
		static void n_CancelAction (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CancelAction ();
		}
#pragma warning restore 0169

		/// <summary>
		/// No state is held on the managed side. Starting, stopping, timing out and cancelling an
		/// action all act on the Java object.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("cancelAction", "()V", "GetCancelActionHandler")]
		public virtual unsafe void CancelAction ()
		{
			const string __id = "cancelAction.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of clearBatch.
		/// </summary>
		static Delegate cb_clearBatch;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of ClearBatch.
		/// </summary>
		static Delegate GetClearBatchHandler ()
		{
			if (cb_clearBatch == null)
				cb_clearBatch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearBatch);
			return cb_clearBatch;
		}

		/// <summary>
		/// Forwards a clearBatch call from Java to the managed override.
		/// </summary>
		static void n_ClearBatch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearBatch ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's clearBatch with no arguments. SendBatch below is the other batch operation,
		/// and how the two interact is decided in Java.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("clearBatch", "()V", "GetClearBatchHandler")]
		public virtual unsafe void ClearBatch ()
		{
			const string __id = "clearBatch.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of clearSwitchedUnfinishedBeacon.
		/// </summary>
		static Delegate cb_clearSwitchedUnfinishedBeacon;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of ClearSwitchedUnfinishedBeacon.
		/// </summary>
		static Delegate GetClearSwitchedUnfinishedBeaconHandler ()
		{
			if (cb_clearSwitchedUnfinishedBeacon == null)
				cb_clearSwitchedUnfinishedBeacon = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearSwitchedUnfinishedBeacon);
			return cb_clearSwitchedUnfinishedBeacon;
		}

		/// <summary>
		/// Forwards the call from Java to the managed override.
		/// </summary>
		static void n_ClearSwitchedUnfinishedBeacon (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearSwitchedUnfinishedBeacon ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Clears Java's switched-key records in one call. The per-key queries
		/// GetSwitchedUnfinishedKey and HasSwitchedUnfinishedKey read the same Java object
		/// afterwards.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("clearSwitchedUnfinishedBeacon", "()V", "GetClearSwitchedUnfinishedBeaconHandler")]
		public virtual unsafe void ClearSwitchedUnfinishedBeacon ()
		{
			const string __id = "clearSwitchedUnfinishedBeacon.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of clearUnfinishedBeacon.
		/// </summary>
		static Delegate cb_clearUnfinishedBeacon;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of ClearUnfinishedBeacon.
		/// </summary>
		static Delegate GetClearUnfinishedBeaconHandler ()
		{
			if (cb_clearUnfinishedBeacon == null)
				cb_clearUnfinishedBeacon = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_ClearUnfinishedBeacon);
			return cb_clearUnfinishedBeacon;
		}

		/// <summary>
		/// Forwards the call from Java to the managed override.
		/// </summary>
		static void n_ClearUnfinishedBeacon (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ClearUnfinishedBeacon ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Clears in one call, unlike the per-beacon and per-key removal methods below; nothing is
		/// cached on the managed side.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("clearUnfinishedBeacon", "()V", "GetClearUnfinishedBeaconHandler")]
		public virtual unsafe void ClearUnfinishedBeacon ()
		{
			const string __id = "clearUnfinishedBeacon.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Calls a static Java method on the class, so no instance is needed and the call goes
		/// through StaticMethods. The empty third Register argument means no handler exists and a
		/// managed subclass cannot override it. The call does not dispose this managed wrapper or
		/// release its handle.
		/// </summary>
		[global::Android.Runtime.Register ("dispose", "()V", "")]
		public static unsafe void Dispose ()
		{
			const string __id = "dispose.()V";
			try {
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of getSwitchedUnfinishedKey.
		/// </summary>
		static Delegate cb_getSwitchedUnfinishedKey_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once; its Func returns an IntPtr because the Java method returns an
		/// object.
		/// </summary>
		static Delegate GetGetSwitchedUnfinishedKey_Ljava_lang_Object_Handler ()
		{
			if (cb_getSwitchedUnfinishedKey_Ljava_lang_Object_ == null)
				cb_getSwitchedUnfinishedKey_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetSwitchedUnfinishedKey_Ljava_lang_Object_);
			return cb_getSwitchedUnfinishedKey_Ljava_lang_Object_;
		}

		/// <summary>
		/// Calls the override with the wrapped key and returns the result as a new local reference
		/// for the Java caller; a null result becomes a zero handle.
		/// </summary>
		static IntPtr n_GetSwitchedUnfinishedKey_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetSwitchedUnfinishedKey (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Sends one key to Java and gets another key object back. A null result from Java gives
		/// null, so callers must handle a key with no switched match as null.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("getSwitchedUnfinishedKey", "(Ljava/lang/Object;)Ljava/lang/Object;", "GetGetSwitchedUnfinishedKey_Ljava_lang_Object_Handler")]
		public virtual unsafe Java.Lang.Object GetSwitchedUnfinishedKey (Java.Lang.Object p0)
		{
			const string __id = "getSwitchedUnfinishedKey.(Ljava/lang/Object;)Ljava/lang/Object;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The argument goes in by handle and the key comes back as a new local reference,
				// which the welvalin line takes over.
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of getUnfinishedBeaconForKey.
		/// </summary>
		static Delegate cb_getUnfinishedBeaconForKey_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of GetUnfinishedBeaconForKey.
		/// </summary>
		static Delegate GetGetUnfinishedBeaconForKey_Ljava_lang_Object_Handler ()
		{
			if (cb_getUnfinishedBeaconForKey_Ljava_lang_Object_ == null)
				cb_getUnfinishedBeaconForKey_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetUnfinishedBeaconForKey_Ljava_lang_Object_);
			return cb_getUnfinishedBeaconForKey_Ljava_lang_Object_;
		}

		/// <summary>
		/// Wraps the key without taking the caller's reference, calls the override, and returns its
		/// beacon as a new local reference.
		/// </summary>
		static IntPtr n_GetUnfinishedBeaconForKey_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.ToLocalJniHandle (__this.GetUnfinishedBeaconForKey (p0));
		}
#pragma warning restore 0169

		/// <summary>
		/// Looks up a beacon by key in Java and wraps the result. A zero handle from Java gives
		/// null, so a missing key shows up here as a null beacon.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("getUnfinishedBeaconForKey", "(Ljava/lang/Object;)Lcom/lorvetec/mpulse/core/beacons/MPBeacon;", "GetGetUnfinishedBeaconForKey_Ljava_lang_Object_Handler")]
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon GetUnfinishedBeaconForKey (Java.Lang.Object p0)
		{
			const string __id = "getUnfinishedBeaconForKey.(Ljava/lang/Object;)Lcom/lorvetec/mpulse/core/beacons/MPBeacon;";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				JniObjectReference __result = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				// TransferLocalRef lets GetObject release the returned reference once the wrapper
				// exists.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_hasObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once; its Func returns bool to match the Z return type.
		/// </summary>
		static Delegate GetHasObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_Handler ()
		{
			if (cb_hasObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_ == null)
				cb_hasObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_HasObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_);
			return cb_hasObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_;
		}

		/// <summary>
		/// Returns the override's answer straight to Java as a JNI boolean.
		/// </summary>
		static bool n_HasObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Obfuscate.MPBeaconObfuscator p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Obfuscate.MPBeaconObfuscator> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.HasObfuscator (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Returns Java's boolean answer directly; booleans need no wrapping or reference release.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("hasObfuscator", "(Lcom/lorvetec/mpulse/core/obfuscate/MPBeaconObfuscator;)Z", "GetHasObfuscator_Lcom_lorvetec_mpulse_core_obfuscate_MPBeaconObfuscator_Handler")]
		public virtual unsafe bool HasObfuscator (global::Com.Lorvetec.Mpulse.Core.Obfuscate.MPBeaconObfuscator p0)
		{
			const string __id = "hasObfuscator.(Lcom/lorvetec/mpulse/core/obfuscate/MPBeaconObfuscator;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of hasSwitchedUnfinishedKey.
		/// </summary>
		static Delegate cb_hasSwitchedUnfinishedKey_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of HasSwitchedUnfinishedKey.
		/// </summary>
		static Delegate GetHasSwitchedUnfinishedKey_Ljava_lang_Object_Handler ()
		{
			if (cb_hasSwitchedUnfinishedKey_Ljava_lang_Object_ == null)
				cb_hasSwitchedUnfinishedKey_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_HasSwitchedUnfinishedKey_Ljava_lang_Object_);
			return cb_hasSwitchedUnfinishedKey_Ljava_lang_Object_;
		}

		/// <summary>
		/// Wraps the key and returns the override's answer to Java.
		/// </summary>
		static bool n_HasSwitchedUnfinishedKey_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.HasSwitchedUnfinishedKey (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// A boolean test for a key; unlike GetSwitchedUnfinishedKey, it creates no wrapper and no
		/// reference for a result.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("hasSwitchedUnfinishedKey", "(Ljava/lang/Object;)Z", "GetHasSwitchedUnfinishedKey_Ljava_lang_Object_Handler")]
		public virtual unsafe bool HasSwitchedUnfinishedKey (Java.Lang.Object p0)
		{
			const string __id = "hasSwitchedUnfinishedKey.(Ljava/lang/Object;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of hasUnfinishedBeacon.
		/// </summary>
		static Delegate cb_hasUnfinishedBeacon_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of HasUnfinishedBeacon.
		/// </summary>
		static Delegate GetHasUnfinishedBeacon_Ljava_lang_Object_Handler ()
		{
			if (cb_hasUnfinishedBeacon_Ljava_lang_Object_ == null)
				cb_hasUnfinishedBeacon_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool>) n_HasUnfinishedBeacon_Ljava_lang_Object_);
			return cb_hasUnfinishedBeacon_Ljava_lang_Object_;
		}

		/// <summary>
		/// Wraps the key and returns the override's answer to Java.
		/// </summary>
		static bool n_HasUnfinishedBeacon_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			return __this.HasUnfinishedBeacon (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Asks Java whether a beacon exists for the key. Calling this before
		/// GetUnfinishedBeaconForKey tells a null stored value apart from a missing key only if
		/// Java itself makes that distinction.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("hasUnfinishedBeacon", "(Ljava/lang/Object;)Z", "GetHasUnfinishedBeacon_Ljava_lang_Object_Handler")]
		public virtual unsafe bool HasUnfinishedBeacon (Java.Lang.Object p0)
		{
			const string __id = "hasUnfinishedBeacon.(Ljava/lang/Object;)Z";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of onNotification.
		/// </summary>
		static Delegate cb_onNotification_Lcom_lorvetec_mpulse_core_MPNotificationCenter_MPNotification_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of OnNotification.
		/// </summary>
		static Delegate GetOnNotification_Lcom_lorvetec_mpulse_core_MPNotificationCenter_MPNotification_Handler ()
		{
			if (cb_onNotification_Lcom_lorvetec_mpulse_core_MPNotificationCenter_MPNotification_ == null)
				cb_onNotification_Lcom_lorvetec_mpulse_core_MPNotificationCenter_MPNotification_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnNotification_Lcom_lorvetec_mpulse_core_MPNotificationCenter_MPNotification_);
			return cb_onNotification_Lcom_lorvetec_mpulse_core_MPNotificationCenter_MPNotification_;
		}

		/// <summary>
		/// Java calls this to deliver a notification to a managed override; the notification object
		/// is wrapped without taking the caller's reference.
		/// </summary>
		static void n_OnNotification_Lcom_lorvetec_mpulse_core_MPNotificationCenter_MPNotification_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.MPNotificationCenter.MPNotification p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.MPNotificationCenter.MPNotification> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.OnNotification (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Satisfies the observer interface by forwarding the notification to Java's
		/// onNotification. The dollar sign in the signature marks MPNotification as a class nested
		/// inside MPNotificationCenter.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("onNotification", "(Lcom/lorvetec/mpulse/core/MPNotificationCenter$MPNotification;)V", "GetOnNotification_Lcom_lorvetec_mpulse_core_MPNotificationCenter_MPNotification_Handler")]
		public virtual unsafe void OnNotification (global::Com.Lorvetec.Mpulse.Core.MPNotificationCenter.MPNotification p0)
		{
			const string __id = "onNotification.(Lcom/lorvetec/mpulse/core/MPNotificationCenter$MPNotification;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of removeEventListener.
		/// </summary>
		static Delegate cb_removeEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of RemoveEventListener.
		/// </summary>
		static Delegate GetRemoveEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_Handler ()
		{
			if (cb_removeEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_ == null)
				cb_removeEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_);
			return cb_removeEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_;
		}

		/// <summary>
		/// Wraps the listener interface handle and forwards it to the virtual method.
		/// </summary>
		static void n_RemoveEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveEventListener (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Also called by the events' remove accessors once the shared implementor has no handlers
		/// left; passing a listener Java does not hold is left to Java to handle.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("removeEventListener", "(Lcom/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListener;)V", "GetRemoveEventListener_Lcom_lorvetec_mpulse_core_collection_events_MPBeaconCollectorEventListener_Handler")]
		public virtual unsafe void RemoveEventListener (global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener p0)
		{
			const string __id = "removeEventListener.(Lcom/lorvetec/mpulse/core/collection/events/MPBeaconCollectorEventListener;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of removePendingEvent.
		/// </summary>
		static Delegate cb_removePendingEvent;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of RemovePendingEvent.
		/// </summary>
		static Delegate GetRemovePendingEventHandler ()
		{
			if (cb_removePendingEvent == null)
				cb_removePendingEvent = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_RemovePendingEvent);
			return cb_removePendingEvent;
		}

		/// <summary>
		/// Forwards the call from Java to the managed override.
		/// </summary>
		static void n_RemovePendingEvent (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.RemovePendingEvent ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Counterpart of AddPendingEvent; takes no arguments and returns nothing.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("removePendingEvent", "()V", "GetRemovePendingEventHandler")]
		public virtual unsafe void RemovePendingEvent ()
		{
			const string __id = "removePendingEvent.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of removeUnfinishedBeacon.
		/// </summary>
		static Delegate cb_removeUnfinishedBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of RemoveUnfinishedBeacon.
		/// </summary>
		static Delegate GetRemoveUnfinishedBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler ()
		{
			if (cb_removeUnfinishedBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ == null)
				cb_removeUnfinishedBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveUnfinishedBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_);
			return cb_removeUnfinishedBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_;
		}

		/// <summary>
		/// Wraps the beacon argument and forwards it to the virtual method.
		/// </summary>
		static void n_RemoveUnfinishedBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveUnfinishedBeacon (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Removes by the beacon itself, while RemoveUnfinishedBeaconForKey below removes by key;
		/// both only pass a handle, so nothing changes on the managed side.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("removeUnfinishedBeacon", "(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V", "GetRemoveUnfinishedBeacon_Lcom_lorvetec_mpulse_core_beacons_MPBeacon_Handler")]
		public virtual unsafe void RemoveUnfinishedBeacon (global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon p0)
		{
			const string __id = "removeUnfinishedBeacon.(Lcom/lorvetec/mpulse/core/beacons/MPBeacon;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of removeUnfinishedBeaconForKey.
		/// </summary>
		static Delegate cb_removeUnfinishedBeaconForKey_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of RemoveUnfinishedBeaconForKey.
		/// </summary>
		static Delegate GetRemoveUnfinishedBeaconForKey_Ljava_lang_Object_Handler ()
		{
			if (cb_removeUnfinishedBeaconForKey_Ljava_lang_Object_ == null)
				cb_removeUnfinishedBeaconForKey_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_RemoveUnfinishedBeaconForKey_Ljava_lang_Object_);
			return cb_removeUnfinishedBeaconForKey_Ljava_lang_Object_;
		}

		/// <summary>
		/// Wraps the key and forwards it to the virtual method.
		/// </summary>
		static void n_RemoveUnfinishedBeaconForKey_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.RemoveUnfinishedBeaconForKey (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Removes the entry for a key. The key must be the same Java object, or one Java considers
		/// equal, that was used with AddUnfinishedBeacon or SwitchKeyForUnfinishedBeacon.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("removeUnfinishedBeaconForKey", "(Ljava/lang/Object;)V", "GetRemoveUnfinishedBeaconForKey_Ljava_lang_Object_Handler")]
		public virtual unsafe void RemoveUnfinishedBeaconForKey (Java.Lang.Object p0)
		{
			const string __id = "removeUnfinishedBeaconForKey.(Ljava/lang/Object;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of sendBatch.
		/// </summary>
		static Delegate cb_sendBatch;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of SendBatch.
		/// </summary>
		static Delegate GetSendBatchHandler ()
		{
			if (cb_sendBatch == null)
				cb_sendBatch = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SendBatch);
			return cb_sendBatch;
		}

		/// <summary>
		/// Forwards the call from Java to the managed override.
		/// </summary>
		static void n_SendBatch (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SendBatch ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's sendBatch; any sending, queuing or error handling happens in Java. A Java
		/// exception thrown there surfaces in C# as an exception from this call.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("sendBatch", "()V", "GetSendBatchHandler")]
		public virtual unsafe void SendBatch ()
		{
			const string __id = "sendBatch.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Static accessor that calls Java's sharedInstance and wraps the result. GetObject first
		/// looks for a managed peer already registered for that Java object, so repeated calls can
		/// return the same C# instance; a null from Java gives null.
		/// </summary>
		[global::Android.Runtime.Register ("sharedInstance", "()Lcom/lorvetec/mpulse/core/collection/MPBeaconCollector;", "")]
		public static unsafe global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector SharedInstance ()
		{
			const string __id = "sharedInstance.()Lcom/lorvetec/mpulse/core/collection/MPBeaconCollector;";
			try {
				JniObjectReference __result = _members.StaticMethods.InvokeObjectMethod (__id, null);
				return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (__result.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of shutdown.
		/// </summary>
		static Delegate cb_shutdown_I;
#pragma warning disable 0169
		static Delegate GetShutdown_IHandler ()
		{
			if (cb_shutdown_I == null)
				cb_shutdown_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_Shutdown_I);
			return cb_shutdown_I;
		}

		/// <summary>
		/// The int arrives by value, as JNI passes primitives, and is forwarded unchanged.
		/// </summary>
		static void n_Shutdown_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Shutdown (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes the integer unchanged. Its meaning and any allowed range are decided in Java; no
		/// check is made here, so zero and negative values reach Java as they are.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("shutdown", "(I)V", "GetShutdown_IHandler")]
		public virtual unsafe void Shutdown (int p0)
		{
			const string __id = "shutdown.(I)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of startAction.
		/// </summary>
		static Delegate cb_startAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of StartAction.
		/// </summary>
		static Delegate GetStartAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler ()
		{
			if (cb_startAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ == null)
				cb_startAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_StartAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_);
			return cb_startAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_;
		}

		/// <summary>
		/// Wraps the settings object without taking the caller's reference and forwards it.
		/// </summary>
		static void n_StartAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartAction (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Starts an action in Java with the given settings object. A null settings object reaches
		/// Java as null, and what happens then is decided in Java.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("startAction", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V", "GetStartAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler")]
		public virtual unsafe void StartAction (global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings p0)
		{
			const string __id = "startAction.(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of startActionTimeout.
		/// </summary>
		static Delegate cb_startActionTimeout;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once for a managed override of StartActionTimeout.
		/// </summary>
		static Delegate GetStartActionTimeoutHandler ()
		{
			if (cb_startActionTimeout == null)
				cb_startActionTimeout = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartActionTimeout);
			return cb_startActionTimeout;
		}

		/// <summary>
		/// Forwards the call from Java to the managed override.
		/// </summary>
		static void n_StartActionTimeout (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartActionTimeout ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Calls Java's startActionTimeout with no arguments; any timer it starts belongs to the
		/// Java object.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("startActionTimeout", "()V", "GetStartActionTimeoutHandler")]
		public virtual unsafe void StartActionTimeout ()
		{
			const string __id = "startActionTimeout.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of stopAction.
		/// </summary>
		static Delegate cb_stopAction_Z;
#pragma warning disable 0169
		/// <summary>
		/// Builds the callback once; its Action takes a bool to match the Z parameter.
		/// </summary>
		static Delegate GetStopAction_ZHandler ()
		{
			if (cb_stopAction_Z == null)
				cb_stopAction_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_StopAction_Z);
			return cb_stopAction_Z;
		}

		/// <summary>
		/// Forwards Java's boolean argument to the managed override unchanged.
		/// </summary>
		static void n_StopAction_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopAction (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Stops an action in Java, passing the flag through as a JNI boolean; how Java treats true
		/// and false is decided there.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("stopAction", "(Z)V", "GetStopAction_ZHandler")]
		public virtual unsafe void StopAction (bool p0)
		{
			const string __id = "stopAction.(Z)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
			}
		}

		/// <summary>
		/// Cached delegate for the Java-to-managed path of switchKeyForUnfinishedBeacon.
		/// </summary>
		static Delegate cb_switchKeyForUnfinishedBeacon_Ljava_lang_Object_Ljava_lang_Object_;
#pragma warning disable 0169
		/// <summary>
		/// Builds the four-parameter callback once for the two key arguments.
		/// </summary>
		static Delegate GetSwitchKeyForUnfinishedBeacon_Ljava_lang_Object_Ljava_lang_Object_Handler ()
		{
			if (cb_switchKeyForUnfinishedBeacon_Ljava_lang_Object_Ljava_lang_Object_ == null)
				cb_switchKeyForUnfinishedBeacon_Ljava_lang_Object_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SwitchKeyForUnfinishedBeacon_Ljava_lang_Object_Ljava_lang_Object_);
			return cb_switchKeyForUnfinishedBeacon_Ljava_lang_Object_Ljava_lang_Object_;
		}

		/// <summary>
		/// Wraps both keys without taking the caller's references and forwards them in the same
		/// order.
		/// </summary>
		static void n_SwitchKeyForUnfinishedBeacon_Ljava_lang_Object_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			Java.Lang.Object p1 = global::Java.Lang.Object.GetObject<Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SwitchKeyForUnfinishedBeacon (p0, p1);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes two keys in signature order. The parameters are not interchangeable, and which
		/// one is the current key is decided by Java; GetSwitchedUnfinishedKey and
		/// HasSwitchedUnfinishedKey query the result.
		/// </summary>
		[global::Android.Runtime.Preserve (Conditional=true)]
		[global::Android.Runtime.Register ("switchKeyForUnfinishedBeacon", "(Ljava/lang/Object;Ljava/lang/Object;)V", "GetSwitchKeyForUnfinishedBeacon_Ljava_lang_Object_Ljava_lang_Object_Handler")]
		public virtual unsafe void SwitchKeyForUnfinishedBeacon (Java.Lang.Object p0, Java.Lang.Object p1)
		{
			const string __id = "switchKeyForUnfinishedBeacon.(Ljava/lang/Object;Ljava/lang/Object;)V";
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Factory handed to EventHelper. It builds the implementor with this collector passed in,
		/// and it runs only when a handler is added while no live implementor exists.
		/// </summary>
		global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerImplementor __CreateIMPBeaconCollectorEventListenerImplementor ()
		{
			return new global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerImplementor (this);
		}

		/// <summary>
		/// Adds a handler to the shared implementor. If the weak reference is empty or its target
		/// has been collected, EventHelper first creates an implementor and registers it with
		/// AddEventListener. A handler added twice is stored twice, as with any delegate combine.
		/// </summary>
		public event EventHandler<Com.Lorvetec.Mpulse.Core.Collection.Events.BeaconAddedEventArgs> BeaconAdded {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener, global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerImplementor>(
					ref weak_implementor_AddEventListener,
					__CreateIMPBeaconCollectorEventListenerImplementor,
					AddEventListener,
					__h => __h.BeaconAddedHandler += value);
			}
			// Takes the handler off the implementor. Once __IsEmpty reports no handlers left,
			// EventHelper unregisters it through RemoveEventListener and clears the weak
			// reference; removing a handler that was never added changes nothing.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener, global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerImplementor>(
					ref weak_implementor_AddEventListener,
					global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerImplementor.__IsEmpty,
					__v => RemoveEventListener (__v),
					__h => __h.BeaconAddedHandler -= value);
			}
		}

		/// <summary>
		/// Shares weak_implementor_AddEventListener with BeaconAdded, so both events use one Java
		/// listener. Subscribing to one event after the other only adds a handler to the existing
		/// implementor.
		/// </summary>
		public event EventHandler<Com.Lorvetec.Mpulse.Core.Collection.Events.BeaconDroppedEventArgs> BeaconDropped {
			add {
				global::Java.Interop.EventHelper.AddEventHandler<global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener, global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerImplementor>(
					ref weak_implementor_AddEventListener,
					__CreateIMPBeaconCollectorEventListenerImplementor,
					AddEventListener,
					__h => __h.BeaconDroppedHandler += value);
			}
			// The shared listener stays registered with Java as long as __IsEmpty reports any
			// handler left on the implementor, including handlers of BeaconAdded.
			remove {
				global::Java.Interop.EventHelper.RemoveEventHandler<global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListener, global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerImplementor>(
					ref weak_implementor_AddEventListener,
					global::Com.Lorvetec.Mpulse.Core.Collection.Events.IMPBeaconCollectorEventListenerImplementor.__IsEmpty,
					__v => RemoveEventListener (__v),
					__h => __h.BeaconDroppedHandler -= value);
			}
		}

		/// <summary>
		/// Peer-member table for the Java class. Every __id string above is resolved against it,
		/// and the typeof argument ties it to this C# type, so the invoke calls can tell a managed
		/// subclass from this type and choose virtual or non-virtual dispatch.
		/// </summary>
		private static readonly JniPeerMembers _members =             new XAPeerMembers ("com/lorvetec/mpulse/core/collection/MPBeaconCollector", typeof (global::Com.Lorvetec.Mpulse.Core.Collection.MPBeaconCollector));

		/// <summary>
		/// Raw handle of the Java class reference held by _members; new hides the member of the
		/// same name in the base class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared table so base-class code uses this type's Java class and method
		/// cache.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get {
				return _members;
			}
		}

		/// <summary>
		/// The base class compares these threshold values with the object's runtime type to decide
		/// whether an instance is exactly this type or a managed subclass; that choice affects how
		/// construction and virtual calls are dispatched.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Paired with ThresholdClass: the managed side of the same threshold check.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get {
				return _members.ManagedPeerType;
			}
		}

		/// <summary>
		/// The shared listener implementor is held through a weak reference, so this peer does not
		/// keep it alive by itself. If it has been collected, the welvalin subscription creates and
		/// registers a new one.
		/// </summary>
		WeakReference weak_implementor_AddEventListener;

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer says whether the
		/// wrapper takes over javaReference or leaves it with the caller. Because it is protected,
		/// C# code cannot create a collector directly, and among the members shown SharedInstance
		/// is the public way to get one.
		/// </summary>
		protected MPBeaconCollector (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}
	}
}
