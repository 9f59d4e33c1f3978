/*
 * Wraps the Java builder nested in the beacon-batch message so managed code can fill in a batch
 * and get the finished Java object back. Each setter turns its managed argument into a JNI
 * reference, calls the Java method of the same name through the static _members table, and wraps
 * the Java builder it returns as a managed Builder, so calls can be chained. Build runs the Java
 * build method and hands back its result. Local references made for arguments are deleted in
 * finally blocks, and managed peers passed in are kept reachable until the Java call returns.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Mpulse.Core.Collection {
	// com.lorvetec.mpulse.core.collection.ClientBeaconBatch
	public sealed partial class ClientBeaconBatch : global::Com.Lorvetec.Thirdparty.Wire.Message {
		// com.lorvetec.mpulse.core.collection.ClientBeaconBatch.Builder
		public sealed partial class Builder : global::Com.Lorvetec.Thirdparty.Wire.Message.Builder {

			/// <summary>
			/// Java's no-argument constructor. The base gets a zero handle, so no Java object is
			/// bound yet. If Handle is already set when the body runs, nothing more is created.
			/// Otherwise a new Java builder is started for this runtime type and bound to this
			/// peer.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder ()
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				JniObjectReference __result;
				// StartCreateInstance returns a local reference to the new Java object for
				// this.GetType(). TransferLocalRef hands that reference to the peer, so it must
				// not be deleted here.
				__result = _members.InstanceMethods.StartCreateInstance ("()V", this.GetType (), null);
				SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
				// This runs the Java constructor with the same signature. It has to come after
				// SetHandle, because it works on the handle that SetHandle just bound.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			/// <summary>
			/// Creates a Java builder seeded from an existing batch p0. A null p0 is passed to Java
			/// as a zero handle, and what happens then depends on the Java constructor. As in the
			/// default constructor, an already-set Handle makes the body return early.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch;)V", "")]
			public unsafe Builder (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch p0)
				: base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					JniObjectReference __result;
					__result = _members.InstanceMethods.StartCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch;)V", this.GetType (), __args);
					SetHandle (__result.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch;)V", this, __args);
				} finally {
					// Keeps p0 reachable until the Java constructor has returned, so its handle
					// stored in __args cannot be released while Java still uses it.
					global::System.GC.KeepAlive (p0);
				}
			}

			/// <summary>
			/// One table for the Java class, keyed by its JNI name. Every constructor, method and
			/// field in this class finds its Java member through it by a name and signature string.
			/// A changed Java signature therefore has to be changed in the matching string as well.
			/// </summary>
			static readonly JniPeerMembers _members =  new XAPeerMembers ("com/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder", typeof (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder));
			internal static IntPtr class_ref {
				get {
					// The JNI class reference for this builder, read from the same table.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// JniPeerMembers, ThresholdClass and ThresholdType all report this builder class and
			/// its managed type to the binding runtime when it dispatches calls on this peer.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// This must stay fully qualified: inside this class the bare name Type refers to the
			/// Type method further down.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wraps a Java builder reference that already exists. The transfer mode decides
			/// whether this peer takes over that reference and releases it later.
			/// </summary>
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}


			/// <summary>
			/// The string setters below all work the same way. NewString makes a Java string local
			/// reference, and a null p0 gives a zero handle, which Java receives as null. The Java
			/// method is called with it, and the returned builder reference is wrapped with
			/// TransferLocalRef. The string reference is deleted in finally, even if the call
			/// throws.
			/// </summary>
			[global::Android.Runtime.Register ("api_key", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Api_key (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("api_key.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					// The trailing ! only silences the nullable warning. If Java returns null,
					// null still reaches the caller.
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}


			/// <summary>
			/// JavaList.ToLocalJniHandle turns the managed list into a Java list local reference,
			/// and a null list gives a zero handle. That reference is deleted after the call, and
			/// p0 is kept alive until then. The result here is declared nullable and has no !.
			/// </summary>
			[global::Android.Runtime.Register ("beacon_records", "(Ljava/util/List;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder? Beacon_records (global::System.Collections.Generic.IList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord>? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconRecord>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("beacon_records.(Ljava/util/List;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
					global::System.GC.KeepAlive (p0);
				}
			}


			/// <summary>
			/// Same string-setter steps as Api_key.
			/// </summary>
			[global::Android.Runtime.Register ("boomerang_version", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Boomerang_version (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("boomerang_version.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}


			/// <summary>
			/// This overrides the base Message.Builder method, so the declared return type is
			/// Java.Lang.Object even though the Java signature returns a ClientBeaconBatch. Passing
			/// null arguments makes this a no-argument call. The returned local reference is taken
			/// over by the wrapper.
			/// </summary>
			[global::Android.Runtime.Register ("build", "()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch;", "")]
			public override unsafe global::Java.Lang.Object? Build ()
			{
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (_members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch;", this, null).Handle, JniHandleOwnership.TransferLocalRef)!;
			}


			/// <summary>
			/// Same string-setter steps as Api_key.
			/// </summary>
			[global::Android.Runtime.Register ("connection_type", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Connection_type (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("connection_type.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}


			/// <summary>
			/// Same string-setter steps as Api_key.
			/// </summary>
			[global::Android.Runtime.Register ("device", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Device (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("device.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}


			/// <summary>
			/// Same string-setter steps as Api_key.
			/// </summary>
			[global::Android.Runtime.Register ("domain", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Domain (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("domain.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}


			/// <summary>
			/// Same string-setter steps as Api_key.
			/// </summary>
			[global::Android.Runtime.Register ("isp", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Isp (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("isp.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}


			/// <summary>
			/// Takes a boxed Java Float, so the value can be null as well as a number. The peer's
			/// existing handle is passed as it is, so no reference is created here and none is
			/// deleted. Only KeepAlive is needed, to hold p0 until Java returns.
			/// </summary>
			[global::Android.Runtime.Register ("latitude", "(Ljava/lang/Float;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Latitude (global::Java.Lang.Float? p0)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("latitude.(Ljava/lang/Float;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}


			/// <summary>
			/// Same steps as Latitude.
			/// </summary>
			[global::Android.Runtime.Register ("longitude", "(Ljava/lang/Float;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Longitude (global::Java.Lang.Float? p0)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("longitude.(Ljava/lang/Float;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}


			[global::Android.Runtime.Register ("manufacturer", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Manufacturer (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("manufacturer.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}


			[global::Android.Runtime.Register ("os", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Os (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("os.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}


			/// <summary>
			/// Takes a list of ClientBeaconBatchRecord, which is a different element type from the
			/// ClientBeaconRecord list in Beacon_records. Both lists go through the same
			/// conversion, deletion and KeepAlive steps.
			/// </summary>
			[global::Android.Runtime.Register ("records", "(Ljava/util/List;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Records (global::System.Collections.Generic.IList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord>? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JavaList<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.ClientBeaconBatchRecord>.ToLocalJniHandle (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("records.(Ljava/util/List;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
					global::System.GC.KeepAlive (p0);
				}
			}


			/// <summary>
			/// Reads Handle directly from the SessionInfo peer, with a null p0 sent as a zero
			/// handle. KeepAlive holds p0 until the call ends.
			/// </summary>
			[global::Android.Runtime.Register ("session", "(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$SessionInfo;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Session (global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.SessionInfo? p0)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : p0.Handle);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("session.(Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$SessionInfo;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (p0);
				}
			}


			/// <summary>
			/// Same string-setter steps as Api_key.
			/// </summary>
			[global::Android.Runtime.Register ("site_version", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Site_version (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("site_version.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// Reads and writes the Java builder's site_version field directly, without calling the
			/// Site_version method.
			/// </summary>
			[Register ("site_version")]
			public string? SiteVersion {
				get {
					const string __id = "site_version.Ljava/lang/String;";
					var __v = _members.InstanceFields.GetObjectValue (__id, this);
					// GetString converts the local reference into a managed string and releases
					// it. A null field gives null.
					return JNIEnv.GetString (__v.Handle, JniHandleOwnership.TransferLocalRef);
				}
				set  {
					const string __id = "site_version.Ljava/lang/String;";
					// The field keeps its own reference to the stored Java string, so deleting
					// this local reference afterwards does not clear the field.
					IntPtr native_value = JNIEnv.NewString (value);
					try {
						_members.InstanceFields.SetValue (__id, this, new JniObjectReference (native_value));
					} finally {
						JNIEnv.DeleteLocalRef (native_value);
					}
				}
			}


			/// <summary>
			/// Same string-setter steps as Api_key. Because of this method, the bare name Type
			/// means this method everywhere inside Builder.
			/// </summary>
			[global::Android.Runtime.Register ("type", "(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", "")]
			public unsafe global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder Type (string? p0)
			{
				IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					JniObjectReference __result = _members.InstanceMethods.InvokeAbstractObjectMethod ("type.(Ljava/lang/String;)Lcom/lorvetec/mpulse/core/collection/ClientBeaconBatch$Builder;", this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Mpulse.Core.Collection.ClientBeaconBatch.Builder> (__result.Handle, JniHandleOwnership.TransferLocalRef)!;
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
			}

		}
	}
}
