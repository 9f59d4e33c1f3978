/*
 * Exposes a Java configuration object to C# through JNI. Each property and instance method
 * forwards to the Java method named in its RegisterAttribute. It finds that method through the
 * shared static _members table and converts strings, URLs, lists and maps between managed and Java
 * forms. Each overridable member also has a cached callback delegate and a static n_ entry point,
 * which Java invokes when a managed subclass overrides that member; the entry point recovers the
 * managed wrapper from the raw handle and runs the C# override. SharedInstance, Dispose and
 * GetRefreshIntervalFromHeaders call Java static methods and need no instance.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Config {
	/// <java-name>
	/// com/lorvetec/mpulse/core/config/MPConfig
	/// </java-name>
	[global::Android.Runtime.RegisterAttribute ("com/lorvetec/mpulse/core/config/MPConfig", DoNotGenerateAcw=true)]
	public class MPConfig : global::Java.Lang.Object {
		/// <java-name>
		/// BOOMERANG_CONFIG_REFRESHED
		/// </java-name>
		[global::Android.Runtime.RegisterAttribute ("BOOMERANG_CONFIG_REFRESHED")]
		public const string BoomerangConfigRefreshed = (string) "BoomerangConfigRefreshed";
		/// <java-name>
		/// CONFIG_GET_REQUEST_COMPLETE
		/// </java-name>
		[global::Android.Runtime.RegisterAttribute ("CONFIG_GET_REQUEST_COMPLETE")]
		public const string ConfigGetRequestComplete = (string) "ConfigGetRequestComplete";
		/// <java-name>
		/// SESSION_ID_KEY
		/// </java-name>
		[global::Android.Runtime.RegisterAttribute ("SESSION_ID_KEY")]
		public const string SessionIdKey = (string) "SESSION_ID";
		/// <java-name>
		/// STRIP_QUERY_STRING_KEY
		/// </java-name>
		[global::Android.Runtime.RegisterAttribute ("STRIP_QUERY_STRING_KEY")]
		public const string StripQueryStringKey = (string) "strip_query_string";

		/// <summary>
		/// Single table of JNI lookups for the Java class named here. Every member below resolves
		/// its Java method through it by an id string of the form "name.signature", so the class
		/// path and each id must match the Java class exactly, or the lookup fails when the call is
		/// made.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/config/MPConfig", typeof (MPConfig));

		/// <summary>
		/// Raw JNI class handle for this Java class. The new modifier hides the base member of the
		/// same name, so code in this assembly that asks for class_ref gets this class rather than
		/// java.lang.Object.
		/// </summary>
		internal static new nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Returning this type's table makes members inherited from Java.Lang.Object resolve
			// their calls against this Java class instead of the base class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			// Paired with ThresholdType, this tells the base class which Java class marks the
			// boundary between this wrapper and any managed subclass derived from it.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsableAttribute (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsableAttribute (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// The managed side of that boundary: when an instance's runtime type differs from this
			// type, calls are routed to this Java class's own implementation rather than
			// dispatched virtually again.
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps an existing Java reference instead of creating a new Java object; transfer says
		/// whether the wrapper takes over the JNI reference and releases it later, or leaves it
		/// with the caller. No public constructor is declared, so managed code gets instances from
		/// calls such as SharedInstance rather than with new on this type.
		/// </summary>
		protected MPConfig (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Cached delegate for Java's getAPIKey callback; it stays null until the handler below
		/// first runs and is reused on every later request.
		/// </summary>
		static Delegate cb_getAPIKey;
#pragma warning disable 0169
		/// <summary>
		/// Named by string in the getter's RegisterAttribute; the runtime looks it up by that name
		/// when it registers natives for a managed subclass, which is why no C# code calls it
		/// directly.
		/// </summary>
		static Delegate GetGetAPIKeyHandler ()
		{
			// The cast picks the delegate type that matches n_GetAPIKey's (env, this) to handle
			// signature. CreateDelegate wraps it so that a managed exception is handled at the JNI
			// boundary rather than unwinding through native frames.
			if (cb_getAPIKey == null)
				cb_getAPIKey = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetAPIKey);
			return cb_getAPIKey;
		}

		/// <summary>
		/// Entry point Java calls for getAPIKey on an instance whose managed class overrides
		/// APIKey; it runs the C# getter and hands the result back as a Java string.
		/// </summary>
		static IntPtr n_GetAPIKey (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer because the this handle belongs to the JNI call frame; the lookup must
			// neither take ownership of it nor free it.
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// NewString makes a new local reference, which becomes Java's return value and is
			// released by the JNI frame when the call returns.
			return JNIEnv.NewString (__this.APIKey);
		}
#pragma warning restore 0169

		static Delegate cb_setAPIKey_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetAPIKey_Ljava_lang_String_Handler ()
		{
			if (cb_setAPIKey_Ljava_lang_String_ == null)
				cb_setAPIKey_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetAPIKey_Ljava_lang_String_);
			return cb_setAPIKey_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setAPIKey. The assignment goes through the virtual property, so
		/// a C# override of the setter is the code that runs.
		/// </summary>
		static void n_SetAPIKey_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The Java string argument is borrowed from the caller's frame, so it is copied into a
			// managed string without being freed here.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.APIKey = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write string forwarded to Java's getAPIKey and setAPIKey. It is virtual so that a
		/// subclass can override it, and Java calls then arrive through the n_ methods above.
		/// </summary>
		public unsafe virtual string APIKey {
			[global::Android.Runtime.RegisterAttribute ("getAPIKey", "()Ljava/lang/String;", "GetGetAPIKeyHandler")]
			get {
				// JNI form: empty parentheses mean no arguments, and Ljava/lang/String; is the
				// return type, so any change to the Java method's signature must be mirrored here.
				const string __id = "getAPIKey.()Ljava/lang/String;";
				try {
					// The call is virtual when this object is exactly MPConfig, and non-virtual on
					// this Java class when it is a managed subclass, so an override that calls
					// base.APIKey reaches Java instead of recursing. TransferLocalRef lets
					// GetString release the returned local reference after copying it.
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute ("setAPIKey", "(Ljava/lang/String;)V", "GetSetAPIKey_Ljava_lang_String_Handler")]
			set {
				const string __id = "setAPIKey.(Ljava/lang/String;)V";
				// This Java string is a local reference owned by this method; it has to stay alive
				// across the call and be deleted afterwards.
				IntPtr native_value = JNIEnv.NewString (value);
				try {
					// One argument slot on the stack, valid only for this call, so no heap
					// allocation is made.
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_value);
					// The setter goes through the same virtual or non-virtual choice as the
					// getter, so base.APIKey = x in an override reaches Java's setter.
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Runs even when the Java call throws, so failed sets do not leave local
					// references behind in the thread's limited JNI local table.
					JNIEnv.DeleteLocalRef (native_value);
				}
			}
		}

		static Delegate cb_getBeaconInterval;
#pragma warning disable 0169
		/// <summary>
		/// Same lazy pattern as for APIKey, for a method that returns a double.
		/// </summary>
		static Delegate GetGetBeaconIntervalHandler ()
		{
			if (cb_getBeaconInterval == null)
				cb_getBeaconInterval = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetBeaconInterval);
			return cb_getBeaconInterval;
		}

		/// <summary>
		/// A Java double (D) crosses JNI by value, so neither direction needs a conversion or any
		/// reference cleanup.
		/// </summary>
		static double n_GetBeaconInterval (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.BeaconInterval;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only: only getBeaconInterval is bound, so managed code cannot assign this value
		/// through the wrapper.
		/// </summary>
		public unsafe virtual double BeaconInterval {
			[global::Android.Runtime.RegisterAttribute ("getBeaconInterval", "()D", "GetGetBeaconIntervalHandler")]
			get {
				const string __id = "getBeaconInterval.()D";
				try {
					// The double comes back directly with no reference to release, which is why
					// the finally block has nothing to do.
					return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getBeaconURL;
#pragma warning disable 0169
		static Delegate GetGetBeaconURLHandler ()
		{
			if (cb_getBeaconURL == null)
				cb_getBeaconURL = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetBeaconURL);
			return cb_getBeaconURL;
		}

		static IntPtr n_GetBeaconURL (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// ToLocalJniHandle gives Java a new local reference to the URL's Java peer, returned
			// from a subclass's override of BeaconURL.
			return JNIEnv.ToLocalJniHandle (__this.BeaconURL);
		}
#pragma warning restore 0169

		/// <summary>
		/// The result is a Java.Net.URL wrapper, not System.Uri; callers that want a Uri have to
		/// convert it themselves.
		/// </summary>
		public unsafe virtual global::Java.Net.URL BeaconURL {
			[global::Android.Runtime.RegisterAttribute ("getBeaconURL", "()Ljava/net/URL;", "GetGetBeaconURLHandler")]
			get {
				const string __id = "getBeaconURL.()Ljava/net/URL;";
				try {
					// TransferLocalRef hands the returned local reference to GetObject, which
					// binds it to a managed URL wrapper.
					return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getConfig;
#pragma warning disable 0169
		static Delegate GetGetConfigHandler ()
		{
			if (cb_getConfig == null)
				cb_getConfig = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConfig);
			return cb_getConfig;
		}

		static IntPtr n_GetConfig (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Passes the override's MPConfigPageParams to Java as a new local reference to its
			// Java peer.
			return JNIEnv.ToLocalJniHandle (__this.Config);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only access to the Java object's MPConfigPageParams, a separately bound Java type
		/// from the same package.
		/// </summary>
		public unsafe virtual global::Com.Lorvetec.Mpulse.Core.Config.MPConfigPageParams Config {
			[global::Android.Runtime.RegisterAttribute ("getConfig", "()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams;", "GetGetConfigHandler")]
			get {
				const string __id = "getConfig.()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams;";
				try {
					// The type argument must match the Java return type in the signature;
					// GetObject uses it to choose which managed wrapper to build around the
					// handle.
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfigPageParams> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getConfigInterval;
#pragma warning disable 0169
		static Delegate GetGetConfigIntervalHandler ()
		{
			if (cb_getConfigInterval == null)
				cb_getConfigInterval = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetConfigInterval);
			return cb_getConfigInterval;
		}

		static int n_GetConfigInterval (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A Java int (I) returns as a C# int with no conversion.
			return __this.ConfigInterval;
		}
#pragma warning restore 0169

		static Delegate cb_setConfigInterval_I;
#pragma warning disable 0169
		static Delegate GetSetConfigInterval_IHandler ()
		{
			if (cb_setConfigInterval_I == null)
				cb_setConfigInterval_I = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPI_V) n_SetConfigInterval_I);
			return cb_setConfigInterval_I;
		}

		static void n_SetConfigInterval_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java's int argument arrives by value, so only the this handle needs to be looked up.
			__this.ConfigInterval = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write Java int. The wrapper checks no range and passes any int, including zero or a
		/// negative value, to setConfigInterval unchanged.
		/// </summary>
		public unsafe virtual int ConfigInterval {
			[global::Android.Runtime.RegisterAttribute ("getConfigInterval", "()I", "GetGetConfigIntervalHandler")]
			get {
				const string __id = "getConfigInterval.()I";
				try {
					return _members.InstanceMethods.InvokeVirtualInt32Method (__id, this, null);
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute ("setConfigInterval", "(I)V", "GetSetConfigInterval_IHandler")]
			set {
				const string __id = "setConfigInterval.(I)V";
				// Value-type arguments need no local reference, so this setter has none of the
				// try/finally cleanup that the string setter uses.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate cb_getConfigURL;
#pragma warning disable 0169
		static Delegate GetGetConfigURLHandler ()
		{
			if (cb_getConfigURL == null)
				cb_getConfigURL = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetConfigURL);
			return cb_getConfigURL;
		}

		static IntPtr n_GetConfigURL (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Same handoff as for BeaconURL, for the URL returned by a ConfigURL override.
			return JNIEnv.ToLocalJniHandle (__this.ConfigURL);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only; Java exposes getConfigURL but no setter, and BuildConfigRequestURL is a
		/// separate call that this wrapper does not link to this property.
		/// </summary>
		public unsafe virtual global::Java.Net.URL ConfigURL {
			[global::Android.Runtime.RegisterAttribute ("getConfigURL", "()Ljava/net/URL;", "GetGetConfigURLHandler")]
			get {
				const string __id = "getConfigURL.()Ljava/net/URL;";
				try {
					return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getCurrentSignature;
#pragma warning disable 0169
		static Delegate GetGetCurrentSignatureHandler ()
		{
			if (cb_getCurrentSignature == null)
				cb_getCurrentSignature = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetCurrentSignature);
			return cb_getCurrentSignature;
		}

		static IntPtr n_GetCurrentSignature (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's string to Java as a new Java string.
			return JNIEnv.NewString (__this.CurrentSignature);
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only string taken from Java's getCurrentSignature.
		/// </summary>
		public unsafe virtual string CurrentSignature {
			[global::Android.Runtime.RegisterAttribute ("getCurrentSignature", "()Ljava/lang/String;", "GetGetCurrentSignatureHandler")]
			get {
				const string __id = "getCurrentSignature.()Ljava/lang/String;";
				try {
					return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getFilterManager;
#pragma warning disable 0169
		static Delegate GetGetFilterManagerHandler ()
		{
			if (cb_getFilterManager == null)
				cb_getFilterManager = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFilterManager);
			return cb_getFilterManager;
		}

		static IntPtr n_GetFilterManager (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's MPFilterManager to Java as a local reference to its peer.
			return JNIEnv.ToLocalJniHandle (__this.FilterManager);
		}
#pragma warning restore 0169

		static Delegate cb_setFilterManager_Lcom_lorvetec_mpulse_core_filter_MPFilterManager_;
#pragma warning disable 0169
		static Delegate GetSetFilterManager_Lcom_lorvetec_mpulse_core_filter_MPFilterManager_Handler ()
		{
			if (cb_setFilterManager_Lcom_lorvetec_mpulse_core_filter_MPFilterManager_ == null)
				cb_setFilterManager_Lcom_lorvetec_mpulse_core_filter_MPFilterManager_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetFilterManager_Lcom_lorvetec_mpulse_core_filter_MPFilterManager_);
			return cb_setFilterManager_Lcom_lorvetec_mpulse_core_filter_MPFilterManager_;
		}

		/// <summary>
		/// Java-to-managed path for setFilterManager; the argument is wrapped without taking
		/// ownership, and a null handle gives a null MPFilterManager.
		/// </summary>
		static void n_SetFilterManager_Lcom_lorvetec_mpulse_core_filter_MPFilterManager_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			global::Com.Lorvetec.Mpulse.Core.Filter.MPFilterManager p0 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Filter.MPFilterManager> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.FilterManager = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write reference to a Java MPFilterManager object, which comes from a different
		/// package of the same library.
		/// </summary>
		public unsafe virtual global::Com.Lorvetec.Mpulse.Core.Filter.MPFilterManager FilterManager {
			[global::Android.Runtime.RegisterAttribute ("getFilterManager", "()Lcom/lorvetec/mpulse/core/filter/MPFilterManager;", "GetGetFilterManagerHandler")]
			get {
				const string __id = "getFilterManager.()Lcom/lorvetec/mpulse/core/filter/MPFilterManager;";
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Filter.MPFilterManager> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute ("setFilterManager", "(Lcom/lorvetec/mpulse/core/filter/MPFilterManager;)V", "GetSetFilterManager_Lcom_lorvetec_mpulse_core_filter_MPFilterManager_Handler")]
			set {
				const string __id = "setFilterManager.(Lcom/lorvetec/mpulse/core/filter/MPFilterManager;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// A null value becomes IntPtr.Zero, so Java receives null; otherwise the
					// handle of the wrapper's Java peer is passed.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					// Keeps the managed wrapper reachable until Java returns. Otherwise the GC
					// could collect it after its handle was read and release the peer while Java
					// is still using it.
					GC.KeepAlive (value);
				}
			}
		}

		static Delegate cb_getFilterOption;
#pragma warning disable 0169
		static Delegate GetGetFilterOptionHandler ()
		{
			if (cb_getFilterOption == null)
				cb_getFilterOption = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetFilterOption);
			return cb_getFilterOption;
		}

		static IntPtr n_GetFilterOption (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Gives Java a local reference to the NetworkRequestFilterOptions returned by the
			// override.
			return JNIEnv.ToLocalJniHandle (__this.FilterOption);
		}
#pragma warning restore 0169

		/// <summary>
		/// The $ in the Java signature marks NetworkRequestFilterOptions as a nested class of
		/// MPConfigPageParams, which matches the nested managed type used here.
		/// </summary>
		public unsafe virtual global::Com.Lorvetec.Mpulse.Core.Config.MPConfigPageParams.NetworkRequestFilterOptions FilterOption {
			[global::Android.Runtime.RegisterAttribute ("getFilterOption", "()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", "GetGetFilterOptionHandler")]
			get {
				const string __id = "getFilterOption.()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;";
				try {
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfigPageParams.NetworkRequestFilterOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_getMPulseServerURL;
#pragma warning disable 0169
		static Delegate GetGetMPulseServerURLHandler ()
		{
			if (cb_getMPulseServerURL == null)
				cb_getMPulseServerURL = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetMPulseServerURL);
			return cb_getMPulseServerURL;
		}

		static IntPtr n_GetMPulseServerURL (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's URL to Java as a local reference, the same way BeaconURL
			// does.
			return JNIEnv.ToLocalJniHandle (__this.MPulseServerURL);
		}
#pragma warning restore 0169

		static Delegate cb_setMPulseServerURL_Ljava_net_URL_;
#pragma warning disable 0169
		static Delegate GetSetMPulseServerURL_Ljava_net_URL_Handler ()
		{
			if (cb_setMPulseServerURL_Ljava_net_URL_ == null)
				cb_setMPulseServerURL_Ljava_net_URL_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetMPulseServerURL_Ljava_net_URL_);
			return cb_setMPulseServerURL_Ljava_net_URL_;
		}

		static void n_SetMPulseServerURL_Ljava_net_URL_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The URL argument is borrowed from the Java frame, so the wrapper made here does not
			// own it.
			global::Java.Net.URL p0 = global::Java.Lang.Object.GetObject<global::Java.Net.URL> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.MPulseServerURL = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write URL. The getter and setter are separate Java calls, so a value read back
		/// reflects whatever Java stores, not the managed object that was passed in.
		/// </summary>
		public unsafe virtual global::Java.Net.URL MPulseServerURL {
			[global::Android.Runtime.RegisterAttribute ("getMPulseServerURL", "()Ljava/net/URL;", "GetGetMPulseServerURLHandler")]
			get {
				const string __id = "getMPulseServerURL.()Ljava/net/URL;";
				try {
					return global::Java.Lang.Object.GetObject<global::Java.Net.URL> (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute ("setMPulseServerURL", "(Ljava/net/URL;)V", "GetSetMPulseServerURL_Ljava_net_URL_Handler")]
			set {
				const string __id = "setMPulseServerURL.(Ljava/net/URL;)V";
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					// Null is passed as a zero handle, so assigning null sends Java a null URL
					// rather than failing on the managed side.
					__args [0] = new JniArgumentValue (value == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
					_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
				} finally {
					GC.KeepAlive (value);
				}
			}
		}

		static Delegate cb_getNetworkMonitoringOverride;
#pragma warning disable 0169
		static Delegate GetGetNetworkMonitoringOverrideHandler ()
		{
			if (cb_getNetworkMonitoringOverride == null)
				cb_getNetworkMonitoringOverride = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_GetNetworkMonitoringOverride);
			return cb_getNetworkMonitoringOverride;
		}

		/// <summary>
		/// Z is a Java boolean; the delegate type selected in the handler converts it to a C# bool.
		/// </summary>
		static bool n_GetNetworkMonitoringOverride (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.NetworkMonitoringOverride;
		}
#pragma warning restore 0169

		static Delegate cb_setNetworkMonitoringOverride_Z;
#pragma warning disable 0169
		static Delegate GetSetNetworkMonitoringOverride_ZHandler ()
		{
			if (cb_setNetworkMonitoringOverride_Z == null)
				cb_setNetworkMonitoringOverride_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetNetworkMonitoringOverride_Z);
			return cb_setNetworkMonitoringOverride_Z;
		}

		/// <summary>
		/// Java-to-managed path for setNetworkMonitoringOverride; the boolean argument needs no
		/// cleanup.
		/// </summary>
		static void n_SetNetworkMonitoringOverride_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.NetworkMonitoringOverride = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write Java boolean. Its relation to EnableNetworkMonitoring and
		/// DisableNetworkMonitoring lives in Java and is not expressed by this wrapper.
		/// </summary>
		public unsafe virtual bool NetworkMonitoringOverride {
			[global::Android.Runtime.RegisterAttribute ("getNetworkMonitoringOverride", "()Z", "GetGetNetworkMonitoringOverrideHandler")]
			get {
				const string __id = "getNetworkMonitoringOverride.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute ("setNetworkMonitoringOverride", "(Z)V", "GetSetNetworkMonitoringOverride_ZHandler")]
			set {
				const string __id = "setNetworkMonitoringOverride.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate cb_getSessionExpirationTime;
#pragma warning disable 0169
		static Delegate GetGetSessionExpirationTimeHandler ()
		{
			if (cb_getSessionExpirationTime == null)
				cb_getSessionExpirationTime = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_D) n_GetSessionExpirationTime);
			return cb_getSessionExpirationTime;
		}

		static double n_GetSessionExpirationTime (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's double to Java unchanged.
			return __this.SessionExpirationTime;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-only double from getSessionExpirationTime; the unit comes from Java and is not
		/// stated by this wrapper.
		/// </summary>
		public unsafe virtual double SessionExpirationTime {
			[global::Android.Runtime.RegisterAttribute ("getSessionExpirationTime", "()D", "GetGetSessionExpirationTimeHandler")]
			get {
				const string __id = "getSessionExpirationTime.()D";
				try {
					return _members.InstanceMethods.InvokeVirtualDoubleMethod (__id, this, null);
				} finally {
				}
			}
		}

		static Delegate cb_getUrlPatterns;
#pragma warning disable 0169
		static Delegate GetGetUrlPatternsHandler ()
		{
			if (cb_getUrlPatterns == null)
				cb_getUrlPatterns = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetUrlPatterns);
			return cb_getUrlPatterns;
		}

		static IntPtr n_GetUrlPatterns (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// JavaList<string>.ToLocalJniHandle turns the override's managed list into a Java List
			// local reference, which is the value Java receives.
			return global::Android.Runtime.JavaList<string>.ToLocalJniHandle (__this.UrlPatterns);
		}
#pragma warning restore 0169

		/// <summary>
		/// Java's List comes back as an IList&lt;string&gt; through JavaList&lt;string&gt;, which
		/// converts elements between java.lang.String and string.
		/// </summary>
		public unsafe virtual global::System.Collections.Generic.IList<string> UrlPatterns {
			[global::Android.Runtime.RegisterAttribute ("getUrlPatterns", "()Ljava/util/List;", "GetGetUrlPatternsHandler")]
			get {
				const string __id = "getUrlPatterns.()Ljava/util/List;";
				try {
					// TransferLocalRef gives the list wrapper ownership of the returned reference.
					return global::Android.Runtime.JavaList<string>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		static Delegate cb_isUserEnabledBeacons;
#pragma warning disable 0169
		static Delegate GetIsUserEnabledBeaconsHandler ()
		{
			if (cb_isUserEnabledBeacons == null)
				cb_isUserEnabledBeacons = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_IsUserEnabledBeacons);
			return cb_isUserEnabledBeacons;
		}

		/// <summary>
		/// The Java method uses the is prefix for a boolean, which is why the managed property
		/// drops it and the entry point keeps it.
		/// </summary>
		static bool n_IsUserEnabledBeacons (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.UserEnabledBeacons;
		}
#pragma warning restore 0169

		static Delegate cb_setUserEnabledBeacons_Z;
#pragma warning disable 0169
		static Delegate GetSetUserEnabledBeacons_ZHandler ()
		{
			if (cb_setUserEnabledBeacons_Z == null)
				cb_setUserEnabledBeacons_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetUserEnabledBeacons_Z);
			return cb_setUserEnabledBeacons_Z;
		}

		static void n_SetUserEnabledBeacons_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.UserEnabledBeacons = p0;
		}
#pragma warning restore 0169

		/// <summary>
		/// Read-write flag from isUserEnabledBeacons and setUserEnabledBeacons; it is a separate
		/// Java call from BeaconsEnabled, and this wrapper does not link the two.
		/// </summary>
		public unsafe virtual bool UserEnabledBeacons {
			[global::Android.Runtime.RegisterAttribute ("isUserEnabledBeacons", "()Z", "GetIsUserEnabledBeaconsHandler")]
			get {
				const string __id = "isUserEnabledBeacons.()Z";
				try {
					return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
				} finally {
				}
			}
			[global::Android.Runtime.RegisterAttribute ("setUserEnabledBeacons", "(Z)V", "GetSetUserEnabledBeacons_ZHandler")]
			set {
				const string __id = "setUserEnabledBeacons.(Z)V";
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (value);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			}
		}

		static Delegate cb_beaconsEnabled;
#pragma warning disable 0169
		/// <summary>
		/// Lazy handler for beaconsEnabled; it follows the same caching rule as every other cb_
		/// field in the class.
		/// </summary>
		static Delegate GetBeaconsEnabledHandler ()
		{
			if (cb_beaconsEnabled == null)
				cb_beaconsEnabled = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_BeaconsEnabled);
			return cb_beaconsEnabled;
		}

		static bool n_BeaconsEnabled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// A method call rather than a property read, because the Java method has no get or is
			// prefix.
			return __this.BeaconsEnabled ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Bound as a method because Java's beaconsEnabled() has no matching setter or property
		/// prefix.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("beaconsEnabled", "()Z", "GetBeaconsEnabledHandler")]
		public unsafe virtual bool BeaconsEnabled ()
		{
			const string __id = "beaconsEnabled.()Z";
			try {
				// Passes a null argument pointer because the signature takes no arguments.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_buildConfigRequestURL;
#pragma warning disable 0169
		static Delegate GetBuildConfigRequestURLHandler ()
		{
			if (cb_buildConfigRequestURL == null)
				cb_buildConfigRequestURL = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_BuildConfigRequestURL);
			return cb_buildConfigRequestURL;
		}

		static void n_BuildConfigRequestURL (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed override when Java calls buildConfigRequestURL on a subclass
			// instance.
			__this.BuildConfigRequestURL ();
		}
#pragma warning restore 0169

		/// <summary>
		/// No arguments and no result: any effect, such as a change to ConfigURL, happens inside
		/// the Java object and has to be read back through other members.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("buildConfigRequestURL", "()V", "GetBuildConfigRequestURLHandler")]
		public unsafe virtual void BuildConfigRequestURL ()
		{
			const string __id = "buildConfigRequestURL.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_disableNetworkMonitoring;
#pragma warning disable 0169
		static Delegate GetDisableNetworkMonitoringHandler ()
		{
			if (cb_disableNetworkMonitoring == null)
				cb_disableNetworkMonitoring = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_DisableNetworkMonitoring);
			return cb_disableNetworkMonitoring;
		}

		static void n_DisableNetworkMonitoring (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Lets a managed subclass take over disableNetworkMonitoring when Java calls it.
			__this.DisableNetworkMonitoring ();
		}
#pragma warning restore 0169

		/// <summary>
		/// A no-argument void call into Java; any state it changes is held by the Java object, not
		/// by this wrapper.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("disableNetworkMonitoring", "()V", "GetDisableNetworkMonitoringHandler")]
		public unsafe virtual void DisableNetworkMonitoring ()
		{
			const string __id = "disableNetworkMonitoring.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// An empty connector means Java cannot route this call to a managed override. The method
		/// is static and touches no wrapper instance; it only calls Java's static dispose().
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("dispose", "()V", "")]
		public unsafe static void Dispose ()
		{
			const string __id = "dispose.()V";
			try {
				// StaticMethods takes no this argument, and the null pointer means no arguments
				// are passed.
				_members.StaticMethods.InvokeVoidMethod (__id, null);
			} finally {
			}
		}

		static Delegate cb_enableFilteredNetworkMonitoring;
#pragma warning disable 0169
		static Delegate GetEnableFilteredNetworkMonitoringHandler ()
		{
			if (cb_enableFilteredNetworkMonitoring == null)
				cb_enableFilteredNetworkMonitoring = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EnableFilteredNetworkMonitoring);
			return cb_enableFilteredNetworkMonitoring;
		}

		static void n_EnableFilteredNetworkMonitoring (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java-to-managed path for enableFilteredNetworkMonitoring.
			__this.EnableFilteredNetworkMonitoring ();
		}
#pragma warning restore 0169

		/// <summary>
		/// A separate Java method from EnableNetworkMonitoring. Which filtering rules apply is
		/// decided in Java, possibly with FilterOption and FilterManager, and this wrapper does not
		/// show that.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("enableFilteredNetworkMonitoring", "()V", "GetEnableFilteredNetworkMonitoringHandler")]
		public unsafe virtual void EnableFilteredNetworkMonitoring ()
		{
			const string __id = "enableFilteredNetworkMonitoring.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_enableNetworkMonitoring;
#pragma warning disable 0169
		static Delegate GetEnableNetworkMonitoringHandler ()
		{
			if (cb_enableNetworkMonitoring == null)
				cb_enableNetworkMonitoring = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_EnableNetworkMonitoring);
			return cb_enableNetworkMonitoring;
		}

		static void n_EnableNetworkMonitoring (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Runs the managed override when Java calls enableNetworkMonitoring.
			__this.EnableNetworkMonitoring ();
		}
#pragma warning restore 0169

		/// <summary>
		/// A no-argument Java call, paired in name with DisableNetworkMonitoring. The wrapper keeps
		/// no record of which one was called last.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("enableNetworkMonitoring", "()V", "GetEnableNetworkMonitoringHandler")]
		public unsafe virtual void EnableNetworkMonitoring ()
		{
			const string __id = "enableNetworkMonitoring.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		/// <summary>
		/// Static, with no connector, so it cannot be overridden. Its input has the shape of a map
		/// from a string key to a list of strings, matching the Java Map it passes on.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("getRefreshIntervalFromHeaders", "(Ljava/util/Map;)I", "")]
		public unsafe static int GetRefreshIntervalFromHeaders (global::System.Collections.Generic.IDictionary<string, global::System.Collections.Generic.IList<string>> p0)
		{
			const string __id = "getRefreshIntervalFromHeaders.(Ljava/util/Map;)I";
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::System.Collections.Generic.IList<string>>.ToLocalJniHandle (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The int comes straight from the Java static method; this wrapper neither
				// computes it nor checks it.
				int __ret = _members.StaticMethods.InvokeInt32Method (__id, __args);
				return __ret;
			} finally {
				// The local reference is deleted and the dictionary kept reachable until after the
				// call, even when Java throws.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_initWithResponse_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetInitWithResponse_Ljava_lang_String_Handler ()
		{
			if (cb_initWithResponse_Ljava_lang_String_ == null)
				cb_initWithResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_InitWithResponse_Ljava_lang_String_);
			return cb_initWithResponse_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for initWithResponse; the string argument is borrowed and copied,
		/// then passed to the override.
		/// </summary>
		static void n_InitWithResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.InitWithResponse (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Passes one string to Java's initWithResponse. Any parsing and the resulting state live
		/// in the Java object, which other members of this class then read.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("initWithResponse", "(Ljava/lang/String;)V", "GetInitWithResponse_Ljava_lang_String_Handler")]
		public unsafe virtual void InitWithResponse (string p0)
		{
			const string __id = "initWithResponse.(Ljava/lang/String;)V";
			// This local Java string must outlive the call and is deleted in the finally block
			// below.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_refresh;
#pragma warning disable 0169
		static Delegate GetRefreshHandler ()
		{
			if (cb_refresh == null)
				cb_refresh = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Refresh);
			return cb_refresh;
		}

		static void n_Refresh (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Lets a managed subclass handle refresh when Java calls it.
			__this.Refresh ();
		}
#pragma warning restore 0169

		/// <summary>
		/// A no-argument void call; whether it works synchronously or in the background is decided
		/// by Java and is not visible here.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("refresh", "()V", "GetRefreshHandler")]
		public unsafe virtual void Refresh ()
		{
			const string __id = "refresh.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_setLibraryName_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetSetLibraryName_Ljava_lang_String_Handler ()
		{
			if (cb_setLibraryName_Ljava_lang_String_ == null)
				cb_setLibraryName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_V) n_SetLibraryName_Ljava_lang_String_);
			return cb_setLibraryName_Ljava_lang_String_;
		}

		/// <summary>
		/// Java-to-managed path for setLibraryName.
		/// </summary>
		static void n_SetLibraryName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetLibraryName (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Exposed as a method rather than a property because only the Java setter is bound, so
		/// there is nothing to read back.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setLibraryName", "(Ljava/lang/String;)V", "GetSetLibraryName_Ljava_lang_String_Handler")]
		public unsafe virtual void SetLibraryName (string p0)
		{
			const string __id = "setLibraryName.(Ljava/lang/String;)V";
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
			} finally {
				// Frees the temporary Java string whether or not the call succeeds.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		static Delegate cb_setRefreshDisabled_Z;
#pragma warning disable 0169
		static Delegate GetSetRefreshDisabled_ZHandler ()
		{
			if (cb_setRefreshDisabled_Z == null)
				cb_setRefreshDisabled_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetRefreshDisabled_Z);
			return cb_setRefreshDisabled_Z;
		}

		static void n_SetRefreshDisabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java-to-managed path for setRefreshDisabled with a by-value boolean.
			__this.SetRefreshDisabled (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Setter-only flag, so it is a method. No getter is bound, so the current value cannot be
		/// read through this wrapper.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setRefreshDisabled", "(Z)V", "GetSetRefreshDisabled_ZHandler")]
		public unsafe virtual void SetRefreshDisabled (bool p0)
		{
			const string __id = "setRefreshDisabled.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		static Delegate cb_setStripQueryString_Z;
#pragma warning disable 0169
		static Delegate GetSetStripQueryString_ZHandler ()
		{
			if (cb_setStripQueryString_Z == null)
				cb_setStripQueryString_Z = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPZ_V) n_SetStripQueryString_Z);
			return cb_setStripQueryString_Z;
		}

		static void n_SetStripQueryString_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.SetStripQueryString (p0);
		}
#pragma warning restore 0169

		/// <summary>
		/// Sets the flag that StripQueryString reads; the two stay separate methods because the
		/// Java getter lacks a get or is prefix and so is not paired into a property.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("setStripQueryString", "(Z)V", "GetSetStripQueryString_ZHandler")]
		public unsafe virtual void SetStripQueryString (bool p0)
		{
			const string __id = "setStripQueryString.(Z)V";
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
		}

		/// <summary>
		/// Static factory with no connector. GetObject with TransferLocalRef wraps whatever object
		/// the Java static method returns, and a Java null comes back as null.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("sharedInstance", "()Lcom/lorvetec/mpulse/core/config/MPConfig;", "")]
		public unsafe static global::Com.Lorvetec.Mpulse.Core.Config.MPConfig SharedInstance ()
		{
			const string __id = "sharedInstance.()Lcom/lorvetec/mpulse/core/config/MPConfig;";
			try {
				// StaticMethods needs no instance, so this is how managed code gets a first
				// MPConfig to call the instance members on.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (_members.StaticMethods.InvokeObjectMethod (__id, null).Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
			}
		}

		static Delegate cb_shutdown;
#pragma warning disable 0169
		static Delegate GetShutdownHandler ()
		{
			if (cb_shutdown == null)
				cb_shutdown = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_V) n_Shutdown);
			return cb_shutdown;
		}

		static void n_Shutdown (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Java-to-managed path for shutdown on a subclass instance.
			__this.Shutdown ();
		}
#pragma warning restore 0169

		/// <summary>
		/// A no-argument void call into Java; what it stops, and whether the object can be used
		/// afterwards, is decided in Java.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("shutdown", "()V", "GetShutdownHandler")]
		public unsafe virtual void Shutdown ()
		{
			const string __id = "shutdown.()V";
			try {
				_members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, null);
			} finally {
			}
		}

		static Delegate cb_stripQueryString;
#pragma warning disable 0169
		static Delegate GetStripQueryStringHandler ()
		{
			if (cb_stripQueryString == null)
				cb_stripQueryString = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_Z) n_StripQueryString);
			return cb_stripQueryString;
		}

		static bool n_StripQueryString (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Lorvetec.Mpulse.Core.Config.MPConfig __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Config.MPConfig> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Returns the override's boolean to Java when Java calls stripQueryString.
			return __this.StripQueryString ();
		}
#pragma warning restore 0169

		/// <summary>
		/// Reads the flag set by SetStripQueryString, through a Java method without a get or is
		/// prefix.
		/// </summary>
		[global::Android.Runtime.RegisterAttribute ("stripQueryString", "()Z", "GetStripQueryStringHandler")]
		public unsafe virtual bool StripQueryString ()
		{
			const string __id = "stripQueryString.()Z";
			try {
				// The Java boolean converts directly to a C# bool, with no reference to release.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod (__id, this, null);
			} finally {
			}
		}
	}
}
