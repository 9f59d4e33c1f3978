// Stand-in for Java.Interop's JniPeerMembers, JniType, JniObjectReference and JniArgumentValue: the
// member access of generated bindings. There is no Java VM: method calls answer defaults (null, 0, false),
// but a static method that returns an object answers a live one; object creation gives a fresh handle;
// fields keep what is set in them, so it can be read back.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Android.Runtime;

namespace Java.Interop
{
	public partial class JniPeerMembers
	{
		public JniPeerMembers(string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerType = JniType.Get(jniPeerTypeName);
			ManagedPeerType = managedPeerType;
			InstanceMethods = new JniInstanceMethods();
			StaticMethods = new JniStaticMethods();
			InstanceFields = new JniInstanceFields();
			StaticFields = new JniStaticFields();
		}

		public JniType JniPeerType { get; }
		public Type ManagedPeerType { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceFields InstanceFields { get; }
		public JniStaticFields StaticFields { get; }

		public sealed partial class JniInstanceMethods
		{
			/// <summary>
			/// No Java constructor runs: each call hands out a fresh handle and
			/// FinishCreateInstance does nothing, where the library creates a real Java object.
			/// </summary>
			public unsafe JniObjectReference StartCreateInstance(string constructorSignature, Type declaringType, JniArgumentValue* parameters = null)
			{
				return new JniObjectReference(Java.Lang.Object.NewHandle());
			}

			public unsafe void FinishCreateInstance(string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
			}

			/// <summary>
			/// Void calls do nothing here, and the instance calls below answer false, 0 or an
			/// invalid reference whatever the Java method would return.
			/// </summary>
			public unsafe void InvokeVirtualVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
			}

			public unsafe void InvokeAbstractVoidMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
			}

			public unsafe JniObjectReference InvokeVirtualObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return default;
			}

			public unsafe JniObjectReference InvokeAbstractObjectMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return default;
			}

			public unsafe bool InvokeVirtualBooleanMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return false;
			}

			public unsafe sbyte InvokeVirtualSByteMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return 0;
			}

			public unsafe short InvokeVirtualInt16Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return 0;
			}

			public unsafe int InvokeVirtualInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return 0;
			}

			public unsafe int InvokeAbstractInt32Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return 0;
			}

			public unsafe long InvokeVirtualInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return 0;
			}

			public unsafe long InvokeAbstractInt64Method(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return 0;
			}

			public unsafe double InvokeVirtualDoubleMethod(string encodedMember, IJavaPeerable self, JniArgumentValue* parameters = null)
			{
				return 0;
			}
		}

		public sealed partial class JniStaticMethods
		{
			public unsafe void InvokeVoidMethod(string encodedMember, JniArgumentValue* parameters = null)
			{
			}

			readonly Dictionary<string, IntPtr> objects = new Dictionary<string, IntPtr>();

			// A static method whose return is a Java object (not a string or an array) answers a live object,
			// the same one each call, as a class's shared instance is; GetObject makes its peer on first use.
			public unsafe JniObjectReference InvokeObjectMethod(string encodedMember, JniArgumentValue* parameters = null)
			{
				// Arguments are ignored: one handle is kept per member signature, so calls with
				// different arguments get the same object.
				var returnType = encodedMember.Substring(encodedMember.LastIndexOf(')') + 1);
				if (!returnType.StartsWith("L") || returnType == "Ljava/lang/String;")
					return default;
				lock (objects)
				{
					if (!objects.TryGetValue(encodedMember, out var handle))
						objects[encodedMember] = handle = Java.Lang.Object.NewHandle();
					return new JniObjectReference(handle);
				}
			}

			public unsafe int InvokeInt32Method(string encodedMember, JniArgumentValue* parameters = null)
			{
				return 0;
			}
		}

		// A field is keyed by its "name.signature" string. An object field keeps the peer or .NET value its
		// handle stood for, so the handle set may be deleted afterwards.
		public sealed partial class JniInstanceFields
		{
			/// <summary>
			/// Values live in a table keyed by the managed peer, not in any Java object, and a
			/// peer's values go when the peer is collected.
			/// </summary>
			readonly ConditionalWeakTable<IJavaPeerable, Dictionary<string, object>> fields = new ConditionalWeakTable<IJavaPeerable, Dictionary<string, object>>();

			object Get(string encodedMember, IJavaPeerable self)
			{
				var values = fields.GetOrCreateValue(self);
				lock (values)
					return values.TryGetValue(encodedMember, out var value) ? value : null;
			}

			void Set(string encodedMember, IJavaPeerable self, object value)
			{
				var values = fields.GetOrCreateValue(self);
				lock (values)
					values[encodedMember] = value;
			}

			public JniObjectReference GetObjectValue(string encodedMember, IJavaPeerable self)
			{
				return new JniObjectReference(JNIEnv.NewValueHandle(Get(encodedMember, self)));
			}

			public bool GetBooleanValue(string encodedMember, IJavaPeerable self)
			{
				return Get(encodedMember, self) is bool value && value;
			}

			public int GetInt32Value(string encodedMember, IJavaPeerable self)
			{
				return Get(encodedMember, self) is int value ? value : 0;
			}

			public long GetInt64Value(string encodedMember, IJavaPeerable self)
			{
				return Get(encodedMember, self) is long value ? value : 0;
			}

			public void SetValue(string encodedMember, IJavaPeerable self, JniObjectReference value)
			{
				Set(encodedMember, self, JNIEnv.Resolve(value.Handle));
			}

			public void SetValue(string encodedMember, IJavaPeerable self, bool value)
			{
				Set(encodedMember, self, value);
			}

			public void SetValue(string encodedMember, IJavaPeerable self, int value)
			{
				Set(encodedMember, self, value);
			}

			public void SetValue(string encodedMember, IJavaPeerable self, long value)
			{
				Set(encodedMember, self, value);
			}
		}

		public sealed partial class JniStaticFields
		{
			/// <summary>
			/// Nothing stores into this dictionary and there is no setter, so every static object
			/// field reads as if never set, whereas the library reads the field of the Java class.
			/// </summary>
			readonly Dictionary<string, object> fields = new Dictionary<string, object>();

			public JniObjectReference GetObjectValue(string encodedMember)
			{
				lock (fields)
					return new JniObjectReference(JNIEnv.NewValueHandle(fields.TryGetValue(encodedMember, out var value) ? value : null));
			}
		}
	}

	// A Java class. Its handle maps back to its JNI name, so JNIEnv can answer IsInstanceOf and
	// GetObjectClass from the [Register] names of the managed types.
	public sealed partial class JniType
	{
		/// <summary>
		/// Each JNI name gets its own made-up class handle on first use, and byHandle maps that
		/// handle back to the name, since no Java VM supplies class objects.
		/// </summary>
		static readonly Dictionary<string, JniType> byName = new Dictionary<string, JniType>();
		static readonly Dictionary<IntPtr, JniType> byHandle = new Dictionary<IntPtr, JniType>();

		JniType(string name)
		{
			Name = name;
			PeerReference = new JniObjectReference(Java.Lang.Object.NewHandle());
		}

		public string Name { get; }
		public JniObjectReference PeerReference { get; }

		internal static JniType Get(string name)
		{
			lock (byName)
			{
				if (!byName.TryGetValue(name, out var type))
				{
					type = new JniType(name);
					byName[name] = type;
					byHandle[type.PeerReference.Handle] = type;
				}
				return type;
			}
		}

		internal static string NameOf(IntPtr classHandle)
		{
			lock (byName)
				return byHandle.TryGetValue(classHandle, out var type) ? type.Name : null;
		}

		// The JNI name of the nearest registered class of a managed type.
		internal static string NameOf(Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
			{
				var register = (RegisterAttribute) Attribute.GetCustomAttribute(t, typeof(RegisterAttribute), false);
				if (register != null)
					return register.Name;
			}
			return type == null ? null : type == typeof(string) ? "java/lang/String" : "java/lang/Object";
		}

		internal static bool IsInstanceOf(Type type, string name)
		{
			if (name == "java/lang/Object")
				return true;
			for (var t = type; t != null; t = t.BaseType)
				if (NameOf(t) == name)
					return true;
			foreach (var i in type.GetInterfaces())
				if (((RegisterAttribute) Attribute.GetCustomAttribute(i, typeof(RegisterAttribute), false))?.Name == name)
					return true;
			return false;
		}
	}

	public partial struct JniObjectReference
	{
		public JniObjectReference(IntPtr handle)
		{
			Handle = handle;
		}

		public IntPtr Handle { get; }
		public bool IsValid => Handle != IntPtr.Zero;
	}

	[StructLayout(LayoutKind.Explicit)]
	public partial struct JniArgumentValue
	{
		[FieldOffset(0)] bool z;
		[FieldOffset(0)] sbyte b;
		[FieldOffset(0)] char c;
		[FieldOffset(0)] short s;
		[FieldOffset(0)] int i;
		[FieldOffset(0)] long j;
		[FieldOffset(0)] float f;
		[FieldOffset(0)] double d;
		[FieldOffset(0)] IntPtr l;

		public JniArgumentValue(bool value) : this() { z = value; }
		public JniArgumentValue(sbyte value) : this() { b = value; }
		public JniArgumentValue(char value) : this() { c = value; }
		public JniArgumentValue(short value) : this() { s = value; }
		public JniArgumentValue(int value) : this() { i = value; }
		public JniArgumentValue(long value) : this() { j = value; }
		public JniArgumentValue(float value) : this() { f = value; }
		public JniArgumentValue(double value) : this() { d = value; }
		public JniArgumentValue(IntPtr value) : this() { l = value; }
		public JniArgumentValue(JniObjectReference value) : this() { l = value.Handle; }
		public JniArgumentValue(IJavaPeerable value) : this() { l = (value as IJavaObject)?.Handle ?? IntPtr.Zero; }
	}
}
