/*
 * Exposes Java message objects to C# through JNI. The types are a beacon record with string, enum,
 * list, boxed integer and boxed long fields, plus two nested record kinds for custom metric and
 * custom timer values, each with its own builder. Every property reads or writes the Java field
 * directly by name and JNI type signature, so nothing is cached on the managed side and each
 * access crosses into Java. Each class keeps one static peer-members table keyed by its JNI class
 * name, and its properties, constructors and runtime overrides all go through that table. A
 * builder is created empty or seeded from an existing message, filled through its properties (or,
 * for the metric builder, chained calls), and turned into a message by Build.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {

		public sealed partial class ClientBeaconRecord : global::Com.Lorvetec.Thirdparty.Wire.Message {

			/// <summary>
			/// The field is found by its name plus its JNI type signature, and the lookup fails at
			/// run time if either stops matching the Java class.
			/// </summary>
			[global::Android.Runtime.Register ("ab_test")]
			public string AbTest {
				get {
					// TransferLocalRef gives ownership of the local reference to the conversion,
					// which releases it after copying the characters; a Java null field comes back
					// as a C# null.
					return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("ab_test.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Copies the managed string into a new Java string and returns a local
					// reference, or zero for a null value, which then clears the field.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						// Once stored, the field holds its own reference to the string, so the
						// local reference is no longer needed after this call.
						_members.InstanceFields.SetValue ("ab_test.Ljava/lang/String;", this, new JniObjectReference (native_value));
					} finally {
						// Runs even when the write throws. Each thread has a limited table of
						// local references, so repeated sets that skipped this could exhaust it.
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Enum-valued field; the getter returns the managed wrapper for the Java enum
			/// constant, not a C# enum, so compare with the wrapper's constants.
			/// </summary>
			[global::Android.Runtime.Register ("beacon_type")]
			public global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.BeaconType BeaconType {
				get {
					// GetObject wraps the handle in a peer of the requested type; a null field
					// yields null.
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.BeaconType> (_members.InstanceFields.GetObjectValue ("beacon_type.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$BeaconType;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// ToLocalJniHandle returns a new local reference to the Java object behind the
					// wrapper, or zero for null, which clears the field.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("beacon_type.Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$BeaconType;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Exposed as a non-generic IList over the Java list, so items come back as Java
			/// objects and the caller must cast them.
			/// </summary>
			[global::Android.Runtime.Register ("custom_dimensions")]
			public global::System.Collections.IList CustomDimensions {
				get {
					// Each get wraps whatever list the field holds at that moment. Reads and
					// writes through the wrapper act on that Java list, not on a managed copy.
					return global::Android.Runtime.JavaList.FromJniHandle (_members.InstanceFields.GetObjectValue ("custom_dimensions.Ljava/util/List;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Converts the managed list into a Java list reference. As in the other
					// setters, the temporary local reference is dropped in the finally block.
					IntPtr native_value = global::Android.Runtime.JavaList.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("custom_dimensions.Ljava/util/List;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Same string-field pattern as AbTest, with the same null and local-reference
			/// handling.
			/// </summary>
			[global::Android.Runtime.Register ("page_group")]
			public string PageGroup {
				get {
					return JNIEnv.GetString (_members.InstanceFields.GetObjectValue ("page_group.Ljava/lang/String;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue ("page_group.Ljava/lang/String;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// The field is a boxed Integer rather than int, so it can be null when unset; check
			/// for null before reading its int value.
			/// </summary>
			[global::Android.Runtime.Register ("session_length")]
			public global::Java.Lang.Integer SessionLength {
				get {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("session_length.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					// Stores the wrapper's own Java object, so the field and the caller refer to
					// the same Integer instance.
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("session_length.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}

			/// <summary>
			/// Boxed Long that can be null, like SessionLength; check for null before unboxing it
			/// to a long.
			/// </summary>
			[global::Android.Runtime.Register ("timestamp")]
			public global::Java.Lang.Long Timestamp {
				get {
					return global::Java.Lang.Object.GetObject<global::Java.Lang.Long> (_members.InstanceFields.GetObjectValue ("timestamp.Ljava/lang/Long;", this).Handle, JniHandleOwnership.TransferLocalRef);
				}
				set {
					IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
					try {
						_members.InstanceFields.SetValue ("timestamp.Ljava/lang/Long;", this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}
			/// <summary>
			/// Raw JNI handle of this Java class. The new modifier hides the base type's class_ref
			/// so callers get this nested class instead.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Hands the base Java.Lang.Object this type's peer table, so inherited members resolve
			/// fields and methods against the right Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// ThresholdClass and ThresholdType name this binding's Java class and managed type to
			/// the base class, which uses them when deciding how to dispatch calls.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}
			/// <summary>
			/// Used by the runtime to wrap a Java object that already exists; transfer says whether
			/// the wrapper takes over the reference it is given.
			/// </summary>
			internal ClientBeaconRecord (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
			/// <summary>
			/// Static, so one table serves every instance. The string must be the exact JNI class
			/// name, with $ before each nested class, or every field and method lookup on this type
			/// fails.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord", typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord));


			/// <summary>
			/// DoNotGenerateAcw marks the Java class as already existing, so no Java wrapper class
			/// is produced for this managed type.
			/// </summary>
			[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData", DoNotGenerateAcw=true)]
			public sealed class ApiCustomMetricData : global::Com.Lorvetec.Thirdparty.Wire.Message {

				/// <summary>
				/// Read from the Java class on every access with no caching; each call crosses JNI
				/// and returns a wrapper for the Integer.
				/// </summary>
				[global::Android.Runtime.Register ("DEFAULT_METRIC_INDEX")]
				public static global::Java.Lang.Integer DefaultMetricIndex {
					get {
						// StaticFields takes no instance argument, unlike the instance-field reads
						// below, which pass this.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.StaticFields.GetObjectValue ("DEFAULT_METRIC_INDEX.Ljava/lang/Integer;").Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Same static read as DefaultMetricIndex, for the default of the value field.
				/// </summary>
				[global::Android.Runtime.Register ("DEFAULT_METRIC_VALUE")]
				public static global::Java.Lang.Integer DefaultMetricValue {
					get {
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.StaticFields.GetObjectValue ("DEFAULT_METRIC_VALUE.Ljava/lang/Integer;").Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// The index on a built message; null when the field is unset.
				/// </summary>
				[global::Android.Runtime.Register ("metric_index")]
				public global::Java.Lang.Integer MetricIndex {
					get {
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("metric_index.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
					}
					set {
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue ("metric_index.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
						} finally {
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				/// <summary>
				/// The value on a built message; it can be null, like MetricIndex.
				/// </summary>
				[global::Android.Runtime.Register ("metric_value")]
				public global::Java.Lang.Integer MetricValue {
					get {
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("metric_value.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
					}
					set {
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue ("metric_value.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
						} finally {
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}
				/// <summary>
				/// Hides the outer record's class_ref with the handle of this doubly nested Java
				/// class.
				/// </summary>
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}
				/// <summary>
				/// Wraps an existing Java ApiCustomMetricData, for example the object a builder
				/// returns from Build.
				/// </summary>
				internal ApiCustomMetricData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}
				/// <summary>
				/// Separate from the outer record's table because the field names here belong to a
				/// different Java class.
				/// </summary>
				static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData", typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomMetricData));


				/// <summary>
				/// The builder's Java class is nested inside ApiCustomMetricData, which is why its
				/// JNI name has two $ separators.
				/// </summary>
				[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData$Builder", DoNotGenerateAcw=true)]
				public sealed class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {

					/// <summary>
					/// The pending index held on the Java builder; writes go straight to the
					/// builder's field.
					/// </summary>
					[global::Android.Runtime.Register ("metric_index")]
					public global::Java.Lang.Integer MetricIndex {
						get {
							return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("metric_index.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
						}
						set {
							IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
							try {
								_members.InstanceFields.SetValue ("metric_index.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
							} finally {
								JNIEnv.DeleteLocalRef (native_value);
							}
						}
					}

					/// <summary>
					/// The pending value held on the Java builder, set or read directly like
					/// MetricIndex.
					/// </summary>
					[global::Android.Runtime.Register ("metric_value")]
					public global::Java.Lang.Integer MetricValue {
						get {
							return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("metric_value.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
						}
						set {
							IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
							try {
								_members.InstanceFields.SetValue ("metric_value.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
							} finally {
								JNIEnv.DeleteLocalRef (native_value);
							}
						}
					}
					/// <summary>
					/// Handle of the builder's Java class, separate from the message class handle
					/// above.
					/// </summary>
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					public override global::Java.Interop.JniPeerMembers JniPeerMembers {
						get { return _members; }
					}

					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					protected override IntPtr ThresholdClass {
						get { return _members.JniPeerType.PeerReference.Handle; }
					}

					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					protected override global::System.Type ThresholdType {
						get { return _members.ManagedPeerType; }
					}
					/// <summary>
					/// Wraps a Java builder that already exists, such as one returned by
					/// Metric_index or Metric_value.
					/// </summary>
					internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

					/// <summary>
					/// Creates an empty Java builder through its no-argument Java constructor.
					/// </summary>
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Handle is already set when the runtime builds this peer for an existing
						// Java object; returning early avoids creating a second one.
						if (Handle != IntPtr.Zero)
							return;

						// Allocates the Java object for the type that GetType returns, without
						// running its Java constructor yet.
						var __result = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
						// The handle is bound before FinishCreateInstance runs the Java
						// constructor, so any call back into managed code during construction
						// finds this peer.
						SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}

					/// <summary>
					/// Seeds a new builder from an existing message through the Java copy
					/// constructor.
					/// </summary>
					[global::Android.Runtime.Register (".ctor", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData;)V", "")]
					public unsafe Builder (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomMetricData p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						if (Handle != IntPtr.Zero)
							return;

						try {
							// The single JNI argument lives on the stack for the duration of this
							// call, so nothing has to be freed afterwards.
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// A null message is passed to the Java constructor as a Java null.
							__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __result = _members.InstanceMethods.StartCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData;)V", GetType (), __args);
							SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
							_members.InstanceMethods.FinishCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData;)V", this, __args);
						} finally {
							// Keeps p0's wrapper reachable until the JNI call has ended, so a
							// collection cannot release its Java reference while the raw handle in
							// __args is still in use.
							global::System.GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Returns Java.Lang.Object to match the base Build signature. The Java method
					/// returns an ApiCustomMetricData, so callers use JavaCast to get the message
					/// type.
					/// </summary>
					[global::Android.Runtime.Register ("build", "()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData;", "")]
					public override unsafe global::Java.Lang.Object Build ()
					{
						// Invokes the Java build method on this builder's object. The null
						// argument array matches the empty parameter list in the signature.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					}

					/// <summary>
					/// Calls the Java setter and wraps the builder it returns, which allows
					/// chaining such as new Builder().Metric_index(i).Metric_value(v).Build().
					/// </summary>
					[global::Android.Runtime.Register ("metric_index", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomMetricData.Builder Metric_index (global::Java.Lang.Integer p0)
					{
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							// The cast makes the null check a reference comparison; a null Integer
							// is passed to Java as null.
							__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("metric_index.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomMetricData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// Keeps p0 alive until the Java call no longer needs its handle, as in
							// the copy constructor.
							global::System.GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Same chaining pattern as Metric_index, applied to the value field.
					/// </summary>
					[global::Android.Runtime.Register ("metric_value", "(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomMetricData.Builder Metric_value (global::Java.Lang.Integer p0)
					{
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (((global::Java.Lang.Object) p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("metric_value.(Ljava/lang/Integer;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData$Builder;", this, __args);
							return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomMetricData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							global::System.GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// The builder's own table; its members use it rather than the message's table,
					/// so field and method names resolve on the builder class.
					/// </summary>
					static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomMetricData$Builder", typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomMetricData.Builder));
				}

			}


			[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData", DoNotGenerateAcw=true)]
			public sealed partial class ApiCustomTimerData : global::Com.Lorvetec.Thirdparty.Wire.Message {

				/// <summary>
				/// Static default for the timer index, read from Java on every access like the
				/// metric defaults.
				/// </summary>
				[global::Android.Runtime.Register ("DEFAULT_TIMER_INDEX")]
				public static global::Java.Lang.Integer DefaultTimerIndex {
					get {
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.StaticFields.GetObjectValue ("DEFAULT_TIMER_INDEX.Ljava/lang/Integer;").Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// Static default for the timer value, with the same uncached read.
				/// </summary>
				[global::Android.Runtime.Register ("DEFAULT_TIMER_VALUE")]
				public static global::Java.Lang.Integer DefaultTimerValue {
					get {
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.StaticFields.GetObjectValue ("DEFAULT_TIMER_VALUE.Ljava/lang/Integer;").Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				/// <summary>
				/// The timer index on a built message; null when unset.
				/// </summary>
				[global::Android.Runtime.Register ("timer_index")]
				public global::Java.Lang.Integer TimerIndex {
					get {
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("timer_index.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
					}
					set {
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue ("timer_index.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
						} finally {
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				/// <summary>
				/// The timer value on a built message; it can be null, like TimerIndex.
				/// </summary>
				[global::Android.Runtime.Register ("timer_value")]
				public global::Java.Lang.Integer TimerValue {
					get {
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("timer_value.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
					}
					set {
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue ("timer_value.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
						} finally {
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}
				/// <summary>
				/// Handle of the timer message's Java class, which hides the outer record's
				/// class_ref.
				/// </summary>
				internal static new IntPtr class_ref {
					get {
						return _members.JniPeerType.PeerReference.Handle;
					}
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get { return _members; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override IntPtr ThresholdClass {
					get { return _members.JniPeerType.PeerReference.Handle; }
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
				protected override global::System.Type ThresholdType {
					get { return _members.ManagedPeerType; }
				}
				/// <summary>
				/// Wraps an existing Java ApiCustomTimerData, such as the result of the timer
				/// builder's Build.
				/// </summary>
				internal ApiCustomTimerData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
				{
				}
				/// <summary>
				/// Keyed by the timer class's JNI name, so the timer fields resolve there and not
				/// on the metric class.
				/// </summary>
				static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData", typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomTimerData));


				[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData$Builder", DoNotGenerateAcw=true)]
				public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {

					/// <summary>
					/// Pending timer index on the Java builder; the property is how this builder is
					/// filled before Build.
					/// </summary>
					[global::Android.Runtime.Register ("timer_index")]
					public global::Java.Lang.Integer TimerIndex {
						get {
							return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("timer_index.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
						}
						set {
							IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
							try {
								_members.InstanceFields.SetValue ("timer_index.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
							} finally {
								JNIEnv.DeleteLocalRef (native_value);
							}
						}
					}

					/// <summary>
					/// Pending timer value on the Java builder, set the same way as TimerIndex.
					/// </summary>
					[global::Android.Runtime.Register ("timer_value")]
					public global::Java.Lang.Integer TimerValue {
						get {
							return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (_members.InstanceFields.GetObjectValue ("timer_value.Ljava/lang/Integer;", this).Handle, JniHandleOwnership.TransferLocalRef);
						}
						set {
							IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
							try {
								_members.InstanceFields.SetValue ("timer_value.Ljava/lang/Integer;", this, new JniObjectReference (native_value));
							} finally {
								JNIEnv.DeleteLocalRef (native_value);
							}
						}
					}
					internal static new IntPtr class_ref {
						get {
							return _members.JniPeerType.PeerReference.Handle;
						}
					}

					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					public override global::Java.Interop.JniPeerMembers JniPeerMembers {
						get { return _members; }
					}

					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					protected override IntPtr ThresholdClass {
						get { return _members.JniPeerType.PeerReference.Handle; }
					}

					[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
					[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
					protected override global::System.Type ThresholdType {
						get { return _members.ManagedPeerType; }
					}
					/// <summary>
					/// Wraps an existing Java timer builder without creating a new Java object.
					/// </summary>
					internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

					/// <summary>
					/// Creates an empty timer builder; the steps and their order match the metric
					/// builder's no-argument constructor.
					/// </summary>
					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// Returns early when the runtime already bound this peer to a Java object.
						if (Handle != IntPtr.Zero)
							return;

						// Allocates the Java builder first, then binds the handle, then runs the
						// Java constructor, so callbacks during construction find this peer.
						var __result = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
						SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
					}

					/// <summary>
					/// Seeds a timer builder from an existing timer message, or passes a Java null
					/// when none is given.
					/// </summary>
					[global::Android.Runtime.Register (".ctor", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData;)V", "")]
					public unsafe Builder (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.ApiCustomTimerData p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						if (Handle != IntPtr.Zero)
							return;

						// The try/finally keeps p0 alive across the JNI call that reads its raw
						// handle.
						try {
							JniArgumentValue* __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __result = _members.InstanceMethods.StartCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData;)V", GetType (), __args);
							SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
							_members.InstanceMethods.FinishCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData;)V", this, __args);
						} finally {
							global::System.GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Typed as Java.Lang.Object to match the base signature; use JavaCast on the
					/// result to get an ApiCustomTimerData.
					/// </summary>
					[global::Android.Runtime.Register ("build", "()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData;", "")]
					public override unsafe global::Java.Lang.Object Build ()
					{
						// Invokes the Java build method with no arguments and wraps the returned
						// message as a generic Java object.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$ApiCustomTimerData;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

			}

		}

	}
}
