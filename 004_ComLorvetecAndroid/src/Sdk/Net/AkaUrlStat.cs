/*
 * Wraps the Java class com/lorvetec/android/sdk/net/AkaUrlStat and exposes its instance fields as
 * read-write properties. Each accessor reaches its field through the static _members table. It
 * uses an id made of the field name, a dot and the JNI type descriptor. As a result, every access
 * reads or writes the live Java object and nothing is cached on the managed side. Object-typed
 * setters create a temporary local reference for the value and delete it afterwards, while
 * primitive fields pass their values directly. Instances come either from the parameterless
 * constructor, which creates a new Java object, or from the runtime wrapping an existing one.
 */
using System;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Android.Sdk.Net
{
    [global::Android.Runtime.Register("com/lorvetec/android/sdk/net/AkaUrlStat", DoNotGenerateAcw = true)]
    public class AkaUrlStat : global::Java.Lang.Object
    {
        [Register("mConnection")]
        public global::Java.Net.HttpURLConnection MConnection
        {
            get
            {
                // GetObjectValue yields a local reference, and GetObject with TransferLocalRef
                // takes it over, so each read returns a wrapper without leaving that reference
                // behind.
                var __v = _members.InstanceFields.GetObjectValue("mConnection.Ljava/net/HttpURLConnection;", this);
                return global::Java.Lang.Object.GetObject<global::Java.Net.HttpURLConnection>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // The local reference made for the value is only needed during SetValue. The
                // finally block deletes it even if SetValue throws, while the Java field keeps its
                // own reference to the object.
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("mConnection.Ljava/net/HttpURLConnection;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [Register("mContentSize")]
        public long MContentSize
        {
            get
            {
                // In the id "mContentSize.J", J is the JNI descriptor for a 64-bit long, which is
                // why the Int64 accessor and a long property are used.
                long __v = _members.InstanceFields.GetInt64Value("mContentSize.J", this);
                return __v;
            }
            set
            {
                _members.InstanceFields.SetValue("mContentSize.J", this, value);
            }
        }

        [Register("mDuration")]
        public int MDuration
        {
            get
            {
                int __v = _members.InstanceFields.GetInt32Value("mDuration.I", this);
                return __v;
            }
            set
            {
                _members.InstanceFields.SetValue("mDuration.I", this, value);
            }
        }

        [Register("mException")]
        public global::Java.Lang.Exception MException
        {
            get
            {
                var __v = _members.InstanceFields.GetObjectValue("mException.Ljava/lang/Exception;", this);
                return global::Java.Lang.Object.GetObject<global::Java.Lang.Exception>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // Same pattern as MConnection: a temporary local reference, the field write, then
                // a delete in finally.
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("mException.Ljava/lang/Exception;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [Register("mReasonPhrase")]
        public string MReasonPhrase
        {
            get
            {
                var __v = _members.InstanceFields.GetObjectValue("mReasonPhrase.Ljava/lang/String;", this);
                // Strings come back through JNIEnv.GetString rather than GetObject, which converts
                // the Java string into a managed string and releases the local reference.
                return JNIEnv.GetString(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                // NewString builds a Java string from the managed value; its local reference is
                // deleted in finally once the field holds the string.
                var native_value = JNIEnv.NewString(value);
                try
                {
                    _members.InstanceFields.SetValue("mReasonPhrase.Ljava/lang/String;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [Register("mResponseCode")]
        public int MResponseCode
        {
            get
            {
                int __v = _members.InstanceFields.GetInt32Value("mResponseCode.I", this);
                return __v;
            }
            set
            {
                _members.InstanceFields.SetValue("mResponseCode.I", this, value);
            }
        }

        [Register("mStartTime")]
        public long MStartTime
        {
            get
            {
                long __v = _members.InstanceFields.GetInt64Value("mStartTime.J", this);
                return __v;
            }
            set
            {
                _members.InstanceFields.SetValue("mStartTime.J", this, value);
            }
        }

        [Register("mTimeStamp")]
        public global::Java.Util.Date MTimeStamp
        {
            get
            {
                // The field is returned as a Java.Util.Date wrapper, not a managed DateTime.
                var __v = _members.InstanceFields.GetObjectValue("mTimeStamp.Ljava/util/Date;", this);
                return global::Java.Lang.Object.GetObject<global::Java.Util.Date>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("mTimeStamp.Ljava/util/Date;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        [Register("mTtfb")]
        public int MTtfb
        {
            get
            {
                int __v = _members.InstanceFields.GetInt32Value("mTtfb.I", this);
                return __v;
            }
            set
            {
                _members.InstanceFields.SetValue("mTtfb.I", this, value);
            }
        }

        [Register("mUrl")]
        public global::Java.Net.URL MUrl
        {
            get
            {
                var __v = _members.InstanceFields.GetObjectValue("mUrl.Ljava/net/URL;", this);
                // Like the other object getters, this takes over the local reference from
                // GetObjectValue when it wraps the result.
                return global::Java.Lang.Object.GetObject<global::Java.Net.URL>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
            set
            {
                IntPtr native_value = JNIEnv.ToLocalJniHandle(value);
                try
                {
                    _members.InstanceFields.SetValue("mUrl.Ljava/net/URL;", this, new JniObjectReference(native_value));
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_value);
                }
            }
        }

        /// <summary>
        /// Raw handle of the Java class, taken from _members.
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
        /// ThresholdClass and ThresholdType report this wrapper's own Java class and managed type,
        /// taken from _members.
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
        /// The runtime uses this to wrap an existing Java AkaUrlStat; transfer states who owns the
        /// passed reference.
        /// </summary>
        protected AkaUrlStat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Shared by every field accessor and the constructor, and built once for the Java class
        /// and this managed type.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers("com/lorvetec/android/sdk/net/AkaUrlStat", typeof(AkaUrlStat));
        [Register(".ctor", "()V", "")]
        public unsafe AkaUrlStat() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A set Handle means the peer is attached to an existing Java object, so no new one is
            // made.
            if (Handle != IntPtr.Zero)
                return;

            try
            {

                // The ()V signature takes no arguments, so null is passed. The handle is bound to
                // this peer between the start and finish calls so the peer exists before the Java
                // constructor completes.
                var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }
            finally
            {
            }
        }
    }    
}
