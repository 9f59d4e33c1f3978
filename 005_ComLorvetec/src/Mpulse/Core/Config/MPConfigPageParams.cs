/*
 * Wraps a Java configuration object so managed code can read and change it. The object holds
 * page-level lists of dimensions, metrics, page groups and timers, a network monitoring flag and a
 * network request filter option. Each public member forwards to its Java method through _members,
 * which finds methods by a "name.signature" key. Strings and lists passed in become JNI local
 * references that are released in finally blocks, and GC.KeepAlive keeps managed arguments alive
 * until the Java call returns. In the other direction, when Java calls one of these methods on a
 * managed subclass, the Get...Handler methods and their n_ callbacks find the managed peer and run
 * its virtual member, so an override takes effect.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Config
{
    /// <summary>
    /// Ties this managed type to the Java class of that name. DoNotGenerateAcw stops the build from
    /// emitting a Java wrapper for this type itself, because the Java class already exists. Managed
    /// subclasses still get wrappers, and those wrappers use the handler names in the Register
    /// attributes below.
    /// </summary>
    [Register(
        "com/lorvetec/mpulse/core/config/MPConfigPageParams",
        DoNotGenerateAcw = true)]
    public class MPConfigPageParams : Java.Lang.Object
    {
        /// <summary>
        /// Each cb_ field caches the delegate that its handler getter builds on first request.
        /// Later registrations reuse that one delegate. Because the field is static, the delegate
        /// stays reachable for as long as native code may call it.
        /// </summary>
        private static Delegate cb_getDimensions;
        private static Delegate cb_setDimensions_Ljava_util_List_;
        private static Delegate cb_getMetrics;
        private static Delegate cb_setMetrics_Ljava_util_List_;
        private static Delegate cb_getNetworkMonitoringOverride;
        private static Delegate cb_setNetworkMonitoringOverride_Z;
        private static Delegate cb_getPageGroups;
        private static Delegate cb_setPageGroups_Ljava_util_List_;
        private static Delegate cb_getTimers;
        private static Delegate cb_setTimers_Ljava_util_List_;
        private static Delegate cb_deepCopy_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_;
        private static Delegate cb_getDimension_Ljava_lang_String_;
        private static Delegate cb_getMetric_Ljava_lang_String_;
        private static Delegate cb_getNetworkRequestFilterOptions;
        private static Delegate cb_getTimer_Ljava_lang_String_;
        private static Delegate cb_initWithJson_Ljava_lang_String_;
        private static Delegate cb_setNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_;

        /// <summary>
        /// Shared lookup state for the Java class: its class reference, and the instance methods,
        /// static methods and fields looked up by the "name.signature" strings used throughout.
        /// Every forwarding call below depends on it, so the class name here must match the Java
        /// class exactly.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("com/lorvetec/mpulse/core/config/MPConfigPageParams", typeof(MPConfigPageParams));

        /// <summary>
        /// Raw JNI handle of the Java class, read from the shared peer members on each access.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Hands the runtime the same member table used for this type's own calls.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// The runtime compares this class handle with the object's actual class. This decides
        /// whether a call dispatches virtually or goes straight to this Java class's
        /// implementation.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Managed counterpart of ThresholdClass. When the instance is a managed subclass, virtual
        /// invocations use a nonvirtual Java call. A base call from an override then reaches the
        /// Java code instead of looping back into the override.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime to wrap a Java object that already exists. The transfer value says
        /// whether the wrapper takes ownership of the passed reference.
        /// </summary>
        protected MPConfigPageParams(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java instance with the no-argument Java constructor and binds it to this
        /// managed object.
        /// </summary>
        [Register(".ctor", "()V", "")]
        public unsafe MPConfigPageParams()
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // The handle is already set when the runtime builds this peer for a Java object that
            // is being constructed from the Java side. Creating a second Java object in that case
            // would be wrong, so construction stops here.
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() lets a managed subclass create an instance of its own Java wrapper
            // class instead of the base Java class.
            JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            // The handle is bound before FinishCreateInstance runs the Java constructor. Any
            // callback the Java constructor makes into managed code can then find this peer. The
            // local reference is handed over to the object.
            SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }

        /// <summary>
        /// Creates the Java instance through its one-string constructor. The meaning of the string
        /// is decided by the Java side.
        /// </summary>
        [Register(".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe MPConfigPageParams(string p0)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // Converts the managed string into a Java string local reference, which must be
            // released once the constructor call is done.
            IntPtr nativeString = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeString);
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;)V", GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                // Runs even if the Java constructor throws, so the temporary string reference
                // never leaks.
                JNIEnv.DeleteLocalRef(nativeString);
            }
        }

        /// <summary>
        /// Creates the Java instance from a string, a flag and a filter option, passed in that
        /// order to the matching Java constructor.
        /// </summary>
        [Register(".ctor", "(Ljava/lang/String;ZLcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;)V", "")]
        public unsafe MPConfigPageParams(string p0, bool p1, MPConfigPageParams.NetworkRequestFilterOptions p2)
            : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            IntPtr nativeString = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[3];
                args[0] = new JniArgumentValue(nativeString);
                args[1] = new JniArgumentValue(p1);
                // A null option is sent as a null Java reference. Otherwise the wrapper's existing
                // handle is passed.
                args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                JniObjectReference instance = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/String;ZLcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;)V", GetType(), args);
                SetHandle(instance.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/String;ZLcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeString);
                // Keeps p2 from being collected, and its Java reference released, while the
                // constructor is still using its handle.
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Named in the Dimensions getter's Register attribute and found by that name at
        /// registration time. Renaming this method or its cb_ field breaks Java-to-managed calls
        /// for subclasses. The same holds for every other handler getter below.
        /// </summary>
        private static Delegate GetGetDimensionsHandler()
        {
            if (cb_getDimensions == null)
                cb_getDimensions = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetDimensions));
            return cb_getDimensions;
        }

        /// <summary>
        /// Entry point when Java calls getDimensions on a managed subclass.
        /// </summary>
        private static IntPtr n_GetDimensions(IntPtr jnienv, IntPtr native__this)
        {
            // Finds the managed peer for the Java this reference without taking ownership of it,
            // because Java still owns that reference.
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Reads the virtual property, so a subclass override runs, then returns a new local
            // Java list handle for Java to consume.
            return JavaList<MPConfigDimension>.ToLocalJniHandle(instance.Dimensions);
        }

        private static Delegate GetSetDimensions_Ljava_util_List_Handler()
        {
            if (cb_setDimensions_Ljava_util_List_ == null)
                cb_setDimensions_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetDimensions_Ljava_util_List_));
            return cb_setDimensions_Ljava_util_List_;
        }

        /// <summary>
        /// Entry point for Java calls to setDimensions on a managed subclass. The incoming list is
        /// wrapped without taking ownership of the Java reference and then assigned through the
        /// virtual setter.
        /// </summary>
        private static void n_SetDimensions_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IList<MPConfigDimension> list = JavaList<MPConfigDimension>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            instance.Dimensions = list;
        }

        /// <summary>
        /// Dimension list of this page configuration. Each get and set is a JNI round trip, so read
        /// it once into a local when it is used several times.
        /// </summary>
        public virtual unsafe IList<MPConfigDimension> Dimensions
        {
            [Register("getDimensions", "()Ljava/util/List;", "GetGetDimensionsHandler")]
            get
            {
                // Calls getDimensions on the Java object.
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getDimensions.()Ljava/util/List;", this, null);
                // TransferLocalRef makes the returned managed list the owner of the local
                // reference, so nothing here has to delete it.
                return JavaList<MPConfigDimension>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setDimensions", "(Ljava/util/List;)V", "GetSetDimensions_Ljava_util_List_Handler")]
            set
            {
                // Builds a Java list handle from the managed value. It is released in the finally
                // block once setDimensions returns.
                IntPtr nativeList = JavaList<MPConfigDimension>.ToLocalJniHandle(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeList);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setDimensions.(Ljava/util/List;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeList);
                    // Keeps the managed list alive until the Java call has finished with the
                    // handle made from it.
                    GC.KeepAlive(value);
                }
            }
        }

        /// <summary>
        /// Handler getter for getMetrics, wired the same way as the dimension handlers.
        /// </summary>
        private static Delegate GetGetMetricsHandler()
        {
            if (cb_getMetrics == null)
                cb_getMetrics = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetMetrics));
            return cb_getMetrics;
        }

        /// <summary>
        /// Java-to-managed path for getMetrics. It reads the virtual Metrics property and returns
        /// the list as a new local Java handle.
        /// </summary>
        private static IntPtr n_GetMetrics(IntPtr jnienv, IntPtr native__this)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<MPConfigMetric>.ToLocalJniHandle(instance.Metrics);
        }

        private static Delegate GetSetMetrics_Ljava_util_List_Handler()
        {
            if (cb_setMetrics_Ljava_util_List_ == null)
                cb_setMetrics_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetMetrics_Ljava_util_List_));
            return cb_setMetrics_Ljava_util_List_;
        }

        /// <summary>
        /// Java-to-managed path for setMetrics. The list from Java is wrapped without taking
        /// ownership, then assigned through the virtual setter.
        /// </summary>
        private static void n_SetMetrics_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IList<MPConfigMetric> list = JavaList<MPConfigMetric>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            instance.Metrics = list;
        }

        /// <summary>
        /// Metric list of this page configuration, marshalled like Dimensions: the getter's result
        /// owns its local reference, and the setter's temporary list handle is deleted after the
        /// call.
        /// </summary>
        public virtual unsafe IList<MPConfigMetric> Metrics
        {
            [Register("getMetrics", "()Ljava/util/List;", "GetGetMetricsHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getMetrics.()Ljava/util/List;", this, null);
                return JavaList<MPConfigMetric>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setMetrics", "(Ljava/util/List;)V", "GetSetMetrics_Ljava_util_List_Handler")]
            set
            {
                IntPtr nativeList = JavaList<MPConfigMetric>.ToLocalJniHandle(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeList);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setMetrics.(Ljava/util/List;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeList);
                    GC.KeepAlive(value);
                }
            }
        }

        /// <summary>
        /// Handler getter for getNetworkMonitoringOverride. A boolean marshal delegate is used
        /// because the Java method returns a primitive.
        /// </summary>
        private static Delegate GetGetNetworkMonitoringOverrideHandler()
        {
            if (cb_getNetworkMonitoringOverride == null)
                cb_getNetworkMonitoringOverride = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_Z(n_GetNetworkMonitoringOverride));
            return cb_getNetworkMonitoringOverride;
        }

        /// <summary>
        /// Java-to-managed path for the flag getter. It returns the virtual property's value
        /// directly, with no references to manage.
        /// </summary>
        private static bool n_GetNetworkMonitoringOverride(IntPtr jnienv, IntPtr native__this)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return instance.NetworkMonitoringOverride;
        }

        private static Delegate GetSetNetworkMonitoringOverride_ZHandler()
        {
            if (cb_setNetworkMonitoringOverride_Z == null)
                cb_setNetworkMonitoringOverride_Z = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPZ_V(n_SetNetworkMonitoringOverride_Z));
            return cb_setNetworkMonitoringOverride_Z;
        }

        /// <summary>
        /// Java-to-managed path for the flag setter. It assigns the Java boolean through the
        /// virtual setter.
        /// </summary>
        private static void n_SetNetworkMonitoringOverride_Z(IntPtr jnienv, IntPtr native__this, bool p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            instance.NetworkMonitoringOverride = p0;
        }

        /// <summary>
        /// Network monitoring override flag of this page configuration. It is a primitive, so
        /// neither accessor creates or releases any JNI reference.
        /// </summary>
        public virtual unsafe bool NetworkMonitoringOverride
        {
            [Register("getNetworkMonitoringOverride", "()Z", "GetGetNetworkMonitoringOverrideHandler")]
            get
            {
                return _members.InstanceMethods.InvokeVirtualBooleanMethod("getNetworkMonitoringOverride.()Z", this, null);
            }
            [Register("setNetworkMonitoringOverride", "(Z)V", "GetSetNetworkMonitoringOverride_ZHandler")]
            set
            {
                // A single-slot argument array holding the boolean, which is passed to
                // setNetworkMonitoringOverride.
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(value);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setNetworkMonitoringOverride.(Z)V", this, args);
            }
        }

        /// <summary>
        /// Handler getter for getPageGroups, wired the same way as the other list handlers.
        /// </summary>
        private static Delegate GetGetPageGroupsHandler()
        {
            if (cb_getPageGroups == null)
                cb_getPageGroups = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetPageGroups));
            return cb_getPageGroups;
        }

        /// <summary>
        /// Java-to-managed path for getPageGroups. It reads the virtual property and returns a new
        /// local list handle.
        /// </summary>
        private static IntPtr n_GetPageGroups(IntPtr jnienv, IntPtr native__this)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<MPConfigPageGroup>.ToLocalJniHandle(instance.PageGroups);
        }

        private static Delegate GetSetPageGroups_Ljava_util_List_Handler()
        {
            if (cb_setPageGroups_Ljava_util_List_ == null)
                cb_setPageGroups_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetPageGroups_Ljava_util_List_));
            return cb_setPageGroups_Ljava_util_List_;
        }

        /// <summary>
        /// Java-to-managed path for setPageGroups. It wraps the incoming list without ownership and
        /// assigns it through the virtual setter.
        /// </summary>
        private static void n_SetPageGroups_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IList<MPConfigPageGroup> list = JavaList<MPConfigPageGroup>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            instance.PageGroups = list;
        }

        /// <summary>
        /// Page group list of this page configuration, with the same ownership rules as Dimensions
        /// and Metrics.
        /// </summary>
        public virtual unsafe IList<MPConfigPageGroup> PageGroups
        {
            [Register("getPageGroups", "()Ljava/util/List;", "GetGetPageGroupsHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getPageGroups.()Ljava/util/List;", this, null);
                return JavaList<MPConfigPageGroup>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setPageGroups", "(Ljava/util/List;)V", "GetSetPageGroups_Ljava_util_List_Handler")]
            set
            {
                IntPtr nativeList = JavaList<MPConfigPageGroup>.ToLocalJniHandle(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeList);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setPageGroups.(Ljava/util/List;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeList);
                    GC.KeepAlive(value);
                }
            }
        }

        /// <summary>
        /// Handler getter for getTimers, wired the same way as the other list handlers.
        /// </summary>
        private static Delegate GetGetTimersHandler()
        {
            if (cb_getTimers == null)
                cb_getTimers = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetTimers));
            return cb_getTimers;
        }

        /// <summary>
        /// Java-to-managed path for getTimers. It reads the virtual property and returns a new
        /// local list handle.
        /// </summary>
        private static IntPtr n_GetTimers(IntPtr jnienv, IntPtr native__this)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaList<MPConfigTimer>.ToLocalJniHandle(instance.Timers);
        }

        private static Delegate GetSetTimers_Ljava_util_List_Handler()
        {
            if (cb_setTimers_Ljava_util_List_ == null)
                cb_setTimers_Ljava_util_List_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetTimers_Ljava_util_List_));
            return cb_setTimers_Ljava_util_List_;
        }

        /// <summary>
        /// Java-to-managed path for setTimers. It wraps the incoming list without ownership and
        /// assigns it through the virtual setter.
        /// </summary>
        private static void n_SetTimers_Ljava_util_List_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            IList<MPConfigTimer> list = JavaList<MPConfigTimer>.FromJniHandle(native_p0, JniHandleOwnership.DoNotTransfer);
            instance.Timers = list;
        }

        /// <summary>
        /// Timer list of this page configuration, with the same ownership rules as the other list
        /// properties.
        /// </summary>
        public virtual unsafe IList<MPConfigTimer> Timers
        {
            [Register("getTimers", "()Ljava/util/List;", "GetGetTimersHandler")]
            get
            {
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getTimers.()Ljava/util/List;", this, null);
                return JavaList<MPConfigTimer>.FromJniHandle(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register("setTimers", "(Ljava/util/List;)V", "GetSetTimers_Ljava_util_List_Handler")]
            set
            {
                IntPtr nativeList = JavaList<MPConfigTimer>.ToLocalJniHandle(value);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeList);
                    _members.InstanceMethods.InvokeVirtualVoidMethod("setTimers.(Ljava/util/List;)V", this, args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeList);
                    GC.KeepAlive(value);
                }
            }
        }

        /// <summary>
        /// Handler getter for deepCopy, registered under the name given in DeepCopy's Register
        /// attribute.
        /// </summary>
        private static Delegate GetDeepCopy_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_Handler()
        {
            if (cb_deepCopy_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_ == null)
                cb_deepCopy_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_DeepCopy_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_));
            return cb_deepCopy_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_;
        }

        /// <summary>
        /// Java-to-managed path for deepCopy. Both the this reference and the argument are looked
        /// up without taking ownership.
        /// </summary>
        private static void n_DeepCopy_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // The argument is resolved without a JNI environment pointer. A null Java argument
            // gives a null managed source.
            MPConfigPageParams source = Java.Lang.Object.GetObject<MPConfigPageParams>(native_p0, JniHandleOwnership.DoNotTransfer);
            instance.DeepCopy(source);
        }

        /// <summary>
        /// Passes another page parameters object to the Java deepCopy method. What is copied, and
        /// in which direction, is decided by the Java implementation.
        /// </summary>
        [Register("deepCopy", "(Lcom/lorvetec/mpulse/core/config/MPConfigPageParams;)V", "GetDeepCopy_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_Handler")]
        public virtual unsafe void DeepCopy(MPConfigPageParams p0)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null argument becomes a null Java reference instead of throwing here.
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("deepCopy.(Lcom/lorvetec/mpulse/core/config/MPConfigPageParams;)V", this, args);
            }
            finally
            {
                // Keeps p0 and its handle valid until deepCopy returns.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Handler getter for getDimension(String).
        /// </summary>
        private static Delegate GetGetDimension_Ljava_lang_String_Handler()
        {
            if (cb_getDimension_Ljava_lang_String_ == null)
                cb_getDimension_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_GetDimension_Ljava_lang_String_));
            return cb_getDimension_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for getDimension. It converts the Java string, calls the virtual
        /// GetDimension and returns a new local reference to the result.
        /// </summary>
        private static IntPtr n_GetDimension_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            // Converts the Java string argument into a managed string without deleting Java's
            // reference.
            string name = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            // Turns the managed result into a local reference that Java can return. A null result
            // goes back as a null handle.
            return JNIEnv.ToLocalJniHandle(instance.GetDimension(name));
        }

        /// <summary>
        /// Looks up one dimension by the string p0 through the Java getDimension method. A null
        /// Java result comes back as null.
        /// </summary>
        [Register("getDimension", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigDimension;", "GetGetDimension_Ljava_lang_String_Handler")]
        public virtual unsafe MPConfigDimension GetDimension(string p0)
        {
            // The temporary Java string is released in the finally block, even if the lookup
            // throws.
            IntPtr nativeString = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeString);
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getDimension.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigDimension;", this, args);
                // Wraps the returned Java object, taking ownership of its local reference.
                return Java.Lang.Object.GetObject<MPConfigDimension>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeString);
            }
        }

        /// <summary>
        /// Handler getter for getMetric(String).
        /// </summary>
        private static Delegate GetGetMetric_Ljava_lang_String_Handler()
        {
            if (cb_getMetric_Ljava_lang_String_ == null)
                cb_getMetric_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_GetMetric_Ljava_lang_String_));
            return cb_getMetric_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for getMetric. It follows the same string and return handling as
        /// the getDimension callback.
        /// </summary>
        private static IntPtr n_GetMetric_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string name = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(instance.GetMetric(name));
        }

        /// <summary>
        /// Looks up one metric by the string p0 through the Java getMetric method. The argument and
        /// result are handled as in GetDimension.
        /// </summary>
        [Register("getMetric", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigMetric;", "GetGetMetric_Ljava_lang_String_Handler")]
        public virtual unsafe MPConfigMetric GetMetric(string p0)
        {
            IntPtr nativeString = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeString);
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getMetric.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigMetric;", this, args);
                return Java.Lang.Object.GetObject<MPConfigMetric>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeString);
            }
        }

        /// <summary>
        /// Handler getter for getNetworkRequestFilterOptions.
        /// </summary>
        private static Delegate GetGetNetworkRequestFilterOptionsHandler()
        {
            if (cb_getNetworkRequestFilterOptions == null)
                cb_getNetworkRequestFilterOptions = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_L(n_GetNetworkRequestFilterOptions));
            return cb_getNetworkRequestFilterOptions;
        }

        /// <summary>
        /// Java-to-managed path for getNetworkRequestFilterOptions. It returns the virtual method's
        /// result as a new local reference.
        /// </summary>
        private static IntPtr n_GetNetworkRequestFilterOptions(IntPtr jnienv, IntPtr native__this)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(instance.GetNetworkRequestFilterOptions());
        }

        /// <summary>
        /// Reads the current filter option from the Java object. The result is one of the
        /// NetworkRequestFilterOptions constants, or null if Java returns null.
        /// </summary>
        [Register("getNetworkRequestFilterOptions", "()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", "GetGetNetworkRequestFilterOptionsHandler")]
        public virtual unsafe MPConfigPageParams.NetworkRequestFilterOptions GetNetworkRequestFilterOptions()
        {
            JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getNetworkRequestFilterOptions.()Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", this, null);
            // Wraps the returned enum constant and takes ownership of the local reference.
            return Java.Lang.Object.GetObject<MPConfigPageParams.NetworkRequestFilterOptions>(result.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Handler getter for getTimer(String).
        /// </summary>
        private static Delegate GetGetTimer_Ljava_lang_String_Handler()
        {
            if (cb_getTimer_Ljava_lang_String_ == null)
                cb_getTimer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_L(n_GetTimer_Ljava_lang_String_));
            return cb_getTimer_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for getTimer. It follows the same string and return handling as the
        /// other by-name lookups.
        /// </summary>
        private static IntPtr n_GetTimer_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string name = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(instance.GetTimer(name));
        }

        /// <summary>
        /// Looks up one timer by the string p0 through the Java getTimer method, handled like
        /// GetDimension and GetMetric.
        /// </summary>
        [Register("getTimer", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigTimer;", "GetGetTimer_Ljava_lang_String_Handler")]
        public virtual unsafe MPConfigTimer GetTimer(string p0)
        {
            IntPtr nativeString = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeString);
                JniObjectReference result = _members.InstanceMethods.InvokeVirtualObjectMethod("getTimer.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigTimer;", this, args);
                return Java.Lang.Object.GetObject<MPConfigTimer>(result.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeString);
            }
        }

        /// <summary>
        /// Handler getter for initWithJson.
        /// </summary>
        private static Delegate GetInitWithJson_Ljava_lang_String_Handler()
        {
            if (cb_initWithJson_Ljava_lang_String_ == null)
                cb_initWithJson_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_InitWithJson_Ljava_lang_String_));
            return cb_initWithJson_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for initWithJson. It converts the Java string and calls the virtual
        /// InitWithJson.
        /// </summary>
        private static void n_InitWithJson_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            string json = JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer);
            instance.InitWithJson(json);
        }

        /// <summary>
        /// Hands a JSON string to the Java initWithJson method. Parsing and any errors it raises
        /// happen on the Java side, and Java exceptions surface here as managed exceptions.
        /// </summary>
        [Register("initWithJson", "(Ljava/lang/String;)V", "GetInitWithJson_Ljava_lang_String_Handler")]
        public virtual unsafe void InitWithJson(string p0)
        {
            // The Java copy of the JSON text is released in the finally block whether or not
            // parsing succeeds.
            IntPtr nativeString = JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                args[0] = new JniArgumentValue(nativeString);
                _members.InstanceMethods.InvokeVirtualVoidMethod("initWithJson.(Ljava/lang/String;)V", this, args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(nativeString);
            }
        }

        /// <summary>
        /// Handler getter for setNetworkRequestFilterOptions.
        /// </summary>
        private static Delegate GetSetNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_Handler()
        {
            if (cb_setNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_ == null)
                cb_setNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_SetNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_));
            return cb_setNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_;
        }

        /// <summary>
        /// Java-to-managed path for setNetworkRequestFilterOptions. It wraps the incoming constant
        /// without ownership and calls the virtual setter method.
        /// </summary>
        private static void n_SetNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            MPConfigPageParams instance = Java.Lang.Object.GetObject<MPConfigPageParams>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            MPConfigPageParams.NetworkRequestFilterOptions options = Java.Lang.Object.GetObject<MPConfigPageParams.NetworkRequestFilterOptions>(native_p0, JniHandleOwnership.DoNotTransfer);
            instance.SetNetworkRequestFilterOptions(options);
        }

        /// <summary>
        /// Sets the filter option on the Java object. The value should be one of the constants
        /// exposed by NetworkRequestFilterOptions.
        /// </summary>
        [Register("setNetworkRequestFilterOptions", "(Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;)V", "GetSetNetworkRequestFilterOptions_Lcom_lorvetec_mpulse_core_config_MPConfigPageParams_NetworkRequestFilterOptions_Handler")]
        public virtual unsafe void SetNetworkRequestFilterOptions(MPConfigPageParams.NetworkRequestFilterOptions p0)
        {
            try
            {
                JniArgumentValue* args = stackalloc JniArgumentValue[1];
                // A null option is passed to Java as a null reference.
                args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod("setNetworkRequestFilterOptions.(Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;)V", this, args);
            }
            finally
            {
                // Keeps p0 and its handle valid until the Java call returns.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Wraps the Java enum nested in the page parameters class. The enum has three constants:
        /// ALL, MATCH and NONE.
        /// </summary>
        [Register(
            "com/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions",
            DoNotGenerateAcw = true)]
        public sealed class NetworkRequestFilterOptions : Java.Lang.Enum
        {
            /// <summary>
            /// This member table is separate from the outer class's, because the enum is a distinct
            /// Java class with its own static fields and methods.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("com/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions", typeof(MPConfigPageParams.NetworkRequestFilterOptions));

            /// <summary>
            /// Each constant property reads the Java static field on every access and wraps the
            /// result. Instances are never built on the managed side.
            /// </summary>
            [Register("ALL")]
            public static MPConfigPageParams.NetworkRequestFilterOptions All
            {
                get
                {
                    // Reads the static field by its "name.type" key, which gives a fresh local
                    // reference.
                    JniObjectReference value = _members.StaticFields.GetObjectValue("ALL.Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;");
                    // Wrapping with TransferLocalRef takes ownership of that local reference, so
                    // it is not leaked on repeated reads.
                    return Java.Lang.Object.GetObject<MPConfigPageParams.NetworkRequestFilterOptions>(value.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The MATCH constant, read the same way as All.
            /// </summary>
            [Register("MATCH")]
            public static MPConfigPageParams.NetworkRequestFilterOptions Match
            {
                get
                {
                    JniObjectReference value = _members.StaticFields.GetObjectValue("MATCH.Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;");
                    return Java.Lang.Object.GetObject<MPConfigPageParams.NetworkRequestFilterOptions>(value.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// The NONE constant, read the same way as All.
            /// </summary>
            [Register("NONE")]
            public static MPConfigPageParams.NetworkRequestFilterOptions None
            {
                get
                {
                    JniObjectReference value = _members.StaticFields.GetObjectValue("NONE.Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;");
                    return Java.Lang.Object.GetObject<MPConfigPageParams.NetworkRequestFilterOptions>(value.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Raw JNI handle of the enum's Java class.
            /// </summary>
            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            /// <summary>
            /// Threshold members serve the same dispatch role as in the outer class. The enum class
            /// is sealed, so no managed subclass can change that dispatch.
            /// </summary>
            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Internal, so only the runtime can wrap existing Java constants and managed code
            /// cannot add new values.
            /// </summary>
            internal NetworkRequestFilterOptions(IntPtr javaReference, JniHandleOwnership transfer)
                : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Calls the enum's static valueOf. By Java enum rules an unknown name raises
            /// IllegalArgumentException and a null name raises NullPointerException, both surfacing
            /// as managed exceptions.
            /// </summary>
            [Register("valueOf", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", "")]
            public static unsafe MPConfigPageParams.NetworkRequestFilterOptions ValueOf(string p0)
            {
                IntPtr nativeString = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* args = stackalloc JniArgumentValue[1];
                    args[0] = new JniArgumentValue(nativeString);
                    // A static call needs no instance, only the enum class held by the member
                    // table.
                    JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", args);
                    return Java.Lang.Object.GetObject<MPConfigPageParams.NetworkRequestFilterOptions>(result.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(nativeString);
                }
            }

            /// <summary>
            /// Returns every constant of the enum, in the order given by Java's values method.
            /// </summary>
            [Register("values", "()[Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", "")]
            public static unsafe MPConfigPageParams.NetworkRequestFilterOptions[] Values()
            {
                JniObjectReference result = _members.StaticMethods.InvokeObjectMethod("values.()[Lcom/lorvetec/mpulse/core/config/MPConfigPageParams$NetworkRequestFilterOptions;", null);
                // Converts the returned Java array into a managed array of wrappers. The array's
                // local reference is owned by the conversion and released by it.
                return (MPConfigPageParams.NetworkRequestFilterOptions[])JNIEnv.GetArray(result.Handle, JniHandleOwnership.TransferLocalRef, typeof(MPConfigPageParams.NetworkRequestFilterOptions));
            }
        }
    }
}
