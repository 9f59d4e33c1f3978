/*
 * Gives managed code direct access to the fields of the Java record type nested in the beacon
 * batch, rather than to its methods. Each static DEFAULT_ property reads a Java static field on
 * every access and wraps the boxed Integer, Long or List it holds. The const strings, by contrast,
 * are copied into callers when they compile. The instance properties read and write the Java
 * record's fields by name and JNI type, converting strings, boxed integers and lists across the
 * boundary. Each setter deletes the temporary local reference it creates.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	public sealed partial class ClientBeaconBatch  {
		// com.lorvetec.mpulse.core.collection.ClientBeaconBatch.ClientBeaconBatchRecord
		[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconBatchRecord", DoNotGenerateAcw=true)]
		public sealed partial class ClientBeaconBatchRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {

			/// <summary>
			/// The static default getters fetch the field from Java on every access and do not
			/// cache it. GetObject takes over the returned local reference. The ! only silences the
			/// nullable warning, so a null field still comes back as null.
			/// </summary>
			[Register ("DEFAULT_BEACON_TOTAL")]
			public static global::Java.Lang.Integer DefaultBeaconTotal {
				get {
					const string __id = "DEFAULT_BEACON_TOTAL.Ljava/lang/Integer;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("DEFAULT_CRASHES_TOTAL")]
			public static global::Java.Lang.Integer DefaultCrashesTotal {
				get {
					const string __id = "DEFAULT_CRASHES_TOTAL.Ljava/lang/Integer;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// The list defaults come back as a non-generic IList. JavaList.FromJniHandle wraps the
			/// Java list itself rather than copying it into a managed list.
			/// </summary>
			[Register ("DEFAULT_CUSTOM_DIMENSIONS")]
			public static global::System.Collections.IList DefaultCustomDimensions {
				get {
					const string __id = "DEFAULT_CUSTOM_DIMENSIONS.Ljava/util/List;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("DEFAULT_CUSTOM_METRICS")]
			public static global::System.Collections.IList DefaultCustomMetrics {
				get {
					const string __id = "DEFAULT_CUSTOM_METRICS.Ljava/util/List;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("DEFAULT_CUSTOM_TIMERS")]
			public static global::System.Collections.IList DefaultCustomTimers {
				get {
					const string __id = "DEFAULT_CUSTOM_TIMERS.Ljava/util/List;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("DEFAULT_INSTALLS_TOTAL")]
			public static global::Java.Lang.Integer DefaultInstallsTotal {
				get {
					const string __id = "DEFAULT_INSTALLS_TOTAL.Ljava/lang/Integer;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			[Register ("DEFAULT_NETWORK_ERROR_CODE")]
			public static global::Java.Lang.Integer DefaultNetworkErrorCode {
				get {
					const string __id = "DEFAULT_NETWORK_ERROR_CODE.Ljava/lang/Integer;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// Same steps as the Integer defaults, wrapping a boxed Java Long instead.
			/// </summary>
			[Register ("DEFAULT_TIMESTAMP")]
			public static global::Java.Lang.Long DefaultTimestamp {
				get {
					const string __id = "DEFAULT_TIMESTAMP.Ljava/lang/Long;";
					var __v = _members.StaticFields.GetObjectValue (__id);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long>(__v.Handle, JniHandleOwnership.TransferLocalRef)!;
				}
			}

			/// <summary>
			/// These are C# constants, so their values are compiled into every managed caller. They
			/// are not read from Java when the program runs.
			/// </summary>
			[global::Android.Runtime.Register ("DEFAULT_AB_TEST")]
			public const string DefaultAbTest = (string) "";

			[global::Android.Runtime.Register ("DEFAULT_BEACON_TYPE")]
			public const string DefaultBeaconType = (string) "";

			[global::Android.Runtime.Register ("DEFAULT_PAGE_GROUP")]
			public const string DefaultPageGroup = (string) "";

			[global::Android.Runtime.Register ("DEFAULT_URL")]
			public const string DefaultUrl = (string) "";


			/// <summary>
			/// String field accessor. The getter converts and releases the local reference, and a
			/// null field reads as null. The setter makes a Java string, stores it, and deletes its
			/// local reference; the field keeps its own reference.
			/// </summary>
			[Register ("ab_test")]
			public string? AbTest {
				get {
					const string __id = "ab_test.Ljava/lang/String;";
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "ab_test.Ljava/lang/String;";
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Boxed Integer field, so null and numbers are both valid values. ToLocalJniHandle
			/// gives a local reference for the value, or a zero handle for null, which stores null
			/// in the field. That reference is deleted after SetValue.
			/// </summary>
			[Register ("beacon_total")]
			public global::Java.Lang.Integer? BeaconTotal {
				get {
					const string __id = "beacon_total.Ljava/lang/Integer;";
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "beacon_total.Ljava/lang/Integer;";
					IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Same string accessor steps as AbTest.
			/// </summary>
			[Register ("beacon_type")]
			public string? BeaconType {
				get {
					const string __id = "beacon_type.Ljava/lang/String;";
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "beacon_type.Ljava/lang/String;";
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Same boxed Integer steps as BeaconTotal.
			/// </summary>
			[Register ("crashes_total")]
			public global::Java.Lang.Integer? CrashesTotal {
				get {
					const string __id = "crashes_total.Ljava/lang/Integer;";
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "crashes_total.Ljava/lang/Integer;";
					IntPtr native_value = global::Android.Runtime.JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// The setter converts any IList into a Java list reference with
			/// JavaList.ToLocalJniHandle. The getter returns a JavaList wrapper around the field's
			/// Java list, not the managed object that was passed to the setter.
			/// </summary>
			[Register ("custom_dimensions")]
			public global::System.Collections.IList? CustomDimensions {
				get {
					const string __id = "custom_dimensions.Ljava/util/List;";
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "custom_dimensions.Ljava/util/List;";
					IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Same list accessor steps as CustomDimensions.
			/// </summary>
			[Register ("custom_metrics")]
			public global::System.Collections.IList? CustomMetrics {
				get {
					const string __id = "custom_metrics.Ljava/util/List;";
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "custom_metrics.Ljava/util/List;";
					IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Same list accessor steps as CustomDimensions.
			/// </summary>
			[Register ("custom_timers")]
			public global::System.Collections.IList? CustomTimers {
				get {
					const string __id = "custom_timers.Ljava/util/List;";
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					return global::Android.Runtime.JavaList.FromJniHandle (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					const string __id = "custom_timers.Ljava/util/List;";
					IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						global::Android.Runtime.JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
		}
	}
}
