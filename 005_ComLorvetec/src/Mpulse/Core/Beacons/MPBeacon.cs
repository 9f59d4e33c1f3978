/*
 * Exposes a Java beacon class to .NET through JNI. Each managed property or method looks up the
 * Java method by name and signature in the shared _members table and calls it on the wrapped Java
 * object. Each static n_* method goes the other way: when Java calls a method that a managed
 * subclass overrides, it finds the managed peer and calls that override. The Get...Handler methods
 * build and cache one delegate per Java method for that reverse path. Strings, arrays and object
 * handles are turned into JNI references around each call and released or kept alive until it
 * returns.
 */
namespace Com.Lorvetec.Mpulse.Core.Beacons {

	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']"
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/beacons/MPBeacon", DoNotGenerateAcw=true)]
	public abstract class MPBeacon : global::Java.Lang.Object {

		/// <summary>
		/// Reads and writes the Java instance field _customDimensions, a String array, directly
		/// through the field accessors, so no overridden GetCustomDimensions or SetCustomDimensions
		/// method runs when this property is used.
		/// </summary>
		[global::Android.Runtime.Register ("_customDimensions")]
		protected global::System.Collections.Generic.IList<string> CustomDimensions
		{
			set {
				// ToLocalJniHandle builds a new Java String array holding the list's elements.
				// Once SetValue has stored it, the field keeps the array reachable, so the local
				// reference is deleted in the finally block. It is deleted there whether or not
				// SetValue throws, so each set uses at most one local reference slot.
				global::System.IntPtr __v = global::Android.Runtime.JavaArray<string>.ToLocalJniHandle (value);
				try {
					_members.InstanceFields.SetValue ("_customDimensions.[Ljava/lang/String;", this, new global::Java.Interop.JniObjectReference (__v));
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (__v);
				}
			}
			// Each read fetches the field again from Java, so it reflects any change made on the
			// Java side since the last read.
			get {
				// TransferLocalRef gives the local reference returned by GetObjectValue to
				// FromJniHandle, which becomes responsible for releasing it, so the getter needs
				// no finally block.
				return global::Android.Runtime.JavaArray<string>.FromJniHandle (_members.InstanceFields.GetObjectValue ("_customDimensions.[Ljava/lang/String;", this).Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// One table per class, keyed by the JNI class name. Every __id string in this class is a
		/// method or field name plus its JNI signature, and is resolved against the Java class
		/// through this table. Its ManagedPeerType is MPBeacon, which the invoke helpers compare
		/// against the runtime type of this.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/mpulse/core/beacons/MPBeacon", typeof (MPBeacon));

		/// <summary>
		/// Raw JNI handle of the Java class, taken from the same peer table as ThresholdClass.
		/// </summary>
		internal static global::System.IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Hands the base Java.Lang.Object the same _members table that the property and method
		/// bodies below use.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, this tells the runtime which Java class and managed type
		/// this wrapper was bound to, so it can tell a plain MPBeacon wrapper from a managed
		/// subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// When this type differs from the runtime type of this, the object belongs to a managed
		/// subclass.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when a Java object already exists and only a managed wrapper is needed. transfer
		/// says whether the wrapper takes over the given reference or must make its own.
		/// </summary>
		protected MPBeacon (global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Public constructor. The class is abstract, so it only runs as the base of a managed
		/// subclass, and it creates that subclass's Java object.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe MPBeacon () : base (global::System.IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
		{
			// JNI signature of the Java no-argument constructor.
			const string __id = "()V";

			// A nonzero handle at this point means the Java object already exists and this managed
			// peer was built for it, so a second Java object must not be created.
			if (((global::Java.Lang.Object) this).Handle != global::System.IntPtr.Zero)
				return;

			// Passing the runtime type instead of MPBeacon lets StartCreateInstance pick the Java
			// class registered for the managed subclass, so Java calls on the new object can reach
			// the subclass's overrides.
			var __r = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
			// The handle is set before the Java constructor runs in FinishCreateInstance. Any
			// callback during that constructor can then map the Java object back to this managed
			// instance instead of creating another wrapper.
			SetHandle (__r.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			// Runs the Java ()V constructor on the object allocated above. This completes the
			// start, set-handle, finish order that the three calls need.
			_members.InstanceMethods.FinishCreateInstance (__id, this, null);
		}

		/// <summary>
		/// Cache for the getAbTest callback delegate. It stays null until the runtime first asks
		/// for it through GetGetAbTestHandler.
		/// </summary>
		static global::System.Delegate cb_getAbTest;
		/// <summary>
		/// The Register attribute on AbTest names this method. The runtime calls it to get the
		/// native entry point when a managed subclass is registered. The delegate is created once
		/// and reused.
		/// </summary>
		static global::System.Delegate GetGetAbTestHandler ()
		{
			if (cb_getAbTest == null)
				cb_getAbTest = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetAbTest));
			return cb_getAbTest;
		}

		/// <summary>
		/// Entry point from Java for getAbTest on a managed subclass. It reads the managed AbTest
		/// override and returns it as a new local Java String reference, which JNI hands back to
		/// the Java caller.
		/// </summary>
		static global::System.IntPtr n_GetAbTest (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			// DoNotTransfer: the this reference belongs to the JNI call frame, so the managed
			// wrapper must not release it.
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// NewString makes a new local reference from the managed string. Java becomes the
			// owner of that reference, so nothing is deleted here.
			return global::Android.Runtime.JNIEnv.NewString (__this.AbTest);
		}

		static global::System.Delegate cb_setAbTest_Ljava_lang_String_;
		static global::System.Delegate GetSetAbTest_Ljava_lang_String_Handler ()
		{
			if (cb_setAbTest_Ljava_lang_String_ == null)
				cb_setAbTest_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetAbTest_Ljava_lang_String_));
			return cb_setAbTest_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java for setAbTest. It copies the Java String argument into a managed
		/// string and assigns it to the managed AbTest property.
		/// </summary>
		static void n_SetAbTest_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The characters are copied into a managed string, and the incoming reference stays
			// owned by the JNI caller.
			var p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.AbTest = p0;
		}

		/// <summary>
		/// The getter calls Java getAbTest and the setter calls setAbTest. A managed subclass can
		/// override either one, and Java calls are routed to that override through the handlers
		/// above.
		/// </summary>
		public virtual unsafe string AbTest {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='getAbTest' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAbTest", "()Ljava/lang/String;", "GetGetAbTestHandler")]
			get {
				// Name plus JNI signature, which _members uses to find the Java method.
				const string __id = "getAbTest.()Ljava/lang/String;";
				// InvokeVirtualObjectMethod returns a local reference to the Java String, or a
				// null reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetString copies the text and, because of TransferLocalRef, also releases the
				// local reference that the call returned.
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='setAbTest' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setAbTest", "(Ljava/lang/String;)V", "GetSetAbTest_Ljava_lang_String_Handler")]
			set {
				// Key for the Java setter: setAbTest, taking a String and returning void.
				const string __id = "setAbTest.(Ljava/lang/String;)V";
				// The Java copy of the string lives only for this call. The try/finally deletes
				// its local reference even when the Java method throws.
				global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					// One argument slot on the stack. No heap allocation is needed for a single
					// JNI argument.
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Deleting the local reference after the call only drops this thread's handle.
					// The Java method may still hold the string itself.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cache for the getBeaconType callback delegate, filled on first request.
		/// </summary>
		static global::System.Delegate cb_getBeaconType;
		static global::System.Delegate GetGetBeaconTypeHandler ()
		{
			if (cb_getBeaconType == null)
				cb_getBeaconType = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetBeaconType));
			return cb_getBeaconType;
		}

		/// <summary>
		/// Entry point from Java for getBeaconType on a managed subclass. BeaconType is read-only
		/// here, so there is no matching setter callback.
		/// </summary>
		static global::System.IntPtr n_GetBeaconType (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle returns a new local reference to the Java object behind the managed
			// BeaconType value, which is what JNI returns to Java.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.BeaconType);
		}

		/// <summary>
		/// Read-only property backed by Java getBeaconType. The returned Java object is wrapped as
		/// the managed BeaconType type.
		/// </summary>
		public virtual unsafe global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType BeaconType {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='getBeaconType' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getBeaconType", "()Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;", "GetGetBeaconTypeHandler")]
			get {
				const string __id = "getBeaconType.()Lcom/lorvetec/mpulse/core/beacons/collector/BeaconType;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetObject returns the managed wrapper already registered for that Java object if
				// there is one, or creates one. TransferLocalRef lets it release the returned
				// local reference.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Beacons.Collector.BeaconType> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Cache for the isDeferable callback delegate.
		/// </summary>
		static global::System.Delegate cb_isDeferable;
		static global::System.Delegate GetIsDeferableHandler ()
		{
			if (cb_isDeferable == null)
				cb_isDeferable = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_IsDeferable));
			return cb_isDeferable;
		}

		/// <summary>
		/// Primitive bool in, bool out: no JNI references are created, so nothing needs releasing.
		/// </summary>
		static bool n_IsDeferable (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.Deferable;
		}

		/// <summary>
		/// Cache for the setDeferable callback delegate.
		/// </summary>
		static global::System.Delegate cb_setDeferable_Z;
		static global::System.Delegate GetSetDeferable_ZHandler ()
		{
			if (cb_setDeferable_Z == null)
				cb_setDeferable_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetDeferable_Z));
			return cb_setDeferable_Z;
		}

		/// <summary>
		/// Entry point from Java for setDeferable. It passes the JNI boolean straight to the
		/// managed setter.
		/// </summary>
		static void n_SetDeferable_Z (global::System.IntPtr jnienv, global::System.IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Deferable = p0;
		}

		/// <summary>
		/// Backed by Java isDeferable and setDeferable. Since only a bool crosses JNI, neither
		/// accessor needs try/finally cleanup.
		/// </summary>
		public virtual unsafe bool Deferable {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='isDeferable' and count(parameter)=0]"
			[global::Android.Runtime.Register ("isDeferable", "()Z", "GetIsDeferableHandler")]
			get {
				const string __id = "isDeferable.()Z";
				// The Java boolean result is returned without conversion through a reference.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='setDeferable' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[global::Android.Runtime.Register ("setDeferable", "(Z)V", "GetSetDeferable_ZHandler")]
			set {
				const string __id = "setDeferable.(Z)V";
				// The bool is placed directly in the argument slot, so there is no local reference
				// to delete afterwards.
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		/// <summary>
		/// Cache for the getDuration callback delegate. Duration has only a getter, so there is
		/// only one.
		/// </summary>
		static global::System.Delegate cb_getDuration;
		static global::System.Delegate GetGetDurationHandler ()
		{
			if (cb_getDuration == null)
				cb_getDuration = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_D (n_GetDuration));
			return cb_getDuration;
		}

		static double n_GetDuration (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.Duration;
		}

		/// <summary>
		/// Read-only double backed by Java getDuration, called with no arguments and returned as a
		/// primitive.
		/// </summary>
		public virtual unsafe double Duration {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='getDuration' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDuration", "()D", "GetGetDurationHandler")]
			get {
				const string __id = "getDuration.()D";
				return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
			}
		}

		/// <summary>
		/// Cache for the getTimestamp callback delegate.
		/// </summary>
		static global::System.Delegate cb_getTimestamp;
		static global::System.Delegate GetGetTimestampHandler ()
		{
			if (cb_getTimestamp == null)
				cb_getTimestamp = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetTimestamp));
			return cb_getTimestamp;
		}

		/// <summary>
		/// Entry point from Java for getTimestamp on a managed subclass. It returns a new local
		/// reference to the managed Timestamp's Java Date.
		/// </summary>
		static global::System.IntPtr n_GetTimestamp (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Timestamp);
		}

		/// <summary>
		/// Cache for the setTimestamp callback delegate.
		/// </summary>
		static global::System.Delegate cb_setTimestamp_Ljava_util_Date_;
		static global::System.Delegate GetSetTimestamp_Ljava_util_Date_Handler ()
		{
			if (cb_setTimestamp_Ljava_util_Date_ == null)
				cb_setTimestamp_Ljava_util_Date_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetTimestamp_Ljava_util_Date_));
			return cb_setTimestamp_Ljava_util_Date_;
		}

		/// <summary>
		/// Entry point from Java for setTimestamp. It wraps the incoming Date reference without
		/// taking ownership and assigns it to the managed property.
		/// </summary>
		static void n_SetTimestamp_Ljava_util_Date_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// If a managed wrapper already exists for this Java Date it is reused. Otherwise a new
			// wrapper is created.
			var p0 = global::Java.Lang.Object.GetObject<global::Java.Util.Date> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Timestamp = p0;
		}

		/// <summary>
		/// Backed by Java getTimestamp and setTimestamp. Values are Java Date objects, so the Java
		/// method and the caller share the same object and no copy is made here.
		/// </summary>
		public virtual unsafe global::Java.Util.Date Timestamp {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='getTimestamp' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getTimestamp", "()Ljava/util/Date;", "GetGetTimestampHandler")]
			get {
				const string __id = "getTimestamp.()Ljava/util/Date;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// TransferLocalRef: the wrapper takes over and releases the local reference that
				// the Java call returned.
				return global::Java.Lang.Object.GetObject<global::Java.Util.Date> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='setTimestamp' and count(parameter)=1 and parameter[1][@type='java.util.Date']]"
			[global::Android.Runtime.Register ("setTimestamp", "(Ljava/util/Date;)V", "GetSetTimestamp_Ljava_util_Date_Handler")]
			set {
				// Key for the Java setter: setTimestamp, taking a Date and returning void.
				const string __id = "setTimestamp.(Ljava/util/Date;)V";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// A null Date is passed as a null JNI reference. Otherwise the Date's own
					// handle is passed, so no new reference is created and none needs deleting.
					__args [0] = new global::Java.Interop.JniArgumentValue ((value == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// KeepAlive stops the garbage collector from collecting the Date wrapper,
					// which could release its handle, while Java is still using that handle during
					// the call.
					global::System.GC.KeepAlive (value);
				}
			}
		}

		/// <summary>
		/// Cache for the getViewGroup callback delegate.
		/// </summary>
		static global::System.Delegate cb_getViewGroup;
		static global::System.Delegate GetGetViewGroupHandler ()
		{
			if (cb_getViewGroup == null)
				cb_getViewGroup = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetViewGroup));
			return cb_getViewGroup;
		}

		/// <summary>
		/// Entry point from Java for getViewGroup. It returns the managed ViewGroup value as a new
		/// local Java String.
		/// </summary>
		static global::System.IntPtr n_GetViewGroup (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return global::Android.Runtime.JNIEnv.NewString (__this.ViewGroup);
		}

		/// <summary>
		/// Cache for the setViewGroup callback delegate.
		/// </summary>
		static global::System.Delegate cb_setViewGroup_Ljava_lang_String_;
		static global::System.Delegate GetSetViewGroup_Ljava_lang_String_Handler ()
		{
			if (cb_setViewGroup_Ljava_lang_String_ == null)
				cb_setViewGroup_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetViewGroup_Ljava_lang_String_));
			return cb_setViewGroup_Ljava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java for setViewGroup. It copies the Java String argument into the
		/// managed ViewGroup property.
		/// </summary>
		static void n_SetViewGroup_Ljava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			var p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.ViewGroup = p0;
		}

		/// <summary>
		/// String property backed by Java getViewGroup and setViewGroup. It follows the same
		/// conversion and reference-release pattern as AbTest.
		/// </summary>
		public virtual unsafe string ViewGroup {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='getViewGroup' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getViewGroup", "()Ljava/lang/String;", "GetGetViewGroupHandler")]
			get {
				const string __id = "getViewGroup.()Ljava/lang/String;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='setViewGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setViewGroup", "(Ljava/lang/String;)V", "GetSetViewGroup_Ljava_lang_String_Handler")]
			set {
				const string __id = "setViewGroup.(Ljava/lang/String;)V";
				global::System.IntPtr native_value = global::Android.Runtime.JNIEnv.NewString (value);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_value);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		/// <summary>
		/// Cache for the addedToCollector callback delegate.
		/// </summary>
		static global::System.Delegate cb_addedToCollector;
		static global::System.Delegate GetAddedToCollectorHandler ()
		{
			if (cb_addedToCollector == null)
				cb_addedToCollector = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_AddedToCollector));
			return cb_addedToCollector;
		}

		/// <summary>
		/// Entry point from Java for addedToCollector on a managed subclass. It returns the
		/// override's bool directly.
		/// </summary>
		static bool n_AddedToCollector (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The managed override receives no arguments, so only the this reference is resolved.
			return __this.AddedToCollector ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='addedToCollector' and count(parameter)=0]"
		[global::Android.Runtime.Register ("addedToCollector", "()Z", "GetAddedToCollectorHandler")]
		public virtual unsafe bool AddedToCollector ()
		{
			// Exposed as a method paired with SetAddedToCollector rather than as a property, and
			// called as Java addedToCollector with no arguments.
			const string __id = "addedToCollector.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}

		/// <summary>
		/// Cache for the clearPageDimensions callback delegate.
		/// </summary>
		static global::System.Delegate cb_clearPageDimensions;
		static global::System.Delegate GetClearPageDimensionsHandler ()
		{
			if (cb_clearPageDimensions == null)
				cb_clearPageDimensions = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ClearPageDimensions));
			return cb_clearPageDimensions;
		}

		/// <summary>
		/// Entry point from Java for clearPageDimensions. It has no arguments and returns nothing.
		/// </summary>
		static void n_ClearPageDimensions (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.ClearPageDimensions ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='clearPageDimensions' and count(parameter)=0]"
		[global::Android.Runtime.Register ("clearPageDimensions", "()V", "GetClearPageDimensionsHandler")]
		public virtual unsafe void ClearPageDimensions ()
		{
			// Calls Java clearPageDimensions. Whatever state it changes lives on the Java side.
			const string __id = "clearPageDimensions.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cache for the getCustomDimensions callback delegate.
		/// </summary>
		static global::System.Delegate cb_getCustomDimensions;
		static global::System.Delegate GetGetCustomDimensionsHandler ()
		{
			if (cb_getCustomDimensions == null)
				cb_getCustomDimensions = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_L (n_GetCustomDimensions));
			return cb_getCustomDimensions;
		}

		/// <summary>
		/// Entry point from Java for getCustomDimensions on a managed subclass. The override's
		/// string[] is copied into a new Java String array.
		/// </summary>
		static global::System.IntPtr n_GetCustomDimensions (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// NewArray builds a new Java array from the managed result, and its local reference is
			// returned to the Java caller.
			return global::Android.Runtime.JNIEnv.NewArray (__this.GetCustomDimensions ());
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='getCustomDimensions' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getCustomDimensions", "()[Ljava/lang/String;", "GetGetCustomDimensionsHandler")]
		public virtual unsafe string[] GetCustomDimensions ()
		{
			// Key for the Java getCustomDimensions method, which takes no arguments and returns a
			// String array.
			const string __id = "getCustomDimensions.()[Ljava/lang/String;";
			try {
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				// GetArray copies the elements of the returned Java array into a new managed
				// string[]. TransferLocalRef lets it release the local reference afterwards.
				return (string[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef, typeof (string));
			} finally {
			}
		}

		/// <summary>
		/// Cache for the resetTimestamp callback delegate.
		/// </summary>
		static global::System.Delegate cb_resetTimestamp;
		static global::System.Delegate GetResetTimestampHandler ()
		{
			if (cb_resetTimestamp == null)
				cb_resetTimestamp = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_ResetTimestamp));
			return cb_resetTimestamp;
		}

		/// <summary>
		/// Entry point from Java for resetTimestamp. It forwards the call to the managed override.
		/// </summary>
		static void n_ResetTimestamp (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.ResetTimestamp ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='resetTimestamp' and count(parameter)=0]"
		[global::Android.Runtime.Register ("resetTimestamp", "()V", "GetResetTimestampHandler")]
		public virtual unsafe void ResetTimestamp ()
		{
			// Calls Java resetTimestamp with no arguments. Any new value becomes visible through
			// the Timestamp getter, which reads from Java.
			const string __id = "resetTimestamp.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cache for the serialize callback delegate. Its name encodes the Builder parameter's Java
		/// type.
		/// </summary>
		static global::System.Delegate cb_serialize_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_;
		/// <summary>
		/// The Register attribute on Serialize names this method. It creates the delegate once, on
		/// first request.
		/// </summary>
		static global::System.Delegate GetSerialize_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_Handler ()
		{
			if (cb_serialize_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_ == null)
				cb_serialize_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_Serialize_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_));
			return cb_serialize_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_;
		}

		/// <summary>
		/// Entry point from Java for serialize. It wraps the Builder argument and calls the managed
		/// override with it.
		/// </summary>
		static void n_Serialize_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The Builder reference belongs to the Java caller, so it is wrapped with
			// DoNotTransfer. An existing wrapper for that Java object is reused if there is one.
			var p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.Builder> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.Serialize (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='serialize' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.collection.ClientBeaconBatch.ClientBeaconRecord.Builder']]"
		[global::Android.Runtime.Register ("serialize", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$Builder;)V", "GetSerialize_Lcom_lorvetec_mpulse_core_collection_ClientBeaconBatch_ClientBeaconRecord_Builder_Handler")]
		public virtual unsafe void Serialize (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.Builder p0)
		{
			// Serialize hands the builder to Java serialize. The JNI signature uses $ between the
			// nested class names ClientBeaconBatch, ClientBeaconRecord and Builder.
			const string __id = "serialize.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$Builder;)V";
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// A null builder reaches the Java serialize method as null. What happens welvalin
				// depends on the Java implementation.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// The builder is passed by its own handle, so changes Java makes to it are made on
				// the same Java object the caller holds.
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Keeps the builder wrapper reachable until the Java call has finished with its
				// handle.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cache for the setAddedToCollector callback delegate.
		/// </summary>
		static global::System.Delegate cb_setAddedToCollector_Z;
		static global::System.Delegate GetSetAddedToCollector_ZHandler ()
		{
			if (cb_setAddedToCollector_Z == null)
				cb_setAddedToCollector_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPZ_V (n_SetAddedToCollector_Z));
			return cb_setAddedToCollector_Z;
		}

		/// <summary>
		/// Entry point from Java for setAddedToCollector. It passes the boolean to the managed
		/// override.
		/// </summary>
		static void n_SetAddedToCollector_Z (global::System.IntPtr jnienv, global::System.IntPtr native__this, bool p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.SetAddedToCollector (p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='setAddedToCollector' and count(parameter)=1 and parameter[1][@type='boolean']]"
		[global::Android.Runtime.Register ("setAddedToCollector", "(Z)V", "GetSetAddedToCollector_ZHandler")]
		public virtual unsafe void SetAddedToCollector (bool p0)
		{
			// Key for the Java setAddedToCollector method, which takes a boolean and returns void.
			const string __id = "setAddedToCollector.(Z)V";
			// A single primitive argument, so there is no reference to release after the call.
			global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
			__args [0] = new global::Java.Interop.JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Cache for the setCustomDimensions callback delegate.
		/// </summary>
		static global::System.Delegate cb_setCustomDimensions_arrayLjava_lang_String_;
		static global::System.Delegate GetSetCustomDimensions_arrayLjava_lang_String_Handler ()
		{
			if (cb_setCustomDimensions_arrayLjava_lang_String_ == null)
				cb_setCustomDimensions_arrayLjava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PPL_V (n_SetCustomDimensions_arrayLjava_lang_String_));
			return cb_setCustomDimensions_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Entry point from Java for setCustomDimensions. The Java array is copied into a managed
		/// string[], passed to the override, and then copied back.
		/// </summary>
		static void n_SetCustomDimensions_arrayLjava_lang_String_ (global::System.IntPtr jnienv, global::System.IntPtr native__this, global::System.IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// GetArray copies the elements. The incoming Java array reference stays owned by the
			// JNI caller.
			var p0 = (string[]) global::Android.Runtime.JNIEnv.GetArray (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (string));
			// The override receives a managed copy, so changes it makes to the elements do not
			// reach Java until the copy-back below.
			__this.SetCustomDimensions (p0);
			// Copying back makes element changes made by the override visible in the Java array
			// the caller passed. This only runs when a managed array was produced.
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='setCustomDimensions' and count(parameter)=1 and parameter[1][@type='java.lang.String[]']]"
		[global::Android.Runtime.Register ("setCustomDimensions", "([Ljava/lang/String;)V", "GetSetCustomDimensions_arrayLjava_lang_String_Handler")]
		public virtual unsafe void SetCustomDimensions (string[] p0)
		{
			// Key for the Java setCustomDimensions method, which takes a String array.
			const string __id = "setCustomDimensions.([Ljava/lang/String;)V";
			// NewArray builds a Java String array holding p0's elements. Java receives this copy,
			// not the managed array.
			global::System.IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				__args [0] = new global::Java.Interop.JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Copy-back and release happen only for a non-null p0, since only then was there
				// an array to build.
				if (p0 != null) {
					// Copies the Java array's elements back into p0, so element changes made by
					// Java setCustomDimensions show up in the caller's array.
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				// Keeps p0 reachable until the copy-back has finished.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Cache for the updatePageDimensions callback delegate.
		/// </summary>
		static global::System.Delegate cb_updatePageDimensions;
		static global::System.Delegate GetUpdatePageDimensionsHandler ()
		{
			if (cb_updatePageDimensions == null)
				cb_updatePageDimensions = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_V (n_UpdatePageDimensions));
			return cb_updatePageDimensions;
		}

		/// <summary>
		/// Entry point from Java for updatePageDimensions. It forwards to the managed override.
		/// </summary>
		static void n_UpdatePageDimensions (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			__this.UpdatePageDimensions ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='updatePageDimensions' and count(parameter)=0]"
		[global::Android.Runtime.Register ("updatePageDimensions", "()V", "GetUpdatePageDimensionsHandler")]
		public virtual unsafe void UpdatePageDimensions ()
		{
			// Calls Java updatePageDimensions with no arguments. This is the counterpart of
			// ClearPageDimensions, and both act only on Java-side state.
			const string __id = "updatePageDimensions.()V";
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
		}

		/// <summary>
		/// Cache for the validate callback delegate.
		/// </summary>
		static global::System.Delegate cb_validate;
		static global::System.Delegate GetValidateHandler ()
		{
			if (cb_validate == null)
				cb_validate = global::Android.Runtime.JNINativeWrapper.CreateDelegate (new _JniMarshal_PP_Z (n_Validate));
			return cb_validate;
		}

		/// <summary>
		/// Entry point from Java for validate on a managed subclass. The override's bool becomes
		/// the JNI return value.
		/// </summary>
		static bool n_Validate (global::System.IntPtr jnienv, global::System.IntPtr native__this)
		{
			var __this = global::Java.Lang.Object.GetObject<MPBeacon> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			return __this.Validate ();
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.beacons']/class[@name='MPBeacon']/method[@name='validate' and count(parameter)=0]"
		[global::Android.Runtime.Register ("validate", "()Z", "GetValidateHandler")]
		public virtual unsafe bool Validate ()
		{
			// Calls Java validate with no arguments and returns its boolean result unchanged.
			const string __id = "validate.()Z";
			return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
		}
	}
}
