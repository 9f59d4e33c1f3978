/*
 * Lets managed code drive a Java beacon object's timer (start, end, name, index, value, custom
 * timer data) and lets Java call back into managed overrides of the same members. Each Java method
 * is wired both ways. A managed virtual member calls it by JNI name and signature through the
 * shared _members table. A static n_ callback, reached via a lazily cached delegate named in the
 * Register attribute, resolves the managed peer and runs that virtual member. The timer state
 * itself is held by the Java object; the only managed fields are the static delegate caches and
 * _members. Constructors attach a new Java object only when no handle is present yet.
 */
using System;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Beacons {
    /// <summary>
    /// DoNotGenerateAcw=true binds this type to an existing Java class, so no Java wrapper class is
    /// produced for it; the JNI name here must match that Java class exactly.
    /// </summary>
    [global::Android.Runtime.RegisterAttribute ("com/lorvetec/mpulse/core/beacons/MPApiCustomTimerBeacon", DoNotGenerateAcw=true)]
    public class MPApiCustomTimerBeacon : global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon {
 /// <summary>
 /// Cached delegate for the getApiCustomTimerData callback; null until the handler method is first
 /// asked for it.
 /// </summary>
 static Delegate cb_getApiCustomTimerData;
#pragma warning disable 0169
		/// <summary>
		/// Builds the delegate on first request and returns the same cached instance afterwards;
		/// its name must equal the third argument of the Register attribute on the getter.
		/// </summary>
		static Delegate GetGetApiCustomTimerDataHandler ()
		{
		if (cb_getApiCustomTimerData == null)
			cb_getApiCustomTimerData = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetApiCustomTimerData);
		return cb_getApiCustomTimerData;
		}

		/// <summary>
		/// Called from Java: finds the managed peer without taking ownership of Java's reference
		/// (DoNotTransfer), reads the virtual property so a managed override runs, and hands back a
		/// new local JNI reference.
		/// </summary>
		static IntPtr n_GetApiCustomTimerData (IntPtr jnienv, IntPtr native__this)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.ToLocalJniHandle ( __this.ApiCustomTimerData);
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the record by invoking the Java getter virtually; TransferLocalRef makes the
		/// wrapper own, and release, the local reference that Java returns.
		/// </summary>
		protected virtual unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomTimerData ApiCustomTimerData {
			[Register ("getApiCustomTimerData", "()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData;", "GetGetApiCustomTimerDataHandler")]
			get {
				const string __id = "getApiCustomTimerData.()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData;";
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomTimerData> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}
 /// <summary>
 /// Delegate cache for the hasTimerEnded callback, filled on first use.
 /// </summary>
 static Delegate cb_hasTimerEnded;
#pragma warning disable 0169
		static Delegate GetHasTimerEndedHandler ()
		{
		if (cb_hasTimerEnded == null)
			cb_hasTimerEnded = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasTimerEnded);
		return cb_hasTimerEnded;
		}

		/// <summary>
		/// Java-side entry point that forwards to the managed HasTimerEnded, so a subclass override
		/// answers Java callers too.
		/// </summary>
		static bool n_HasTimerEnded (IntPtr jnienv, IntPtr native__this)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.HasTimerEnded;
		}
#pragma warning restore 0169

		/// <summary>
		/// Signature "()Z" is a no-argument method returning a Java boolean; the answer comes
		/// entirely from the Java object's state.
		/// </summary>
		public virtual unsafe bool HasTimerEnded {
			[Register ("hasTimerEnded", "()Z", "GetHasTimerEndedHandler")]
			get {
				const string __id = "hasTimerEnded.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}
 /// <summary>
 /// Delegate cache for the hasTimerStarted callback, filled on first use.
 /// </summary>
 static Delegate cb_hasTimerStarted;
#pragma warning disable 0169
		static Delegate GetHasTimerStartedHandler ()
		{
		if (cb_hasTimerStarted == null)
			cb_hasTimerStarted = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_HasTimerStarted);
		return cb_hasTimerStarted;
		}

		/// <summary>
		/// Java-side entry point that forwards to the managed HasTimerStarted.
		/// </summary>
		static bool n_HasTimerStarted (IntPtr jnienv, IntPtr native__this)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.HasTimerStarted;
		}
#pragma warning restore 0169

		/// <summary>
		/// Invokes Java hasTimerStarted; nothing is cached on the managed side, so each read is a
		/// fresh JNI call.
		/// </summary>
		public virtual unsafe bool HasTimerStarted {
			[Register ("hasTimerStarted", "()Z", "GetHasTimerStartedHandler")]
			get {
				const string __id = "hasTimerStarted.()Z";
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
		}
 /// <summary>
 /// Delegate cache for the getTimerIndex callback.
 /// </summary>
 static Delegate cb_getTimerIndex;
#pragma warning disable 0169
		static Delegate GetGetTimerIndexHandler ()
		{
		if (cb_getTimerIndex == null)
			cb_getTimerIndex = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTimerIndex);
		return cb_getTimerIndex;
		}

		/// <summary>
		/// Java-side entry point returning the managed TimerIndex value.
		/// </summary>
		static int n_GetTimerIndex (IntPtr jnienv, IntPtr native__this)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.TimerIndex;
		}
 /// <summary>
 /// Delegate cache for the setTimerIndex callback.
 /// </summary>
 static Delegate cb_setTimerIndex_I;

		static Delegate GetSetTimerIndex_IHandler ()
		{
		if (cb_setTimerIndex_I == null)
			cb_setTimerIndex_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTimerIndex_I);
		return cb_setTimerIndex_I;
		}

		/// <summary>
		/// Java-side entry point; p0 is the int Java passed, stored through the managed setter so
		/// an override sees it.
		/// </summary>
		static void n_SetTimerIndex_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.TimerIndex = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Getter and setter map to separate Java methods, getTimerIndex and setTimerIndex, each
		/// with its own callback connector.
		/// </summary>
		public virtual unsafe int TimerIndex {
			[Register ("getTimerIndex", "()I", "GetGetTimerIndexHandler")]
			get {
				const string __id = "getTimerIndex.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setTimerIndex", "(I)V", "GetSetTimerIndex_IHandler")]
			set {
				const string __id = "setTimerIndex.(I)V";
				// One argument slot on the stack; it lives only for this call, so it must not be
				// kept after the invoke returns.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}
 /// <summary>
 /// Delegate cache for the getTimerName callback.
 /// </summary>
 static Delegate cb_getTimerName;
#pragma warning disable 0169
		static Delegate GetGetTimerNameHandler ()
		{
		if (cb_getTimerName == null)
			cb_getTimerName = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetTimerName);
		return cb_getTimerName;
		}

		/// <summary>
		/// Converts the managed name to a new Java string and returns that local reference to the
		/// Java caller; a null name is passed along as a null reference.
		/// </summary>
		static IntPtr n_GetTimerName (IntPtr jnienv, IntPtr native__this)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return JNIEnv.NewString (__this.TimerName);
		}
 /// <summary>
 /// Delegate cache for the setTimerName callback.
 /// </summary>
 static Delegate cb_setTimerName_Ljava_lang_String_;

		static Delegate GetSetTimerName_Ljava_lang_String_Handler ()
		{
		if (cb_setTimerName_Ljava_lang_String_ == null)
			cb_setTimerName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetTimerName_Ljava_lang_String_);
		return cb_setTimerName_Ljava_lang_String_;
		}

		static void n_SetTimerName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		// Copies the Java string into a managed one without freeing the caller's reference.
		string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.TimerName = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Name is held as a Java string; each access converts between managed and Java strings.
		/// </summary>
		public virtual unsafe string TimerName {
			[Register ("getTimerName", "()Ljava/lang/String;", "GetGetTimerNameHandler")]
			get {
				const string __id = "getTimerName.()Ljava/lang/String;";
				// TransferLocalRef deletes the Java string's local reference once it has been
				// copied into the managed string.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setTimerName", "(Ljava/lang/String;)V", "GetSetTimerName_Ljava_lang_String_Handler")]
			set {
				const string __id = "setTimerName.(Ljava/lang/String;)V";
				// Creates a local reference that must be freed; the finally block deletes it even
				// if the Java call throws, keeping the local reference table from filling up.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}
 /// <summary>
 /// Delegate cache for the getTimerValue callback.
 /// </summary>
 static Delegate cb_getTimerValue;
#pragma warning disable 0169
		static Delegate GetGetTimerValueHandler ()
		{
		if (cb_getTimerValue == null)
			cb_getTimerValue = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, int>) n_GetTimerValue);
		return cb_getTimerValue;
		}

		/// <summary>
		/// Java-side entry point returning the managed TimerValue.
		/// </summary>
		static int n_GetTimerValue (IntPtr jnienv, IntPtr native__this)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		return __this.TimerValue;
		}
 /// <summary>
 /// Delegate cache for the setTimerValue callback.
 /// </summary>
 static Delegate cb_setTimerValue_I;

		static Delegate GetSetTimerValue_IHandler ()
		{
		if (cb_setTimerValue_I == null)
			cb_setTimerValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_SetTimerValue_I);
		return cb_setTimerValue_I;
		}

		/// <summary>
		/// Java-side entry point storing Java's int through the managed setter.
		/// </summary>
		static void n_SetTimerValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.TimerValue = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Both accessors use "I" (Java int) signatures, so values are 32-bit on both sides with no
		/// conversion.
		/// </summary>
		public virtual unsafe int TimerValue {
			[Register ("getTimerValue", "()I", "GetGetTimerValueHandler")]
			get {
				const string __id = "getTimerValue.()I";
				return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
			}
			[Register ("setTimerValue", "(I)V", "GetSetTimerValue_IHandler")]
			set {
				const string __id = "setTimerValue.(I)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}
 /// <summary>
 /// Delegate cache for the addTimerValue callback.
 /// </summary>
 static Delegate cb_addTimerValue_I;

		static Delegate GetAddTimerValue_IHandler ()
		{
		if (cb_addTimerValue_I == null)
			cb_addTimerValue_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, int>) n_AddTimerValue_I);
		return cb_addTimerValue_I;
		}

		/// <summary>
		/// Java-side entry point forwarding the int to the managed AddTimerValue.
		/// </summary>
		static void n_AddTimerValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.AddTimerValue (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes p0 to Java addTimerValue; how it changes the stored value is decided by the Java
		/// object, not here.
		/// </summary>
		[Register ("addTimerValue", "(I)V", "GetAddTimerValue_IHandler")]
		public virtual unsafe void AddTimerValue (int p0)
		{
			const string __id = "addTimerValue.(I)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}
 /// <summary>
 /// Delegate cache for the endTimer callback.
 /// </summary>
 static Delegate cb_endTimer;
#pragma warning disable 0169
		static Delegate GetEndTimerHandler ()
		{
		if (cb_endTimer == null)
			cb_endTimer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_EndTimer);
		return cb_endTimer;
		}

		/// <summary>
		/// Java-side entry point forwarding to the managed EndTimer.
		/// </summary>
		static void n_EndTimer (IntPtr jnienv, IntPtr native__this)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.EndTimer ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Invokes Java endTimer with no arguments; afterwards HasTimerEnded reports whatever state
		/// the Java object then holds.
		/// </summary>
		[Register ("endTimer", "()V", "GetEndTimerHandler")]
		public virtual unsafe void EndTimer ()
		{
			const string __id = "endTimer.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}
 /// <summary>
 /// Delegate cache for the startTimer callback.
 /// </summary>
 static Delegate cb_startTimer;
#pragma warning disable 0169
		static Delegate GetStartTimerHandler ()
		{
		if (cb_startTimer == null)
			cb_startTimer = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_StartTimer);
		return cb_startTimer;
		}

		/// <summary>
		/// Java-side entry point forwarding to the managed StartTimer.
		/// </summary>
		static void n_StartTimer (IntPtr jnienv, IntPtr native__this)
		{
		global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomTimerBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
		__this.StartTimer ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Invokes Java startTimer with no arguments; the timing itself is done by the Java object.
		/// </summary>
		[Register ("startTimer", "()V", "GetStartTimerHandler")]
		public virtual unsafe void StartTimer ()
		{
			const string __id = "startTimer.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Shared per-class JNI lookup table: holds the Java class reference and resolves and
		/// caches method IDs from the "name.signature" __id strings used above, for every instance.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/beacons/MPApiCustomTimerBeacon", typeof (MPApiCustomTimerBeacon));
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
			get { return _members.ManagedPeerType; }
		}

	/// <summary>
	/// Raw handle of the Java class, for other code in this assembly that needs the class reference
	/// directly.
	/// </summary>
	internal static IntPtr class_ref {
		get {
			return _members.JniPeerType.PeerReference.Handle;
		}
	}

		/// <summary>
		/// Wraps an existing Java object instead of creating one; transfer says whether this
		/// wrapper takes over the given reference.
		/// </summary>
		protected MPApiCustomTimerBeacon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Passing IntPtr.Zero to the base leaves the handle empty; a non-zero Handle here means a
		/// Java object is already attached, so no second one is created.
		/// </summary>
		[Register (".ctor", "(I)V", "")]
		public unsafe MPApiCustomTimerBeacon (int p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			// GetType() passes the runtime type, which may be a managed subclass; the handle is
			// set between the start and finish calls, which both use the same signature and
			// arguments.
			var __r = _members.InstanceMethods.StartCreateInstance ("(I)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(I)V", this, __args);
		}

		[Register (".ctor", "(II)V", "")]
		public unsafe MPApiCustomTimerBeacon (int p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Two int arguments map to the Java (II)V constructor; their order must match the
			// signature.
			JniArgumentValue* __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			var __r = _members.InstanceMethods.StartCreateInstance ("(II)V", GetType (), __args);
			SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance ("(II)V", this, __args);
		}

		[Register (".ctor", "(IILcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "")]
		public unsafe MPApiCustomTimerBeacon (int p0, int p1, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (p1);
				// A null options object is passed to Java as a null reference (IntPtr.Zero) rather
				// than dereferenced.
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(IILcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(IILcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", this, __args);
			} finally {
				// Keeps p2 reachable until the Java constructor has returned, so its handle stays
				// valid while Java uses it.
				GC.KeepAlive (p2);
			}
		}

		[Register (".ctor", "(Ljava/lang/String;)V", "")]
		public unsafe MPApiCustomTimerBeacon (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Java copy of the string argument; deleted in finally once the constructor call is
			// done, whether or not it succeeded.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register (".ctor", "(Ljava/lang/String;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "")]
		public unsafe MPApiCustomTimerBeacon (string p0, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// Same null handling as other option arguments: a missing options object becomes a
				// Java null.
				__args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				// Frees the temporary Java string and keeps p1 alive through the call; both run
				// even if construction throws.
				GC.KeepAlive (p1);
			}
		}

		[Register (".ctor", "(Ljava/lang/String;I)V", "")]
		public unsafe MPApiCustomTimerBeacon (string p0, int p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Local reference for the string argument, freed in the finally block below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;I)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;I)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		[Register (".ctor", "(Ljava/lang/String;ILcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "")]
		public unsafe MPApiCustomTimerBeacon (string p0, int p1, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// String plus int plus options: the string's local reference is freed and p2 kept
			// alive in the finally block after construction.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;ILcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;ILcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p2);
			}
		}

	}
}
