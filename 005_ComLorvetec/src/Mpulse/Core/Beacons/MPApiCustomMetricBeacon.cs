/*
 * Wraps a Java beacon class for a custom metric so managed code can create it, read and write its
 * metric index, name and value, add to its value, and fetch its metric data through JNI. Each
 * managed member calls the Java method of the same name through the shared _members table, using
 * the "name.signature" string in its Register attribute. In the other direction, each Get…Handler
 * method lazily builds a delegate around a static n_ callback. Java uses these callbacks to reach
 * a managed subclass's override. The callbacks look up the managed peer for the Java object and
 * forward to the virtual member.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Beacons {

	/// <java-name>
	/// com/lorvetec/mpulse/core/beacons/MPApiCustomMetricBeacon
	/// </java-name>
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/beacons/MPApiCustomMetricBeacon", DoNotGenerateAcw=true)]
	public class MPApiCustomMetricBeacon : global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon {
		/// <summary>
		/// Cached delegate for the getApiCustomMetricData callback. It stays null until
		/// GetGetApiCustomMetricDataHandler first runs, and is reused after that.
		/// </summary>
		static Delegate? cb_getApiCustomMetricData;
#pragma warning disable 0169
		/// <summary>
		/// The name of this method is the third argument of the getter's Register attribute, so the
		/// runtime can find it when it connects Java's getApiCustomMetricData to a managed
		/// override. The delegate is built on first use and cached in the field.
		/// </summary>
		static Delegate GetGetApiCustomMetricDataHandler ()
		{
			if (cb_getApiCustomMetricData == null)
				cb_getApiCustomMetricData = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetApiCustomMetricData);
			return cb_getApiCustomMetricData;
		}

		/// <summary>
		/// Java calls this when it invokes getApiCustomMetricData on a Java object whose managed
		/// peer is this type or a subclass. DoNotTransfer leaves native__this owned by the Java
		/// caller. The result is turned into a JNI local reference that is handed back to Java.
		/// </summary>
		static IntPtr n_GetApiCustomMetricData (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.ApiCustomMetricData);
		}
#pragma warning restore 0169

#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as the other handlers, but it caches into cb_getMetricIndex, which is
		/// declared further down.
		/// </summary>
		static Delegate GetGetMetricIndexHandler ()
		{
			if (cb_getMetricIndex == null)
				cb_getMetricIndex = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMetricIndex);
			return cb_getMetricIndex;
		}

		/// <summary>
		/// An int crosses JNI as is, so unlike the object-returning callbacks this needs no handle
		/// conversion.
		/// </summary>
		static int n_GetMetricIndex (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MetricIndex;
		}
#pragma warning restore 0169

		static Delegate? cb_getMetricIndex;
#pragma warning disable 0169
		/// <summary>
		/// Supplies the callback that lets Java's setMetricIndex(int) reach a managed override of
		/// the MetricIndex setter.
		/// </summary>
		static Delegate GetSetMetricIndex_IHandler ()
		{
			if (cb_setMetricIndex_I == null)
				cb_setMetricIndex_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMetricIndex_I);
			return cb_setMetricIndex_I;
		}

		static void n_SetMetricIndex_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// The peer is fetched without taking ownership, and the value is then assigned through
			// the virtual setter so that any override runs.
			global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.MetricIndex = p0;
		}
#pragma warning restore 0169

		static Delegate? cb_setMetricIndex_I;

		static Delegate GetGetMetricNameHandler ()
		{
			if (cb_getMetricName == null)
				cb_getMetricName = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMetricName);
			return cb_getMetricName;
		}

		/// <summary>
		/// JNIEnv.NewString creates a fresh Java string local reference, which is returned to Java
		/// rather than deleted here.
		/// </summary>
		static IntPtr n_GetMetricName (IntPtr jnienv, IntPtr native__this)
		{
			return JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MetricName);
		}
#pragma warning restore 0169

		static Delegate? cb_getMetricName;
#pragma warning disable 0169
		static Delegate GetSetMetricName_Ljava_lang_String_Handler ()
		{
			if (cb_setMetricName_Ljava_lang_String_ == null)
				cb_setMetricName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMetricName_Ljava_lang_String_);
			return cb_setMetricName_Ljava_lang_String_;
		}

		static void n_SetMetricName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// The incoming string reference still belongs to the Java caller, so it is only read
			// and converted, never released.
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.MetricName = p0;
		}
#pragma warning restore 0169

		static Delegate? cb_setMetricName_Ljava_lang_String_;

		static Delegate GetGetMetricValueHandler ()
		{
			if (cb_getMetricValue == null)
				cb_getMetricValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetMetricValue);
			return cb_getMetricValue;
		}

		/// <summary>
		/// The Java getMetricValue callback returns the managed peer's MetricValue unchanged.
		/// </summary>
		static int n_GetMetricValue (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!.MetricValue;
		}
#pragma warning restore 0169

		static Delegate? cb_getMetricValue;
#pragma warning disable 0169
		static Delegate GetSetMetricValue_IHandler ()
		{
			if (cb_setMetricValue_I == null)
				cb_setMetricValue_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetMetricValue_I);
			return cb_setMetricValue_I;
		}

		static void n_SetMetricValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.MetricValue = p0;
		}
#pragma warning restore 0169

		static Delegate? cb_setMetricValue_I;

		static Delegate GetAddMetricValue_IHandler ()
		{
			if (cb_addMetricValue_I == null)
				cb_addMetricValue_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_AddMetricValue_I);
			return cb_addMetricValue_I;
		}

		/// <summary>
		/// Forwards Java's addMetricValue(int) to the virtual AddMetricValue, so a managed override
		/// replaces the Java behaviour for calls that come from Java.
		/// </summary>
		static void n_AddMetricValue_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.MPApiCustomMetricBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			__this.AddMetricValue (p0);
		}
#pragma warning restore 0169

		static Delegate? cb_addMetricValue_I;
		/// <summary>
		/// Handle of the Java class this wrapper is bound to. It is declared new so that it hides
		/// the base class's class_ref with this type's own class.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// The Java method returns a local reference. TransferLocalRef lets the wrapping code take
		/// over and release it, and GetObject gives back an existing managed peer or a new wrapper,
		/// or null when Java returns null.
		/// </summary>
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomMetricData? ApiCustomMetricData {
			[Register ("getApiCustomMetricData", "()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData;", "GetGetApiCustomMetricDataHandler")]
			get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomMetricData> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getApiCustomMetricData.()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData;", this, null).Handle, JniHandleOwnership.TransferLocalRef); }
		}

		public virtual unsafe int MetricIndex {
			[Register ("getMetricIndex", "()I", "GetGetMetricIndexHandler")]
			get {
				// With InvokeVirtual, a plain instance of this class is dispatched virtually. When
				// the object is a managed subclass, the call goes to this class's Java method
				// directly, so an override that calls base does not loop back into itself.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getMetricIndex.()I", this, null);
			}
			[Register ("setMetricIndex", "(I)V", "GetSetMetricIndex_IHandler")]
			set {
				// The one-slot argument buffer lives on the stack and is valid only for the
				// duration of the call.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setMetricIndex.(I)V", this, __args);
			}
		}

		public virtual unsafe string? MetricName {
			[Register ("getMetricName", "()Ljava/lang/String;", "GetGetMetricNameHandler")]
			get {
				// The returned Java string's local reference is consumed by the conversion. The
				// property yields null when the Java method returns null.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getMetricName.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
			[Register ("setMetricName", "(Ljava/lang/String;)V", "GetSetMetricName_Ljava_lang_String_Handler")]
			set {
				// A Java string is created for the argument. The finally block deletes that local
				// reference even when the call throws, so repeated sets do not fill the JNI local
				// reference table.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod ("setMetricName.(Ljava/lang/String;)V", this, __args);
				} finally {
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Int-valued metric. Reads and writes go straight to the Java getMetricValue and
		/// setMetricValue, with no managed caching.
		/// </summary>
		public virtual unsafe int MetricValue {
			[Register ("getMetricValue", "()I", "GetGetMetricValueHandler")]
			get {
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getMetricValue.()I", this, null);
			}
			[Register ("setMetricValue", "(I)V", "GetSetMetricValue_IHandler")]
			set {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setMetricValue.(I)V", this, __args);
			}
		}

		/// <summary>
		/// Gives the runtime this class's own member table rather than the base class's, so method
		/// lookups resolve against this Java class.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Class handle and managed type the runtime compares against when it decides how to
		/// dispatch calls on this instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used by the runtime to wrap a Java object that already exists. transfer says whether the
		/// wrapper takes over the given reference.
		/// </summary>
		protected MPApiCustomMetricBeacon (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// The base is called with IntPtr.Zero so that no Java object is made yet. If Handle is
		/// already set, the Java side created this instance and this managed peer is only being
		/// attached, so constructing a second Java object is skipped. StartCreateInstance receives
		/// GetType(), so a managed subclass gets its own Java counterpart. SetHandle then adopts
		/// the new reference, and FinishCreateInstance runs the Java constructor with the same
		/// arguments.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(ILjava/lang/Number;)V", "")]
		public unsafe MPApiCustomMetricBeacon (int p0, global::Java.Lang.Number? p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				// A null Number is passed as a zero handle, which Java receives as null.
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/Number;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/Number;)V", this, __args);
			} finally {
				// Keeps p1 reachable until the Java constructor has finished, so its handle stays
				// valid while Java reads it.
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Same construction sequence, with a timer options object as a third argument that is also
		/// passed as null when null.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(ILjava/lang/Number;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "")]
		public unsafe MPApiCustomMetricBeacon (int p0, global::Java.Lang.Number? p1, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions? p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(ILjava/lang/Number;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(ILjava/lang/Number;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", this, __args);
			} finally {
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// String-keyed variant. p0 becomes a Java string local reference before the call and is
		/// deleted in the finally block once construction ends.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/Number;)V", "")]
		public unsafe MPApiCustomMetricBeacon (string? p0, global::Java.Lang.Number? p1) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Number;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Number;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Combines the string key with the timer options. It keeps both the string cleanup and the
		/// KeepAlive calls for each object argument.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/lang/Number;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "")]
		public unsafe MPApiCustomMetricBeacon (string? p0, global::Java.Lang.Number? p1, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions? p2) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue ((p2 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p2).Handle);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/lang/Number;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/lang/Number;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// Calls Java addMetricValue(int). What that does to MetricValue is decided on the Java
		/// side. A managed override of this method also receives Java-originated calls through
		/// n_AddMetricValue_I.
		/// </summary>
		[global::Android.Runtime.Register ("addMetricValue", "(I)V", "GetAddMetricValue_IHandler")]
		public virtual unsafe void AddMetricValue (int p0)
		{
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod ("addMetricValue.(I)V", this, __args);
		}

		/// <summary>
		/// Static lookup. It converts the name to a Java string, calls the static Java method, and
		/// wraps the returned local reference as an MPConfigMetric. The result is null when Java
		/// returns null.
		/// </summary>
		[global::Android.Runtime.Register ("getMetricFromConfig", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigMetric;", "")]
		protected static unsafe global::Com.Lorvetec.Mpulse.Core.Config.MPConfigMetric? GetMetricFromConfig (string? p0)
		{
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// StaticMethods needs no instance or virtual dispatch; the "name.signature" string
				// selects the overload.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("getMetricFromConfig.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigMetric;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfigMetric> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Member table shared by every call in this class. It is keyed by the Java class name, and
		/// each "name.signature" string used above is resolved against this class through it.
		/// </summary>
		static readonly JniPeerMembers _members =  new XAPeerMembers ("com/lorvetec/mpulse/core/beacons/MPApiCustomMetricBeacon", typeof (MPApiCustomMetricBeacon));
	}
}
