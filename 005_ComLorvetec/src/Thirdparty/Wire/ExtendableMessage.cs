/*
 * Exposes the Java ExtendableMessage class and its nested ExtendableBuilder to managed code, in
 * both directions. Managed calls such as GetExtension, SetExtension and Extensions marshal their
 * arguments to JNI values and invoke the matching Java method through a per-class peer table. They
 * then wrap any returned reference as a managed object. The n_ methods do the reverse: when Java
 * calls one of these methods on an object with a managed peer, they find that peer, forward to its
 * virtual member and convert the result back to a local JNI handle. ExtendableBuilderInvoker
 * supplies a concrete builder for Java instances that have no managed subclass.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Com.Lorvetec.Thirdparty.Wire;
using Java.Interop;
namespace Com.Lorvetec.Thirdparty.Wire
{
	[Register("com/lorvetec/thirdparty/wire/ExtendableMessage", DoNotGenerateAcw = true)]
	[JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
	public abstract class ExtendableMessage : Message
	{
		// Every invoke and create call below resolves its method ID through this table by the
		// signature string, so each string must match the Java declaration exactly, return type
		// included.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/ExtendableMessage", typeof (ExtendableMessage));

		internal static IntPtr class_ref {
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
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[DebuggerBrowsable (DebuggerBrowsableState.Never)]
		[EditorBrowsable (EditorBrowsableState.Never)]
		protected override System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// Used when wrapping a Java object that already exists; transfer says whether this wrapper
		// takes over the JNI reference or only borrows it.
		protected ExtendableMessage (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		[Register(".ctor", "(Lcom/lorvetec/thirdparty/wire/ExtendableMessage$ExtendableBuilder;)V", "")]
		unsafe protected ExtendableMessage(Com.Lorvetec.Thirdparty.Wire.ExtendableMessage.ExtendableBuilder p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A nonzero handle means the Java object already exists, for example when Java created
			// it and the runtime is now building its managed peer, so no second instance is made.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// GetType() lets a managed subclass be created as its own Java counterpart rather
				// than the abstract base; SetHandle sits between the start and finish steps so
				// this wrapper owns the new reference before construction completes.
				var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/lorvetec/thirdparty/wire/ExtendableMessage$ExtendableBuilder;)V", GetType (), __args);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("(Lcom/lorvetec/thirdparty/wire/ExtendableMessage$ExtendableBuilder;)V", this, __args);
			} finally {
				// Keeps the builder wrapper, and so its Java reference, alive until the JNI call
				// that reads it has returned.
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_getExtensions;
#pragma warning disable 0169
		// The delegate is built on first request and cached, so native registration reuses one
		// instance.
		static Delegate GetGetExtensionsHandler ()
		{
			if (cb_getExtensions == null)
				cb_getExtensions = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_L) n_GetExtensions);
			return cb_getExtensions;
		}

		// Called from Java on an object with a managed peer; the managed list is turned into a
		// local Java list reference that Java's caller receives.
		static IntPtr n_GetExtensions (IntPtr jnienv, IntPtr native__this)
		{
			return JavaList.ToLocalJniHandle (Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.ExtendableMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer).Extensions);
		}
#pragma warning restore 0169

		public unsafe virtual global::System.Collections.IList Extensions {
			[global::Android.Runtime.Register ("getExtensions", "()Ljava/util/List;", "GetGetExtensionsHandler")]
			get {
				// The local reference from the call is handed to the JavaList, which takes
				// ownership of it.
				return JavaList.FromJniHandle (_members.InstanceMethods.InvokeVirtualObjectMethod ("getExtensions.()Ljava/util/List;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		static Delegate cb_extensionsEqual_Lcom_lorvetec_thirdparty_wire_ExtendableMessage_;
#pragma warning disable 0169
		static Delegate GetExtensionsEqual_Lcom_lorvetec_thirdparty_wire_ExtendableMessage_Handler ()
		{
			if (cb_extensionsEqual_Lcom_lorvetec_thirdparty_wire_ExtendableMessage_ == null)
				cb_extensionsEqual_Lcom_lorvetec_thirdparty_wire_ExtendableMessage_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_Z) n_ExtensionsEqual_Lcom_lorvetec_thirdparty_wire_ExtendableMessage_);
			return cb_extensionsEqual_Lcom_lorvetec_thirdparty_wire_ExtendableMessage_;
		}

		static bool n_ExtensionsEqual_Lcom_lorvetec_thirdparty_wire_ExtendableMessage_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Lorvetec.Thirdparty.Wire.ExtendableMessage __this = Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.ExtendableMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// native_p0 is looked up without taking ownership, since the Java caller still owns
			// that reference.
			Com.Lorvetec.Thirdparty.Wire.ExtendableMessage p0 = Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.ExtendableMessage> (native_p0, JniHandleOwnership.DoNotTransfer);
			bool __ret = __this.ExtensionsEqual (p0);
			return __ret;
		}
#pragma warning restore 0169

		[Register ("extensionsEqual", "(Lcom/lorvetec/thirdparty/wire/ExtendableMessage;)Z", "GetExtensionsEqual_Lcom_lorvetec_thirdparty_wire_ExtendableMessage_Handler")]
		unsafe protected virtual bool ExtensionsEqual (Com.Lorvetec.Thirdparty.Wire.ExtendableMessage p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				// Invoked through the peer table, so a managed override that calls the base method
				// reaches the Java implementation of extensionsEqual.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("extensionsEqual.(Lcom/lorvetec/thirdparty/wire/ExtendableMessage;)Z", this, __args);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		static Delegate cb_extensionsHashCode;
#pragma warning disable 0169
		static Delegate GetExtensionsHashCodeHandler ()
		{
			if (cb_extensionsHashCode == null)
				cb_extensionsHashCode = JNINativeWrapper.CreateDelegate ((_JniMarshal_PP_I) n_ExtensionsHashCode);
			return cb_extensionsHashCode;
		}

		static int n_ExtensionsHashCode (IntPtr jnienv, IntPtr native__this)
		{
			Com.Lorvetec.Thirdparty.Wire.ExtendableMessage __this = Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.ExtendableMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Forwards to the virtual method, so a managed override supplies the hash Java sees.
			int __ret = __this.ExtensionsHashCode ();
			return __ret;
		}
#pragma warning restore 0169

		[Register ("extensionsHashCode", "()I", "GetExtensionsHashCodeHandler")]
		unsafe protected virtual int ExtensionsHashCode ()
		{
			// No arguments are passed, so the argument array is null.
			return _members.InstanceMethods.InvokeVirtualInt32Method ("extensionsHashCode.()I", this, null);
		}

		static Delegate cb_getExtension_Lcom_lorvetec_thirdparty_wire_Extension_;
#pragma warning disable 0169
		static Delegate GetGetExtension_Lcom_lorvetec_thirdparty_wire_Extension_Handler ()
		{
			if (cb_getExtension_Lcom_lorvetec_thirdparty_wire_Extension_ == null)
				cb_getExtension_Lcom_lorvetec_thirdparty_wire_Extension_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetExtension_Lcom_lorvetec_thirdparty_wire_Extension_);
			return cb_getExtension_Lcom_lorvetec_thirdparty_wire_Extension_;
		}

		static IntPtr n_GetExtension_Lcom_lorvetec_thirdparty_wire_Extension_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			Com.Lorvetec.Thirdparty.Wire.ExtendableMessage __this = Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.ExtendableMessage> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			Com.Lorvetec.Thirdparty.Wire.Extension p0 = Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.Extension> (native_p0, JniHandleOwnership.DoNotTransfer);
			// The result is returned as a new local reference that Java's caller takes over.
			IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetExtension (p0));
			return __ret;
		}
#pragma warning restore 0169

		[Register ("getExtension", "(Lcom/lorvetec/thirdparty/wire/Extension;)Ljava/lang/Object;", "GetGetExtension_Lcom_lorvetec_thirdparty_wire_Extension_Handler")]
		[JavaTypeParameters (new string [] {"E"})]
		unsafe public virtual Java.Lang.Object GetExtension (Com.Lorvetec.Thirdparty.Wire.Extension p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getExtension.(Lcom/lorvetec/thirdparty/wire/Extension;)Ljava/lang/Object;", this, __args);
				// Maps the returned reference to a managed peer, reusing one already registered,
				// and takes over the local reference.
				return Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				GC.KeepAlive (p0);
			}
		}

		// Abstract binding of the nested Java builder; managed subclasses derive from it, and
		// Java-created instances are wrapped by ExtendableBuilderInvoker.
		[Register("com/lorvetec/thirdparty/wire/ExtendableMessage$ExtendableBuilder", DoNotGenerateAcw=true)]
		[JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public abstract class ExtendableBuilder : Message.Builder
		{
			// Separate table from the outer class, so these signatures resolve against the nested
			// Java class.
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/ExtendableMessage$ExtendableBuilder", typeof (ExtendableMessage.ExtendableBuilder));

			internal static IntPtr class_ref {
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
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected ExtendableBuilder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			[Register (".ctor", "()V", "")]
			unsafe protected ExtendableBuilder () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				// Same guard as the message constructor: creation is skipped when the Java object
				// already exists.
				if (Handle != IntPtr.Zero)
					return;

				var __r = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			}

			// Builder seeded from an existing message; p0 is kept alive until the Java constructor
			// has returned.
			[Register (".ctor", "(Lcom/lorvetec/thirdparty/wire/ExtendableMessage;)V", "")]
			unsafe protected ExtendableBuilder (Com.Lorvetec.Thirdparty.Wire.ExtendableMessage p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
			{
				if (Handle != IntPtr.Zero)
					return;

				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __r = _members.InstanceMethods.StartCreateInstance ("(Lcom/lorvetec/thirdparty/wire/ExtendableMessage;)V", GetType (), __args);
					SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance ("(Lcom/lorvetec/thirdparty/wire/ExtendableMessage;)V", this, __args);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_getExtension_Lcom_lorvetec_thirdparty_wire_Extension_;
#pragma warning disable 0169
			static Delegate GetGetExtension_Lcom_lorvetec_thirdparty_wire_Extension_Handler ()
			{
				if (cb_getExtension_Lcom_lorvetec_thirdparty_wire_Extension_ == null)
					cb_getExtension_Lcom_lorvetec_thirdparty_wire_Extension_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPL_L) n_GetExtension_Lcom_lorvetec_thirdparty_wire_Extension_);
				return cb_getExtension_Lcom_lorvetec_thirdparty_wire_Extension_;
			}

			static IntPtr n_GetExtension_Lcom_lorvetec_thirdparty_wire_Extension_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				// Both wrappers are looked up without taking ownership of Java's borrowed
				// references.
				Com.Lorvetec.Thirdparty.Wire.ExtendableMessage.ExtendableBuilder __this = Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.ExtendableMessage.ExtendableBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Com.Lorvetec.Thirdparty.Wire.Extension p0 = Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.Extension> (native_p0, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.GetExtension (p0));
				return __ret;
			}
#pragma warning restore 0169

			[Register ("getExtension", "(Lcom/lorvetec/thirdparty/wire/Extension;)Ljava/lang/Object;", "GetGetExtension_Lcom_lorvetec_thirdparty_wire_Extension_Handler")]
			[JavaTypeParameters (new string [] {"E"})]
			unsafe public virtual Java.Lang.Object GetExtension (Com.Lorvetec.Thirdparty.Wire.Extension p0)
			{
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (p0);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getExtension.(Lcom/lorvetec/thirdparty/wire/Extension;)Ljava/lang/Object;", this, __args);
					// The element type is not carried over the boundary, so callers cast the
					// returned Java.Lang.Object themselves.
					return Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					GC.KeepAlive (p0);
				}
			}

			static Delegate cb_setExtension_Lcom_lorvetec_thirdparty_wire_Extension_Ljava_lang_Object_;
#pragma warning disable 0169
			static Delegate GetSetExtension_Lcom_lorvetec_thirdparty_wire_Extension_Ljava_lang_Object_Handler ()
			{
				if (cb_setExtension_Lcom_lorvetec_thirdparty_wire_Extension_Ljava_lang_Object_ == null)
					cb_setExtension_Lcom_lorvetec_thirdparty_wire_Extension_Ljava_lang_Object_ = JNINativeWrapper.CreateDelegate ((_JniMarshal_PPLL_L) n_SetExtension_Lcom_lorvetec_thirdparty_wire_Extension_Ljava_lang_Object_);
				return cb_setExtension_Lcom_lorvetec_thirdparty_wire_Extension_Ljava_lang_Object_;
			}

			static IntPtr n_SetExtension_Lcom_lorvetec_thirdparty_wire_Extension_Ljava_lang_Object_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
			{
				// Both arguments arrive as borrowed references, so neither wrapper takes
				// ownership; the returned builder goes back as a new local reference.
				Com.Lorvetec.Thirdparty.Wire.ExtendableMessage.ExtendableBuilder __this = Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.ExtendableMessage.ExtendableBuilder> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
				Com.Lorvetec.Thirdparty.Wire.Extension p0 = Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.Extension> (native_p0, JniHandleOwnership.DoNotTransfer);
				Java.Lang.Object p1 = Java.Lang.Object.GetObject<Java.Lang.Object> (native_p1, JniHandleOwnership.DoNotTransfer);
				IntPtr __ret = JNIEnv.ToLocalJniHandle (__this.SetExtension (p0, p1));
				return __ret;
			}
#pragma warning restore 0169

			[Register ("setExtension", "(Lcom/lorvetec/thirdparty/wire/Extension;Ljava/lang/Object;)Lcom/lorvetec/thirdparty/wire/ExtendableMessage$ExtendableBuilder;", "GetSetExtension_Lcom_lorvetec_thirdparty_wire_Extension_Ljava_lang_Object_Handler")]
			[JavaTypeParameters (new string [] {"E"})]
			unsafe public virtual Com.Lorvetec.Thirdparty.Wire.ExtendableMessage.ExtendableBuilder SetExtension (Com.Lorvetec.Thirdparty.Wire.Extension p0, Java.Lang.Object p1)
			{
				// The value is turned by hand into a local reference this method owns, while p0 is
				// passed as a wrapper that only has to stay alive.
				IntPtr native_p1 = JNIEnv.ToLocalJniHandle (p1);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [2];
					__args [0] = new JniArgumentValue (p0);
					__args [1] = new JniArgumentValue (native_p1);
					var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("setExtension.(Lcom/lorvetec/thirdparty/wire/Extension;Ljava/lang/Object;)Lcom/lorvetec/thirdparty/wire/ExtendableMessage$ExtendableBuilder;", this, __args);
					// The returned builder reference is mapped to its managed peer, which takes
					// over the local reference.
					return Java.Lang.Object.GetObject<Com.Lorvetec.Thirdparty.Wire.ExtendableMessage.ExtendableBuilder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Runs whether or not the Java call throws, so the local reference made for p1
					// is always released.
					JNIEnv.DeleteLocalRef (native_p1);
					GC.KeepAlive (p0);
					GC.KeepAlive (p1);
				}
			}
		}

		// Concrete class the runtime can instantiate when a Java ExtendableBuilder reaches managed
		// code with no managed subclass; its only addition is Build.
		[Register("com/lorvetec/thirdparty/wire/ExtendableMessage$ExtendableBuilder", DoNotGenerateAcw=true)]
		internal class ExtendableBuilderInvoker : ExtendableMessage.ExtendableBuilder
		{
			public ExtendableBuilderInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer) {}

			/// <summary>
			/// Own peer table, so ThresholdType reports the invoker type for calls made through it.
			/// </summary>
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/ExtendableMessage$ExtendableBuilder", typeof (ExtendableMessage.ExtendableBuilderInvoker));

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			[DebuggerBrowsable (DebuggerBrowsableState.Never)]
			[EditorBrowsable (EditorBrowsableState.Never)]
			protected override System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			[global::Android.Runtime.Register ("build", "()Lcom/lorvetec/thirdparty/wire/Message;", "GetBuildHandler")]
			public unsafe override Java.Lang.Object Build ()
			{
				// An abstract invoke dispatches to the Java object's own implementation of build,
				// since the abstract managed base has no body to fall back on.
				var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod ("build.()Lcom/lorvetec/thirdparty/wire/Message;", this, null);
				// The message comes back typed only as Java.Lang.Object, wrapping the local
				// reference; callers cast it to the message type they expect.
				return Java.Lang.Object.GetObject<Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}

		}
	}
}
