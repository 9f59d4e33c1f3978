/*
 * Wraps a Java enum with six constants, VIA_APP through VIA_TIMEOUT, that implements the Wire
 * IProtoEnum interface and follows the same layout as AppErrorSourceType. Static properties read
 * each constant from the Java class, ValueOf and Values call the Java enum's static methods, and
 * Value asks a constant for its int. Instances are built only through the internal handle
 * constructor. The static _members table holds the JNI class and member IDs that every member
 * shares.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	public sealed partial class ClientBeaconBatch {
		public sealed partial class ClientBeaconRecord {
			/// <summary>
			/// Register ties this managed type to the Java class name given here. The runtime uses
			/// that name to choose this type when it wraps a Java object of that class.
			/// </summary>
			[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType", DoNotGenerateAcw=true)]
			public sealed class AppErrorViaType : global::Java.Lang.Enum, global::Com.Lorvetec.Thirdparty.Wire.IProtoEnum {
				/// <summary>
				/// This is the same class handle that ThresholdClass returns; it belongs to
				/// _members and callers must not free it.
				/// </summary>
				internal static IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get {
						return _members;
					}
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override IntPtr ThresholdClass {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override global::System.Type ThresholdType {
					get {
						return _members.ManagedPeerType;
					}
				}

				internal AppErrorViaType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// Because it is static and readonly, the JNI lookups it caches are shared by every
				/// instance and every static member of this type.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType", typeof (AppErrorViaType));

				public unsafe int Value {
					[global::Android.Runtime.Register ("getValue", "()I", "")]
					get {
						const string __id = "getValue.()I";
						// The argument pointer is null because getValue takes no parameters; the
						// call dispatches virtually on the Java object.
						var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
						return __rm;
					}
				}

				[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;", "")]
				public static unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType? ValueOf (string? p0)
				{
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;";
					// The name is copied into a new Java string local reference, which finally
					// frees after the lookup whether or not valueOf throws.
					var p0_ = JNIEnv.NewString (p0);
					try {
						var __args = stackalloc JniArgumentValue [1];
						__args [0] = new JniArgumentValue (p0_);
						var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
						// A matching constant comes back as a local reference that GetObject
						// adopts and releases once it has wrapped it.
						return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
						JNIEnv.DeleteLocalRef (p0_);
					}
				}

				[global::Android.Runtime.Register ("values", "()[Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;", "")]
				public static unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType[] Values ()
				{
					const string __id = "values.()[Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;";
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					// The element type passed to GetArray decides which managed peer type is built
					// for each Java element.
					return (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType));
				}

				[global::Android.Runtime.Register ("VIA_APP")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType ViaApp {
					get {
						const string __id = "VIA_APP.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;";
						// Each read is a fresh JNI static-field fetch plus a peer lookup, so code
						// that uses a constant many times in a loop can keep it in a local.
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				[global::Android.Runtime.Register ("VIA_CONSOLE")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType ViaConsole {
					get {
						const string __id = "VIA_CONSOLE.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;";
						// The descriptor after the dot is the enum's own class, which matches the
						// field's declared type on the Java side.
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				[global::Android.Runtime.Register ("VIA_EVENTHANDLER")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType ViaEventhandler {
					get {
						const string __id = "VIA_EVENTHANDLER.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;";
						// The property keeps the Java spelling as ViaEventhandler. What must match
						// the Java field is the __id string, not the property name.
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				[global::Android.Runtime.Register ("VIA_GLOBAL_EXCEPTION_HANDLER")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType ViaGlobalExceptionHandler {
					get {
						const string __id = "VIA_GLOBAL_EXCEPTION_HANDLER.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;";
						// The managed name drops the underscores of VIA_GLOBAL_EXCEPTION_HANDLER;
						// the exact Java field name is kept in __id.
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				[global::Android.Runtime.Register ("VIA_NETWORK")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType ViaNetwork {
					get {
						const string __id = "VIA_NETWORK.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;";
						// Same read pattern as the other constants, against VIA_NETWORK.
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				[global::Android.Runtime.Register ("VIA_TIMEOUT")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType ViaTimeout {
					get {
						const string __id = "VIA_TIMEOUT.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorViaType;";
						// VIA_TIMEOUT is fetched the same way; each access returns a peer for the
						// Java constant, not a cached managed value.
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorViaType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}
			}

		}
	}
}
