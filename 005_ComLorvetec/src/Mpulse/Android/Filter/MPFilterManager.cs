/*
 * Exposes a Java filter-manager class to .NET as a subclass of the core filter manager. Each
 * instance method turns its .NET arguments into JNI references, calls the Java method named by its
 * signature through the shared _members table, and frees its local references in a finally block.
 * For the four virtual methods, a static factory lazily builds and caches a delegate to an n_
 * callback, so that Java calls reach managed overrides. Each callback unwraps the JNI handles and
 * calls the virtual method. The two static methods pass a pattern string to Java and return Java's
 * result.
 */
using Android.Runtime;
using Java.Interop;
using System;
using Com.Lorvetec.Mpulse.Core.Filter;

namespace Com.Lorvetec.Mpulse.Android.Filter
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPFilterManager']"
    [global::Android.Runtime.Register("com/lorvetec/mpulse/android/filter/MPFilterManager", DoNotGenerateAcw = true)]
    public class MPFilterManager : global::Com.Lorvetec.Mpulse.Core.Filter.MPFilterManager
    {
        /// <summary>
        /// Each cached delegate stays null until its Get...Handler factory first runs, and is then
        /// reused for every later registration of that method.
        /// </summary>
        static Delegate cb_addBlackListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_;
        static Delegate cb_addViewGroupFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_core_filter_MPFilter_;
        static Delegate cb_addViewGroupFilter_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        static Delegate cb_addWhiteListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_;

        /// <summary>
        /// The JNI handle of this Java class, resolved through _members. The new modifier hides the
        /// inherited member, so code in this type gets its own class and not the core base class.
        /// </summary>
        internal new static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// This table is specific to this type, so methods declared here resolve against this Java
        /// class rather than the base class's table.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2097:UnrecognizedReflectionPattern", Justification = "_members.JniPeerType is preserved via the DynamicallyAccessedMembers attribute on the Type returned by _members.ManagedPeerType")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }

        /// <summary>
        /// This handle pairs with ThresholdType below, and both come from the same _members table.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2097:UnrecognizedReflectionPattern", Justification = "_members.JniPeerType is preserved via the DynamicallyAccessedMembers attribute on the Type returned by _members.ManagedPeerType")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        [global::System.Diagnostics.CodeAnalysis.SuppressMessage("Trimming", "IL2072:Target parameter argument does not satisfy 'DynamicallyAccessedMembersAttribute' in call to target method. The parameter of method does not have matching annotations.", Justification = "_members.JniPeerType is preserved via the DynamicallyAccessedMembers attribute on the Type returned by _members.ManagedPeerType")]
        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }

        /// <summary>
        /// Wraps a Java object that already exists; transfer tells the wrapper whether it now owns
        /// the passed reference or must leave it to the caller.
        /// </summary>
        protected MPFilterManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        // Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPFilterManager']/constructor[@name='MPFilterManager' and count(parameter)=0]"
        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe MPFilterManager() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means a Java peer is already attached, for example when a subclass
            // constructor made one, so a second Java object must not be created.
            if (Handle != IntPtr.Zero)
                return;

            // Only FinishCreateInstance reads this constant; the start call repeats the same
            // literal.
            const string __id = "()V";

            // Creation is split in two steps. The Java object is obtained first, SetHandle takes
            // ownership of that local reference, and only then is the finish step run on the bound
            // wrapper. Passing GetType() lets a managed subclass get its own Java type.
            var __o = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(__o.Handle, JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance(__id, this, null);
        }

#pragma warning disable 0169
        /// <summary>
        /// The connector name in the Register attribute of AddBlackListURLFilter points the runtime
        /// here when a managed subclass overrides that method.
        /// </summary>
        static Delegate GetAddBlackListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_Handler()
        {
            // On first request, the static callback is wrapped in a delegate of the PPLL_V shape
            // (JNIEnv, this, two object references, void return), then cached.
            if (cb_addBlackListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_ == null)
                cb_addBlackListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_V) n_AddBlackListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_);
            return cb_addBlackListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_;
        }

        /// <summary>
        /// Runs when Java calls addBlackListURLFilter on a managed subclass. All three handles are
        /// read with DoNotTransfer because the JNI references belong to the Java caller. The !
        /// marks only silence nullability warnings; a Java null string or filter comes through as
        /// null.
        /// </summary>
        static void n_AddBlackListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            MPFilterManager __this = global::Java.Lang.Object.GetObject<MPFilterManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Lorvetec.Mpulse.Android.Filter.IMPUrlFilter p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.IMPUrlFilter>(native_p1, JniHandleOwnership.DoNotTransfer)!;
            // Virtual dispatch sends this to the managed override. If the override calls base,
            // InvokeVirtualVoidMethod reaches the Java implementation directly rather than looping
            // back here.
            __this.AddBlackListURLFilter(p0, p1);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPFilterManager']/method[@name='addBlackListURLFilter' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.lorvetec.mpulse.android.filter.MPUrlFilter']]"
        [global::Android.Runtime.Register("addBlackListURLFilter", "(Ljava/lang/String;Lcom/lorvetec/mpulse/android/filter/MPUrlFilter;)V", "GetAddBlackListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_Handler")]
        public virtual unsafe void AddBlackListURLFilter(string p0, global::Com.Lorvetec.Mpulse.Android.Filter.IMPUrlFilter p1)
        {
            // NewString creates a local reference that the finally block must delete; a null p0
            // gives IntPtr.Zero, which Java receives as null.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            const string __id = "addBlackListURLFilter.(Ljava/lang/String;Lcom/lorvetec/mpulse/android/filter/MPUrlFilter;)V";
            try
            {
                // The arguments follow the Java signature order and live on the stack only for
                // this call.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                // A null filter becomes a Java null. Otherwise p1 is cast to Java.Lang.Object to
                // read its handle, so an implementation not derived from that class throws
                // InvalidCastException here, before any Java call.
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Deleting the reference in finally frees it even when the Java method throws,
                // which keeps the JNI local reference table from filling across repeated calls.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                // Keeps the filter's wrapper reachable until the Java call has returned, so its
                // handle stays valid during the call.
                GC.KeepAlive(p1);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// This is the factory for the overload taking a name and a core filter object, wired up
        /// through the Register attribute on that overload.
        /// </summary>
        static Delegate GetAddViewGroupFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_core_filter_MPFilter_Handler()
        {
            if (cb_addViewGroupFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_core_filter_MPFilter_ == null)
                cb_addViewGroupFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_core_filter_MPFilter_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_V) n_AddViewGroupFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_core_filter_MPFilter_);
            return cb_addViewGroupFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_core_filter_MPFilter_;
        }

        /// <summary>
        /// Mirrors the blacklist callback, but resolves the second handle as a core IMPFilter and
        /// calls the two-argument AddViewGroupFilter.
        /// </summary>
        static void n_AddViewGroupFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_core_filter_MPFilter_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            MPFilterManager __this = global::Java.Lang.Object.GetObject<MPFilterManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Lorvetec.Mpulse.Core.Filter.IMPFilter p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Filter.IMPFilter>(native_p1, JniHandleOwnership.DoNotTransfer)!;
            __this.AddViewGroupFilter(p0, p1);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPFilterManager']/method[@name='addViewGroupFilter' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.lorvetec.mpulse.core.filter.MPFilter']]"
        [global::Android.Runtime.Register("addViewGroupFilter", "(Ljava/lang/String;Lcom/lorvetec/mpulse/core/filter/MPFilter;)V", "GetAddViewGroupFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_core_filter_MPFilter_Handler")]
        public virtual unsafe void AddViewGroupFilter(string p0, global::Com.Lorvetec.Mpulse.Core.Filter.IMPFilter p1)
        {
            // A null name is passed to Java as null, as in the blacklist method.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            const string __id = "addViewGroupFilter.(Ljava/lang/String;Lcom/lorvetec/mpulse/core/filter/MPFilter;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                // The same cast rule applies as in the blacklist method: a non-null filter must
                // derive from Java.Lang.Object to supply a handle.
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                // Holds the filter's wrapper until the Java call is done, after the string
                // reference has been released.
                GC.KeepAlive(p1);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// The three-string overload takes a PPLLL_V delegate, because JNIEnv and this are followed
        /// by three object references.
        /// </summary>
        static Delegate GetAddViewGroupFilter_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler()
        {
            if (cb_addViewGroupFilter_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_addViewGroupFilter_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLLL_V) n_AddViewGroupFilter_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
            return cb_addViewGroupFilter_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// All three strings are copied out of Java references the caller owns; none are deleted
        /// here.
        /// </summary>
        static void n_AddViewGroupFilter_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            MPFilterManager __this = global::Java.Lang.Object.GetObject<MPFilterManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer)!;
            string p1 = global::Android.Runtime.JNIEnv.GetString(native_p1, JniHandleOwnership.DoNotTransfer)!;
            string p2 = global::Android.Runtime.JNIEnv.GetString(native_p2, JniHandleOwnership.DoNotTransfer)!;
            __this.AddViewGroupFilter(p0, p1, p2);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPFilterManager']/method[@name='addViewGroupFilter' and count(parameter)=3 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String'] and parameter[3][@type='java.lang.String']]"
        [global::Android.Runtime.Register("addViewGroupFilter", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetAddViewGroupFilter_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe void AddViewGroupFilter(string p0, string p1, string p2)
        {
            // Each string gets its own local reference, and all three are deleted in the finally
            // block whether or not the call throws.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewString(p1);
            IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewString(p2);
            const string __id = "addViewGroupFilter.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(native_p0);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                // The same virtual-call path is used as in the two-argument overload; only the
                // signature in __id differs.
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // No GC.KeepAlive is needed here, because the only native values are these three
                // strings, which this method creates and deletes itself.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p1);
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p2);
            }
        }

#pragma warning disable 0169
        /// <summary>
        /// The whitelist method is built like the blacklist one; only the Java method name differs.
        /// </summary>
        static Delegate GetAddWhiteListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_Handler()
        {
            if (cb_addWhiteListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_ == null)
                cb_addWhiteListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_V) n_AddWhiteListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_);
            return cb_addWhiteListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_;
        }

        /// <summary>
        /// Unwraps the caller-owned handles and calls the virtual AddWhiteListURLFilter, which a
        /// managed override can replace.
        /// </summary>
        static void n_AddWhiteListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            MPFilterManager __this = global::Java.Lang.Object.GetObject<MPFilterManager>(jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string p0 = global::Android.Runtime.JNIEnv.GetString(native_p0, JniHandleOwnership.DoNotTransfer)!;
            global::Com.Lorvetec.Mpulse.Android.Filter.IMPUrlFilter p1 = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Android.Filter.IMPUrlFilter>(native_p1, JniHandleOwnership.DoNotTransfer)!;
            __this.AddWhiteListURLFilter(p0, p1);
        }
#pragma warning restore 0169

        // Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPFilterManager']/method[@name='addWhiteListURLFilter' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='com.lorvetec.mpulse.android.filter.MPUrlFilter']]"
        [global::Android.Runtime.Register("addWhiteListURLFilter", "(Ljava/lang/String;Lcom/lorvetec/mpulse/android/filter/MPUrlFilter;)V", "GetAddWhiteListURLFilter_Ljava_lang_String_Lcom_lorvetec_mpulse_android_filter_MPUrlFilter_Handler")]
        public virtual unsafe void AddWhiteListURLFilter(string p0, global::Com.Lorvetec.Mpulse.Android.Filter.IMPUrlFilter p1)
        {
            // The name's local reference is created before the try block, so the finally block
            // never sees an unassigned value.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            const string __id = "addWhiteListURLFilter.(Ljava/lang/String;Lcom/lorvetec/mpulse/android/filter/MPUrlFilter;)V";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(native_p0);
                // A null filter is sent as Java null; a filter not derived from Java.Lang.Object
                // fails the cast.
                __args[1] = new JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
                // Keeps the filter's wrapper alive until after the Java call returns.
                GC.KeepAlive(p1);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPFilterManager']/method[@name='pattern2RegEx' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("pattern2RegEx", "(Ljava/lang/String;)Ljava/lang/String;", "")]
        public static unsafe string Pattern2RegEx(string p0)
        {
            // A static method cannot be overridden, so the Register connector is empty and no
            // handler or callback exists.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                // The call returns a local reference to the Java result string; the conversion
                // rules live entirely in the Java method.
                var __rm = _members.StaticMethods.InvokeObjectMethod("pattern2RegEx.(Ljava/lang/String;)Ljava/lang/String;", __args);
                // TransferLocalRef makes GetString free the result reference after copying it, and
                // a Java null result becomes a .NET null.
                return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Only the argument's reference is left to free here, since the result's reference
                // was already released when it was converted.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        // Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.android.filter']/class[@name='MPFilterManager']/method[@name='pattern2RegExSpecialCharsOnly' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
        [global::Android.Runtime.Register("pattern2RegExSpecialCharsOnly", "(Ljava/lang/String;)Ljava/lang/String;", "")]
        public static unsafe string Pattern2RegExSpecialCharsOnly(string p0)
        {
            // This has the same call shape as Pattern2RegEx but invokes a different static Java
            // method; how its output differs is decided on the Java side.
            IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString(p0);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(native_p0);
                // The result reference, like the one in Pattern2RegEx, is taken over and released
                // by GetString.
                var __rm = _members.StaticMethods.InvokeObjectMethod("pattern2RegExSpecialCharsOnly.(Ljava/lang/String;)Ljava/lang/String;", __args);
                return global::Android.Runtime.JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                // Frees the argument reference even when the Java method throws.
                global::Android.Runtime.JNIEnv.DeleteLocalRef(native_p0);
            }
        }

        /// <summary>
        /// Every member goes through this table, which is keyed by the Java class name and this
        /// managed type. It looks up methods by the name and signature strings passed to it and
        /// supplies the class handle and managed type returned by the properties above.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/lorvetec/mpulse/android/filter/MPFilterManager", typeof(MPFilterManager));
    }
}
