/*
 * Exposes Java message classes to C# through JNI: the static default values of a beacon record,
 * chainable timer setters on a network-timers builder, and a timer-statistics message with its own
 * builder. Every member forwards to the Java object behind its managed peer. Properties read or
 * write Java fields, and methods invoke Java methods, resolved through each class's static
 * _members table keyed by the Java class name. A typical path fills a TimerData.Builder with its
 * chainable setters, calls Build, and hands the resulting TimerData to one of the
 * NetworkTimers.Builder timer setters.
 */
using Android.Runtime;
using Com.Lorvetec.Thirdparty.Okio;
using Com.Lorvetec.Thirdparty.Wire;
using Java.Interop;
using System;

namespace Com.Lorvetec.Mpulse.Core.Collection
{
    public sealed partial class ClientBeaconBatch : Com.Lorvetec.Thirdparty.Wire.Message
    {
        public sealed partial class ClientBeaconRecord : Com.Lorvetec.Thirdparty.Wire.Message
        {

            /// <summary>
            /// A C# constant, so its value is compiled into each caller and never read from the
            /// Java field; the Register attribute only ties the name to the Java static.
            /// </summary>
            [Register("DEFAULT_AB_TEST")]
            public const global::System.String DefaultAbTest = (string) "";

            /// <summary>
            /// Reads the Java static field on every access instead of caching it. The key passed to
            /// GetObjectValue joins the Java field name with its JNI type descriptor, and both must
            /// match the Java class exactly or the lookup fails at run time.
            /// </summary>
            [Register("DEFAULT_BEACON_TYPE")]
            public static BeaconType DefaultBeaconType {
                get  {
                    // GetObjectValue yields a JNI local reference; TransferLocalRef hands it to
                    // GetObject, which wraps it in the matching managed peer and takes over
                    // releasing the reference.
                    return Java.Lang.Object.GetObject<BeaconType> (_members.StaticFields.GetObjectValue ("DEFAULT_BEACON_TYPE.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$BeaconType;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Wraps the Java List held in the static field with JavaList, so callers reach it
            /// through the non-generic IList interface and element access goes through JNI.
            /// </summary>
            [Register("DEFAULT_CUSTOM_DIMENSIONS")]
            public static global::System.Collections.IList DefaultCustomDimensions {
                get  {
                    return global::Android.Runtime.JavaList.FromJniHandle (_members.StaticFields.GetObjectValue ("DEFAULT_CUSTOM_DIMENSIONS.Ljava/util/List;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Like DefaultAbTest, a compile-time constant that callers inline, so a different
            /// value on the Java side is not picked up here.
            /// </summary>
            [Register("DEFAULT_PAGE_GROUP")]
            public const global::System.String DefaultPageGroup = (string) "";

            /// <summary>
            /// Typed as a boxed Java Integer rather than int, so the field's object comes back as a
            /// Java.Lang.Integer peer and callers convert it themselves.
            /// </summary>
            [Register("DEFAULT_SESSION_LENGTH")]
            public static global::Java.Lang.Integer DefaultSessionLength {
                get  {
                    return Java.Lang.Object.GetObject<Java.Lang.Integer> (_members.StaticFields.GetObjectValue ("DEFAULT_SESSION_LENGTH.Ljava/lang/Integer;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            /// <summary>
            /// Same read path as DefaultSessionLength, but the descriptor names java.lang.Long; the
            /// descriptor must match the Java field's declared type or the lookup fails.
            /// </summary>
            [Register("DEFAULT_TIMESTAMP")]
            public static global::Java.Lang.Long DefaultTimestamp {
                get  {
                    return Java.Lang.Object.GetObject<Java.Lang.Long> (_members.StaticFields.GetObjectValue ("DEFAULT_TIMESTAMP.Ljava/lang/Long;").Handle, JniHandleOwnership.TransferLocalRef);
                }
            }
        }

        public sealed partial class ClientBeaconBatchRecord : Com.Lorvetec.Thirdparty.Wire.Message
        {
            public sealed partial class NetworkTimers : Com.Lorvetec.Thirdparty.Wire.Message
            {
                public sealed partial class Builder : Com.Lorvetec.Thirdparty.Wire.Message.Builder
                {

                    /// <summary>
                    /// Chainable setter: passes the TimerData to the Java tcp_timer method and
                    /// returns the builder that method returns, so further setters can be called on
                    /// the result. A null argument is sent as a null JNI reference (IntPtr.Zero).
                    /// </summary>
                    [Register("tcp_timer", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$NetworkTimers$Builder;", "")]
                    public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.NetworkTimers.Builder Tcp_timer (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData p0)
                    {
            // The key joins the Java method name with its full JNI signature; _members uses it to
            // find and cache the method ID, so it must match the Java declaration character for
            // character.
            const string __id = "tcp_timer.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$NetworkTimers$Builder;";
            try {
                // One-slot argument array on the stack holding the raw JNI handle of p0; the
                // stackalloc is why the method is marked unsafe.
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                // InvokeAbstractObjectMethod dispatches virtually on the Java object, and the
                // returned reference is then wrapped with TransferLocalRef so the wrapper owns it.
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.NetworkTimers.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                // Keeps p0's managed peer reachable until the Java call has returned; without it
                // the peer could be collected after its handle was read, leaving Java with a
                // reference that is no longer valid.
                GC.KeepAlive (p0);
            }
                    }


                    /// <summary>
                    /// Same shape as Tcp_timer but calls the Java time_to_first_byte_timer method;
                    /// chain further calls on the returned builder.
                    /// </summary>
                    [Register("time_to_first_byte_timer", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$NetworkTimers$Builder;", "")]
                    public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.NetworkTimers.Builder Time_to_first_byte_timer (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData p0)
                    {
            const string __id = "time_to_first_byte_timer.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$NetworkTimers$Builder;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.NetworkTimers.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
                    }


                    /// <summary>
                    /// Same shape as Tcp_timer but calls the Java time_to_last_byte_timer method,
                    /// with the same null handling and KeepAlive on the argument.
                    /// </summary>
                    [Register("time_to_last_byte_timer", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$NetworkTimers$Builder;", "")]
                    public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.NetworkTimers.Builder Time_to_last_byte_timer (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData p0)
                    {
            const string __id = "time_to_last_byte_timer.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$NetworkTimers$Builder;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.NetworkTimers.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
                    }
                    /// <summary>
                    /// Lookup table for NetworkTimers.Builder, built from the Java class name and
                    /// the managed type; it resolves and caches the method IDs used by the three
                    /// timer setters above.
                    /// </summary>
                    static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$NetworkTimers$Builder", typeof (ClientBeaconBatch.ClientBeaconBatchRecord.NetworkTimers.Builder));
                }
            }

            /// <summary>
            /// Managed peer for the Java TimerData message. DoNotGenerateAcw means no Java wrapper
            /// class is produced for it, because it stands for a Java class that already exists.
            /// </summary>
            [Register("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData", DoNotGenerateAcw=true)]
            public sealed class TimerData : Com.Lorvetec.Thirdparty.Wire.Message
            {
                /// <summary>
                /// Default histogram bytes, read fresh from the Java static field on each access
                /// and wrapped as an Okio ByteString peer.
                /// </summary>
                [Register("DEFAULT_HISTOGRAM")]
                public static global::Com.Lorvetec.Thirdparty.Okio.ByteString DefaultHistogram {
                    get  {
                        return Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Okio.ByteString> (_members.StaticFields.GetObjectValue ("DEFAULT_HISTOGRAM.Lcom/lorvetec/thirdparty/okio/ByteString;").Handle, JniHandleOwnership.TransferLocalRef);
                    }
                }

                /// <summary>
                /// DefaultMax, DefaultMin and DefaultTotal read Java Integer statics, while
                /// DefaultSum and DefaultSumSq read Java Long statics; each key's descriptor must
                /// match those types.
                /// </summary>
                [Register("DEFAULT_MAX")]
                public static global::Java.Lang.Integer DefaultMax {
                    get  {
                        return Java.Lang.Object.GetObject<Java.Lang.Integer> (_members.StaticFields.GetObjectValue ("DEFAULT_MAX.Ljava/lang/Integer;").Handle, JniHandleOwnership.TransferLocalRef);
                    }
                }

                [Register("DEFAULT_MIN")]
                public static global::Java.Lang.Integer DefaultMin {
                    get  {
                        return Java.Lang.Object.GetObject<Java.Lang.Integer> (_members.StaticFields.GetObjectValue ("DEFAULT_MIN.Ljava/lang/Integer;").Handle, JniHandleOwnership.TransferLocalRef);
                    }
                }

                /// <summary>
                /// Long rather than Integer, matching the java.lang.Long descriptor in the key;
                /// reading it through an Integer-typed key would fail the field lookup.
                /// </summary>
                [Register("DEFAULT_SUM")]
                public static global::Java.Lang.Long DefaultSum {
                    get  {
                        return Java.Lang.Object.GetObject<Java.Lang.Long> (_members.StaticFields.GetObjectValue ("DEFAULT_SUM.Ljava/lang/Long;").Handle, JniHandleOwnership.TransferLocalRef);
                    }
                }

                [Register("DEFAULT_SUM_SQ")]
                public static global::Java.Lang.Long DefaultSumSq {
                    get  {
                        return Java.Lang.Object.GetObject<Java.Lang.Long> (_members.StaticFields.GetObjectValue ("DEFAULT_SUM_SQ.Ljava/lang/Long;").Handle, JniHandleOwnership.TransferLocalRef);
                    }
                }

                [Register("DEFAULT_TOTAL")]
                public static global::Java.Lang.Integer DefaultTotal {
                    get  {
                        return Java.Lang.Object.GetObject<Java.Lang.Integer> (_members.StaticFields.GetObjectValue ("DEFAULT_TOTAL.Ljava/lang/Integer;").Handle, JniHandleOwnership.TransferLocalRef);
                    }
                }

                /// <summary>
                /// Reads and writes the histogram field of this Java TimerData directly, not
                /// through its builder. The getter wraps the returned local reference; the setter
                /// first converts the value into a local reference.
                /// </summary>
                [Register("histogram")]
                public global::Com.Lorvetec.Thirdparty.Okio.ByteString Histogram {
                    get {
                        return Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Okio.ByteString> (_members.InstanceFields.GetObjectValue ("histogram.Lcom/lorvetec/thirdparty/okio/ByteString;", this).Handle, JniHandleOwnership.TransferLocalRef);
                    }
                    set {
                        // ToLocalJniHandle produces a local reference owned by this method;
                        // SetValue stores it into the Java field, which then holds the object on
                        // its own.
                        IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                        try {
                            _members.InstanceFields.SetValue ("histogram.Lcom/lorvetec/thirdparty/okio/ByteString;", this, new JniObjectReference (native_value));
                        } finally {
                            // Deleted in finally even if SetValue throws, so repeated sets do not
                            // fill the JNI local reference table.
                            JNIEnv.DeleteLocalRef (native_value);
                        }
                    }
                }

                /// <summary>
                /// Boxed Integer field; getter and setter follow the Histogram pattern with the
                /// java.lang.Integer descriptor.
                /// </summary>
                [Register("max")]
                public global::Java.Lang.Integer Max {
                    get {
                        return Java.Lang.Object.GetObject<Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("max.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
                    }
                    set {
                        IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                        try {
                            _members.InstanceFields.SetValue ("max.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
                        } finally {
                            JNIEnv.DeleteLocalRef (native_value);
                        }
                    }
                }

                /// <summary>
                /// Same pattern as Max, bound to the Java min field.
                /// </summary>
                [Register("min")]
                public global::Java.Lang.Integer Min {
                    get {
                        return Java.Lang.Object.GetObject<Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("min.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
                    }
                    set {
                        IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                        try {
                            _members.InstanceFields.SetValue ("min.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
                        } finally {
                            JNIEnv.DeleteLocalRef (native_value);
                        }
                    }
                }

                /// <summary>
                /// Boxed Long field; the key uses the java.lang.Long descriptor, unlike the
                /// Integer-typed Max, Min and Total.
                /// </summary>
                [Register("sum")]
                public global::Java.Lang.Long Sum {
                    get {
                        return Java.Lang.Object.GetObject<Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("sum.Ljava/lang/Long;", this).Handle, JniHandleOwnership.TransferLocalRef);
                    }
                    set {
                        IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                        try {
                            _members.InstanceFields.SetValue ("sum.Ljava/lang/Long;", this, new JniObjectReference (native_value));
                        } finally {
                            JNIEnv.DeleteLocalRef (native_value);
                        }
                    }
                }

                /// <summary>
                /// The Java field is sum_sq; the C# name drops the underscore, but the key must
                /// keep it to match the Java field.
                /// </summary>
                [Register("sum_sq")]
                public global::Java.Lang.Long SumSq {
                    get {
                        return Java.Lang.Object.GetObject<Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("sum_sq.Ljava/lang/Long;", this).Handle, JniHandleOwnership.TransferLocalRef);
                    }
                    set {
                        IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                        try {
                            _members.InstanceFields.SetValue ("sum_sq.Ljava/lang/Long;", this, new JniObjectReference (native_value));
                        } finally {
                            JNIEnv.DeleteLocalRef (native_value);
                        }
                    }
                }

                /// <summary>
                /// Boxed Integer field bound to the Java total field, using the same get and set
                /// pattern as Max.
                /// </summary>
                [Register("total")]
                public global::Java.Lang.Integer Total {
                    get {
                        return Java.Lang.Object.GetObject<Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("total.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
                    }
                    set {
                        IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                        try {
                            _members.InstanceFields.SetValue ("total.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
                        } finally {
                            JNIEnv.DeleteLocalRef (native_value);
                        }
                    }
                }
                /// <summary>
                /// JNI handle of the Java TimerData class, held by _members; callers use it for
                /// class-level JNI calls and must not delete it.
                /// </summary>
                internal static IntPtr class_ref {
                    get {
                        return _members.JniPeerType.PeerReference.Handle;
                    }
                }

                [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
                public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                    get { return _members; }
                }

                [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
                protected override IntPtr ThresholdClass {
                    get { return _members.JniPeerType.PeerReference.Handle; }
                }

                [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
                [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
                protected override global::System.Type ThresholdType {
                    get { return _members.ManagedPeerType; }
                }

                /// <summary>
                /// Wraps an existing Java TimerData reference; transfer tells the wrapper whether
                /// it takes over releasing that reference. This is the class's only constructor, so
                /// managed code obtains instances from Java, for example through Builder.Build.
                /// </summary>
                internal TimerData(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

                /// <summary>
                /// Static table for TimerData keyed by the Java class name; every field access and
                /// class_ref above goes through it, so the name must match the Java class.
                /// </summary>
                static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData", typeof (ClientBeaconBatch.ClientBeaconBatchRecord.TimerData));

                /// <summary>
                /// Managed peer for the Java TimerData builder: fill it with the chainable setters
                /// or the SumSq property, then call Build to obtain the message.
                /// </summary>
                [Register("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder", DoNotGenerateAcw=true)]
                public sealed class Builder : Com.Lorvetec.Thirdparty.Wire.Message.Builder
                {
                    /// <summary>
                    /// Direct field access to the builder's sum_sq, welvalin to the fluent Sum_sq
                    /// method that sets the same Java field.
                    /// </summary>
                    [Register("sum_sq")]
                    public global::Java.Lang.Long SumSq {
                        get {
                            return Java.Lang.Object.GetObject<Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("sum_sq.Ljava/lang/Long;", this).Handle, JniHandleOwnership.TransferLocalRef);
                        }
                        // Unlike Sum_sq, this setter returns nothing and so cannot be chained; it
                        // uses the same create-then-delete handling of the local reference.
                        set {
                            IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
                            try {
                                _members.InstanceFields.SetValue ("sum_sq.Ljava/lang/Long;", this, new JniObjectReference (native_value));
                            } finally {
                                JNIEnv.DeleteLocalRef (native_value);
                            }
                        }
                    }
                    /// <summary>
                    /// JNI handle of the Java builder class, held by this builder's own _members
                    /// rather than TimerData's.
                    /// </summary>
                    internal static IntPtr class_ref {
                        get {
                            return _members.JniPeerType.PeerReference.Handle;
                        }
                    }

                    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
                    public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                        get { return _members; }
                    }

                    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
                    protected override IntPtr ThresholdClass {
                        get { return _members.JniPeerType.PeerReference.Handle; }
                    }

                    [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
                    [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
                    protected override global::System.Type ThresholdType {
                        get { return _members.ManagedPeerType; }
                    }

                    /// <summary>
                    /// Wraps an existing Java builder reference, for example one returned by a
                    /// chainable setter, without creating a new Java object.
                    /// </summary>
                    internal Builder(IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

                    /// <summary>
                    /// Creates a new, empty Java builder. The base call starts the peer without a
                    /// handle, which is then set below.
                    /// </summary>
                    [Register (".ctor", "()V", "")]
                    public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                    {
                        const string __id = "()V";
                        // A handle is already present when the runtime is activating this peer for
                        // an existing Java object, so it returns early and no second Java instance
                        // is created.
                        if (Handle != IntPtr.Zero)
                            return;

                        // The steps run in order: StartCreateInstance yields the new Java instance
                        // reference, SetHandle binds it to this peer and takes over the local
                        // reference, and FinishCreateInstance completes the constructor call. The
                        // handle must be bound before the finish step, which works on this peer.
                        var __ctor = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
                        SetHandle (__ctor.Handle, JniHandleOwnership.TransferLocalRef);
                        _members.InstanceMethods.FinishCreateInstance (__id, this, null);
                    }

                    /// <summary>
                    /// Creates a builder seeded from an existing TimerData by passing it to the
                    /// Java constructor; a null p0 is passed as a null reference.
                    /// </summary>
                    [Register (".ctor", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;)V", "")]
                    public unsafe Builder (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
                    {
                        const string __id = "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;)V";
                        if (Handle != IntPtr.Zero)
                            return;

                        try {
                            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                            __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                            var __ctor = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
                            SetHandle (__ctor.Handle, JniHandleOwnership.TransferLocalRef);
                            _members.InstanceMethods.FinishCreateInstance (__id, this, __args);
                        } finally {
                            // Keeps p0 reachable through both creation steps, because its handle
                            // is used by StartCreateInstance and again by FinishCreateInstance.
                            GC.KeepAlive (p0);
                        }
                    }

                    /// <summary>
                    /// Calls the Java build method to produce the finished TimerData. The result is
                    /// typed as Java.Lang.Object to match the base override, so callers needing
                    /// TimerData members must convert it.
                    /// </summary>
                    [Register("build", "()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;", "")]
                    public override unsafe global::Java.Lang.Object Build()
                    {
                        const string __id = "build.()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData;";

                        // The Java method takes no arguments, so null is passed in place of an
                        // argument array.
                        var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod(__id, this, null);
                        return Java.Lang.Object.GetObject<global::Java.Lang.Object>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                    }

                    /// <summary>
                    /// Chainable setter for the histogram bytes. Each setter returns the builder,
                    /// so calls can be strung together, for example new
                    /// Builder().Min(a).Max(b).Total(c).Build().
                    /// </summary>
                    [Register("histogram", "(Lcom/lorvetec/thirdparty/okio/ByteString;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;", "")]
                    public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder Histogram (global::Com.Lorvetec.Thirdparty.Okio.ByteString p0)
                    {
            const string __id = "histogram.(Lcom/lorvetec/thirdparty/okio/ByteString;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
                    }


                    /// <summary>
                    /// Takes a boxed Java Integer; a caller holding an int must wrap it in
                    /// Java.Lang.Integer first. A null value is sent as a null reference.
                    /// </summary>
                    [Register("max", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;", "")]
                    public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder Max (global::Java.Lang.Integer p0)
                    {
            const string __id = "max.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
                    }


                    /// <summary>
                    /// Same shape as Max, calling the Java min method with a java.lang.Integer
                    /// argument.
                    /// </summary>
                    [Register("min", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;", "")]
                    public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder Min (global::Java.Lang.Integer p0)
                    {
            const string __id = "min.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
                    }


                    /// <summary>
                    /// Takes a boxed Java Long, matching the Long-typed sum field rather than the
                    /// Integer ones.
                    /// </summary>
                    [Register("sum", "(Ljava/lang/Long;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;", "")]
                    public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder Sum (global::Java.Lang.Long p0)
                    {
            const string __id = "sum.(Ljava/lang/Long;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
                    }


                    /// <summary>
                    /// Chainable; the Java method name keeps the underscore, so this C# name keeps
                    /// it too, unlike the SumSq property.
                    /// </summary>
                    [Register("sum_sq", "(Ljava/lang/Long;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;", "")]
                    public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder Sum_sq (global::Java.Lang.Long p0)
                    {
            const string __id = "sum_sq.(Ljava/lang/Long;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
                    }


                    /// <summary>
                    /// Same shape as Max, calling the Java total method with a java.lang.Integer
                    /// argument.
                    /// </summary>
                    [Register("total", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;", "")]
                    public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder Total (global::Java.Lang.Integer p0)
                    {
            const string __id = "total.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder;";
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                GC.KeepAlive (p0);
            }
                    }
                    /// <summary>
                    /// Static table for the builder class, keyed by its Java name; it caches the
                    /// IDs for the constructors, Build, the chainable setters and the sum_sq field.
                    /// </summary>
                    static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord$TimerData$Builder", typeof (ClientBeaconBatch.ClientBeaconBatchRecord.TimerData.Builder));
                }
            }
        }
    }
}
