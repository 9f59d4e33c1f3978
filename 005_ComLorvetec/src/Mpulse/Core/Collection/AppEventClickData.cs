/*
 * Exposes to .NET the Java builder for click data nested in the beacon record classes, with four
 * chained setters: a name, a tag name and x and y coordinates. Each setter packs its one argument
 * into a one-slot JNI argument array on the stack. It then calls the Java method of the same name
 * through the shared _members table and wraps the builder that Java returns as a managed Builder.
 * String arguments are copied into new Java strings that are freed after the call, while Integer
 * arguments pass their existing handle and are kept alive until the call returns. Every setter
 * returns a builder, so calls can be chained.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Lorvetec.Mpulse.Core.Collection
{
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {

		public sealed partial class ClientBeaconRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventClickData']"
			public sealed partial class AppEventClickData : global::Com.Lorvetec.Thirdparty.Wire.Message {

				// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder']"
				public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder']/method[@name='name' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
					[Register ("name", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder Name (string p0)
					{
						// Copies the .NET string into a new Java string; the local reference this
						// method gets back belongs to it and is released in the finally block.
						IntPtr native_p0 = JNIEnv.NewString (p0);
						try {
							// One slot is enough because the Java method takes a single parameter.
							// stackalloc keeps the array off the managed heap, and it disappears
							// when the method returns.
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (native_p0);
							// Invokes the Java method by name and JNI signature. TransferLocalRef
							// hands the returned local reference to the managed wrapper, so this
							// method must not delete it itself.
							global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder __result = Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("name.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
							return __result;
						} finally {
							// Runs even when the Java call throws, so the string's local reference
							// is released on every path out of the method.
							JNIEnv.DeleteLocalRef (native_p0);
						}
					}

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder']/method[@name='tag_name' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
					[Register ("tag_name", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder Tag_name (string p0)
					{
						// Same ownership rule as Name: the new Java string belongs to this method
						// and is deleted in finally, whatever the call's outcome.
						IntPtr native_p0 = JNIEnv.NewString (p0);
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (native_p0);
							global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder __result = Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("tag_name.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
							return __result;
						} finally {
							JNIEnv.DeleteLocalRef (native_p0);
						}
					}

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder']/method[@name='x' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
					[Register ("x", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder X (global::Java.Lang.Integer p0)
					{
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// A null Integer becomes IntPtr.Zero and reaches Java as a null
							// reference. A non-null one passes its existing handle, so no new
							// reference is created and none has to be deleted afterward.
							__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder __result = Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("x.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
							return __result;
						} finally {
							// Keeps the managed Integer wrapper reachable until the Java call has
							// finished, so its handle cannot be released by a collection while
							// Java is still using it.
							GC.KeepAlive (p0);
						}
					}

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder']/method[@name='y' and count(parameter)=1 and parameter[1][@type='java.lang.Integer']]"
					[Register ("y", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder Y (global::Java.Lang.Integer p0)
					{
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// As in X, null maps to a Java null, and the finally block keeps the
							// wrapper alive for the duration of the call.
							__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder __result = Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("y.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
							return __result;
						} finally {
							GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Ties this managed Builder to the Java class named by the JNI path. Every
					/// setter above resolves its Java method by name and signature through this
					/// table.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder", typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder));
				}
			}
		}
	}
}
