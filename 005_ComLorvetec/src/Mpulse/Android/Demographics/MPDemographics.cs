/*
 * Exposes a Java demographics class to .NET: one read-write File property, seven read-only string
 * properties and two static calls. Each getter calls its Java method virtually through _members
 * and converts the returned reference into a .NET string or File wrapper. Each Java getter is also
 * registered with a handler, so when Java calls it on an instance whose .NET type overrides the
 * property, the n_ method answers from the .NET value. SetContext and SharedInstance call Java
 * static methods directly and have no callback path. No public constructor exists, so .NET code
 * obtains instances from SharedInstance or from objects Java hands over.
 */
using Android.App;
using Android.Content;
using Java.Lang;
using Java.IO;
using Java.Interop;
using Android.Runtime;
using System;

namespace Com.Lorvetec.Mpulse.Android.Demographics
{
    /// <summary>
    /// Binds the existing Java class of this name; with DoNotGenerateAcw=true no new Java wrapper
    /// class is produced.
    /// </summary>
    [Register ("com/lorvetec/mpulse/android/demographics/MPDemographics", DoNotGenerateAcw=true)]
    public class MPDemographics : global::Com.Lorvetec.Mpulse.Core.Demographics.MPDemographicsBase
    {
        /// <summary>
        /// Method table for this Java class. Both instance and static calls below look up their
        /// methods here by "name.signature" keys.
        /// </summary>
        static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/android/demographics/MPDemographics", typeof (MPDemographics));

        /// <summary>
        /// Cached callback delegates, one per registered Java getter plus one for
        /// setApplicationDirectory, each created on first request by its Get...Handler.
        /// </summary>
        static Delegate cb_getApplicationDirectory;
        static Delegate cb_setApplicationDirectory_Ljava_io_File_;
        static Delegate cb_getApplicationVersion;
        static Delegate cb_getCarrierName;
        static Delegate cb_getConnectionType;
        static Delegate cb_getDeviceManufacturer;
        static Delegate cb_getDeviceModel;
        static Delegate cb_getDeviceType;
        static Delegate cb_getOSVersion;

        /// <summary>
        /// JNI handle of the bound Java class, taken from the same source as ThresholdClass.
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

        /// <summary>
        /// Wraps an existing Java object. This is the only constructor, so every instance comes
        /// from Java, for example through SharedInstance or the n_ callbacks.
        /// </summary>
        protected MPDemographics (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

        /// <summary>
        /// Handler named by getApplicationDirectory's Register attribute; it creates the wrapped
        /// delegate once and returns the cached one after that.
        /// </summary>
        static Delegate GetGetApplicationDirectoryHandler ()
        {
            if (cb_getApplicationDirectory == null)
                cb_getApplicationDirectory = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetApplicationDirectory));
            return cb_getApplicationDirectory;
        }

        /// <summary>
        /// Returns a new local reference to the File's Java object, which becomes the Java method's
        /// result. A null File gives a zero handle.
        /// </summary>
        static IntPtr n_GetApplicationDirectory (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPDemographics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.ToLocalJniHandle (__this.ApplicationDirectory);
        }

        static Delegate GetSetApplicationDirectory_Ljava_io_File_Handler ()
        {
            if (cb_setApplicationDirectory_Ljava_io_File_ == null)
                cb_setApplicationDirectory_Ljava_io_File_ = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PPL_V (n_SetApplicationDirectory_Ljava_io_File_));
            return cb_setApplicationDirectory_Ljava_io_File_;
        }

        /// <summary>
        /// Both the this reference and the File argument are borrowed (DoNotTransfer), so the
        /// caller's references stay valid after the setter runs.
        /// </summary>
        static void n_SetApplicationDirectory_Ljava_io_File_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<MPDemographics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<global::Java.IO.File> (native_p0, JniHandleOwnership.DoNotTransfer);
            __this.ApplicationDirectory = p0;
        }

        /// <summary>
        /// The only property here with a setter; it is declared virtual rather than override,
        /// unlike the string properties below.
        /// </summary>
        public virtual unsafe global::Java.IO.File ApplicationDirectory {
            [Register ("getApplicationDirectory", "()Ljava/io/File;", "GetGetApplicationDirectoryHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getApplicationDirectory.()Ljava/io/File;", this, null);
                // TransferLocalRef lets the returned wrapper take over the local reference, so
                // nothing needs freeing here.
                return global::Java.Lang.Object.GetObject<global::Java.IO.File> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            [Register ("setApplicationDirectory", "(Ljava/io/File;)V", "GetSetApplicationDirectory_Ljava_io_File_Handler")]
            set {
                try {
                    JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                    // A null File is sent as a null JNI reference.
                    __args [0] = new JniArgumentValue ((value == null) ? IntPtr.Zero : ((global::Java.Lang.Object) value).Handle);
                    _members.InstanceMethods.InvokeVirtualVoidMethod ("setApplicationDirectory.(Ljava/io/File;)V", this, __args);
                } finally {
                    // Only the File's raw handle went into the argument array, so the wrapper is
                    // kept alive until the Java call returns.
                    GC.KeepAlive (value);
                }
            }
        }

        static Delegate GetGetApplicationVersionHandler ()
        {
            if (cb_getApplicationVersion == null)
                cb_getApplicationVersion = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetApplicationVersion));
            return cb_getApplicationVersion;
        }

        /// <summary>
        /// Converts the managed ApplicationVersion to a new Java string for a Java caller.
        /// </summary>
        static IntPtr n_GetApplicationVersion (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPDemographics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.ApplicationVersion);
        }

        /// <summary>
        /// Overrides the base class's property with a getter only; each call asks the Java object
        /// again, and no value is stored in .NET.
        /// </summary>
        public override unsafe string ApplicationVersion {
            [Register ("getApplicationVersion", "()Ljava/lang/String;", "GetGetApplicationVersionHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getApplicationVersion.()Ljava/lang/String;", this, null);
                // GetString copies the text and releases the returned local reference because of
                // TransferLocalRef.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetCarrierNameHandler ()
        {
            if (cb_getCarrierName == null)
                cb_getCarrierName = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetCarrierName));
            return cb_getCarrierName;
        }

        /// <summary>
        /// Answers getCarrierName from Java with the .NET CarrierName value, so a .NET override is
        /// what Java sees.
        /// </summary>
        static IntPtr n_GetCarrierName (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPDemographics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.CarrierName);
        }

        /// <summary>
        /// Read-only, like the other string properties, and fetched from Java on every access.
        /// </summary>
        public override unsafe string CarrierName {
            [Register ("getCarrierName", "()Ljava/lang/String;", "GetGetCarrierNameHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getCarrierName.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetConnectionTypeHandler ()
        {
            if (cb_getConnectionType == null)
                cb_getConnectionType = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetConnectionType));
            return cb_getConnectionType;
        }

        /// <summary>
        /// Converts the managed ConnectionType to a new Java string for the Java caller.
        /// </summary>
        static IntPtr n_GetConnectionType (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPDemographics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.ConnectionType);
        }

        /// <summary>
        /// The value is returned as whatever string the Java method gives; this binding does not
        /// check it.
        /// </summary>
        public override unsafe string ConnectionType {
            [Register ("getConnectionType", "()Ljava/lang/String;", "GetGetConnectionTypeHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getConnectionType.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetDeviceManufacturerHandler ()
        {
            if (cb_getDeviceManufacturer == null)
                cb_getDeviceManufacturer = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetDeviceManufacturer));
            return cb_getDeviceManufacturer;
        }

        /// <summary>
        /// Answers getDeviceManufacturer from Java with the value of the .NET DeviceManufacturer
        /// property.
        /// </summary>
        static IntPtr n_GetDeviceManufacturer (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPDemographics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.DeviceManufacturer);
        }

        public override unsafe string DeviceManufacturer {
            [Register ("getDeviceManufacturer", "()Ljava/lang/String;", "GetGetDeviceManufacturerHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDeviceManufacturer.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetDeviceModelHandler ()
        {
            if (cb_getDeviceModel == null)
                cb_getDeviceModel = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetDeviceModel));
            return cb_getDeviceModel;
        }

        /// <summary>
        /// Answers getDeviceModel from Java using the managed DeviceModel property.
        /// </summary>
        static IntPtr n_GetDeviceModel (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPDemographics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.DeviceModel);
        }

        public override unsafe string DeviceModel {
            [Register ("getDeviceModel", "()Ljava/lang/String;", "GetGetDeviceModelHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDeviceModel.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetDeviceTypeHandler ()
        {
            if (cb_getDeviceType == null)
                cb_getDeviceType = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetDeviceType));
            return cb_getDeviceType;
        }

        /// <summary>
        /// Returns the .NET DeviceType as a new Java string; a Java caller receives whatever a .NET
        /// override produces.
        /// </summary>
        static IntPtr n_GetDeviceType (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPDemographics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.DeviceType);
        }

        /// <summary>
        /// DeviceType is a string here, so any set of values it takes is defined by the Java
        /// method.
        /// </summary>
        public override unsafe string DeviceType {
            [Register ("getDeviceType", "()Ljava/lang/String;", "GetGetDeviceTypeHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getDeviceType.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        static Delegate GetGetOSVersionHandler ()
        {
            if (cb_getOSVersion == null)
                cb_getOSVersion = JNINativeWrapper.CreateDelegate ((Delegate) new _JniMarshal_PP_L (n_GetOSVersion));
            return cb_getOSVersion;
        }

        /// <summary>
        /// Answers getOSVersion from Java with the managed OSVersion value.
        /// </summary>
        static IntPtr n_GetOSVersion (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<MPDemographics> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.OSVersion);
        }

        /// <summary>
        /// Last of the read-only string overrides; each access makes a JNI call and copies the
        /// returned string.
        /// </summary>
        public override unsafe string OSVersion {
            [Register ("getOSVersion", "()Ljava/lang/String;", "GetGetOSVersionHandler")]
            get {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getOSVersion.()Ljava/lang/String;", this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Calls the Java static setContext on this class. The keyword new hides the base class's
        /// static of the same name, so calls made through MPDemographics reach this Java class's
        /// method. The empty handler name means Java cannot redirect this static into .NET.
        /// </summary>
        [Register ("setContext", "(Landroid/content/Context;)V", "")]
        public new static unsafe void SetContext(global::Android.Content.Context context)
        {
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                // A null context is passed as a null JNI reference, and GC.KeepAlive keeps the
                // Context wrapper alive until the static call returns.
                __args [0] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                _members.StaticMethods.InvokeVoidMethod ("setContext.(Landroid/content/Context;)V", __args);
            } finally {
                GC.KeepAlive (context);
            }
        }

        /// <summary>
        /// Calls the Java static sharedInstance. The declared return type is the base class, so
        /// callers that need members present only on MPDemographics must cast the result.
        /// </summary>
        [Register ("sharedInstance", "()Lcom/lorvetec/mpulse/core/demographics/MPDemographicsBase;", "")]
        public new static unsafe Com.Lorvetec.Mpulse.Core.Demographics.MPDemographicsBase SharedInstance()
        {
            var __rm = _members.StaticMethods.InvokeObjectMethod ("sharedInstance.()Lcom/lorvetec/mpulse/core/demographics/MPDemographicsBase;", null);
            // GetObject takes over the returned local reference and returns a .NET wrapper for
            // that Java object, typed as MPDemographicsBase.
            return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Demographics.MPDemographicsBase> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }
    }
}
