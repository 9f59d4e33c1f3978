/*
 * Binds to .NET the Java message that carries one app event, holding a type, a timestamp and
 * click, log and network payloads, together with its builder. Properties on both the message and
 * the builder read and write the Java object's fields directly, by name and JNI type, through a
 * per-class _members table. The builder's chained methods instead call the Java setters, and Build
 * calls the Java build method to produce the message. A managed message is only ever made by
 * wrapping an existing Java handle. To get a new one, construct a Builder, either empty or from an
 * existing message, set values, then call Build. Static properties read the Java class's default
 * timestamp and type.
 */
using System;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Lorvetec.Mpulse.Core.Collection
{
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {

		public sealed partial class ClientBeaconRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {

			// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData']"
			[Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData", DoNotGenerateAcw=true)]
			public sealed class AppEventData : global::Com.Lorvetec.Thirdparty.Wire.Message {

				/// <summary>
				/// Ties AppEventData to its Java class. Every field accessor and the peer-type
				/// overrides below go through this table, so it must name the same class as the
				/// Register attribute above.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData", typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData));

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData']/field[@name='click_data']"
				[Register ("click_data")]
				public global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData ClickData {
					// Reads the Java field on every access, with no caching on the .NET side. The
					// local reference from the read goes to the wrapper through TransferLocalRef,
					// and a null field gives null.
					get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData> (_members.InstanceFields.GetObjectValue ("click_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;", this).Handle, JniHandleOwnership.TransferLocalRef); }
					set {
						// ToLocalJniHandle returns a new local reference for the value, or
						// IntPtr.Zero for null, which stores a Java null in the field.
						IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
						try {
							// Writes the Java field directly through JNI; no Java setter method is
							// called.
							_members.InstanceFields.SetValue ("click_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;", this, new JniObjectReference (local_value));
						} finally {
							// Once the field holds the object, this local reference is no longer
							// needed. It is deleted even if the write throws, so repeated sets do
							// not accumulate local references.
							JNIEnv.DeleteLocalRef (local_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData']/field[@name='DEFAULT_TIMESTAMP']"
				[Register ("DEFAULT_TIMESTAMP")]
				public static global::Java.Lang.Long DefaultTimestamp {
					// Read-only from .NET: the static DEFAULT_TIMESTAMP field is read anew on each
					// get, and there is no setter.
					get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (_members.StaticFields.GetObjectValue ("DEFAULT_TIMESTAMP.Ljava/lang/Long;").Handle, JniHandleOwnership.TransferLocalRef); }
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData']/field[@name='DEFAULT_TYPE']"
				[Register ("DEFAULT_TYPE")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventType DefaultType {
					// Reads the class's static DEFAULT_TYPE field on every access; as with
					// DefaultTimestamp, there is no setter.
					get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventType> (_members.StaticFields.GetObjectValue ("DEFAULT_TYPE.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventType;").Handle, JniHandleOwnership.TransferLocalRef); }
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData']/field[@name='log_data']"
				[Register ("log_data")]
				public global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventLogData LogData {
					// Same read pattern as ClickData. These accessors do not look at the other
					// payload fields, so setting one payload leaves the others unchanged.
					get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventLogData> (_members.InstanceFields.GetObjectValue ("log_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogData;", this).Handle, JniHandleOwnership.TransferLocalRef); }
					set {
						// Same ownership rule as the ClickData setter: the local reference lives
						// only for the duration of the write.
						IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue ("log_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogData;", this, new JniObjectReference (local_value));
						} finally {
							JNIEnv.DeleteLocalRef (local_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData']/field[@name='network_data']"
				[Register ("network_data")]
				public global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventNetworkData NetworkData {
					// Network payload field, read like ClickData; null comes back when the Java
					// field is null.
					get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventNetworkData> (_members.InstanceFields.GetObjectValue ("network_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventNetworkData;", this).Handle, JniHandleOwnership.TransferLocalRef); }
					set {
						// A null value clears the Java field; otherwise a temporary local
						// reference is passed and freed straight after the write.
						IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue ("network_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventNetworkData;", this, new JniObjectReference (local_value));
						} finally {
							JNIEnv.DeleteLocalRef (local_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData']/field[@name='timestamp']"
				[Register ("timestamp")]
				public global::Java.Lang.Long Timestamp {
					// The field is a boxed java.lang.Long, so an unset field comes back as null
					// rather than zero.
					get { return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("timestamp.Ljava/lang/Long;", this).Handle, JniHandleOwnership.TransferLocalRef); }
					set {
						// A non-null value is passed as an object reference, not a primitive,
						// which matches the field's Ljava/lang/Long; type in the key string.
						IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue ("timestamp.Ljava/lang/Long;", this, new JniObjectReference (local_value));
						} finally {
							JNIEnv.DeleteLocalRef (local_value);
						}
					}
				}

				// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData']/field[@name='type']"
				[Register ("type")]
				public global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventType Type {
					// The event type is an object reference to an AppEventType, read and written
					// the same way as the payload fields.
					get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventType> (_members.InstanceFields.GetObjectValue ("type.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventType;", this).Handle, JniHandleOwnership.TransferLocalRef); }
					set {
						// Writing null stores a Java null for the type; the temporary reference is
						// released in finally.
						IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue ("type.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventType;", this, new JniObjectReference (local_value));
						} finally {
							JNIEnv.DeleteLocalRef (local_value);
						}
					}
				}

				/// <summary>
				/// Raw JNI class handle for internal callers that need the Java class. It belongs
				/// to the peer table, so callers must not delete it.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}
				/// <summary>
				/// Makes the base Java.Lang.Object machinery use this class's member table rather
				/// than the base Message's.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}
				/// <summary>
				/// Together with ThresholdType, tells the Java.Lang.Object base which Java class
				/// and managed type this binding matches, so member calls resolve against
				/// AppEventData rather than Message.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}
				/// <summary>
				/// Managed type recorded in _members, which is AppEventData itself.
				/// </summary>
				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}

				/// <summary>
				/// Used when Java returns an existing AppEventData, for example from Build;
				/// transfer says whether the wrapper takes over the given reference. With no public
				/// constructor, new messages come only from a Builder.
				/// </summary>
				internal AppEventData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}
				// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']"
				[Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder", DoNotGenerateAcw=true)]
				public sealed class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {
					// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/field[@name='click_data']"
					[Register ("click_data")]
					public global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData ClickData {
						// Reads the builder's own click_data field, which is a separate field from
						// the one of the same name on any message built from it.
						get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData> (_members.InstanceFields.GetObjectValue ("click_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;", this).Handle, JniHandleOwnership.TransferLocalRef); }
						set {
							// Same pattern as the message's setters: a temporary local reference,
							// a direct field write, then deletion in finally.
							IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
							try {
								_members.InstanceFields.SetValue ("click_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;", this, new JniObjectReference (local_value));
							} finally {
								JNIEnv.DeleteLocalRef (local_value);
							}
						}
					}

					// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/field[@name='log_data']"
					[Register ("log_data")]
					public global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventLogData LogData {
						// Builder's log_data field, read directly from the Java builder object.
						get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventLogData> (_members.InstanceFields.GetObjectValue ("log_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogData;", this).Handle, JniHandleOwnership.TransferLocalRef); }
						set {
							// Setting null stores a Java null in the builder's field; the local
							// reference is freed after the write.
							IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
							try {
								_members.InstanceFields.SetValue ("log_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogData;", this, new JniObjectReference (local_value));
							} finally {
								JNIEnv.DeleteLocalRef (local_value);
							}
						}
					}

					// Metadata.xml XPath field reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/field[@name='network_data']"
					[Register ("network_data")]
					public global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventNetworkData NetworkData {
						// Only the three payloads have field properties on the builder. Timestamp
						// and type can be set only through the Timestamp and Type methods below.
						get { return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventNetworkData> (_members.InstanceFields.GetObjectValue ("network_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventNetworkData;", this).Handle, JniHandleOwnership.TransferLocalRef); }
						set {
							// Same temporary-reference handling as the other builder field
							// setters.
							IntPtr local_value = JNIEnv.ToLocalJniHandle (value);
							try {
								_members.InstanceFields.SetValue ("network_data.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventNetworkData;", this, new JniObjectReference (local_value));
							} finally {
								JNIEnv.DeleteLocalRef (local_value);
							}
						}
					}

					/// <summary>
					/// Raw JNI handle of the builder's Java class, owned by the peer table and not
					/// to be deleted by callers.
					/// </summary>
					internal static IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}
					/// <summary>
					/// Points the base machinery at the builder's member table.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					public override global::Java.Interop.JniPeerMembers JniPeerMembers {
						get { return _members; }
					}
					/// <summary>
					/// Identifies the builder's Java class, so calls resolve against it rather than
					/// the base Message.Builder class.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					protected override IntPtr ThresholdClass {
						get { return _members.JniPeerType.PeerReference.Handle; }
					}
					/// <summary>
					/// Managed type recorded in the builder's table, which is Builder itself.
					/// </summary>
					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					protected override global::System.Type ThresholdType {
						get { return _members.ManagedPeerType; }
					}

					/// <summary>
					/// Wraps an existing Java builder handle, for example the one a chained method
					/// returns.
					/// </summary>
					internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
					{
					}
					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/constructor[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder' and count(parameter)=0]"
					[Register (".ctor", "()V", "")]
					public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// If a Java object is already attached to this wrapper, for instance
						// because Java created the builder and activated the managed peer, no
						// second Java instance is made.
						if (Handle != IntPtr.Zero)
							return;

						try {
							// StartCreateInstance creates the Java builder through its no-argument
							// constructor and returns a local reference. SetHandle takes ownership
							// of it, and FinishCreateInstance must come after, because it uses
							// this wrapper's handle.
							JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("()V", ((object) this).GetType (), null);
							SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
							_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
						} finally {
						}
					}

					// Metadata.xml XPath constructor reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/constructor[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder' and count(parameter)=1 and parameter[1][@type='ClientBeaconBatch.ClientBeaconRecord.AppEventData']]"
					[Register (".ctor", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData;)V", "")]
					public unsafe Builder (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Same early exit as the empty constructor when a handle is already
						// attached.
						if (Handle != IntPtr.Zero)
							return;

						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// Only the handle of the source message is passed; a null message is
							// sent as a Java null.
							__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : p0.Handle);
							// Same create, attach and finish sequence as the empty constructor,
							// but with the signature that selects the Java constructor taking an
							// AppEventData.
							JniObjectReference o = _members.InstanceMethods.StartCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData;)V", ((object) this).GetType (), __args);
							SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
							_members.InstanceMethods.FinishCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData;)V", this, __args);
						} finally {
							// Keeps the source message wrapper alive until Java has finished the
							// constructor call.
							GC.KeepAlive (p0);
						}
					}

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/method[@name='build' and count(parameter)=0]"
					[Register ("build", "()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData;", "")]
					public override unsafe global::Java.Lang.Object Build ()
					{
						// Returns the built message typed as Java.Lang.Object to match the
						// overridden base method. According to its JNI signature, the Java method
						// returns an AppEventData, so callers cast the result.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					}

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/method[@name='click_data' and count(parameter)=1 and parameter[1][@type='ClientBeaconBatch.ClientBeaconRecord.AppEventClickData']]"
					[Register ("click_data", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder Click_data (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData p0)
					{
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// Calls the Java click_data method rather than writing the ClickData
							// field, and returns the builder so calls chain, e.g. new
							// Builder().Type(t).Timestamp(ts).Click_data(c).Build().
							__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : p0.Handle);
							global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder __result = Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("click_data.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
							return __result;
						} finally {
							// Keeps the payload wrapper reachable until the Java call has
							// returned.
							GC.KeepAlive (p0);
						}
					}

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/method[@name='log_data' and count(parameter)=1 and parameter[1][@type='ClientBeaconBatch.ClientBeaconRecord.AppEventLogData']]"
					[Register ("log_data", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder Log_data (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventLogData p0)
					{
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// Log payload is passed by handle; null becomes IntPtr.Zero.
							__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : p0.Handle);
							global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder __result = Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("log_data.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventLogData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
							return __result;
						} finally {
							// Holds the log payload wrapper alive through the Java call.
							GC.KeepAlive (p0);
						}
					}

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/method[@name='network_data' and count(parameter)=1 and parameter[1][@type='ClientBeaconBatch.ClientBeaconRecord.AppEventNetworkData']]"
					[Register ("network_data", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventNetworkData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder Network_data (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventNetworkData p0)
					{
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// Network payload passed the same way as the click and log payloads.
							__args [0] = new JniArgumentValue (((object) p0) == null ? IntPtr.Zero : p0.Handle);
							global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder __result = Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("network_data.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventNetworkData;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
							return __result;
						} finally {
							// Holds the network payload wrapper alive through the Java call.
							GC.KeepAlive (p0);
						}
					}

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/method[@name='timestamp' and count(parameter)=1 and parameter[1][@type='java.lang.Long']]"
					[Register ("timestamp", "(Ljava/lang/Long;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder Timestamp (global::Java.Lang.Long p0)
					{
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// Takes a boxed Java.Lang.Long, so a .NET long must be wrapped in one
							// first; null passes a Java null.
							__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder __result = Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("timestamp.(Ljava/lang/Long;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
							return __result;
						} finally {
							// Keeps the Long wrapper alive until Java has read it.
							GC.KeepAlive (p0);
						}
					}

					// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.mpulse.core.collection']/class[@name='ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder']/method[@name='type' and count(parameter)=1 and parameter[1][@type='ClientBeaconBatch.ClientBeaconRecord.AppEventType']]"
					[Register ("type", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventType;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder Type (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventType p0)
					{
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// The AppEventType wrapper's handle is passed as the single argument;
							// null maps to IntPtr.Zero.
							__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0) == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder __result = Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod ("type.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventType;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
							return __result;
						} finally {
							// Keeps the type wrapper alive across the call.
							GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Ties Builder to the nested Java builder class. It is declared after the
					/// members that use it, but static field initializers run before any member can
					/// touch it.
					/// </summary>
					static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventData$Builder", typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventData.Builder));
				}
			}
		}
	}
}
