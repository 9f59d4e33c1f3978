/*
 * Exposes the constants of a Java enum nested in the settings class to C#, reaching them through
 * JNI by name and signature strings. Every member goes through the shared _members table, which
 * resolves the Java class once. The two property getters read their static fields on each access.
 * ValueOf turns a C# string into a Java string and the result back into a wrapper. Values converts
 * the Java array into a managed one.
 */
using Android.Runtime;
using Java.Interop;
using System;
using System.ComponentModel;
using System.Diagnostics;

namespace Com.Lorvetec.Mpulse.Core.Config
{
    public partial class MPulseSettings
    {
        /// <summary>
        /// Binds to an existing Java enum; DoNotGenerateAcw means no Java wrapper class is produced
        /// for this type, because the Java class it maps to already exists.
        /// </summary>
        [global::Android.Runtime.Register("com/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior", DoNotGenerateAcw = true)]
        public sealed class ActionCollectionBehavior : Java.Lang.Enum
        {
            /// <summary>
            /// Resolves the Java enum class once per type; the field and method strings below take
            /// the form name.signature, for example TIMEOUT followed by the enum's own type
            /// descriptor.
            /// </summary>
            static readonly JniPeerMembers _members = new XAPeerMembers("com/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior", typeof(ActionCollectionBehavior));
            [Register("TIMEOUT")]
            public static ActionCollectionBehavior Timeout {
                get {
                    // Reads the Java static field on every access rather than caching it;
                    // TransferLocalRef hands the returned local reference to the wrapper so it is
                    // freed once the wrapper exists.
                    return Java.Lang.Object.GetObject<ActionCollectionBehavior>(_members.StaticFields.GetObjectValue("TIMEOUT.Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                }
            }
            [Register("WAIT")]
            public static ActionCollectionBehavior Wait {
                get {
                    return Java.Lang.Object.GetObject<ActionCollectionBehavior>(_members.StaticFields.GetObjectValue("WAIT.Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;").Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
                }
            }
            internal new static IntPtr class_ref {
                get {
                    return _members.JniPeerType.PeerReference.Handle;
                }
            }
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
            /// Used by the runtime to wrap a Java constant that already exists; C# code has no
            /// public way to create new constants.
            /// </summary>
            internal ActionCollectionBehavior(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }
            [Register("valueOf", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;", "")]
            public static unsafe ActionCollectionBehavior ValueOf(string p0)
            {
                // Java's Enum.valueOf matches the exact constant name, so "WAIT" succeeds while
                // "wait" fails with an IllegalArgumentException raised from Java; the temporary
                // Java string is deleted in finally either way.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;", __args);
                    return Java.Lang.Object.GetObject<ActionCollectionBehavior>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
            [Register("values", "()[Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;", "")]
            public static unsafe ActionCollectionBehavior[] Values()
            {
                const string __id = "values.()[Lcom/lorvetec/mpulse/core/config/MPulseSettings$ActionCollectionBehavior;";
                // values() takes no arguments, hence null for the argument block; GetArray turns
                // the returned Java array into a managed ActionCollectionBehavior array and frees
                // the local reference.
                var __rm = _members.StaticMethods.InvokeObjectMethod(__id, null);
                return (ActionCollectionBehavior[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(ActionCollectionBehavior));
            }
        }
    }
}
