using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Thirdparty.Wire
{
	/// <summary>
	/// Binds Wire's base class of every generated protocol buffer message. DoNotGenerateAcw means
	/// no Java wrapper class is generated, so the Java type must already exist at runtime.
	/// </summary>
	// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Message']"
	[Register ("com/lorvetec/thirdparty/wire/Message", DoNotGenerateAcw=true)]
	public abstract partial class Message : global::Java.Lang.Object
	{
		// Caches JNI class and member lookups for this Java type.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/Message", typeof (Message));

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
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		// The runtime uses this to wrap an existing Java object. transfer says whether this
		// wrapper takes over the passed reference.
		protected Message (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Binds Wire's base of every message builder. Each generated builder overrides Build.
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Message.Builder']"
		[Register ("com/lorvetec/thirdparty/wire/Message$Builder", DoNotGenerateAcw=true)]
		[JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.Message"})]
		public abstract partial class Builder : global::Java.Lang.Object
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/Message$Builder", typeof (Builder));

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
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			protected Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}

			// The result is typed Java.Lang.Object because the Java type parameter T is erased.
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Message.Builder']/method[@name='build' and count(parameter)=0]"
			[Register ("build", "()Lcom/lorvetec/thirdparty/wire/Message;", "")]
			public virtual unsafe global::Java.Lang.Object Build ()
			{
				const string __id = "build.()Lcom/lorvetec/thirdparty/wire/Message;";
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Binds the Java enum of the wire data types a message field can have.
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Message.Datatype']"
		[Register ("com/lorvetec/thirdparty/wire/Message$Datatype", DoNotGenerateAcw=true)]
		public sealed partial class Datatype : global::Java.Lang.Enum
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/Message$Datatype", typeof (Datatype));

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
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Datatype (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}

		/// <summary>
		/// Binds the Java enum of field labels (required, optional, repeated, packed).
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Message.Label']"
		[Register ("com/lorvetec/thirdparty/wire/Message$Label", DoNotGenerateAcw=true)]
		public sealed partial class Label : global::Java.Lang.Enum
		{
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/Message$Label", typeof (Label));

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
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			internal Label (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
			{
			}
		}
	}
}
