using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Lorvetec.Thirdparty.Wire {
	/// <summary>
	/// <para>Masquerades as both an extension definition and a field.</para>
	/// <para>Apart from simple boxing of primitives, the core java wire library has not traditionally
	/// concerned itself with the type system imposed by <c>.proto</c> files.</para>
	/// <para/>
	/// <para>Extensions are a place where the library currently does do some type-bashing. Extension
	/// fields are always stored in the runtime type, eg. as a <c>Long</c> for <c>int64</c>. The
	/// builders and <c>getExtension()</c> accessors callers use perform null checks and int32 fixups
	/// as necessary to preserve type safety.</para>
	/// </summary>
	/// <summary>
	/// <para>https://developers.google.com/protocol-buffers/docs/proto#extensions</para>
	/// </summary>
	[global::Android.Runtime.Register ("com/lorvetec/thirdparty/wire/Extension", DoNotGenerateAcw=true)]
	[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>", "E"})]
	public sealed class Extension : global::Java.Lang.Object, global::Java.Lang.IComparable {
		public int CompareTo (global::Java.Lang.Object o)
		{
			if ((object) this == (object) o)
				return 0;
			return CompareTo (o.JavaCast<global::Com.Lorvetec.Thirdparty.Wire.Extension> ());
		}

		// Returns the JNI class handle from the member table. The table is a static field
		// initialized with the type, so it is ready before any instance or static call can read
		// it.
		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			// Points the base Java.Lang.Object at this class's member table, so inherited members
			// resolve against the Extension Java class.
			get { return _members; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override IntPtr ThresholdClass {
			// Same class handle as class_ref. The base type compares it with the runtime class to
			// choose between virtual and non-virtual calls.
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			// The managed type registered with the member table. Because this class is sealed, it
			// is always the runtime type of any instance.
			get { return _members.ManagedPeerType; }
		}

		// This is the constructor GetObject uses to wrap an existing Java object. transfer says
		// whether the wrapper takes ownership of javaReference. It is internal, so managed callers
		// obtain an Extension only through a Builder.
		internal Extension (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// <para>The datatype to use when serializing this extension on the wire. Note that this doesn't
		/// necessarily follow the Protocol Buffer types in the .proto file because some types are
		/// permitted to be promoted to another, eg. an <c>int32</c> can be promoted to <c>int64</c>.</para>
		/// </summary>
		/// <returns>
		/// <para>The datatype to use when serializing this extension on the wire.</para>
		/// </returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='getDatatype' and count(parameter)=0]"
		public unsafe global::Com.Lorvetec.Thirdparty.Wire.Message.Datatype Datatype {
			// The JNI name and signature here must match the Java getter exactly. A mismatch is
			// only detected at runtime, as a missing-method error.
			[Register ("getDatatype", "()Lcom/lorvetec/thirdparty/wire/Message$Datatype;", "")]
			get {
				// The id is the method name, a dot, then the JNI signature. JniPeerMembers uses it
				// as the key to look up and cache the Java method id.
				const string __id = "getDatatype.()Lcom/lorvetec/thirdparty/wire/Message$Datatype;";
				// InvokeAbstractObjectMethod always dispatches virtually, so the Java
				// implementation of getDatatype runs. TransferLocalRef gives ownership of the
				// returned local reference to the wrapper GetObject produces.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Message.Datatype> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>The enum type if <code>datatype == ENUM</code>; otherwise undefined.</para>
		/// </summary>
		/// <returns>
		/// <para>The enum type if <code>datatype == ENUM</code>; otherwise undefined.</para>
		/// </returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='getEnumType' and count(parameter)=0]"
		public unsafe global::Java.Lang.Class EnumType {
			[Register ("getEnumType", "()Ljava/lang/Class;", "")]
			get {
				const string __id = "getEnumType.()Ljava/lang/Class;";
				// The result is only meaningful when Datatype is ENUM, so check Datatype before
				// using it.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>The message type if <code>datatype == MESSAGE</code>; otherwise undefined.</para>
		/// </summary>
		/// <returns>
		/// <para>The message type if <code>datatype == MESSAGE</code>; otherwise undefined.</para>
		/// </returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='getExtendedType' and count(parameter)=0]"
		public unsafe global::Java.Lang.Class ExtendedType {
			[Register ("getExtendedType", "()Ljava/lang/Class;", "")]
			get {
				const string __id = "getExtendedType.()Ljava/lang/Class;";
				// As with EnumType, this is only meaningful when Datatype is MESSAGE.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Returns the optional, required or repeated label for this extension field.</para>
		/// </summary>
		/// <returns>
		/// <para>Returns the optional, required or repeated label for this extension field.</para>
		/// </returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='getLabel' and count(parameter)=0]"
		public unsafe global::Com.Lorvetec.Thirdparty.Wire.Message.Label Label {
			[Register ("getLabel", "()Lcom/lorvetec/thirdparty/wire/Message$Label;", "")]
			get {
				const string __id = "getLabel.()Lcom/lorvetec/thirdparty/wire/Message$Label;";
				// The label is the one chosen by the build method that created this extension:
				// optional, required, repeated, or repeated via packed.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Message.Label> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Gets the concrete Java class of the extending message (eg. {@code Pizza.class}).</para>
		/// </summary>
		/// <returns>
		/// <para>Gets the concrete Java class of the extending message (eg. {@code Pizza.class}).</para>
		/// </returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='getMessageType' and count(parameter)=0]"
		public unsafe global::Java.Lang.Class MessageType {
			[Register ("getMessageType", "()Ljava/lang/Class;", "")]
			get {
				const string __id = "getMessageType.()Ljava/lang/Class;";
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Class> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Returns the Java identifier name of the extension. This is typically the Java field name,
		/// but maybe overriden by the extension's {@code #name()}.</para>
		/// </summary>
		/// <returns>
		/// <para>Returns the Java identifier name of the extension.</para>
		/// </returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='getName' and count(parameter)=0]"
		public unsafe string Name {
			[Register ("getName", "()Ljava/lang/String;", "")]
			get {
				const string __id = "getName.()Ljava/lang/String;";
				// JNIEnv.GetString copies the Java string into a managed string. Under
				// TransferLocalRef it also releases the local reference, so no wrapper object
				// outlives this call.
				return JNIEnv.GetString (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// <para>Returns the distinct tag integer that identifies this extension.</para>
		/// </summary>
		/// <returns>
		/// <para>Returns the distinct tag integer that identifies this extension.</para>
		/// </returns>
		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='getTag' and count(parameter)=0]"
		public unsafe int Tag {
			[Register ("getTag", "()I", "")]
			get {
				const string __id = "getTag.()I";
				// The tag comes back as a plain int with no JNI reference to release, which is why
				// no GetObject or ownership transfer appears here.
				return _members.InstanceMethods.InvokeAbstractInt32Method (__id, this, null);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='boolExtending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("boolExtending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder BoolExtending (global::Java.Lang.Class p0)
		{
			// The try/finally keeps p0 reachable until the Java call returns. Only its raw handle
			// is passed, so without GC.KeepAlive the collector could finalize the wrapper mid-call
			// and release the reference Java is still reading.
			try {
				// The argument buffer needs exactly one slot per parameter in the JNI signature,
				// in the same order. It lives on the stack and is freed when the method returns,
				// so it must not be stored anywhere.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// A null class is passed to Java as a null reference (IntPtr.Zero), not rejected
				// here. Any check on it happens on the Java side.
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// This is a static Java method, so it is called through StaticMethods with no
				// receiver. The "name.signature" string must match the Register attribute above
				// character for character, or the method lookup fails at runtime.
				var __rm = _members.StaticMethods.InvokeObjectMethod ("boolExtending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				// TransferLocalRef hands the returned local reference to the new wrapper, which
				// becomes responsible for releasing it. Deleting __rm here as well would release
				// it twice.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='bytesExtending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("bytesExtending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder BytesExtending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("bytesExtending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='compareTo' and count(parameter)=1 and parameter[1][@type='com.lorvetec.thirdparty.wire.Extension']]"
		[Register ("compareTo", "(Lcom/lorvetec/thirdparty/wire/Extension;)I", "")]
		public unsafe int CompareTo (global::Com.Lorvetec.Thirdparty.Wire.Extension p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				// Calls the Java compareTo. The sign of the result follows the Java Comparable
				// contract: negative, zero or positive. The argument is kept alive below because
				// only its handle is passed.
				var __rm = _members.InstanceMethods.InvokeAbstractInt32Method ("compareTo.(Lcom/lorvetec/thirdparty/wire/Extension;)I", this, __args);
				return __rm;
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='doubleExtending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("doubleExtending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder DoubleExtending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("doubleExtending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='enumExtending' and count(parameter)=2 and parameter[1][@type='java.lang.Class&lt;T&gt;'] and parameter[2][@type='java.lang.Class&lt;E&gt;']]"
		[Register ("enumExtending", "(Ljava/lang/Class;Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>", "E extends java.lang.Enum & com.lorvetec.thirdparty.wire.ProtoEnum"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder EnumExtending (global::Java.Lang.Class p0, global::Java.Lang.Class p1)
		{
			try {
				// Two slots, matching the two Class parameters in order. The first is the extended
				// message class and the second is the enum class, which per the type parameters
				// must be both a java.lang.Enum and a ProtoEnum.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((object) p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("enumExtending.(Ljava/lang/Class;Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Both arguments go to Java only as raw handles, so each needs its own KeepAlive.
				// Dropping either one reopens the early-collection window for that argument.
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='fixed32Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("fixed32Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Fixed32Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fixed32Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='fixed64Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("fixed64Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Fixed64Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("fixed64Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='floatExtending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("floatExtending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder FloatExtending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("floatExtending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='int32Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("int32Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Int32Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("int32Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='int64Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("int64Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Int64Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("int64Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='messageExtending' and count(parameter)=2 and parameter[1][@type='java.lang.Class&lt;T&gt;'] and parameter[2][@type='java.lang.Class&lt;M&gt;']]"
		[Register ("messageExtending", "(Ljava/lang/Class;Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>", "M extends com.lorvetec.thirdparty.wire.Message"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder MessageExtending (global::Java.Lang.Class p0, global::Java.Lang.Class p1)
		{
			try {
				// Slot order follows the signature: first the message being extended, then the
				// message type of the extension's value. The second class must extend Message.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				__args [1] = new JniArgumentValue ((object) p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("messageExtending.(Ljava/lang/Class;Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
				global::System.GC.KeepAlive (p1);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='sfixed32Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("sfixed32Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Sfixed32Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("sfixed32Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='sfixed64Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("sfixed64Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Sfixed64Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("sfixed64Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='sint32Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("sint32Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Sint32Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("sint32Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='sint64Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("sint64Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Sint64Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("sint64Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='stringExtending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("stringExtending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder StringExtending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("stringExtending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='uint32Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("uint32Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Uint32Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("uint32Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension']/method[@name='uint64Extending' and count(parameter)=1 and parameter[1][@type='java.lang.Class&lt;T&gt;']]"
		[Register ("uint64Extending", "(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>"})]
		public static unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder Uint64Extending (global::Java.Lang.Class p0)
		{
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue ((object) p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
				var __rm = _members.StaticMethods.InvokeObjectMethod ("uint64Extending.(Ljava/lang/Class;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", __args);
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				global::System.GC.KeepAlive (p0);
			}
		}

		// This is the JNI member table through which every __id string in this class is resolved.
		// Its class name must match the Register attribute on the type, or each lookup fails at
		// runtime.
		static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/Extension", typeof (Extension));

		/// <summary>
		/// <para>Creates an Extension instance.</para>
		/// </summary>
		// Metadata.xml XPath class reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension$Builder']"
		[Register ("com/lorvetec/thirdparty/wire/Extension$Builder", DoNotGenerateAcw=true)]
		[global::Java.Interop.JavaTypeParameters (new string [] {"T extends com.lorvetec.thirdparty.wire.ExtendableMessage<?>", "E"})]
		public sealed class Builder : global::Java.Lang.Object {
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
				// Same handle as the Builder class_ref, used by the base type to choose between
				// virtual and non-virtual dispatch.
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			// Builders are only wrapped from existing Java objects returned by the static
			// *Extending methods. There is no public way to construct one from managed code.
			internal Builder (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
			/// <summary>
			/// <para>Creates an optional field.</para>
			/// </summary>
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension$Builder']/method[@name='buildOptional' and count(parameter)=0]"
			[Register ("buildOptional", "()Lcom/lorvetec/thirdparty/wire/Extension;", "")]
			public unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension BuildOptional ()
			{
				const string __id = "buildOptional.()Lcom/lorvetec/thirdparty/wire/Extension;";
				// Each build call returns a new Extension wrapper around the Java object. The
				// label, optional here, is fixed by which build method is chosen, not by a setter.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Creates a field with {@code [packed=true]}. Applying this to fields that don't support
			/// packed encoding is an error and will be detected on construction.</para>
			/// </summary>
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension$Builder']/method[@name='buildPacked' and count(parameter)=0]"
			[Register ("buildPacked", "()Lcom/lorvetec/thirdparty/wire/Extension;", "")]
			public unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension BuildPacked ()
			{
				const string __id = "buildPacked.()Lcom/lorvetec/thirdparty/wire/Extension;";
				// Per the summary, a datatype that cannot be packed fails inside the Java builder.
				// That failure reaches the caller as a managed exception wrapping the Java
				// throwable, not as a null return.
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Creates a repeated field.</para>
			/// </summary>
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension$Builder']/method[@name='buildRepeated' and count(parameter)=0]"
			[Register ("buildRepeated", "()Lcom/lorvetec/thirdparty/wire/Extension;", "")]
			public unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension BuildRepeated ()
			{
				const string __id = "buildRepeated.()Lcom/lorvetec/thirdparty/wire/Extension;";
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Creates a required field.</para>
			/// </summary>
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension$Builder']/method[@name='buildRequired' and count(parameter)=0]"
			[Register ("buildRequired", "()Lcom/lorvetec/thirdparty/wire/Extension;", "")]
			public unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension BuildRequired ()
			{
				const string __id = "buildRequired.()Lcom/lorvetec/thirdparty/wire/Extension;";
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}

			/// <summary>
			/// <para>Sets the name of this extension. The name should be fully qualified with the package
			/// name (eg. {@code "mine.Noodle.soba"}), similar to fully-qualified classes names.</para>
			/// <para>If this isn't set the Java field name (excluding any package name) will be used
			/// instead.</para>
			/// </summary>
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension$Builder']/method[@name='setName' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
			[Register ("setName", "(Ljava/lang/String;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
			public unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder SetName (string p0)
			{
				// NewString creates a JNI local reference that no managed wrapper owns. It is
				// released by hand in the finally below.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					var __id = "setName.(Ljava/lang/String;)Lcom/lorvetec/thirdparty/wire/Extension$Builder;";
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// The delete sits in finally so the local reference is freed even when Java
					// throws. Otherwise repeated calls on the same thread keep filling the JNI
					// local reference table until the native frame returns.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			/// <summary>
			/// <para>Sets the tag number for the field. Tags 1 through 19000 and 20000 through 536870911
			/// are available for applications to use.</para>
			/// </summary>
			// Metadata.xml XPath method reference: path="/api/package[@name='com.lorvetec.thirdparty.wire']/class[@name='Extension$Builder']/method[@name='setTag' and count(parameter)=1 and parameter[1][@type='int']]"
			[Register ("setTag", "(I)Lcom/lorvetec/thirdparty/wire/Extension$Builder;", "")]
			public unsafe global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder SetTag (int p0)
			{
				// An int crosses JNI by value with no handle, so unlike SetName this needs no
				// try/finally or KeepAlive. For the range in the summary, the upper bound
				// 536870911 is 2^29 - 1, because protobuf packs the tag and a 3-bit wire type into
				// one key as (tag << 3) | wiretype. For example, tag 5 with varint wire type 0
				// gives key 40, and the largest tag still fits in 32 bits.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (p0);
				var __id = "setTag.(I)Lcom/lorvetec/thirdparty/wire/Extension$Builder;";
				return global::Java.Lang.Object.GetObject<global::Com.Lorvetec.Thirdparty.Wire.Extension.Builder> (_members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args).Handle, JniHandleOwnership.TransferLocalRef);
			}

			// The Java class name uses '$' for the nested Builder class. It must match the
			// Register attribute on Builder for its method lookups to resolve.
			static readonly JniPeerMembers _members = new XAPeerMembers ("com/lorvetec/thirdparty/wire/Extension$Builder", typeof (Builder));
		}

	}
}
