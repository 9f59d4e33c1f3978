/*
 * Wraps a Java object that implements the ProtoEnum interface so managed code can read its int
 * value. It also routes Java calls to getValue back to a managed implementation. The constructor
 * checks the handle's type and pins a global reference to the object's runtime class. Value uses
 * that class to look up getValue once, and Dispose releases the reference.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;
namespace Com.Lorvetec.Thirdparty.Wire
{
	[global::Android.Runtime.Register ("com/lorvetec/thirdparty/wire/ProtoEnum", DoNotGenerateAcw=true)]
	internal class IProtoEnumInvoker : global::Java.Lang.Object, IProtoEnum
	{
		/// <summary>
		/// Peer table for the interface; java_class_ref reads the interface class from it for the
		/// type check in Validate.
		/// </summary>
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/ProtoEnum", typeof (IProtoEnumInvoker));

		static IntPtr java_class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override IntPtr ThresholdClass {
			get { return class_ref; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Global reference to the wrapped object's runtime class, not the interface; Value
		/// resolves its method ID against it.
		/// </summary>
		IntPtr class_ref;

		public static IProtoEnum GetObject (IntPtr handle, JniHandleOwnership transfer)
		{
			return global::Java.Lang.Object.GetObject<IProtoEnum> (handle, transfer);
		}

		static IntPtr Validate (IntPtr handle)
		{
			// Runs inside the base constructor call, so a handle of the wrong type throws before
			// it is wrapped.
			if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
				throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.",
							JNIEnv.GetClassNameFromInstance (handle), "com.lorvetec.thirdparty.wire.ProtoEnum"));
			return handle;
		}

		protected override void Dispose (bool disposing)
		{
			if (this.class_ref != IntPtr.Zero)
				JNIEnv.DeleteGlobalRef (this.class_ref);
			this.class_ref = IntPtr.Zero;
			base.Dispose (disposing);
		}

		public IProtoEnumInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
		{
			// GetObjectClass returns a local reference that ends with the current JNI frame, so a
			// global copy is kept and the local one freed at once.
			IntPtr local_ref = JNIEnv.GetObjectClass (Handle);
			this.class_ref = JNIEnv.NewGlobalRef (local_ref);
			JNIEnv.DeleteLocalRef (local_ref);
		}

		static Delegate cb_getValue;
#pragma warning disable 0169
		static Delegate GetGetValueHandler ()
		{
			if (cb_getValue == null)
				cb_getValue = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_GetValue);
			return cb_getValue;
		}

		static int n_GetValue (IntPtr jnienv, IntPtr native__this)
		{
			return global::Java.Lang.Object.GetObject<IProtoEnum> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Value;
		}
#pragma warning restore 0169

		IntPtr id_getValue;
		public int Value {
			get {
				// Looked up on the first read only and reused while class_ref keeps the class
				// loaded.
				if (id_getValue == IntPtr.Zero)
					id_getValue = JNIEnv.GetMethodID (class_ref, "getValue", "()I");
				return JNIEnv.CallIntMethod (Handle, id_getValue);
			}
		}
	}
}
