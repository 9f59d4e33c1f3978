/*
 * Wraps a Java settings object so C# code can read and change it, with every property and method
 * forwarding through JNI to a Java method named by a name.signature string. Calls run two ways:
 * managed callers reach Java through _members, while each static n_ method lets Java call back
 * into a managed override, found through the connector name in its Register attribute and a lazily
 * cached delegate. The managed side holds no settings state of its own, so every value read comes
 * from the Java object. Strings and maps are turned into temporary local JNI references that the
 * setters delete after the call.
 */
using Android.Runtime;
using Com.Lorvetec.Mpulse.Core.Filter;
using Java.Interop;
using Java.Lang;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;

namespace Com.Lorvetec.Mpulse.Core.Config
{
    [global::Android.Runtime.Register("com/lorvetec/mpulse/core/config/MPulseSettings", DoNotGenerateAcw = true)]
    public partial class MPulseSettings : Java.Lang.Object
    {
        /// <summary>
        /// Handle of the Java class that _members resolved from its JNI type name; the new modifier
        /// hides the base class's member of the same name.
        /// </summary>
        internal new static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Single per-type lookup table for this Java class. Every getter, setter and method below
        /// finds its Java method through it by name and signature, so a mismatched string surfaces
        /// as a Java error when that member is called, not at build time.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/lorvetec/mpulse/core/config/MPulseSettings", typeof(MPulseSettings));

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get {
                return _members;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType {
            get {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        ///  Protected constructor invoked by the runtime trampoline.
        /// </summary>
        protected MPulseSettings(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

        [Register(".ctor", "()V", "")]
        public unsafe MPulseSettings () : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A handle that is already set means the Java peer exists, as when Java-side
            // construction activates this managed object, so no second Java object is created.
            if (Handle != IntPtr.Zero)
                return;
            // Passing this.GetType() means a managed subclass gets an instance of its own Java
            // peer class rather than the base settings class.
            var __o = _members.InstanceMethods.StartCreateInstance("()V", this.GetType (), null);
            // Takes ownership of the new local reference so the wrapper keeps the Java object from
            // here on; this must happen before FinishCreateInstance, which needs the handle.
            SetHandle(__o.Handle, JniHandleOwnership.TransferLocalRef);
            // Runs the Java no-argument constructor on the object that was just attached.
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }


        /// <summary>
        /// Cached JNI entry point for getABTest. It is filled on first request by the handler below
        /// and reused after that, and is only needed when a managed subclass overrides ABTest.
        /// </summary>
        static Delegate cb_getABTest;
#pragma warning disable 0169
        /// <summary>
        /// Named by the connector string in ABTest's Register attribute; the runtime calls it while
        /// registering natives for a managed subclass, not during ordinary managed use.
        /// </summary>
        static Delegate GetGetABTestHandler ()
        {
            if (cb_getABTest == null)
                cb_getABTest = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetABTest);
            return cb_getABTest;
        }

        /// <summary>
        /// Java-to-managed entry point: it wraps the Java object without taking ownership
        /// (DoNotTransfer), reads the possibly overridden ABTest and returns a new local Java
        /// string for Java to own.
        /// </summary>
        static IntPtr n_GetABTest (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.ABTest);
        }
#pragma warning restore 0169
        static Delegate cb_setABTest_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetABTest_Ljava_lang_String_Handler ()
        {
            if (cb_setABTest_Ljava_lang_String_ == null)
                cb_setABTest_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetABTest_Ljava_lang_String_);
            return cb_setABTest_Ljava_lang_String_;
        }

        /// <summary>
        /// The incoming string reference belongs to the Java caller, so it is read with
        /// DoNotTransfer and left for Java to free.
        /// </summary>
        static void n_SetABTest_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ABTest = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Readable and writable through Java's getABTest and setABTest; because it is virtual, a
        /// managed override is what Java callers reach through the n_ methods above.
        /// </summary>
        public virtual unsafe string ABTest {
            [Register ("getABTest", "()Ljava/lang/String;", "GetGetABTestHandler")]
            get {
                // InvokeVirtualObjectMethod returns a local reference; TransferLocalRef lets
                // GetString free it once the C# string has been built.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getABTest.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("setABTest", "(Ljava/lang/String;)V", "GetSetABTest_Ljava_lang_String_Handler")]
            set {
                // The local Java string made for the argument is deleted in finally, so it is
                // freed even when the Java call throws.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    // The one-slot argument block lives on the stack, so no heap allocation is
                    // needed per call; it only has to outlive the synchronous Java call below.
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setABTest.(Ljava/lang/String;)V", this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        static Delegate cb_getActionMaxResources;
#pragma warning disable 0169
        /// <summary>
        /// Same lazy caching as the other handlers; the delegate is built at most once per field
        /// while the field stays non-null, then returned on every later request.
        /// </summary>
        static Delegate GetGetActionMaxResourcesHandler ()
        {
            if (cb_getActionMaxResources == null)
                cb_getActionMaxResources = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetActionMaxResources);
            return cb_getActionMaxResources;
        }

        static IntPtr n_GetActionMaxResources (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // ToLocalJniHandle gives Java a new local reference to the Integer returned by the
            // override, and Java then owns it.
            return JNIEnv.ToLocalJniHandle (__this.ActionMaxResources);
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only here and typed as the boxed java.lang.Integer, so it can be null. Writes go
        /// through SetActionMaxResources, which takes a plain int, so callers must unbox with
        /// IntValue() when comparing the two.
        /// </summary>
        public virtual unsafe global::Java.Lang.Integer ActionMaxResources {
            [Register ("getActionMaxResources", "()Ljava/lang/Integer;", "GetGetActionMaxResourcesHandler")]
            get {
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getActionMaxResources.()Ljava/lang/Integer;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getActionName;
#pragma warning disable 0169
        static Delegate GetGetActionNameHandler ()
        {
            if (cb_getActionName == null)
                cb_getActionName = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetActionName);
            return cb_getActionName;
        }

        static IntPtr n_GetActionName (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The C# string returned by the override becomes a fresh Java string for Java to own.
            return JNIEnv.NewString (__this.ActionName);
        }
#pragma warning restore 0169

        static Delegate cb_setActionName_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetActionName_Ljava_lang_String_Handler ()
        {
            if (cb_setActionName_Ljava_lang_String_ == null)
                cb_setActionName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetActionName_Ljava_lang_String_);
            return cb_setActionName_Ljava_lang_String_;
        }

        static void n_SetActionName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ActionName = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Same string round trip as ABTest: the getter frees the reference Java returned, and the
        /// setter frees the one it created.
        /// </summary>
        public virtual unsafe string ActionName {
            [Register ("getActionName", "()Ljava/lang/String;", "GetGetActionNameHandler")]
            get {
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getActionName.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("setActionName", "(Ljava/lang/String;)V", "GetSetActionName_Ljava_lang_String_Handler")]
            set {
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setActionName.(Ljava/lang/String;)V", this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        static Delegate cb_getActionTimeout;
#pragma warning disable 0169
        static Delegate GetGetActionTimeoutHandler ()
        {
            if (cb_getActionTimeout == null)
                cb_getActionTimeout = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetActionTimeout);
            return cb_getActionTimeout;
        }

        static IntPtr n_GetActionTimeout (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Hands Java a local reference to the override's Long result.
            return JNIEnv.ToLocalJniHandle (__this.ActionTimeout);
        }
#pragma warning restore 0169

        /// <summary>
        /// Read as a boxed java.lang.Long, which can be null. Writes go through SetActionTimeout
        /// with a primitive long, so the read and write types differ.
        /// </summary>
        public virtual unsafe Long ActionTimeout {
            [Register ("getActionTimeout", "()Ljava/lang/Long;", "GetGetActionTimeoutHandler")]
            get {
                return global::Java.Lang.Object.GetObject<Long> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getActionTimeout.()Ljava/lang/Long;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getBlacklistFilters;
#pragma warning disable 0169
        static Delegate GetGetBlacklistFiltersHandler ()
        {
            if (cb_getBlacklistFilters == null)
                cb_getBlacklistFilters = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetBlacklistFilters);
            return cb_getBlacklistFilters;
        }

        static IntPtr n_GetBlacklistFilters (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Builds a Java map local reference from the managed dictionary, keyed by string with
            // IMPFilter values, for the Java caller to own.
            return JavaDictionary<string, IMPFilter>.ToLocalJniHandle (__this.BlacklistFilters);
        }
#pragma warning restore 0169

        static Delegate cb_setBlacklistFilters_Ljava_util_HashMap_;
#pragma warning disable 0169
        static Delegate GetSetBlacklistFilters_Ljava_util_HashMap_Handler ()
        {
            if (cb_setBlacklistFilters_Ljava_util_HashMap_ == null)
                cb_setBlacklistFilters_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetBlacklistFilters_Ljava_util_HashMap_);
            return cb_setBlacklistFilters_Ljava_util_HashMap_;
        }

        static void n_SetBlacklistFilters_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The HashMap reference passed in stays owned by the Java caller, so it is wrapped
            // with DoNotTransfer.
            IDictionary<string, IMPFilter> p0 = JavaDictionary<string, IMPFilter>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.BlacklistFilters = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// A map from string keys to IMPFilter objects. Its Java getter and setter both use
        /// java.util.HashMap in their signatures, unlike CustomDimensions, which uses
        /// java.util.Map.
        /// </summary>
        public virtual unsafe System.Collections.Generic.IDictionary<string, IMPFilter> BlacklistFilters {
            [Register ("getBlacklistFilters", "()Ljava/util/HashMap;", "GetGetBlacklistFiltersHandler")]
            get {
                return JavaDictionary<string, IMPFilter>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("getBlacklistFilters.()Ljava/util/HashMap;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("setBlacklistFilters", "(Ljava/util/HashMap;)V", "GetSetBlacklistFilters_Ljava_util_HashMap_Handler")]
            set {
                // ToLocalJniHandle produces a local reference to a Java map holding the
                // dictionary's entries; finally deletes it once the Java call returns.
                IntPtr native_value = JavaDictionary<string, IMPFilter>.ToLocalJniHandle (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setBlacklistFilters.(Ljava/util/HashMap;)V", this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                    // KeepAlive keeps value reachable until after the Java call, so its wrapper
                    // and Java reference cannot be collected while Java is still reading the map.
                    GC.KeepAlive (value);
                }
            }
        }

        static Delegate cb_getCustomDimensions;
#pragma warning disable 0169
        static Delegate GetGetCustomDimensionsHandler ()
        {
            if (cb_getCustomDimensions == null)
                cb_getCustomDimensions = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetCustomDimensions);
            return cb_getCustomDimensions;
        }

        static IntPtr n_GetCustomDimensions (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the override's dictionary into a Java map local reference for the Java
            // caller.
            return JavaDictionary<string, string>.ToLocalJniHandle (__this.CustomDimensions);
        }
#pragma warning restore 0169

        /// <summary>
        /// Read-only: there is no whole-map setter, and single entries go through
        /// SetCustomDimension. The Java signature returns java.util.Map of string to string.
        /// </summary>
        public virtual unsafe System.Collections.Generic.IDictionary<string, string> CustomDimensions {
            [Register ("getCustomDimensions", "()Ljava/util/Map;", "GetGetCustomDimensionsHandler")]
            get {
                return JavaDictionary<string, string>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("getCustomDimensions.()Ljava/util/Map;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate cb_getNetworkRequestFilterOptions;
#pragma warning disable 0169
        static Delegate GetGetNetworkRequestFilterOptionsHandler ()
        {
            if (cb_getNetworkRequestFilterOptions == null)
                cb_getNetworkRequestFilterOptions = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetNetworkRequestFilterOptions);
            return cb_getNetworkRequestFilterOptions;
        }

        static IntPtr n_GetNetworkRequestFilterOptions (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.NetworkRequestFilterOptions);
        }
#pragma warning restore 0169

        static Delegate cb_setNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_;
#pragma warning disable 0169
        static Delegate GetSetNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_Handler ()
        {
            if (cb_setNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_ == null)
                cb_setNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_);
            return cb_setNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_;
        }

        static void n_SetNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The options type is nested in MPConfigPageParams, not in this class; the incoming
            // object is wrapped without taking its reference.
            MPConfigPageParams.NetworkRequestFilterOptions p0 = global::Java.Lang.Object.GetObject<MPConfigPageParams.NetworkRequestFilterOptions> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.NetworkRequestFilterOptions = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Holds the network request filter options object on the Java side; the getter frees the
        /// returned local reference after wrapping it.
        /// </summary>
        public virtual unsafe MPConfigPageParams.NetworkRequestFilterOptions NetworkRequestFilterOptions {
            [Register ("getNetworkRequestFilterOptions", "()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", "GetGetNetworkRequestFilterOptionsHandler")]
            get {
                return global::Java.Lang.Object.GetObject<MPConfigPageParams.NetworkRequestFilterOptions> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getNetworkRequestFilterOptions.()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("setNetworkRequestFilterOptions", "(Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;)V", "GetSetNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_Handler")]
            set {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null value is sent to Java as a null reference (IntPtr.Zero). Otherwise
                    // the object's own handle is passed directly, so unlike the string and map
                    // setters there is no temporary reference to delete, only the KeepAlive below.
                    __args [0] = new JniArgumentValue (((object) value) == null ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setNetworkRequestFilterOptions.(Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;)V", this, __args);
                } finally {
                    GC.KeepAlive (value);
                }
            }
        }

        static Delegate cb_getViewGroup;
#pragma warning disable 0169
        static Delegate GetGetViewGroupHandler ()
        {
            if (cb_getViewGroup == null)
                cb_getViewGroup = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetViewGroup);
            return cb_getViewGroup;
        }

        static IntPtr n_GetViewGroup (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns a fresh Java string built from the override's ViewGroup value.
            return JNIEnv.NewString (__this.ViewGroup);
        }
#pragma warning restore 0169

        static Delegate cb_setViewGroup_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetViewGroup_Ljava_lang_String_Handler ()
        {
            if (cb_setViewGroup_Ljava_lang_String_ == null)
                cb_setViewGroup_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetViewGroup_Ljava_lang_String_);
            return cb_setViewGroup_Ljava_lang_String_;
        }

        static void n_SetViewGroup_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ViewGroup = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Same pattern as the other string properties: the getter frees Java's returned reference,
        /// and the setter frees its own temporary Java string.
        /// </summary>
        public virtual unsafe string ViewGroup {
            [Register ("getViewGroup", "()Ljava/lang/String;", "GetGetViewGroupHandler")]
            get {
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getViewGroup.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("setViewGroup", "(Ljava/lang/String;)V", "GetSetViewGroup_Ljava_lang_String_Handler")]
            set {
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setViewGroup.(Ljava/lang/String;)V", this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        static Delegate cb_getWhitelistFilters;
#pragma warning disable 0169
        static Delegate GetGetWhitelistFiltersHandler ()
        {
            if (cb_getWhitelistFilters == null)
                cb_getWhitelistFilters = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetWhitelistFilters);
            return cb_getWhitelistFilters;
        }

        static IntPtr n_GetWhitelistFilters (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Same conversion as BlacklistFilters: the override's dictionary becomes a Java map
            // local reference for Java to own.
            return JavaDictionary<string, IMPFilter>.ToLocalJniHandle (__this.WhitelistFilters);
        }
#pragma warning restore 0169

        static Delegate cb_setWhitelistFilters_Ljava_util_HashMap_;
#pragma warning disable 0169
        static Delegate GetSetWhitelistFilters_Ljava_util_HashMap_Handler ()
        {
            if (cb_setWhitelistFilters_Ljava_util_HashMap_ == null)
                cb_setWhitelistFilters_Ljava_util_HashMap_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetWhitelistFilters_Ljava_util_HashMap_);
            return cb_setWhitelistFilters_Ljava_util_HashMap_;
        }

        static void n_SetWhitelistFilters_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IDictionary<string, IMPFilter> p0 = JavaDictionary<string, IMPFilter>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.WhitelistFilters = p0;
        }
#pragma warning restore 0169

        /// <summary>
        /// Mirrors BlacklistFilters: a HashMap of string to IMPFilter whose setter deletes its
        /// temporary map reference and keeps value alive until the Java call ends.
        /// </summary>
        public virtual unsafe System.Collections.Generic.IDictionary<string, IMPFilter> WhitelistFilters {
            [Register ("getWhitelistFilters", "()Ljava/util/HashMap;", "GetGetWhitelistFiltersHandler")]
            get {
                return JavaDictionary<string, IMPFilter>.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("getWhitelistFilters.()Ljava/util/HashMap;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }

            [Register ("setWhitelistFilters", "(Ljava/util/HashMap;)V", "GetSetWhitelistFilters_Ljava_util_HashMap_Handler")]
            set {
                IntPtr native_value = JavaDictionary<string, IMPFilter>.ToLocalJniHandle (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setWhitelistFilters.(Ljava/util/HashMap;)V", this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                    GC.KeepAlive (value);
                }
            }
        }

        static Delegate cb_disableNetworkMonitoring;
#pragma warning disable 0169
        static Delegate GetDisableNetworkMonitoringHandler ()
        {
            if (cb_disableNetworkMonitoring == null)
                cb_disableNetworkMonitoring = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_DisableNetworkMonitoring);
            return cb_disableNetworkMonitoring;
        }

        /// <summary>
        /// Lets a managed override of DisableNetworkMonitoring run when Java calls
        /// disableNetworkMonitoring.
        /// </summary>
        static void n_DisableNetworkMonitoring (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.DisableNetworkMonitoring ();
        }
#pragma warning restore 0169

        /// <summary>
        /// DisableNetworkMonitoring, EnableNetworkMonitoring and EnableFilteredNetworkMonitoring
        /// are three separate Java calls that take no arguments and return nothing. Since the
        /// managed side stores nothing, which mode is in force after several calls is decided
        /// entirely by the Java object.
        /// </summary>
        [Register ("disableNetworkMonitoring", "()V", "GetDisableNetworkMonitoringHandler")]
        public virtual unsafe void DisableNetworkMonitoring ()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod ("disableNetworkMonitoring.()V", this, null);
        }

        static Delegate cb_enableFilteredNetworkMonitoring;
#pragma warning disable 0169
        static Delegate GetEnableFilteredNetworkMonitoringHandler ()
        {
            if (cb_enableFilteredNetworkMonitoring == null)
                cb_enableFilteredNetworkMonitoring = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_EnableFilteredNetworkMonitoring);
            return cb_enableFilteredNetworkMonitoring;
        }

        static void n_EnableFilteredNetworkMonitoring (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java-to-managed entry that runs the managed EnableFilteredNetworkMonitoring, an
            // override where one exists.
            __this.EnableFilteredNetworkMonitoring ();
        }
#pragma warning restore 0169

        /// <summary>
        /// No arguments or result; how the whitelist, blacklist and filter options are used in this
        /// mode is left to the Java implementation.
        /// </summary>
        [Register ("enableFilteredNetworkMonitoring", "()V", "GetEnableFilteredNetworkMonitoringHandler")]
        public virtual unsafe void EnableFilteredNetworkMonitoring ()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod ("enableFilteredNetworkMonitoring.()V", this, null);
        }

        static Delegate cb_enableNetworkMonitoring;
#pragma warning disable 0169
        static Delegate GetEnableNetworkMonitoringHandler ()
        {
            if (cb_enableNetworkMonitoring == null)
                cb_enableNetworkMonitoring = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_EnableNetworkMonitoring);
            return cb_enableNetworkMonitoring;
        }

        static void n_EnableNetworkMonitoring (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.EnableNetworkMonitoring ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Plain forwarding call with no argument block, hence null.
        /// </summary>
        [Register ("enableNetworkMonitoring", "()V", "GetEnableNetworkMonitoringHandler")]
        public virtual unsafe void EnableNetworkMonitoring ()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod ("enableNetworkMonitoring.()V", this, null);
        }

        static Delegate cb_getActionCollectionBehavior;
#pragma warning disable 0169
        static Delegate GetGetActionCollectionBehaviorHandler ()
        {
            if (cb_getActionCollectionBehavior == null)
                cb_getActionCollectionBehavior = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_GetActionCollectionBehavior);
            return cb_getActionCollectionBehavior;
        }

        static IntPtr n_GetActionCollectionBehavior (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the override's enum value to Java as a new local reference.
            return JNIEnv.ToLocalJniHandle (__this.GetActionCollectionBehavior ());
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns the Java object's current value wrapped as an ActionCollectionBehavior. To
        /// compare it, use ActionCollectionBehavior.Timeout or Wait with Equals rather than relying
        /// on wrapper identity.
        /// </summary>
        [Register ("getActionCollectionBehavior", "()Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;", "GetGetActionCollectionBehaviorHandler")]
        public virtual unsafe ActionCollectionBehavior GetActionCollectionBehavior ()
        {
            return global::Java.Lang.Object.GetObject<ActionCollectionBehavior> (_members.InstanceMethods.InvokeVirtualObjectMethod ("getActionCollectionBehavior.()Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }

        static Delegate cb_setActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_;
#pragma warning disable 0169
        static Delegate GetSetActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_Handler ()
        {
            if (cb_setActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_ == null)
                cb_setActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr>) n_SetActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_);
            return cb_setActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_;
        }

        static void n_SetActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The incoming enum constant is wrapped without taking its reference before it is
            // handed to the possibly overridden setter.
            ActionCollectionBehavior p0 = global::Java.Lang.Object.GetObject<ActionCollectionBehavior> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.SetActionCollectionBehavior (p0);
        }
#pragma warning restore 0169

        [Register ("setActionCollectionBehavior", "(Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;)V", "GetSetActionCollectionBehavior_Lcom_lorvetec_mpulse_core_config_MPulseSettings_ActionCollectionBehavior_Handler")]
        public virtual unsafe void SetActionCollectionBehavior (ActionCollectionBehavior p0)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null p0 reaches Java as a null reference. Otherwise the enum wrapper's handle
                // is passed directly, and KeepAlive in finally holds the wrapper until the call
                // returns.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setActionCollectionBehavior.(Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;)V", this, __args);
            } finally {
                GC.KeepAlive (p0);
            }
        }

        static Delegate cb_setActionMaxResources_I;
#pragma warning disable 0169
        static Delegate GetSetActionMaxResources_IHandler ()
        {
            if (cb_setActionMaxResources_I == null)
                cb_setActionMaxResources_I = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, int>) n_SetActionMaxResources_I);
            return cb_setActionMaxResources_I;
        }

        /// <summary>
        /// The int arrives from Java as a primitive, so it needs no conversion or cleanup.
        /// </summary>
        static void n_SetActionMaxResources_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetActionMaxResources (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Takes a primitive int (JNI type I) passed by value with no reference to clean up. The
        /// ActionMaxResources getter returns the value boxed as an Integer instead.
        /// </summary>
        [Register ("setActionMaxResources", "(I)V", "GetSetActionMaxResources_IHandler")]
        public virtual unsafe void SetActionMaxResources (int p0)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setActionMaxResources.(I)V", this, __args);
        }

        static Delegate cb_setActionTimeout_J;
#pragma warning disable 0169
        static Delegate GetSetActionTimeout_JHandler ()
        {
            if (cb_setActionTimeout_J == null)
                cb_setActionTimeout_J = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, long>) n_SetActionTimeout_J);
            return cb_setActionTimeout_J;
        }

        static void n_SetActionTimeout_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The long arrives as a primitive and is forwarded unchanged to the managed
            // SetActionTimeout.
            __this.SetActionTimeout (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Primitive long (JNI type J): for example, SetActionTimeout(30000) places the 64-bit
        /// value 30000 in the single argument slot. It is read back through ActionTimeout as a
        /// boxed Long.
        /// </summary>
        [Register ("setActionTimeout", "(J)V", "GetSetActionTimeout_JHandler")]
        public virtual unsafe void SetActionTimeout (long p0)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setActionTimeout.(J)V", this, __args);
        }

        static Delegate cb_setCustomDimension_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        static Delegate GetSetCustomDimension_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_setCustomDimension_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_setCustomDimension_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCustomDimension_Ljava_lang_String_Ljava_lang_String_);
            return cb_setCustomDimension_Ljava_lang_String_Ljava_lang_String_;
        }

        static void n_SetCustomDimension_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Both string references stay owned by the Java caller and are read with
            // DoNotTransfer.
            string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.SetCustomDimension (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Sets one custom dimension, passing p0 and p1 in that order as the two String arguments
        /// of the Java method. CustomDimensions is the read side.
        /// </summary>
        [Register ("setCustomDimension", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetCustomDimension_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void SetCustomDimension (string p0, string p1)
        {
            // Both Java strings are created before the try; the finally deletes both local
            // references after the Java call.
            IntPtr native_p0 = JNIEnv.NewString (p0);
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (native_p0);
                __args [1] = new JniArgumentValue (native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setCustomDimension.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p0);
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }

        static Delegate cb_setStripQueryString_Z;
#pragma warning disable 0169
        static Delegate GetSetStripQueryString_ZHandler ()
        {
            if (cb_setStripQueryString_Z == null)
                cb_setStripQueryString_Z = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr, bool>) n_SetStripQueryString_Z);
            return cb_setStripQueryString_Z;
        }

        static void n_SetStripQueryString_Z (IntPtr jnienv, IntPtr native__this, bool p0)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Forwards Java's primitive boolean to the managed SetStripQueryString.
            __this.SetStripQueryString (p0);
        }
#pragma warning restore 0169

        /// <summary>
        /// Writes a primitive bool (JNI type Z). The matching reader, StripQueryString, returns a
        /// boxed java.lang.Boolean, so the read side can be null while the write side cannot.
        /// </summary>
        [Register ("setStripQueryString", "(Z)V", "GetSetStripQueryString_ZHandler")]
        public virtual unsafe void SetStripQueryString (bool p0)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setStripQueryString.(Z)V", this, __args);
        }

        static Delegate cb_setTimeoutForStop;
#pragma warning disable 0169
        static Delegate GetSetTimeoutForStopHandler ()
        {
            if (cb_setTimeoutForStop == null)
                cb_setTimeoutForStop = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_SetTimeoutForStop);
            return cb_setTimeoutForStop;
        }

        static void n_SetTimeoutForStop (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Java-to-managed entry for the parameterless setTimeoutForStop.
            __this.SetTimeoutForStop ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Parameterless Java setter: no value is sent, so what it records is decided by the Java
        /// object. ShouldTimeoutForStop reads a result back.
        /// </summary>
        [Register ("setTimeoutForStop", "()V", "GetSetTimeoutForStopHandler")]
        public virtual unsafe void SetTimeoutForStop ()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setTimeoutForStop.()V", this, null);
        }

        static Delegate cb_setWaitForStop;
#pragma warning disable 0169
        static Delegate GetSetWaitForStopHandler ()
        {
            if (cb_setWaitForStop == null)
                cb_setWaitForStop = JNINativeWrapper.CreateDelegate((Action<IntPtr, IntPtr>) n_SetWaitForStop);
            return cb_setWaitForStop;
        }

        static void n_SetWaitForStop (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetWaitForStop ();
        }
#pragma warning restore 0169

        /// <summary>
        /// Parameterless like SetTimeoutForStop; ShouldWaitForStop is its reader. The managed side
        /// keeps no flag, so the interplay between the two is left to Java.
        /// </summary>
        [Register ("setWaitForStop", "()V", "GetSetWaitForStopHandler")]
        public virtual unsafe void SetWaitForStop ()
        {
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setWaitForStop.()V", this, null);
        }

        static Delegate cb_shouldTimeoutForStop;
#pragma warning disable 0169
        static Delegate GetShouldTimeoutForStopHandler ()
        {
            if (cb_shouldTimeoutForStop == null)
                cb_shouldTimeoutForStop = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_ShouldTimeoutForStop);
            return cb_shouldTimeoutForStop;
        }

        static bool n_ShouldTimeoutForStop (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Returns the override's bool directly, because a primitive needs no JNI reference.
            return __this.ShouldTimeoutForStop ();
        }
#pragma warning restore 0169

        [Register ("shouldTimeoutForStop", "()Z", "GetShouldTimeoutForStopHandler")]
        public virtual unsafe bool ShouldTimeoutForStop ()
        {
            // InvokeVirtualBooleanMethod yields a primitive Java boolean, so unlike
            // StripQueryString this can never be null.
            return _members.InstanceMethods.InvokeVirtualBooleanMethod ("shouldTimeoutForStop.()Z", this, null);
        }

        static Delegate cb_shouldWaitForStop;
#pragma warning disable 0169
        static Delegate GetShouldWaitForStopHandler ()
        {
            if (cb_shouldWaitForStop == null)
                cb_shouldWaitForStop = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, bool>) n_ShouldWaitForStop);
            return cb_shouldWaitForStop;
        }

        static bool n_ShouldWaitForStop (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.ShouldWaitForStop ();
        }
#pragma warning restore 0169

        [Register ("shouldWaitForStop", "()Z", "GetShouldWaitForStopHandler")]
        public virtual unsafe bool ShouldWaitForStop ()
        {
            // Reads Java's primitive boolean result; no reference is created, so nothing needs
            // freeing.
            return _members.InstanceMethods.InvokeVirtualBooleanMethod ("shouldWaitForStop.()Z", this, null);
        }

        static Delegate cb_stripQueryString;
#pragma warning disable 0169
        static Delegate GetStripQueryStringHandler ()
        {
            if (cb_stripQueryString == null)
                cb_stripQueryString = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>) n_StripQueryString);
            return cb_stripQueryString;
        }

        static IntPtr n_StripQueryString (IntPtr jnienv, IntPtr native__this)
        {
            MPulseSettings __this = global::Java.Lang.Object.GetObject<MPulseSettings> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Hands Java a new local reference to the override's Boolean result.
            return JNIEnv.ToLocalJniHandle (__this.StripQueryString ());
        }
#pragma warning restore 0169

        [Register ("stripQueryString", "()Ljava/lang/Boolean;", "GetStripQueryStringHandler")]
        public virtual unsafe global::Java.Lang.Boolean StripQueryString ()
        {
            // Takes no argument and returns a java.lang.Boolean, which may be null;
            // TransferLocalRef frees the returned local reference after wrapping. Writing the
            // value goes through SetStripQueryString.
            return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean> (_members.InstanceMethods.InvokeVirtualObjectMethod ("stripQueryString.()Ljava/lang/Boolean;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
