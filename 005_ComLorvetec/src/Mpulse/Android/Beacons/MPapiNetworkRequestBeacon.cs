/*
 * Exposes a Java network-request beacon class to .NET and lets Java reach .NET overrides of its
 * members. Every wrapped Java method is called from .NET through the shared _members table.
 * Arguments go into a stack-allocated JniArgumentValue array, and any local Java string created
 * for a call is released afterwards. In the other direction, each Java method's Register attribute
 * names a static Get...Handler. That handler builds a delegate on first request and caches it in a
 * cb_ field. The delegate wraps an n_ method, which finds the managed peer for the Java this
 * reference and calls the .NET property or method.
 */
using Android.App;
using Android.Content;
using Java.Lang;
using Java.Interop;
using Android.Runtime;
using Java.Net;
using System;

namespace Com.Lorvetec.Mpulse.Android.Beacons
{
    /// <summary>
    /// The Register name must match the Java class exactly, because _members resolves every method
    /// against it. DoNotGenerateAcw=true tells the build that the Java class already exists, so no
    /// Java wrapper class is produced for this type.
    /// </summary>
    [Register ("com/lorvetec/mpulse/android/beacons/MPApiNetworkRequestBeacon", DoNotGenerateAcw=true)]
    public class MPApiNetworkRequestBeacon : global::Com.Lorvetec.Mpulse.Core.Beacons.MPBeacon
    {
        /// <summary>
        /// Holds the Java class and caches method IDs looked up by keys such as
        /// "getUrl.()Ljava/lang/String;". Each key is the Java method name joined to its JNI
        /// signature, so a typo in one fails at call time rather than at build time.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/android/beacons/MPApiNetworkRequestBeacon", typeof (MPApiNetworkRequestBeacon));

        /// <summary>
        /// Callback delegates, one per overridable Java method, filled lazily by the matching
        /// Get...Handler. Keeping them in static fields lets later lookups reuse them and keeps
        /// them reachable while Java holds native pointers to them.
        /// </summary>
        static Delegate cb_getErrorMessage;
        static Delegate cb_setErrorMessage_Ljava_lang_String_;
        static Delegate cb_getNetworkErrorCode;
        static Delegate cb_setNetworkErrorCode_I;
        static Delegate cb_getUrl;
        static Delegate cb_setUrl_Ljava_lang_String_;
        static Delegate cb_endRequestWithBytes_I;
        static Delegate cb_setContentSize_J;
        static Delegate cb_setDuration_I;
        static Delegate cb_setNetworkError_ILjava_lang_String_;

        /// <summary>
        /// Raw JNI handle of the Java class, read from the same peer type that ThresholdClass uses.
        /// </summary>
        internal static IntPtr class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
        protected override Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        #region Binding Lifecycle

        /// <summary>
        /// Wraps an existing Java object; transfer says whether this wrapper takes over the given
        /// JNI reference. The runtime uses this constructor when a Java object of this class first
        /// reaches .NET, as in the n_ callbacks below.
        /// </summary>
        protected MPApiNetworkRequestBeacon(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        [Register (".ctor", "(Ljava/net/URL;)V", "")]
        public unsafe MPApiNetworkRequestBeacon (global::Java.Net.URL p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // Handle is already set when this managed object was attached to a Java instance
            // during construction, so creating a second Java object is skipped.
            if (Handle != IntPtr.Zero)
                return;

            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null URL is passed as a null JNI reference; what the Java constructor does
                // with it is up to the Java code.
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // The runtime type from GetType() is passed so that a .NET subclass gets an
                // instance of its own Java class rather than of the base Java class.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/net/URL;)V", GetType (), __args);
                // The handle is set before FinishCreateInstance so that any virtual call the Java
                // constructor makes back into .NET can find this object. TransferLocalRef makes
                // the wrapper take over and replace the local reference.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/net/URL;)V", this, __args);
            } finally {
                // Only p0's raw handle went into the argument array, so the URL wrapper is kept
                // alive until the JNI calls have finished.
                GC.KeepAlive (p0);
            }
        }

        #endregion

        /// <summary>
        /// The runtime calls this by the name in getErrorMessage's Register attribute.
        /// JNINativeWrapper wraps the delegate so that a managed exception is dealt with before
        /// control returns into Java.
        /// </summary>
        static Delegate GetGetErrorMessageHandler ()
        {
            if (cb_getErrorMessage == null)
                cb_getErrorMessage = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetErrorMessage));
            return cb_getErrorMessage;
        }

        /// <summary>
        /// Runs when Java calls getErrorMessage on an object whose .NET type overrides
        /// ErrorMessage. DoNotTransfer borrows the Java this reference without freeing it, and the
        /// managed result is turned into a new Java string for the caller.
        /// </summary>
        static IntPtr n_GetErrorMessage (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.ErrorMessage);
        }

        static Delegate GetSetErrorMessage_Ljava_lang_String_Handler ()
        {
            if (cb_setErrorMessage_Ljava_lang_String_ == null)
                cb_setErrorMessage_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPL_V (n_SetErrorMessage_Ljava_lang_String_));
            return cb_setErrorMessage_Ljava_lang_String_;
        }

        /// <summary>
        /// The Java string argument is copied to a .NET string without releasing the caller's
        /// reference, then passed through the ErrorMessage setter so a .NET override receives it.
        /// </summary>
        static void n_SetErrorMessage_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ErrorMessage = p0;
        }

        /// <summary>
        /// Both accessors dispatch virtually on the Java side, so a Java subclass override also
        /// runs. The getter's TransferLocalRef lets GetString free the returned local reference
        /// once it has copied the text.
        /// </summary>
        public virtual unsafe string ErrorMessage {
            [Register ("getErrorMessage", "()Ljava/lang/String;", "GetGetErrorMessageHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getErrorMessage.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setErrorMessage", "(Ljava/lang/String;)V", "GetSetErrorMessage_Ljava_lang_String_Handler")]
            set {
                // A local Java string is created for the call and deleted in finally, so a Java
                // exception from setErrorMessage does not leak a slot in the JNI local reference
                // table.
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setErrorMessage.(Ljava/lang/String;)V", this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Handler for getNetworkErrorCode, built and cached the same way as the ErrorMessage
        /// handlers.
        /// </summary>
        static Delegate GetGetNetworkErrorCodeHandler ()
        {
            if (cb_getNetworkErrorCode == null)
                cb_getNetworkErrorCode = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_I (n_GetNetworkErrorCode));
            return cb_getNetworkErrorCode;
        }

        /// <summary>
        /// An int result needs no conversion or reference handling and is returned to Java as it
        /// is.
        /// </summary>
        static int n_GetNetworkErrorCode (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return __this.NetworkErrorCode;
        }

        static Delegate GetSetNetworkErrorCode_IHandler ()
        {
            if (cb_setNetworkErrorCode_I == null)
                cb_setNetworkErrorCode_I = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPI_V (n_SetNetworkErrorCode_I));
            return cb_setNetworkErrorCode_I;
        }

        static void n_SetNetworkErrorCode_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.NetworkErrorCode = p0;
        }

        /// <summary>
        /// Error code as a Java int. Values pass straight through JNI in both directions, so no
        /// local references are created or freed.
        /// </summary>
        public virtual unsafe int NetworkErrorCode {
            [Register ("getNetworkErrorCode", "()I", "GetGetNetworkErrorCodeHandler")]
            get {
                return _members.InstanceMethods.InvokeVirtualInt32Method ("getNetworkErrorCode.()I", this, null);
            }
            [Register ("setNetworkErrorCode", "(I)V", "GetSetNetworkErrorCode_IHandler")]
            set {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (value);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setNetworkErrorCode.(I)V", this, __args);
            }
        }

        /// <summary>
        /// Handler for getUrl; the delegate's signature takes two pointers and returns a Java
        /// object reference.
        /// </summary>
        static Delegate GetGetUrlHandler ()
        {
            if (cb_getUrl == null)
                cb_getUrl = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetUrl));
            return cb_getUrl;
        }

        /// <summary>
        /// Returns the URL as a new Java string; this property is a string, unlike the java.net.URL
        /// object the constructor takes.
        /// </summary>
        static IntPtr n_GetUrl (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Url);
        }

        static Delegate GetSetUrl_Ljava_lang_String_Handler ()
        {
            if (cb_setUrl_Ljava_lang_String_ == null)
                cb_setUrl_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPL_V (n_SetUrl_Ljava_lang_String_));
            return cb_setUrl_Ljava_lang_String_;
        }

        /// <summary>
        /// Copies the Java string argument into .NET and passes it to the Url setter, which a .NET
        /// subclass may override.
        /// </summary>
        static void n_SetUrl_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.Url = p0;
        }

        /// <summary>
        /// Follows the same string pattern as ErrorMessage: the getter frees the returned reference
        /// after copying it, and the setter frees the one it created.
        /// </summary>
        public virtual unsafe string Url {
            [Register ("getUrl", "()Ljava/lang/String;", "GetGetUrlHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getUrl.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setUrl", "(Ljava/lang/String;)V", "GetSetUrl_Ljava_lang_String_Handler")]
            set {
                IntPtr native_value = JNIEnv.NewString (value);
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    __args [0] = new JniArgumentValue (native_value);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setUrl.(Ljava/lang/String;)V", this, __args);
                } finally {
                    JNIEnv.DeleteLocalRef (native_value);
                }
            }
        }

        /// <summary>
        /// Handler for endRequestWithBytes. Its delegate type, _JniMarshal_PPI_V, takes one int and
        /// returns nothing, and is shared with the setNetworkErrorCode and setDuration handlers.
        /// </summary>
        static Delegate GetEndRequestWithBytes_IHandler ()
        {
            if (cb_endRequestWithBytes_I == null)
                cb_endRequestWithBytes_I = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPI_V (n_EndRequestWithBytes_I));
            return cb_endRequestWithBytes_I;
        }

        /// <summary>
        /// Passes the Java int argument unchanged to the .NET EndRequestWithBytes, so an override
        /// in a subclass handles calls made from Java.
        /// </summary>
        static void n_EndRequestWithBytes_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.EndRequestWithBytes (p0);
        }

        /// <summary>
        /// The byte count travels as a Java int (signature "(I)V"), so values above int.MaxValue
        /// cannot be passed through this method.
        /// </summary>
        [Register ("endRequestWithBytes", "(I)V", "GetEndRequestWithBytes_IHandler")]
        public virtual unsafe void EndRequestWithBytes (int p0)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("endRequestWithBytes.(I)V", this, __args);
        }

        /// <summary>
        /// Handler for setContentSize; the _JniMarshal_PPJ_V delegate carries a 64-bit long
        /// argument.
        /// </summary>
        static Delegate GetSetContentSize_JHandler ()
        {
            if (cb_setContentSize_J == null)
                cb_setContentSize_J = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPJ_V (n_SetContentSize_J));
            return cb_setContentSize_J;
        }

        static void n_SetContentSize_J (IntPtr jnienv, IntPtr native__this, long p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetContentSize (p0);
        }

        /// <summary>
        /// The size is a Java long ("(J)V"), wider than the int count taken by EndRequestWithBytes,
        /// so large sizes pass without truncation.
        /// </summary>
        [Register ("setContentSize", "(J)V", "GetSetContentSize_JHandler")]
        public virtual unsafe void SetContentSize (long p0)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setContentSize.(J)V", this, __args);
        }

        static Delegate GetSetDuration_IHandler ()
        {
            if (cb_setDuration_I == null)
                cb_setDuration_I = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPI_V (n_SetDuration_I));
            return cb_setDuration_I;
        }

        /// <summary>
        /// Forwards a duration sent from Java to the .NET SetDuration.
        /// </summary>
        static void n_SetDuration_I (IntPtr jnienv, IntPtr native__this, int p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            __this.SetDuration (p0);
        }

        /// <summary>
        /// Duration as a Java int; the unit is whatever the Java method expects.
        /// </summary>
        [Register ("setDuration", "(I)V", "GetSetDuration_IHandler")]
        public virtual unsafe void SetDuration (int p0)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue (p0);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setDuration.(I)V", this, __args);
        }

        static Delegate GetSetNetworkError_ILjava_lang_String_Handler ()
        {
            if (cb_setNetworkError_ILjava_lang_String_ == null)
                cb_setNetworkError_ILjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPIL_V (n_SetNetworkError_ILjava_lang_String_));
            return cb_setNetworkError_ILjava_lang_String_;
        }

        /// <summary>
        /// The code argument arrives as a plain int, and the message is copied from a borrowed Java
        /// string before both reach the .NET SetNetworkError.
        /// </summary>
        static void n_SetNetworkError_ILjava_lang_String_ (IntPtr jnienv, IntPtr native__this, int p0, IntPtr native_p1)
        {
            var __this = global::Java.Lang.Object.GetObject<MPApiNetworkRequestBeacon> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.SetNetworkError (p0, p1);
        }

        /// <summary>
        /// Fills a two-slot argument array in signature order: the int code first, then the string.
        /// Only the string's local reference needs deleting afterwards.
        /// </summary>
        [Register ("setNetworkError", "(ILjava/lang/String;)V", "GetSetNetworkError_ILjava_lang_String_Handler")]
        public virtual unsafe void SetNetworkError (int p0, string p1)
        {
            IntPtr native_p1 = JNIEnv.NewString (p1);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0);
                __args [1] = new JniArgumentValue (native_p1);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("setNetworkError.(ILjava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_p1);
            }
        }
    }
}
