/*
 * Adds two chainable setters to the nested error-frame Builder, each passing one value to the
 * matching Java builder method over JNI and wrapping the Java builder that comes back. LineNumber
 * passes the handle of an existing Java Integer peer. Source first copies the .NET string into a
 * new Java string, which it owns and frees.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	public sealed partial class ClientBeaconBatch {
		public sealed partial class ClientBeaconRecord {
			public sealed partial class AppErrorFrameData {
				public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {
					[global::Android.Runtime.Register ("lineNumber", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder? LineNumber (global::Java.Lang.Integer? p0)
					{
						// The key is the Java method name, a dot, then its JNI signature. _members
						// uses it to find and cache the method, so it must match the Register
						// attribute above.
						const string __id = "lineNumber.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;";
						try {
							var __args = stackalloc JniArgumentValue [1];
							// A null p0 is sent as a null Java reference; no number is put in its
							// place.
							__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
							// TransferLocalRef lets GetObject take the returned local reference,
							// wrap it as a managed Builder and release it.
							return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// The stack buffer holds only p0's raw handle. KeepAlive stops the
							// garbage collector from finalizing p0, and so releasing that handle,
							// before the Java call returns.
							GC.KeepAlive (p0);
						}
					}

					[global::Android.Runtime.Register ("source", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder? Source (string? p0)
					{
						const string __id = "source.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorFrameData$Builder;";
						var p0_ = JNIEnv.NewString (p0);
						try {
							var __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (p0_);
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
							return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorFrameData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// The Java string is freed in finally, so its local reference is
							// released even when the Java method throws.
							JNIEnv.DeleteLocalRef (p0_);
						}
					}

				}
			}

		}
	}
}
