/*
 * Maps an abstract Java class onto an abstract managed class, so managed code can call the Java
 * object and can also subclass it and override its methods. Each abstract member has three parts:
 * a static delegate cache, a lazy handler factory named in its Register attribute, and an n_
 * callback. When Java calls an overridden method, the callback finds the managed peer from the raw
 * JNI handle, converts the arguments, calls the abstract member and turns any result back into a
 * JNI value. One shared member table ties the Java class name to the managed type and serves the
 * static field read, the static factory call and the default constructor. Callbacks only borrow
 * the handles Java passes in, while results read from Java hand their local references over to the
 * returned wrapper.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core {

	/// <summary>
	/// DoNotGenerateAcw stops the build from producing a Java wrapper class for this type, because
	/// the named Java class already exists. The string must match that class's JNI name exactly, or
	/// lookups of its fields, methods and constructor fail.
	/// </summary>
	[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/MPulseBase", DoNotGenerateAcw=true)]
	public abstract class MPulseBase : global::Java.Lang.Object {

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/field[@name='DEFAULT_MPULSE_SERVER_URL']"
		[Register ("DEFAULT_MPULSE_SERVER_URL")]
		protected const string DefaultMpulseServerUrl = (string) "https://c.go-mpulse.net/api/config.json";

		/// <summary>
		/// Created once when the type is initialised and reused by every member below. It resolves
		/// the Java class by its JNI name and records the managed type, so the static field read,
		/// the static call and object creation all use the same class reference.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/MPulseBase", typeof (MPulseBase));

		/// <summary>
		/// Hides the inherited class_ref, so code that asks this type for its class handle gets
		/// this Java class and not java.lang.Object.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Returns the shared member table so the base runtime resolves calls against this Java
		/// class rather than a parent class.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Together with ThresholdType, tells the base runtime which Java class and managed type
		/// this binding level stands for. This lets it tell a plain wrapper apart from an instance
		/// of a managed subclass.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Pairs with ThresholdClass; ManagedPeerType is the typeof(MPulseBase) passed when the
		/// member table was built.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Used when the runtime wraps a Java object that already exists. transfer says whether the
		/// wrapper takes over the given reference or only borrows it.
		/// </summary>
		protected MPulseBase (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cache for the getter callback. It stays null until the runtime first asks for it, then
		/// the same delegate is returned on every later request.
		/// </summary>
		static Delegate cb_getABTest;
		/// <summary>
		/// Separate cache for the setter, because the getter and the setter are distinct Java
		/// methods with their own descriptors.
		/// </summary>
		static Delegate cb_setABTest_Ljava_lang_String_;
		/// <summary>
		/// The getter and setter each carry their own Register attribute, so Java's getABTest and
		/// setABTest map onto one managed property. A subclass that overrides the property serves
		/// both Java methods.
		/// </summary>
		public abstract string ABTest {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getABTest' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getABTest", "()Ljava/lang/String;", "GetGetABTestHandler")]
			get;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setABTest' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setABTest", "(Ljava/lang/String;)V", "GetSetABTest_Ljava_lang_String_Handler")]
			set;
		}

		/// <summary>
		/// Named as the third argument of the getter's Register attribute. The runtime calls it
		/// when it registers a managed subclass, and binds the returned delegate as the native
		/// implementation of getABTest.
		/// </summary>
		static Delegate GetGetABTestHandler ()
		{
			// Builds the delegate only on first use. The cast picks the marshalling shape: PP
			// stands for the JNI environment and the Java this pointer, and the letter after the
			// underscore stands for the result, here L for an object reference, as in a JNI
			// descriptor.
			if (cb_getABTest == null)
				cb_getABTest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetABTest);
			// Later calls reuse the cached delegate without building a new wrapper.
			return cb_getABTest;
		}

		/// <summary>
		/// Entry point that Java reaches through the registered delegate. jnienv is the calling
		/// thread's JNI environment and native__this is the Java object on which getABTest was
		/// called.
		/// </summary>
		static IntPtr n_GetABTest (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the handle belongs to the JNI call frame and the wrapper must
			// not release it. GetObject yields the managed peer linked to that Java object, so the
			// subclass's override is what runs.
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Turns the managed string into a new Java string and hands its local reference back
			// to Java as the return value.
			return JNIEnv.NewString (__this.ABTest);
		}

		/// <summary>
		/// Same lazy pattern as the getter handler. PPL_V means environment, this, one reference
		/// argument and no result, matching the setter's (Ljava/lang/String;)V descriptor.
		/// </summary>
		static Delegate GetSetABTest_Ljava_lang_String_Handler ()
		{
			if (cb_setABTest_Ljava_lang_String_ == null)
				cb_setABTest_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetABTest_Ljava_lang_String_);
			return cb_setABTest_Ljava_lang_String_;
		}

		/// <summary>
		/// native_p0 is the Java String argument as a raw handle, still owned by the caller.
		/// </summary>
		static void n_SetABTest_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// GetString copies the Java string's characters into a managed string. DoNotTransfer
			// leaves the caller's reference open for Java to manage.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Assigning the property dispatches to the subclass's setter override.
			__this.ABTest = p0;
		}

		/// <summary>
		/// APIKey has only a getter callback. The matching Java setter is bound separately as the
		/// protected SetAPIKey method further down.
		/// </summary>
		static Delegate cb_getAPIKey;
		public abstract string APIKey {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getAPIKey' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getAPIKey", "()Ljava/lang/String;", "GetGetAPIKeyHandler")]
			get;
		}

		/// <summary>
		/// Same lazy cache pattern. The delegate is built once and then reused for every
		/// registration request for getAPIKey.
		/// </summary>
		static Delegate GetGetAPIKeyHandler ()
		{
			if (cb_getAPIKey == null)
				cb_getAPIKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAPIKey);
			return cb_getAPIKey;
		}

		static IntPtr n_GetAPIKey (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The key returned by the override leaves as a fresh Java string.
			return JNIEnv.NewString (__this.APIKey);
		}

		static Delegate cb_getActionCollectionBehavior;
		static Delegate cb_setActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_;
		/// <summary>
		/// The behavior value is a Java object, so both directions of this property pass object
		/// handles instead of primitive values.
		/// </summary>
		public abstract global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings.ActionCollectionBehavior ActionCollectionBehavior {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getActionCollectionBehavior' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getActionCollectionBehavior", "()Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;", "GetGetActionCollectionBehaviorHandler")]
			get;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setActionCollectionBehavior' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.config.MPulseSettings.ActionCollectionBehavior']]"
			[global::Android.Runtime.Register ("setActionCollectionBehavior", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;)V", "GetSetActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_Handler")]
			set;
		}

		/// <summary>
		/// Lazily builds and caches the getter callback, like the other handler factories.
		/// </summary>
		static Delegate GetGetActionCollectionBehaviorHandler ()
		{
			if (cb_getActionCollectionBehavior == null)
				cb_getActionCollectionBehavior = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetActionCollectionBehavior);
			return cb_getActionCollectionBehavior;
		}

		static IntPtr n_GetActionCollectionBehavior (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a local reference to the Java object behind the managed
			// value.
			return JNIEnv.ToLocalJniHandle (__this.ActionCollectionBehavior);
		}

		/// <summary>
		/// PPL_V here because the settings value arrives as one object reference.
		/// </summary>
		static Delegate GetSetActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_Handler ()
		{
			if (cb_setActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_ == null)
				cb_setActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_);
			return cb_setActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_;
		}

		static void n_SetActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The argument is a Java object, so GetObject finds or creates its managed wrapper
			// instead of copying data the way GetString does. DoNotTransfer again leaves ownership
			// with the caller.
			global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings.ActionCollectionBehavior p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings.ActionCollectionBehavior> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ActionCollectionBehavior = p0;
		}

		static Delegate cb_getActionMaxResources;
		static Delegate cb_setActionMaxResources_I;
		/// <summary>
		/// Maps to Java int, descriptor I. The value passes through both callbacks unchanged, with
		/// no handle and no conversion.
		/// </summary>
		public abstract int ActionMaxResources {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getActionMaxResources' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getActionMaxResources", "()I", "GetGetActionMaxResourcesHandler")]
			get;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setActionMaxResources' and count(parameter)=1 and parameter[1][@type='int']]"
			[global::Android.Runtime.Register ("setActionMaxResources", "(I)V", "GetSetActionMaxResources_IHandler")]
			set;
		}

		static Delegate GetGetActionMaxResourcesHandler ()
		{
			if (cb_getActionMaxResources == null)
				cb_getActionMaxResources = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetActionMaxResources);
			return cb_getActionMaxResources;
		}

		static int n_GetActionMaxResources (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A primitive result goes straight back to Java, with no local reference to create.
			return __this.ActionMaxResources;
		}

		static Delegate GetSetActionMaxResources_IHandler ()
		{
			if (cb_setActionMaxResources_I == null)
				cb_setActionMaxResources_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetActionMaxResources_I);
			return cb_setActionMaxResources_I;
		}

		/// <summary>
		/// p0 arrives already as a managed int; only the this handle needs resolving.
		/// </summary>
		static void n_SetActionMaxResources_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ActionMaxResources = p0;
		}

		static Delegate cb_getActionTimeout;
		static Delegate cb_setActionTimeout_J;
		/// <summary>
		/// Maps to Java long, descriptor J. Both are 64-bit, so a value such as 30000 or
		/// Int64.MaxValue crosses unchanged in either direction.
		/// </summary>
		public abstract long ActionTimeout {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getActionTimeout' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getActionTimeout", "()J", "GetGetActionTimeoutHandler")]
			get;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setActionTimeout' and count(parameter)=1 and parameter[1][@type='long']]"
			[global::Android.Runtime.Register ("setActionTimeout", "(J)V", "GetSetActionTimeout_JHandler")]
			set;
		}

		/// <summary>
		/// PP_J shape: environment, this, and a long result.
		/// </summary>
		static Delegate GetGetActionTimeoutHandler ()
		{
			if (cb_getActionTimeout == null)
				cb_getActionTimeout = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_J) n_GetActionTimeout);
			return cb_getActionTimeout;
		}

		static long n_GetActionTimeout (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.ActionTimeout;
		}

		/// <summary>
		/// PPJ_V shape: environment, this, one long argument, no result.
		/// </summary>
		static Delegate GetSetActionTimeout_JHandler ()
		{
			if (cb_setActionTimeout_J == null)
				cb_setActionTimeout_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPJ_V) n_SetActionTimeout_J);
			return cb_setActionTimeout_J;
		}

		/// <summary>
		/// The long is passed by value, so the override sees exactly the number Java sent.
		/// </summary>
		static void n_SetActionTimeout_J (IntPtr jnienv, IntPtr native__this, long p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ActionTimeout = p0;
		}

		static Delegate cb_getDeferredDimensions;
		/// <summary>
		/// Exposed as a managed dictionary of string keys and values. The Java getter returns
		/// java.util.Map, so the callback has to convert the dictionary on the way out.
		/// </summary>
		public abstract global::System.Collections.Generic.IDictionary<string, string> DeferredDimensions {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getDeferredDimensions' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getDeferredDimensions", "()Ljava/util/Map;", "GetGetDeferredDimensionsHandler")]
			get;
		}

		/// <summary>
		/// Lazily built like the others; only a getter exists for this property.
		/// </summary>
		static Delegate GetGetDeferredDimensionsHandler ()
		{
			if (cb_getDeferredDimensions == null)
				cb_getDeferredDimensions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDeferredDimensions);
			return cb_getDeferredDimensions;
		}

		static IntPtr n_GetDeferredDimensions (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaDictionary.ToLocalJniHandle turns the managed IDictionary into a java.util.Map
			// handle that the Java caller can use.
			return global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (__this.DeferredDimensions);
		}

		static Delegate cb_getServerURL;
		/// <summary>
		/// Read-only on the managed side; only the getServerURL callback is wired.
		/// </summary>
		public abstract global::Java.Net.URL ServerURL {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getServerURL' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getServerURL", "()Ljava/net/URL;", "GetGetServerURLHandler")]
			get;
		}

		/// <summary>
		/// Lazily builds the delegate for the URL getter.
		/// </summary>
		static Delegate GetGetServerURLHandler ()
		{
			if (cb_getServerURL == null)
				cb_getServerURL = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetServerURL);
			return cb_getServerURL;
		}

		static IntPtr n_GetServerURL (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns a local reference to the Java URL object held by the managed property.
			return JNIEnv.ToLocalJniHandle (__this.ServerURL);
		}

		static Delegate cb_getViewGroup;
		static Delegate cb_setViewGroup_Ljava_lang_String_;
		/// <summary>
		/// Same string getter and setter pairing as ABTest, with its own two cache fields.
		/// </summary>
		public abstract string ViewGroup {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getViewGroup' and count(parameter)=0]"
			[global::Android.Runtime.Register ("getViewGroup", "()Ljava/lang/String;", "GetGetViewGroupHandler")]
			get;

			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setViewGroup' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[global::Android.Runtime.Register ("setViewGroup", "(Ljava/lang/String;)V", "GetSetViewGroup_Ljava_lang_String_Handler")]
			set;
		}

		/// <summary>
		/// Caches the getter delegate for getViewGroup.
		/// </summary>
		static Delegate GetGetViewGroupHandler ()
		{
			if (cb_getViewGroup == null)
				cb_getViewGroup = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetViewGroup);
			return cb_getViewGroup;
		}

		static IntPtr n_GetViewGroup (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return JNIEnv.NewString (__this.ViewGroup);
		}

		/// <summary>
		/// Caches the setter delegate for setViewGroup.
		/// </summary>
		static Delegate GetSetViewGroup_Ljava_lang_String_Handler ()
		{
			if (cb_setViewGroup_Ljava_lang_String_ == null)
				cb_setViewGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetViewGroup_Ljava_lang_String_);
			return cb_setViewGroup_Ljava_lang_String_;
		}

		static void n_SetViewGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string before the managed setter runs, so the override gets an
			// ordinary managed string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ViewGroup = p0;
		}

		/// <summary>
		/// From here on the members are methods. Each still uses the same three parts: cache field,
		/// lazy handler and n_ callback.
		/// </summary>
		static Delegate cb_cancelAction;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='cancelAction' and count(parameter)=0]"
		[global::Android.Runtime.Register ("cancelAction", "()V", "GetCancelActionHandler")]
		public abstract void CancelAction ();

		/// <summary>
		/// PP_V shape: no arguments beyond environment and this, and no result.
		/// </summary>
		static Delegate GetCancelActionHandler ()
		{
			if (cb_cancelAction == null)
				cb_cancelAction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_CancelAction);
			return cb_cancelAction;
		}

		/// <summary>
		/// A void callback has nothing to convert back; Java resumes once the managed method
		/// returns.
		/// </summary>
		static void n_CancelAction (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.CancelAction ();
		}

		/// <summary>
		/// cancelTimer takes one string, so its callback uses the PPL_V shape and copies the
		/// argument.
		/// </summary>
		static Delegate cb_cancelTimer_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='cancelTimer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("cancelTimer", "(Ljava/lang/String;)V", "GetCancelTimer_Ljava_lang_String_Handler")]
		public abstract void CancelTimer (string p0);

		static Delegate GetCancelTimer_Ljava_lang_String_Handler ()
		{
			if (cb_cancelTimer_Ljava_lang_String_ == null)
				cb_cancelTimer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_CancelTimer_Ljava_lang_String_);
			return cb_cancelTimer_Ljava_lang_String_;
		}

		/// <summary>
		/// Resolves the peer, then copies the timer name before calling the override.
		/// </summary>
		static void n_CancelTimer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.CancelTimer (p0);
		}

		/// <summary>
		/// disable and enable below are argument-free void methods and follow the cancelAction
		/// pattern.
		/// </summary>
		static Delegate cb_disable;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='disable' and count(parameter)=0]"
		[global::Android.Runtime.Register ("disable", "()V", "GetDisableHandler")]
		public abstract void Disable ();

		static Delegate GetDisableHandler ()
		{
			if (cb_disable == null)
				cb_disable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Disable);
			return cb_disable;
		}

		/// <summary>
		/// Only the this handle needs resolving; the override does the rest.
		/// </summary>
		static void n_Disable (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Disable ();
		}

		static Delegate cb_enable;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='enable' and count(parameter)=0]"
		[global::Android.Runtime.Register ("enable", "()V", "GetEnableHandler")]
		public abstract void Enable ();

		static Delegate GetEnableHandler ()
		{
			if (cb_enable == null)
				cb_enable = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Enable);
			return cb_enable;
		}

		/// <summary>
		/// Same shape as n_Disable, calling Enable instead.
		/// </summary>
		static void n_Enable (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.Enable ();
		}

		/// <summary>
		/// Java returns String[]; the managed override returns string[].
		/// </summary>
		static Delegate cb_getDimensions;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='getDimensions' and count(parameter)=0]"
		[global::Android.Runtime.Register ("getDimensions", "()[Ljava/lang/String;", "GetGetDimensionsHandler")]
		public abstract string[] GetDimensions ();

		static Delegate GetGetDimensionsHandler ()
		{
			if (cb_getDimensions == null)
				cb_getDimensions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetDimensions);
			return cb_getDimensions;
		}

		/// <summary>
		/// The object result means PP_L is used even though the value is an array.
		/// </summary>
		static IntPtr n_GetDimensions (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JNIEnv.NewArray builds a new Java String array from the managed array and returns
			// its local reference to the caller.
			return JNIEnv.NewArray (__this.GetDimensions ());
		}

		/// <summary>
		/// resetABTest, resetAllDimensions and resetViewGroup are argument-free void methods bound
		/// the same way as cancelAction.
		/// </summary>
		static Delegate cb_resetABTest;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='resetABTest' and count(parameter)=0]"
		[global::Android.Runtime.Register ("resetABTest", "()V", "GetResetABTestHandler")]
		public abstract void ResetABTest ();

		static Delegate GetResetABTestHandler ()
		{
			if (cb_resetABTest == null)
				cb_resetABTest = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetABTest);
			return cb_resetABTest;
		}

		static void n_ResetABTest (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetABTest ();
		}

		static Delegate cb_resetAllDimensions;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='resetAllDimensions' and count(parameter)=0]"
		[global::Android.Runtime.Register ("resetAllDimensions", "()V", "GetResetAllDimensionsHandler")]
		public abstract void ResetAllDimensions ();

		static Delegate GetResetAllDimensionsHandler ()
		{
			if (cb_resetAllDimensions == null)
				cb_resetAllDimensions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetAllDimensions);
			return cb_resetAllDimensions;
		}

		static void n_ResetAllDimensions (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetAllDimensions ();
		}

		/// <summary>
		/// resetDimension takes a single string, copied in the same way as the cancelTimer
		/// argument.
		/// </summary>
		static Delegate cb_resetDimension_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='resetDimension' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("resetDimension", "(Ljava/lang/String;)V", "GetResetDimension_Ljava_lang_String_Handler")]
		public abstract void ResetDimension (string p0);

		static Delegate GetResetDimension_Ljava_lang_String_Handler ()
		{
			if (cb_resetDimension_Ljava_lang_String_ == null)
				cb_resetDimension_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_ResetDimension_Ljava_lang_String_);
			return cb_resetDimension_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the dimension name before calling the override.
		/// </summary>
		static void n_ResetDimension_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.ResetDimension (p0);
		}

		static Delegate cb_resetViewGroup;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='resetViewGroup' and count(parameter)=0]"
		[global::Android.Runtime.Register ("resetViewGroup", "()V", "GetResetViewGroupHandler")]
		public abstract void ResetViewGroup ();

		static Delegate GetResetViewGroupHandler ()
		{
			if (cb_resetViewGroup == null)
				cb_resetViewGroup = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_ResetViewGroup);
			return cb_resetViewGroup;
		}

		static void n_ResetViewGroup (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.ResetViewGroup ();
		}

		/// <summary>
		/// sendMetric is overloaded in Java. The full descriptor and a separate cache field keep
		/// each overload bound to its own managed method and callback.
		/// </summary>
		static Delegate cb_sendMetric_Ljava_lang_String_Ljava_lang_Number_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='sendMetric' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Number']]"
		[global::Android.Runtime.Register ("sendMetric", "(Ljava/lang/String;Ljava/lang/Number;)V", "GetSendMetric_Ljava_lang_String_Ljava_lang_Number_Handler")]
		public abstract void SendMetric (string p0, global::Java.Lang.Number p1);

		static Delegate GetSendMetric_Ljava_lang_String_Ljava_lang_Number_Handler ()
		{
			if (cb_sendMetric_Ljava_lang_String_Ljava_lang_Number_ == null)
				cb_sendMetric_Ljava_lang_String_Ljava_lang_Number_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SendMetric_Ljava_lang_String_Ljava_lang_Number_);
			return cb_sendMetric_Ljava_lang_String_Ljava_lang_Number_;
		}

		/// <summary>
		/// PPLL_V: environment, this, then two reference arguments, the name and the Number.
		/// </summary>
		static void n_SendMetric_Ljava_lang_String_Ljava_lang_Number_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Number is a Java object, so it arrives as a wrapped peer and not as a managed
			// numeric value.
			global::Java.Lang.Number p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Number> (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SendMetric (p0, p1);
		}

		/// <summary>
		/// The three-argument overload adds an options object, so it needs its own cache field,
		/// handler and PPLLL_V callback.
		/// </summary>
		static Delegate cb_sendMetric_Ljava_lang_String_Ljava_lang_Number_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='sendMetric' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.Number'] and parameter[3][@type='com.lorvetec.mpulse.core.MPulseMetricTimerOptions']]"
		[global::Android.Runtime.Register ("sendMetric", "(Ljava/lang/String;Ljava/lang/Number;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "GetSendMetric_Ljava_lang_String_Ljava_lang_Number_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler")]
		public abstract void SendMetric (string p0, global::Java.Lang.Number p1, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p2);

		static Delegate GetSendMetric_Ljava_lang_String_Ljava_lang_Number_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler ()
		{
			if (cb_sendMetric_Ljava_lang_String_Ljava_lang_Number_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ == null)
				cb_sendMetric_Ljava_lang_String_Ljava_lang_Number_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLLL_V) n_SendMetric_Ljava_lang_String_Ljava_lang_Number_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_);
			return cb_sendMetric_Ljava_lang_String_Ljava_lang_Number_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_;
		}

		/// <summary>
		/// Each of the three handles is converted separately. Only the string is copied; the Number
		/// and the options stay as wrappers around the caller's Java objects.
		/// </summary>
		static void n_SendMetric_Ljava_lang_String_Ljava_lang_Number_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Java.Lang.Number p1 = global::Java.Lang.Object.GetObject<global::Java.Lang.Number> (native_p1, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p2 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.SendMetric (p0, p1, p2);
		}

		/// <summary>
		/// sendTimer passes its duration as a Java long. The PPLJ_V shape reads as environment,
		/// this, one reference, one long and no result.
		/// </summary>
		static Delegate cb_sendTimer_Ljava_lang_String_J;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='sendTimer' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[global::Android.Runtime.Register ("sendTimer", "(Ljava/lang/String;J)V", "GetSendTimer_Ljava_lang_String_JHandler")]
		public abstract void SendTimer (string p0, long p1);

		static Delegate GetSendTimer_Ljava_lang_String_JHandler ()
		{
			if (cb_sendTimer_Ljava_lang_String_J == null)
				cb_sendTimer_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJ_V) n_SendTimer_Ljava_lang_String_J);
			return cb_sendTimer_Ljava_lang_String_J;
		}

		/// <summary>
		/// The long arrives by value, so only the name needs converting.
		/// </summary>
		static void n_SendTimer_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SendTimer (p0, p1);
		}

		/// <summary>
		/// The overload with options has the shape PPLJL_V: the long sits between two references,
		/// matching the Java parameter order.
		/// </summary>
		static Delegate cb_sendTimer_Ljava_lang_String_JLcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='sendTimer' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long'] and parameter[3][@type='com.lorvetec.mpulse.core.MPulseMetricTimerOptions']]"
		[global::Android.Runtime.Register ("sendTimer", "(Ljava/lang/String;JLcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)V", "GetSendTimer_Ljava_lang_String_JLcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler")]
		public abstract void SendTimer (string p0, long p1, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p2);

		static Delegate GetSendTimer_Ljava_lang_String_JLcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler ()
		{
			if (cb_sendTimer_Ljava_lang_String_JLcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ == null)
				cb_sendTimer_Ljava_lang_String_JLcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLJL_V) n_SendTimer_Ljava_lang_String_JLcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_);
			return cb_sendTimer_Ljava_lang_String_JLcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_;
		}

		/// <summary>
		/// Arguments arrive in Java order: the string handle, the long by value, then the options
		/// handle. Only the two handles need converting.
		/// </summary>
		static void n_SendTimer_Ljava_lang_String_JLcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1, IntPtr native_p2)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p2 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions> (native_p2, JniHandleOwnership.DoNotTransfer);
			__this.SendTimer (p0, p1, p2);
		}

		/// <summary>
		/// Protected abstract, so outside managed callers can read APIKey but only subclasses can
		/// call this setter. Java still reaches the override through the callback below.
		/// </summary>
		static Delegate cb_setAPIKey_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setAPIKey' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setAPIKey", "(Ljava/lang/String;)V", "GetSetAPIKey_Ljava_lang_String_Handler")]
		protected abstract void SetAPIKey (string p0);

		static Delegate GetSetAPIKey_Ljava_lang_String_Handler ()
		{
			if (cb_setAPIKey_Ljava_lang_String_ == null)
				cb_setAPIKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAPIKey_Ljava_lang_String_);
			return cb_setAPIKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Copies the key string and forwards it to the subclass's SetAPIKey.
		/// </summary>
		static void n_SetAPIKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetAPIKey (p0);
		}

		/// <summary>
		/// setDimension takes two strings. Its PPLL_V shape matches sendMetric's, but it has its
		/// own cache field and callback.
		/// </summary>
		static Delegate cb_setDimension_Ljava_lang_String_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='setDimension' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("setDimension", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetDimension_Ljava_lang_String_Ljava_lang_String_Handler")]
		public abstract void SetDimension (string p0, string p1);

		static Delegate GetSetDimension_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			if (cb_setDimension_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setDimension_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_V) n_SetDimension_Ljava_lang_String_Ljava_lang_String_);
			return cb_setDimension_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Both strings are copied before the call, so the override never sees raw handles.
		/// </summary>
		static void n_SetDimension_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.SetDimension (p0, p1);
		}

		// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/field[@name='sharedLockObject' and @static='true']"
		[global::Android.Runtime.Register ("sharedLockObject")]
		protected static global::Java.Lang.Object SharedLockObject {
			get {
				// The id joins the Java field name and its type descriptor with a dot, which is
				// how the member table finds the static field.
				const string __id = "sharedLockObject.Ljava/lang/Object;";
				// Reads the Java static field on every access; nothing is cached on the managed
				// side, so a change made on the Java side shows on the next read.
				var __v = _members.StaticFields.GetObjectValue (__id);
				// TransferLocalRef hands the local reference from the field read over to the
				// returned wrapper, so that reference does not stay open after the getter returns.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__v.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='sharedInstance' and count(parameter)=0]"
		[global::Android.Runtime.Register ("sharedInstance", "()Lcom/lorvetec/mpulse/core/MPulseBase;", "")]
		public unsafe static global::Com.Lorvetec.Mpulse.Core.MPulseBase SharedInstance ()
		{
			// The id is the Java method name plus its descriptor: no arguments, and a result of
			// this base class type.
			const string __id = "sharedInstance.()Lcom/lorvetec/mpulse/core/MPulseBase;";
			// Calls the Java static method directly, with no arguments. No managed override is
			// involved, which is why its Register attribute names no handler.
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Wraps the returned Java object and takes over its local reference. If a managed peer
			// is already registered for that object, GetObject returns it instead of a new
			// wrapper.
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.MPulseBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
		}

		// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/constructor[@name='MPulseBase' and count(parameter)=0]"
		[Register (".ctor", "()V", "")]
		public unsafe MPulseBase () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When Java creates the object first and the runtime then builds its managed peer, the
			// handle is already set. Returning here stops a second Java instance from being
			// created.
			if (((global::Java.Lang.Object) this).Handle != IntPtr.Zero)
				return;

			// Descriptor of Java's no-argument constructor, used by both creation steps below.
			const string __id = "()V";
			try {
				// Passes the runtime type rather than typeof(MPulseBase). Because this class is
				// abstract, that type is always a subclass, so the Java object is created for the
				// subclass's own Java counterpart.
				var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
				// Links this wrapper to the new Java object and takes ownership of its local
				// reference before FinishCreateInstance invokes the ()V constructor.
				SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// startAction has three overloads: no argument, a settings object, and a string. Each has
		/// its own cache field, handler and descriptor.
		/// </summary>
		static Delegate cb_startAction;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='startAction' and count(parameter)=0]"
		[global::Android.Runtime.Register ("startAction", "()V", "GetStartActionHandler")]
		public abstract void StartAction ();

		static Delegate GetStartActionHandler ()
		{
			if (cb_startAction == null)
				cb_startAction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StartAction);
			return cb_startAction;
		}

		/// <summary>
		/// No arguments to convert; only the this handle is resolved.
		/// </summary>
		static void n_StartAction (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StartAction ();
		}

		static Delegate cb_startAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='startAction' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.config.MPulseSettings']]"
		[global::Android.Runtime.Register ("startAction", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V", "GetStartAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler")]
		public abstract void StartAction (global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings p0);

		static Delegate GetStartAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler ()
		{
			if (cb_startAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ == null)
				cb_startAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_);
			return cb_startAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_;
		}

		/// <summary>
		/// The settings object is wrapped, not copied, before the override is called.
		/// </summary>
		static void n_StartAction_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartAction (p0);
		}

		static Delegate cb_startAction_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='startAction' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("startAction", "(Ljava/lang/String;)V", "GetStartAction_Ljava_lang_String_Handler")]
		public abstract void StartAction (string p0);

		static Delegate GetStartAction_Ljava_lang_String_Handler ()
		{
			if (cb_startAction_Ljava_lang_String_ == null)
				cb_startAction_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StartAction_Ljava_lang_String_);
			return cb_startAction_Ljava_lang_String_;
		}

		/// <summary>
		/// The string overload copies its argument like the other string callbacks.
		/// </summary>
		static void n_StartAction_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StartAction (p0);
		}

		/// <summary>
		/// startTimer returns a string to Java, so its callback needs the PPL_L shape with a
		/// reference result.
		/// </summary>
		static Delegate cb_startTimer_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='startTimer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("startTimer", "(Ljava/lang/String;)Ljava/lang/String;", "GetStartTimer_Ljava_lang_String_Handler")]
		public abstract string StartTimer (string p0);

		static Delegate GetStartTimer_Ljava_lang_String_Handler ()
		{
			if (cb_startTimer_Ljava_lang_String_ == null)
				cb_startTimer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_StartTimer_Ljava_lang_String_);
			return cb_startTimer_Ljava_lang_String_;
		}

		/// <summary>
		/// Converts the name in, runs the override, then converts the returned string out.
		/// </summary>
		static IntPtr n_StartTimer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.StartTimer (p0);
			// The override's result becomes a new Java string, whose local reference Java receives
			// as the call's return value.
			return JNIEnv.NewString (__ret);
		}

		/// <summary>
		/// The overload with options uses PPLL_L: two reference arguments and a reference result.
		/// </summary>
		static Delegate cb_startTimer_Ljava_lang_String_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='startTimer' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.lorvetec.mpulse.core.MPulseMetricTimerOptions']]"
		[global::Android.Runtime.Register ("startTimer", "(Ljava/lang/String;Lcom/lorvetec/mpulse/core/MPulseMetricTimerOptions;)Ljava/lang/String;", "GetStartTimer_Ljava_lang_String_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler")]
		public abstract string StartTimer (string p0, global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p1);

		static Delegate GetStartTimer_Ljava_lang_String_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_Handler ()
		{
			if (cb_startTimer_Ljava_lang_String_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ == null)
				cb_startTimer_Ljava_lang_String_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_StartTimer_Ljava_lang_String_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_);
			return cb_startTimer_Ljava_lang_String_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_;
		}

		static IntPtr n_StartTimer_Ljava_lang_String_Lcom_lorvetec_mpulse_core_MPulseMetricTimerOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.MPulseMetricTimerOptions> (native_p1, JniHandleOwnership.DoNotTransfer);
			// The name and the options are passed to the override in Java order, and the returned
			// string follows the same way out as above.
			string __ret = __this.StartTimer (p0, p1);
			return JNIEnv.NewString (__ret);
		}

		/// <summary>
		/// stopAction is the argument-free counterpart to startAction.
		/// </summary>
		static Delegate cb_stopAction;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='stopAction' and count(parameter)=0]"
		[global::Android.Runtime.Register ("stopAction", "()V", "GetStopActionHandler")]
		public abstract void StopAction ();

		static Delegate GetStopActionHandler ()
		{
			if (cb_stopAction == null)
				cb_stopAction = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_StopAction);
			return cb_stopAction;
		}

		/// <summary>
		/// Resolves the peer and calls StopAction with no conversions.
		/// </summary>
		static void n_StopAction (IntPtr jnienv, IntPtr native__this)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.StopAction ();
		}

		/// <summary>
		/// The one-argument stopTimer. The two-argument overload below adds a Java boolean.
		/// </summary>
		static Delegate cb_stopTimer_Ljava_lang_String_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='stopTimer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[global::Android.Runtime.Register ("stopTimer", "(Ljava/lang/String;)V", "GetStopTimer_Ljava_lang_String_Handler")]
		public abstract void StopTimer (string p0);

		static Delegate GetStopTimer_Ljava_lang_String_Handler ()
		{
			if (cb_stopTimer_Ljava_lang_String_ == null)
				cb_stopTimer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_StopTimer_Ljava_lang_String_);
			return cb_stopTimer_Ljava_lang_String_;
		}

		static void n_StopTimer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StopTimer (p0);
		}

		/// <summary>
		/// Descriptor letter Z marks the Java boolean, which the PPLZ_V shape delivers as a managed
		/// bool.
		/// </summary>
		static Delegate cb_stopTimer_Ljava_lang_String_Z;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='stopTimer' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[global::Android.Runtime.Register ("stopTimer", "(Ljava/lang/String;Z)V", "GetStopTimer_Ljava_lang_String_ZHandler")]
		public abstract void StopTimer (string p0, bool p1);

		static Delegate GetStopTimer_Ljava_lang_String_ZHandler ()
		{
			if (cb_stopTimer_Ljava_lang_String_Z == null)
				cb_stopTimer_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLZ_V) n_StopTimer_Ljava_lang_String_Z);
			return cb_stopTimer_Ljava_lang_String_Z;
		}

		/// <summary>
		/// The bool arrives by value; only the timer name needs copying.
		/// </summary>
		static void n_StopTimer_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.StopTimer (p0, p1);
		}

		/// <summary>
		/// updateSettings takes a settings object and, like startAction with settings, passes it as
		/// a wrapper.
		/// </summary>
		static Delegate cb_updateSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_;
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core']/class[@name='MPulseBase']/method[@name='updateSettings' and count(parameter)=1 and parameter[1][@type='com.lorvetec.mpulse.core.config.MPulseSettings']]"
		[global::Android.Runtime.Register ("updateSettings", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings;)V", "GetUpdateSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler")]
		public abstract void UpdateSettings (global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings p0);

		static Delegate GetUpdateSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_Handler ()
		{
			if (cb_updateSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ == null)
				cb_updateSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_UpdateSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_);
			return cb_updateSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_;
		}

		/// <summary>
		/// Resolves both handles with DoNotTransfer, since Java still owns them, and forwards the
		/// settings to the override.
		/// </summary>
		static void n_UpdateSettings_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			MPulseBase __this = global::Java.Lang.Object.GetObject<MPulseBase> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPulseSettings> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.UpdateSettings (p0);
		}

	}
}
