/*
 * Exposes Java protocol-buffer helper classes to managed code as thin JNI peers. Each peer type
 * keeps a static JniPeerMembers table built from its Java class name. Each bound method follows
 * the same path: managed arguments become JNI values, the named Java method is invoked through
 * that table, and any returned reference is wrapped back into a managed object. Arrays, strings,
 * lists and streams passed in are turned into temporary local references that the `finally` blocks
 * copy back where needed and release. `Redactor.Redact` also runs the other way: Java can call a
 * managed override through a registered native callback.
 */
using System;
using System.Collections.Generic;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Thirdparty.Wire {
	/// <summary>
	/// Managed peer used when Java hands back a `Message` instance that has no more specific
	/// managed type. `DoNotGenerateAcw` stops a Java-side wrapper class from being emitted for it.
	/// </summary>
	[global::Android.Runtime.Register ("com/lorvetec/thirdparty/wire/Message", DoNotGenerateAcw=true)]
	internal class MessageInvoker : global::Com.Lorvetec.Thirdparty.Wire.Message {
		/// <summary>
		/// Called by the binding runtime with an existing Java handle. `transfer` decides whether
		/// this wrapper takes over that reference or leaves it to the caller.
		/// </summary>
		public MessageInvoker (global::System.IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (handle, transfer)
		{
		}

		/// <summary>
		/// Resolves the Java class by its JNI name on first use. This is the lookup table every
		/// bound member of this type goes through.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/thirdparty/wire/Message", typeof (MessageInvoker));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// The runtime compares this against the instance's actual managed type to choose between
		/// virtual and non-virtual calls into Java.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
	}

}

namespace Com.Lorvetec.Thirdparty.Wire {
	/// <summary>
	/// Managed mirror of a Java annotation. Each property's `Register` name must match the Java
	/// annotation element it stands for, or the value does not map across.
	/// </summary>
	[global::Android.Runtime.Annotation ("com.lorvetec.thirdparty.wire.ProtoField")]
	public class ProtoFieldAttribute : global::System.Attribute {

		[global::Android.Runtime.Register ("deprecated")]
		public bool Deprecated { get; set; }

		[global::Android.Runtime.Register ("redacted")]
		public bool Redacted { get; set; }

		/// <summary>
		/// Plain auto-property. Nothing here checks that the value is positive or unique.
		/// </summary>
		[global::Android.Runtime.Register ("tag")]
		public int Tag { get; set; }
		public ProtoFieldAttribute() {}
	}
}

namespace Com.Lorvetec.Thirdparty.Wire {
	/// <summary>
	/// The `JavaTypeParameters` attribute keeps the Java generic bound `T extends Message` as
	/// metadata. In managed code the type is not generic, so `Redact` takes and returns plain
	/// `Java.Lang.Object`.
	/// </summary>
	[global::Android.Runtime.Register ("com/lorvetec/thirdparty/wire/Redactor", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.Message"})]
	public class Redactor : global::Java.Lang.Object {

		// Raw JNI class handle of `com/lorvetec/thirdparty/wire/Redactor`, taken from the shared
		// members table rather than looked up again.
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/thirdparty/wire/Redactor", typeof (Redactor));

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		// Used together with `ThresholdType` to decide whether an instance is exactly this bound
		// type or a managed subclass.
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

		// Protected so only subclasses and the runtime's activation path can wrap an existing Java
		// object; there is no public way to create a new one from managed code.
		protected Redactor (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		// Static Java factory that takes a `Class` and returns the matching `Redactor`. A null
		// `p0` is sent as a null reference, and any check on it happens on the Java side.
		[global::Android.Runtime.Register ("get", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Redactor;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.Message"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Redactor Get (global::Java.Lang.Class p0)
		{
			const string __id = "get.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Redactor;";
			try {
				var __args = stackalloc global::Java.Interop.JniArgumentValue [1];
				// The `Class` is passed by its existing handle, so no new local reference is
				// created and none needs deleting. Only `KeepAlive` in `finally` is required.
				__args [0] = new global::Java.Interop.JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				// `TransferLocalRef` lets the returned wrapper own the local reference the call
				// produced, which is why this method never deletes it. A null Java result gives
				// null.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Redactor> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Keeps `p0` from being collected, and its handle from being released, while Java
				// is still using it.
				GC.KeepAlive (p0);
			}
		}


		// Held in a static field so the delegate handed to JNI stays reachable for the life of the
		// process. Java keeps only a native pointer to it, and a collected delegate would fail on
		// the welvalin callback.
		static Delegate cb_redact_Lcom_lorvetec_thirdparty_wire_Message_;
		#pragma warning disable 0169
		// The connector named in `Redact`'s `Register` attribute. Renaming it, or changing its
		// signature, breaks Java-to-managed dispatch for overrides. It builds the wrapped delegate
		// on the first request only.
		static Delegate GetRedact_Lcom_lorvetec_thirdparty_wire_Message_Handler ()
		{
			// A race between two first calls can build two delegates. The later assignment simply
			// wins and both behave the same.
			if (cb_redact_Lcom_lorvetec_thirdparty_wire_Message_ == null)
				cb_redact_Lcom_lorvetec_thirdparty_wire_Message_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_Redact_Lcom_lorvetec_thirdparty_wire_Message_);
			return cb_redact_Lcom_lorvetec_thirdparty_wire_Message_;
		}

		// Entry point Java calls when `redact` runs on an object whose managed type overrides
		// `Redact`. It turns raw JNI handles into managed objects, calls the override and returns
		// a new local reference.
		static IntPtr n_Redact_Lcom_lorvetec_thirdparty_wire_Message_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// `DoNotTransfer` is used because the JNI caller owns `native__this` and `native_p0`
			// for the call's duration. Deleting them here would corrupt the caller's frame.
			global::Com.Lorvetec.Thirdparty.Wire.Redactor __this = global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Redactor> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::Java.Lang.Object p0 = global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (native_p0, JniHandleOwnership.DoNotTransfer);
			// Converts the managed result to a fresh local reference that the JVM takes back as
			// the method's return value. A null result becomes a null reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Redact (p0));
		}
		#pragma warning restore 0169

		// The third `Register` argument names the connector above. It is what lets a managed
		// subclass override this Java method.
		[global::Android.Runtime.Register ("redact", "(Lcom/lorvetec/thirdparty/wire/Message;)Lcom/lorvetec/thirdparty/wire/Message;", "GetRedact_Lcom_lorvetec_thirdparty_wire_Message_Handler")]
		public virtual unsafe global::Java.Lang.Object Redact (global::Java.Lang.Object p0)
		{
			const string __id = "redact.(Lcom/lorvetec/thirdparty/wire/Message;)Lcom/lorvetec/thirdparty/wire/Message;";
			// Unlike `Get`, this creates a new local reference for `p0`, so it must be deleted in
			// `finally` even when the call throws.
			var native_p0 = JNIEnv.ToLocalJniHandle (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Virtual invocation through the members table. When `this` is a managed subclass,
				// the call goes to the Java implementation non-virtually, so `base.Redact` from an
				// override does not loop back into itself.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Releases the reference made from `p0` before returning. The result's reference
				// has already been handed to the wrapper.
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}
	}

}

namespace Com.Lorvetec.Thirdparty.Wire {
	/// <summary>
	/// Sealed binding of the Java `Wire` class. It can be built from a list of `Class` objects and
	/// then used to parse messages from bytes or streams.
	/// </summary>
	[global::Android.Runtime.Register ("com/lorvetec/thirdparty/wire/Wire", DoNotGenerateAcw=true)]
	public sealed class Wire : global::Java.Lang.Object {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Single per-type table shared by every `Wire` instance. Static and instance calls both
		/// resolve method IDs through it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/thirdparty/wire/Wire", typeof (Wire));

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
		/// Wraps a Java `Wire` that already exists, for example one returned from Java, without
		/// running a Java constructor.
		/// </summary>
		internal Wire (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// `params` lets callers list classes inline. With no arguments, an empty array is created
		/// and sent, not null.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "([Ljava/lang/Class;)V", "")]
		public unsafe Wire (params global::Java.Lang.Class[] p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// When the runtime constructs this peer for a Java object that already exists, the
			// handle is already set. Returning here avoids creating a second Java object.
			if (Handle != IntPtr.Zero)
				return;

			// Copies the managed `Class[]` into a new Java array. Changes Java makes to it reach
			// `p0` only through the `CopyArray` in `finally`.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Allocates the Java object first, so the managed peer has a handle before the
				// Java constructor body runs.
				var __r = _members.InstanceMethods.StartCreateInstance ("([Ljava/lang/Class;)V", this.GetType (), __args);
				// Binds this managed object to the new Java object and takes over the local
				// reference returned by the allocation.
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the Java constructor on the already-bound object. These two steps must stay
				// in this order around `SetHandle`.
				_members.InstanceMethods.FinishCreateInstance ("([Ljava/lang/Class;)V", this, __args);
			} finally {
				// When `p0` is null there is no Java array to copy back or release.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Same two-step construction as above, but the classes arrive as a managed list converted
		/// to a `java.util.List`.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "(Ljava/util/List;)V", "")]
		public unsafe Wire (global::System.Collections.Generic.IList<global::Java.Lang.Class>? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			if (Handle != IntPtr.Zero)
				return;

			// Makes a new local reference for a Java list built from `p0`. It is released
			// unconditionally in `finally`, including when `p0` is null.
			IntPtr native_p0 = global::Android.Runtime.JavaList<global::Java.Lang.Class>.ToLocalJniHandle (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/util/List;)V", this.GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Ljava/util/List;)V", this, __args);
			} finally {
				JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Static two-argument Java call with generic `T` erased to `Object`. Callers must cast the
		/// result themselves.
		/// </summary>
		[global::Android.Runtime.Register ("get", "(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T"})]
		public static unsafe global::Java.Lang.Object? Get (global::Java.Lang.Object? p0, global::Java.Lang.Object? p1)
		{
			const string __id = "get.(Ljava/lang/Object;Ljava/lang/Object;)Ljava/lang/Object;";
			// Both arguments get their own new local references. Each is released in `finally`
			// even if the call throws.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p0);
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.ToLocalJniHandle (p1);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Byte-array overload with two extra integers, passed through unchanged. Their meaning and
		/// range checks belong to the Java method.
		/// </summary>
		[global::Android.Runtime.Register ("parseFrom", "([BIILjava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Message;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"M extends com.lorvetec.thirdparty.wire.Message"})]
		public unsafe global::Java.Lang.Object? ParseFrom (byte[]? p0, int p1, int p2, global::Java.Lang.Class? p3)
		{
			const string __id = "parseFrom.([BIILjava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Message;";
			// The whole managed array is copied into Java before the call, even if the integers
			// select only part of it. For a 1 MB buffer that is 1 MB copied in and, in `finally`,
			// 1 MB copied back.
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				__args [2] = new JniArgumentValue (p2);
				// The target `Class` is passed by its existing handle, so it needs only
				// `KeepAlive`, not deletion.
				__args [3] = new JniArgumentValue ((p3 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p3).Handle);
				// `InvokeAbstractObjectMethod` always dispatches virtually. That suits this sealed
				// type, which has no managed overrides to route around.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Copying back keeps `p0` in step with anything Java wrote into its copy. A null
				// `p0` skips both copy and delete.
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p3);
			}
		}

		/// <summary>
		/// Whole-array form of `ParseFrom`, with the same copy-in and copy-back cost on `p0`.
		/// </summary>
		[global::Android.Runtime.Register ("parseFrom", "([BLjava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Message;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"M extends com.lorvetec.thirdparty.wire.Message"})]
		public unsafe global::Java.Lang.Object? ParseFrom (byte[]? p0, global::Java.Lang.Class? p1)
		{
			const string __id = "parseFrom.([BLjava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Message;";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewArray (p0);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				if (p0 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p0, p0);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				}
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Stream overload that lets a managed `Stream` be read by Java as an `InputStream`.
		/// </summary>
		[global::Android.Runtime.Register ("parseFrom", "(Ljava/io/InputStream;Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Message;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"M extends com.lorvetec.thirdparty.wire.Message"})]
		public unsafe global::Java.Lang.Object? ParseFrom (global::System.IO.Stream? p0, global::Java.Lang.Class? p1)
		{
			const string __id = "parseFrom.(Ljava/io/InputStream;Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Message;";
			// Wraps `p0` in a Java `InputStream` adapter that reads from the managed stream as
			// Java consumes it. `p0` must therefore stay readable and alive for the whole call.
			IntPtr native_p0 = global::Android.Runtime.InputStreamAdapter.ToLocalJniHandle (p0);
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
				GC.KeepAlive (p0);
				GC.KeepAlive (p1);
			}
		}

	}

}

namespace Com.Lorvetec.Thirdparty.Wire {
	/// <summary>
	/// Sealed binding of static encoding helpers. It has no public constructor, so it is used only
	/// through its static methods.
	/// </summary>
	[global::Android.Runtime.Register ("com/lorvetec/thirdparty/wire/WireOutput", DoNotGenerateAcw=true)]
	public sealed class WireOutput : global::Java.Lang.Object {

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/thirdparty/wire/WireOutput", typeof (WireOutput));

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

		internal WireOutput (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Primitive arguments go by value with nothing to release. That is why the primitive-only
		/// methods here have no `finally`.
		/// </summary>
		[global::Android.Runtime.Register ("int32Size", "(I)I", "")]
		public static unsafe int Int32Size (int p0)
		{
			const string __id = "int32Size.(I)I";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			return _members.StaticMethods.InvokeInt32Method (__id, __args);
		}

		[global::Android.Runtime.Register ("int64Size", "(J)I", "")]
		public static unsafe int Int64Size (long p0)
		{
			const string __id = "int64Size.(J)I";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			return _members.StaticMethods.InvokeInt32Method (__id, __args);
		}

		/// <summary>
		/// Combines an integer with a `WireType` on the Java side. A null `p1` is sent as a null
		/// reference.
		/// </summary>
		[global::Android.Runtime.Register ("makeTag", "(ILcom/lorvetec/thirdparty/wire/WireType;)I", "")]
		public static unsafe int MakeTag (int p0, global::Com.Lorvetec.Thirdparty.Wire.WireType? p1)
		{
			const string __id = "makeTag.(ILcom/lorvetec/thirdparty/wire/WireType;)I";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				return _members.StaticMethods.InvokeInt32Method (__id, __args);
			} finally {
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Two integers in, one integer out. No managed-side checks are made on either value.
		/// </summary>
		[global::Android.Runtime.Register ("messageHeaderSize", "(II)I", "")]
		public static unsafe int MessageHeaderSize (int p0, int p1)
		{
			const string __id = "messageHeaderSize.(II)I";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			return _members.StaticMethods.InvokeInt32Method (__id, __args);
		}

		[global::Android.Runtime.Register ("messageSize", "(II)I", "")]
		public static unsafe int MessageSize (int p0, int p1)
		{
			const string __id = "messageSize.(II)I";
			var __args = stackalloc JniArgumentValue [2];
			__args [0] = new JniArgumentValue (p0);
			__args [1] = new JniArgumentValue (p1);
			return _members.StaticMethods.InvokeInt32Method (__id, __args);
		}

		[global::Android.Runtime.Register ("tagSize", "(ILcom/lorvetec/thirdparty/wire/WireType;)I", "")]
		public static unsafe int TagSize (int p0, global::Com.Lorvetec.Thirdparty.Wire.WireType? p1)
		{
			const string __id = "tagSize.(ILcom/lorvetec/thirdparty/wire/WireType;)I";
			try {
				var __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				return _members.StaticMethods.InvokeInt32Method (__id, __args);
			} finally {
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// The Java method writes into a copy of `p1`. The caller sees the written bytes only
		/// because `finally` copies that array back, and the returned integer comes straight from
		/// Java.
		/// </summary>
		[global::Android.Runtime.Register ("writeMessageHeader", "(I[BII)I", "")]
		public static unsafe int WriteMessageHeader (int p0, byte[]? p1, int p2, int p3)
		{
			const string __id = "writeMessageHeader.(I[BII)I";
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				__args [3] = new JniArgumentValue (p3);
				return _members.StaticMethods.InvokeInt32Method (__id, __args);
			} finally {
				// Copy-back happens even if the Java call throws, so `p1` can hold partial output
				// after an exception.
				if (p1 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p1, p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}

		/// <summary>
		/// Same copy-in and copy-back pattern as `WriteMessageHeader`. The array is the third
		/// argument here, and `p1` is passed by its existing handle.
		/// </summary>
		[global::Android.Runtime.Register ("writeTag", "(ILcom/lorvetec/thirdparty/wire/WireType;[BI)I", "")]
		public static unsafe int WriteTag (int p0, global::Com.Lorvetec.Thirdparty.Wire.WireType? p1, byte[]? p2, int p3)
		{
			const string __id = "writeTag.(ILcom/lorvetec/thirdparty/wire/WireType;[BI)I";
			IntPtr native_p2 = global::Android.Runtime.JNIEnv.NewArray (p2);
			try {
				var __args = stackalloc JniArgumentValue [4];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue ((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				__args [2] = new JniArgumentValue (native_p2);
				__args [3] = new JniArgumentValue (p3);
				return _members.StaticMethods.InvokeInt32Method (__id, __args);
			} finally {
				if (p2 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p2, p2);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p2);
				}
				GC.KeepAlive (p1);
				GC.KeepAlive (p2);
			}
		}

		/// <summary>
		/// `p0` is a `long` passed as a JNI `J`. The bytes land in `p1` through the copy-back
		/// below.
		/// </summary>
		[global::Android.Runtime.Register ("writeVarint", "(J[BI)I", "")]
		public static unsafe int WriteVarint (long p0, byte[]? p1, int p2)
		{
			const string __id = "writeVarint.(J[BI)I";
			IntPtr native_p1 = global::Android.Runtime.JNIEnv.NewArray (p1);
			try {
				var __args = stackalloc JniArgumentValue [3];
				__args [0] = new JniArgumentValue (p0);
				__args [1] = new JniArgumentValue (native_p1);
				__args [2] = new JniArgumentValue (p2);
				return _members.StaticMethods.InvokeInt32Method (__id, __args);
			} finally {
				// Without this copy, every byte Java wrote would be lost with the temporary Java
				// array.
				if (p1 != null) {
					global::Android.Runtime.JNIEnv.CopyArray (native_p1, p1);
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p1);
				}
				GC.KeepAlive (p1);
			}
		}

	}

}

namespace Com.Lorvetec.Thirdparty.Wire {
	/// <summary>
	/// Binding of a Java enum whose constants match the protocol-buffer wire types. Each constant
	/// is a separate Java object reached through a static field.
	/// </summary>
	[global::Android.Runtime.Register ("com/lorvetec/thirdparty/wire/WireType", DoNotGenerateAcw=true)]
	public sealed class WireType : global::Java.Lang.Enum {

		[global::Android.Runtime.Register ("END_GROUP")]
		public static global::Com.Lorvetec.Thirdparty.Wire.WireType EndGroup {
			get {
				const string __id = "END_GROUP.Lcom/lorvetec/thirdparty/wire/WireType;";
				// Each read of this property does a JNI static field lookup. Callers in tight
				// loops pay that cost every time.
				var __o = _members.StaticFields.GetObjectValue (__id);
				// The null-forgiving operator assumes the Java field is always set. That holds for
				// enum constants once the class has loaded.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.WireType> (__o.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("FIXED32")]
		public static global::Com.Lorvetec.Thirdparty.Wire.WireType Fixed32 {
			get {
				const string __id = "FIXED32.Lcom/lorvetec/thirdparty/wire/WireType;";
				var __o = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.WireType> (__o.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("FIXED64")]
		public static global::Com.Lorvetec.Thirdparty.Wire.WireType Fixed64 {
			get {
				const string __id = "FIXED64.Lcom/lorvetec/thirdparty/wire/WireType;";
				var __o = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.WireType> (__o.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("LENGTH_DELIMITED")]
		public static global::Com.Lorvetec.Thirdparty.Wire.WireType LengthDelimited {
			get {
				const string __id = "LENGTH_DELIMITED.Lcom/lorvetec/thirdparty/wire/WireType;";
				var __o = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.WireType> (__o.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("START_GROUP")]
		public static global::Com.Lorvetec.Thirdparty.Wire.WireType StartGroup {
			get {
				const string __id = "START_GROUP.Lcom/lorvetec/thirdparty/wire/WireType;";
				var __o = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.WireType> (__o.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		[global::Android.Runtime.Register ("VARINT")]
		public static global::Com.Lorvetec.Thirdparty.Wire.WireType Varint {
			get {
				const string __id = "VARINT.Lcom/lorvetec/thirdparty/wire/WireType;";
				var __o = _members.StaticFields.GetObjectValue (__id);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.WireType> (__o.Handle, JniHandleOwnership.TransferLocalRef)!;
			}
		}

		/// <summary>
		/// Compile-time constants copied into managed code, so reading them makes no JNI call. If
		/// the Java side changes, these stay stale until rebuilt.
		/// </summary>
		[global::Android.Runtime.Register ("FIXED_32_SIZE")]
		public const int Fixed32Size =  4;

		[global::Android.Runtime.Register ("FIXED_64_SIZE")]
		public const int Fixed64Size =  8;

		/// <summary>
		/// In the protocol-buffer key layout the low 3 bits hold the wire type. For example, field
		/// 1 with length-delimited type 2 gives `(1 &lt;&lt; 3) | 2` = 10.
		/// </summary>
		[global::Android.Runtime.Register ("TAG_TYPE_BITS")]
		public const int TagTypeBits =  3;

		/// <summary>
		/// Maps an integer wire-type code back to its constant. The lookup and any failure for
		/// unknown codes happen in Java.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(I)Lcom/lorvetec/thirdparty/wire/WireType;", "")]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.WireType ValueOf (int p0)
		{
			const string __id = "valueOf.(I)Lcom/lorvetec/thirdparty/wire/WireType;";
			var __args = stackalloc JniArgumentValue [1];
			__args [0] = new JniArgumentValue (p0);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
			return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.WireType> (__rm.Handle, JniHandleOwnership.TransferLocalRef)!;
		}

		/// <summary>
		/// `new` hides `Java.Lang.Enum.ValueOf`. The name string is converted to a Java string
		/// local reference and released in `finally`.
		/// </summary>
		[global::Android.Runtime.Register ("valueOf", "(Ljava/lang/String;)Lcom/lorvetec/thirdparty/wire/WireType;", "")]
		public new static unsafe global::Com.Lorvetec.Thirdparty.Wire.WireType? ValueOf (string? p0)
		{
			const string __id = "valueOf.(Ljava/lang/String;)Lcom/lorvetec/thirdparty/wire/WireType;";
			IntPtr native_p0 = global::Android.Runtime.JNIEnv.NewString (p0);
			try {
				var __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.WireType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::Android.Runtime.JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Each call returns a freshly built managed array, so callers may change it without
		/// affecting the enum.
		/// </summary>
		[global::Android.Runtime.Register ("values", "()[Lcom/lorvetec/thirdparty/wire/WireType;", "")]
		public new static unsafe global::Com.Lorvetec.Thirdparty.Wire.WireType[] Values ()
		{
			const string __id = "values.()[Lcom/lorvetec/thirdparty/wire/WireType;";
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, null);
			// Converts the returned Java array into a managed `WireType[]` and takes over its
			// local reference.
			return (global::Com.Lorvetec.Thirdparty.Wire.WireType[]) global::Android.Runtime.JNIEnv.GetArray (__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Lorvetec.Thirdparty.Wire.WireType));
		}

		/// <summary>
		/// This table is declared after the static properties above, but they read it only when
		/// called, not during type initialisation.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/lorvetec/thirdparty/wire/WireType", typeof (WireType));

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

		internal WireType (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Returns the numeric code of this constant, the inverse of `ValueOf(int)`.
		/// </summary>
		[global::Android.Runtime.Register ("value", "()I", "")]
		public unsafe int Value ()
		{
			const string __id = "value.()I";
			return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
		}

	}

}

/// <summary>
/// Delegate names spell their JNI signatures. `P` stands for the pointer parameters and `B`, `I`,
/// `J` and `L` for sbyte, int, long and object handle. The part after the underscore is the return
/// type, with `V` for void. For example, `_JniMarshal_PPJL_L` takes a long and a handle and returns
/// a handle.
/// </summary>
internal delegate long _JniMarshal_PPBJ_J (IntPtr jnienv, IntPtr klass, sbyte p0, long p1);
internal delegate long _JniMarshal_PPB_J (IntPtr jnienv, IntPtr klass, sbyte p0);
internal delegate void _JniMarshal_PPII_V (IntPtr jnienv, IntPtr klass, int p0, int p1);
internal delegate void _JniMarshal_PPIJ_V (IntPtr jnienv, IntPtr klass, int p0, long p1);
internal delegate void _JniMarshal_PPIL_V (IntPtr jnienv, IntPtr klass, int p0, IntPtr p1);
internal delegate void _JniMarshal_PPI_V (IntPtr jnienv, IntPtr klass, int p0);
internal delegate IntPtr _JniMarshal_PPJL_L (IntPtr jnienv, IntPtr klass, long p0, IntPtr p1);
internal delegate sbyte _JniMarshal_PPJ_B (IntPtr jnienv, IntPtr klass, long p0);
internal delegate IntPtr _JniMarshal_PPJ_L (IntPtr jnienv, IntPtr klass, long p0);
internal delegate void _JniMarshal_PPJ_V (IntPtr jnienv, IntPtr klass, long p0);
