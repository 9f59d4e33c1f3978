/*
 * Binds a Java message class and its nested Builder. AppEventClickData exposes five of the Java
 * object's fields (id, name, tag_name, x and y) as properties that read or write those fields
 * directly through JNI, along with default values declared on the Java class. Builder wraps the
 * Java builder. It is created empty or from an existing AppEventClickData, filled through the Id
 * method and the TagName property, and Build then asks Java for the finished message. Nothing is
 * cached on the managed side, so every get or set crosses into Java and sees the Java object's
 * current state.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	public sealed partial class ClientBeaconBatch {
		public sealed partial class ClientBeaconRecord {
			[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData", DoNotGenerateAcw=true)]
			public sealed partial class AppEventClickData : global::Com.Lorvetec.Thirdparty.Wire.Message {
				/// <summary>
				/// Caches the JNI class handle and the field and method IDs for this message class.
				/// Each accessor finds its entry through the name-and-descriptor string it passes.
				/// </summary>
				static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData", typeof (AppEventClickData));
				internal static IntPtr class_ref {
					get => _members.JniPeerType.PeerReference.Handle;
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				public override global::Java.Interop.JniPeerMembers JniPeerMembers {
					get => _members;
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override IntPtr ThresholdClass {
					get => _members.JniPeerType.PeerReference.Handle;
				}

				[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
				[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Never)]
				protected override global::System.Type ThresholdType {
					get => _members.ManagedPeerType;
				}

				/// <summary>
				/// Instances come from wrapping existing Java references, such as the object that
				/// Builder.Build returns; transfer decides who owns the reference.
				/// </summary>
				internal AppEventClickData (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

				/// <summary>
				/// DefaultId, DefaultName and DefaultTagName are plain C# constants taken from the
				/// Java class, so reading them needs no JNI call. DefaultX and DefaultY below are
				/// Java Integer objects fetched on every access.
				/// </summary>
				[global::Android.Runtime.Register ("DEFAULT_ID")]
				public const string DefaultId = "";

				[global::Android.Runtime.Register ("DEFAULT_NAME")]
				public const string DefaultName = "";

				[global::Android.Runtime.Register ("DEFAULT_TAG_NAME")]
				public const string DefaultTagName = "";

				[global::Android.Runtime.Register ("DEFAULT_X")]
				public static global::Java.Lang.Integer DefaultX {
					get {
						// The field has an object type, so it is read through JNI and wrapped as a
						// Java.Lang.Integer peer each time.
						const string __id = "DEFAULT_X.Ljava/lang/Integer;";
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				[global::Android.Runtime.Register ("DEFAULT_Y")]
				public static global::Java.Lang.Integer DefaultY {
					get {
						// Read the same way as DefaultX, from the DEFAULT_Y static field.
						const string __id = "DEFAULT_Y.Ljava/lang/Integer;";
						var __v = _members.StaticFields.GetObjectValue (__id);
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
				}

				[global::Android.Runtime.Register ("id")]
				public string? Id {
					get {
						const string __id = "id.Ljava/lang/String;";
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						// GetString turns the Java string into a .NET string and frees the local
						// reference; a null Java field gives null.
						return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
					set {
						const string __id = "id.Ljava/lang/String;";
						// A null value becomes a null Java reference, which clears the field on
						// the Java object.
						var __v = JNIEnv.NewString (value);
						try {
							// Writes straight into the Java field. No builder method runs, and
							// there is no managed-side check.
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__v));
						} finally {
							// Once set, the Java field holds its own reference to the string, so
							// the temporary local reference can be freed here.
							JNIEnv.DeleteLocalRef (__v);
						}
					}
				}

				[global::Android.Runtime.Register ("name")]
				public string? Name {
					get {
						const string __id = "name.Ljava/lang/String;";
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
					set {
						const string __id = "name.Ljava/lang/String;";
						var __v = JNIEnv.NewString (value);
						try {
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__v));
						} finally {
							JNIEnv.DeleteLocalRef (__v);
						}
					}
				}

				[global::Android.Runtime.Register ("tag_name")]
				public string? TagName {
					get {
						const string __id = "tag_name.Ljava/lang/String;";
						// The Java field is tag_name while the property is TagName; __id carries
						// the Java name.
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
					set {
						const string __id = "tag_name.Ljava/lang/String;";
						var __v = JNIEnv.NewString (value);
						try {
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__v));
						} finally {
							JNIEnv.DeleteLocalRef (__v);
						}
					}
				}

				[global::Android.Runtime.Register ("x")]
				public global::Java.Lang.Integer? X {
					get {
						const string __id = "x.Ljava/lang/Integer;";
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						// A null Java field yields a null X; otherwise the Integer is wrapped as a
						// peer and its local reference is released.
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
					set {
						const string __id = "x.Ljava/lang/Integer;";
						// ToLocalJniHandle makes a separate local reference to the Integer's Java
						// object, or zero for null. Deleting it in finally therefore leaves the
						// peer's own reference intact.
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
						} finally {
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				[global::Android.Runtime.Register ("y")]
				public global::Java.Lang.Integer? Y {
					get {
						const string __id = "y.Ljava/lang/Integer;";
						var __v = _members.InstanceFields.GetObjectValue (__id, this);
						return global::Java.Lang.Object.GetObject<global::Java.Lang.Integer> (__v.Handle, JniHandleOwnership.TransferLocalRef);
					}
					set {
						const string __id = "y.Ljava/lang/Integer;";
						// Same handling as X: a new local reference is made for the write and
						// freed afterwards.
						IntPtr native_value = JNIEnv.ToLocalJniHandle (value);
						try {
							_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
						} finally {
							JNIEnv.DeleteLocalRef (native_value);
						}
					}
				}

				[global::Android.Runtime.Register ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder", DoNotGenerateAcw=true)]
				public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {
					/// <summary>
					/// Reads and writes the Java builder's tag_name field directly instead of
					/// calling a builder method, so nothing is returned for chaining.
					/// </summary>
					[global::Android.Runtime.Register ("tag_name")]
					public string? TagName {
						get {
							const string __id = "tag_name.Ljava/lang/String;";
							var __v = _members.InstanceFields.GetObjectValue (__id, this);
							return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
						}
						set {
							const string __id = "tag_name.Ljava/lang/String;";
							var __v = JNIEnv.NewString (value);
							try {
								_members.InstanceFields.SetValue (__id, this, new JniObjectReference (__v));
							} finally {
								JNIEnv.DeleteLocalRef (__v);
							}
						}
					}
					/// <summary>
					/// The new modifier hides the class_ref member of the base Message.Builder
					/// binding with this type's own.
					/// </summary>
					internal static new IntPtr class_ref {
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
					/// The runtime uses this to wrap a Java builder it already holds.
					/// </summary>
					internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

					[global::Android.Runtime.Register (".ctor", "()V", "")]
					public unsafe Builder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						// When the runtime creates this peer for a Java object that already
						// exists, Handle is set before this body runs. Returning here avoids
						// allocating a second Java builder.
						if (Handle != IntPtr.Zero)
							return;

						const string __id = "()V";
						// Passes the object's runtime type, which StartCreateInstance uses to
						// decide which Java class to allocate.
						var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), null);
						// The handle is bound to this peer before FinishCreateInstance runs the
						// Java constructor, so a callback into managed code during construction
						// finds this instance.
						SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
						_members.InstanceMethods.FinishCreateInstance (__id, this, null);
					}

					[global::Android.Runtime.Register (".ctor", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;)V", "")]
					public unsafe Builder (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
					{
						if (Handle != IntPtr.Zero)
							return;

						const string __id = "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;)V";
						try {
							var __args = stackalloc JniArgumentValue [1];
							// A null p0 is sent to the Java constructor as a null reference.
							__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
							var __o = _members.InstanceMethods.StartCreateInstance (__id, ((object) this).GetType (), __args);
							SetHandle (__o.Handle, JniHandleOwnership.TransferLocalRef);
							_members.InstanceMethods.FinishCreateInstance (__id, this, __args);
						} finally {
							// Keeps p0 reachable until both construction steps have finished using
							// its raw handle.
							GC.KeepAlive (p0);
						}
					}

					/// <summary>
					/// Declared to return Java.Lang.Object so that it overrides the base builder's
					/// Build. Callers that need an AppEventClickData convert the result, for
					/// example with JavaCast.
					/// </summary>
					[global::Android.Runtime.Register ("build", "()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;", "")]
					public override unsafe global::Java.Lang.Object? Build ()
					{
						const string __id = "build.()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData;";
						// Invoked virtually on the Java builder; the fields set on it beforehand
						// decide the message Java produces.
						var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
						return global::Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
					}

					[global::Android.Runtime.Register ("id", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;", "")]
					public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder? Id (string? p0)
					{
						// Sets the id through the Java builder method, unlike TagName, which
						// writes a field. It returns the Builder that Java hands back so further
						// calls can chain.
						const string __id = "id.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$ClientBeaconRecord$AppEventClickData$Builder;";
						var p0_ = JNIEnv.NewString (p0);
						try {
							var __args = stackalloc JniArgumentValue [1];
							__args [0] = new JniArgumentValue (p0_);
							var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
							return global::Java.Lang.Object.GetObject<Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord.AppEventClickData.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
						} finally {
							// The temporary Java string is freed even if the Java method throws;
							// the builder keeps its own reference when it stores the value.
							JNIEnv.DeleteLocalRef (p0_);
						}
					}

				}
			}

		}
	}
}
