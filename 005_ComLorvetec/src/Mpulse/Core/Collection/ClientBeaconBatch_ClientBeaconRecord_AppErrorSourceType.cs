/*
 * Wraps a Java enum with two constants, SourceApp and SourceBoomerang, that also implements the
 * Wire IProtoEnum interface. Every member is a thin JNI call. The constants and Values are read
 * from the Java class on each access, ValueOf looks a constant up by name, and Value reads the int
 * the Java constant reports. All lookups go through the shared static _members table, which caches
 * the JNI class, field and method IDs for this type.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	public sealed partial class ClientBeaconBatch {
		public sealed partial class ClientBeaconRecord {
			/// <summary>
			/// DoNotGenerateAcw means no Java wrapper class is produced for this type; it binds the
			/// existing Java enum named here.
			/// </summary>
			[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType", DoNotGenerateAcw=true)]
			public sealed class AppErrorSourceType : global::Java.Lang.Enum, global::Com.Lorvetec.Thirdparty.Wire.IProtoEnum {
				/// <summary>
				/// This JNI class handle is owned by _members; callers may use it but must not
				/// delete it.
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

				/// <summary>
				/// The runtime uses this to wrap a Java enum instance it already holds; transfer
				/// says whether the new peer takes ownership of that reference.
				/// </summary>
				internal AppErrorSourceType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType", typeof (AppErrorSourceType));

				/// <summary>
				/// Returns whatever getValue() yields on the Java side. Because this is a runtime
				/// property and not a C# constant, it cannot be a case label, but the int it
				/// returns can be switched on.
				/// </summary>
				public unsafe int Value {
					[global::Android.Runtime.Register ("getValue", "()I", "")]
					get {
						const string __id = "getValue.()I";
						var __rm = _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
						return __rm;
					}
				}

				[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType;", "")]
				public static unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType? ValueOf (string? p0)
				{
					const string __id = "valueOf.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType;";
					var p0_ = JNIEnv.NewString (p0);
					try {
						var __args = stackalloc JniArgumentValue [1];
						__args [0] = new JniArgumentValue (p0_);
						// Java's Enum.valueOf throws IllegalArgumentException for a name that
						// matches no constant, and NullPointerException for null. Either exception
						// reaches the managed caller.
						var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
						return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					} finally {
						JNIEnv.DeleteLocalRef (p0_);
					}
				}

				[global::Android.Runtime.Register ("values", "()[Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType;", "")]
				public static unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType[] Values ()
				{
					const string __id = "values.()[Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType;";
					// Java's values() returns a new array on every call. GetArray turns it into a
					// managed array of peers and releases the local reference.
					var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
					return (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType[]) JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType));
				}

				[global::Android.Runtime.Register ("SOURCE_APP")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType SourceApp {
					get {
						const string __id = "SOURCE_APP.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType;";
						// The static field is read on every use of the property, not cached.
						// GetObject maps the returned local reference to a managed peer and takes
						// ownership of it.
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				[global::Android.Runtime.Register ("SOURCE_BOOMERANG")]
				public static global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType SourceBoomerang {
					get {
						const string __id = "SOURCE_BOOMERANG.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppErrorSourceType;";
						// The same field read as SourceApp, against SOURCE_BOOMERANG; the name in
						// __id must match the Java field exactly.
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppErrorSourceType> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}
			}

		}
	}
}
