/*
 * Wraps the Java class com/lorvetec/android/sdk/net/AkaURLDefStreamHandler, a
 * java.net.URLStreamHandler subclass, so managed code can create it and call it through JNI.
 * Managed calls look up a Java method by a "name.signature" id in the shared static _members table
 * and invoke it virtually on the wrapped instance. Calls coming from Java enter through the static
 * n_ callbacks, whose delegates are handed out by the Get...Handler methods named in the Register
 * attributes. Each callback finds the managed peer for the Java this and forwards to the matching
 * managed member.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Android.Sdk.Net
{
    [global::Android.Runtime.Register("com/lorvetec/android/sdk/net/AkaURLDefStreamHandler", DoNotGenerateAcw = true)]
    public class AkaURLDefStreamHandler : global::Java.Net.URLStreamHandler
    {
        /// <summary>
        /// Raw handle of the Java class behind this type, read from _members, for other bound code
        /// in the assembly that needs the class reference.
        /// </summary>
        internal static IntPtr class_ref
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get
            {
                return _members;
            }
        }
        /// <summary>
        /// ThresholdClass and ThresholdType report this wrapper's own Java class and managed type
        /// from _members, not those of any subclass.
        /// </summary>
        protected override IntPtr ThresholdClass
        {
            get
            {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }
        protected override global::System.Type ThresholdType
        {
            get
            {
                return _members.ManagedPeerType;
            }
        }
        /// <summary>
        /// The runtime uses this to wrap a Java instance that already exists; transfer says whether
        /// this peer takes over the given reference.
        /// </summary>
        protected AkaURLDefStreamHandler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
        static readonly JniPeerMembers _members = new XAPeerMembers("com/lorvetec/android/sdk/net/AkaURLDefStreamHandler", typeof(AkaURLDefStreamHandler));
        /// <summary>
        /// Cached delegate for the Java-to-managed getIsSecure callback; it stays null until
        /// GetGetIsSecureHandler first runs.
        /// </summary>
        static Delegate cb_getIsSecure;
        public virtual unsafe global::Java.Lang.Boolean IsSecure
        {
            [Register("getIsSecure", "()Ljava/lang/Boolean;", "GetGetIsSecureHandler")]
            get
            {
                const string __id = "getIsSecure.()Ljava/lang/Boolean;";

                // Null arguments fit the empty parameter list in the signature. GetObject with
                // TransferLocalRef takes over the returned local reference, so no separate delete
                // is needed.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, null);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Boolean>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Builds the delegate on first request and returns that same instance afterwards.
        /// </summary>
        private static Delegate GetGetIsSecureHandler()
        {
            if (cb_getIsSecure == null)
                cb_getIsSecure = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr>)n_GetIsSecure);
            return cb_getIsSecure;
        }

        /// <summary>
        /// Entry from Java: this is looked up with DoNotTransfer because the JNI caller still owns
        /// it, and the result goes back as a new local reference for Java to use.
        /// </summary>
        private static IntPtr n_GetIsSecure(IntPtr jnienv, IntPtr native__this)
        {
            AkaURLDefStreamHandler __this = global::Java.Lang.Object.GetObject<AkaURLDefStreamHandler>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle(__this.IsSecure);
        }

        static Delegate cb_openConnection_Ljava_net_URL_;
#pragma warning disable 0169
        static Delegate GetOpenConnection_Ljava_net_URL_Handler()
        {
            if (cb_openConnection_Ljava_net_URL_ == null)
                cb_openConnection_Ljava_net_URL_ = JNINativeWrapper.CreateDelegate((Func<IntPtr, IntPtr, IntPtr, IntPtr>)n_OpenConnection_Ljava_net_URL_);
            return cb_openConnection_Ljava_net_URL_;
        }

        /// <summary>
        /// Same pattern as n_GetIsSecure; the URL argument, like this, stays owned by the Java
        /// caller.
        /// </summary>
        static IntPtr n_OpenConnection_Ljava_net_URL_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            AkaURLDefStreamHandler __this = global::Java.Lang.Object.GetObject<AkaURLDefStreamHandler>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            global::Java.Net.URL p0 = global::Java.Lang.Object.GetObject<global::Java.Net.URL>(native_p0, JniHandleOwnership.DoNotTransfer);
            IntPtr __ret = JNIEnv.ToLocalJniHandle(__this.OpenConnection(p0));
            return __ret;
        }
#pragma warning restore 0169

        [Register("openConnection", "(Ljava/net/URL;)Ljava/net/URLConnection;", "GetOpenConnection_Ljava_net_URL_Handler")]
        protected override unsafe global::Java.Net.URLConnection OpenConnection(global::Java.Net.URL p0)
        {
            const string __id = "openConnection.(Ljava/net/URL;)Ljava/net/URLConnection;";
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                // A null URL is sent as a zero handle, which Java receives as null.
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod(__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Java.Net.URLConnection>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
            }
        }

        [Register(".ctor", "(Ljava/lang/Boolean;)V", "")]
        public unsafe AkaURLDefStreamHandler(global::Java.Lang.Boolean p0) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A nonzero Handle means the Java object already exists and this peer is being
            // attached to it, so creating a second Java instance is skipped.
            if (Handle != IntPtr.Zero)
                return;

            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                // StartCreateInstance obtains the new Java object, and SetHandle binds its
                // reference to this peer before FinishCreateInstance completes the
                // (Ljava/lang/Boolean;)V call, so the peer is in place before construction
                // finishes.
                var __r = _members.InstanceMethods.StartCreateInstance("(Ljava/lang/Boolean;)V", GetType(), __args);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("(Ljava/lang/Boolean;)V", this, __args);
            }
            finally
            {
            }
        }
    }   
}
