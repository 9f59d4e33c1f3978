// Stand-in for Mono.Android's Android.Runtime.JNIEnv, JValue and JNINativeWrapper. There is no Java VM:
// a handle is a number. A peer's handle maps back to the Java.Lang.Object; a handle made here for a .NET
// value (a string, an array, a list) maps back to that value until it is deleted. Method calls on the
// VM answer defaults.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Java.Interop;

namespace Android.Runtime
{
	public static partial class JNIEnv
	{
		static readonly Dictionary<IntPtr, object> values = new Dictionary<IntPtr, object>();

		internal static IntPtr NewValueHandle(object value)
		{
			if (value == null)
				return IntPtr.Zero;
			if (value is IJavaObject peer)
				return peer.Handle;
			var handle = Java.Lang.Object.NewHandle();
			lock (values)
				values[handle] = value;
			return handle;
		}

		internal static object GetValue(IntPtr handle)
		{
			lock (values)
				return values.TryGetValue(handle, out var value) ? value : null;
		}

		// The peer or the .NET value a handle stands for.
		internal static object Resolve(IntPtr handle)
		{
			return GetValue(handle) ?? Java.Lang.Object.GetObject<Java.Lang.Object>(handle, JniHandleOwnership.DoNotTransfer);
		}

		internal static object Take(IntPtr handle, JniHandleOwnership transfer)
		{
			var value = GetValue(handle);
			if (transfer != JniHandleOwnership.DoNotTransfer)
				DeleteLocalRef(handle);
			return value;
		}

		public static void DeleteLocalRef(IntPtr handle)
		{
			lock (values)
				values.Remove(handle);
		}

		public static void DeleteGlobalRef(IntPtr handle)
		{
			DeleteLocalRef(handle);
		}

		public static IntPtr NewGlobalRef(IntPtr handle)
		{
			var value = GetValue(handle);
			return value == null ? handle : NewValueHandle(value);
		}

		public static IntPtr NewString(string text)
		{
			return NewValueHandle(text);
		}

		public static string GetString(IntPtr handle, JniHandleOwnership transfer)
		{
			if (handle == IntPtr.Zero)
				return null;
			var value = Take(handle, transfer);
			return value != null ? value.ToString() : Java.Lang.Object.GetObject<Java.Lang.Object>(handle, JniHandleOwnership.DoNotTransfer)?.ToString();
		}

		public static IntPtr ToLocalJniHandle(IJavaObject value)
		{
			return value == null ? IntPtr.Zero : value.Handle;
		}

		public static IntPtr NewArray<T>(T[] array)
		{
			return array == null ? IntPtr.Zero : NewValueHandle(array.Clone());
		}

		public static Array GetArray(IntPtr handle, JniHandleOwnership transfer, Type elementType)
		{
			if (!(Take(handle, transfer) is Array source))
				return null;
			var result = Array.CreateInstance(elementType, source.Length);
			for (int i = 0; i < source.Length; i++)
				result.SetValue(source.GetValue(i), i);
			return result;
		}

		public static void CopyArray<T>(IntPtr src, T[] dest)
		{
			if (GetValue(src) is Array source && dest != null)
				for (int i = 0; i < source.Length && i < dest.Length; i++)
					dest[i] = (T) source.GetValue(i);
		}

		public static void CopyArray<T>(T[] src, IntPtr dest)
		{
			if (GetValue(dest) is Array target && src != null)
				for (int i = 0; i < src.Length && i < target.Length; i++)
					target.SetValue(src[i], i);
		}

		public static IntPtr GetObjectClass(IntPtr jobject)
		{
			var name = JniType.NameOf(Resolve(jobject)?.GetType());
			return name == null ? IntPtr.Zero : JniType.Get(name).PeerReference.Handle;
		}

		public static string GetClassNameFromInstance(IntPtr jobject)
		{
			return JniType.NameOf(Resolve(jobject)?.GetType())?.Replace('/', '.');
		}

		public static bool IsInstanceOf(IntPtr jobject, IntPtr jclass)
		{
			var name = JniType.NameOf(jclass);
			var value = Resolve(jobject);
			return name != null && value != null && JniType.IsInstanceOf(value.GetType(), name);
		}

		// Method ids and method calls belong to the Java VM, which is absent: the answers are defaults.
		public static IntPtr GetMethodID(IntPtr kls, string name, string signature)
		{
			return IntPtr.Zero;
		}

		public static unsafe void CallVoidMethod(IntPtr jobject, IntPtr jmethod, JValue* parms)
		{
		}

		public static void CallVoidMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
		}

		public static int CallIntMethod(IntPtr jobject, IntPtr jmethod, params JValue[] parms)
		{
			return 0;
		}

		public static IntPtr StartCreateInstance(string jniClassName, string signature, params JValue[] parms)
		{
			return Java.Lang.Object.NewHandle();
		}

		public static void FinishCreateInstance(IntPtr instance, string signature, params JValue[] parms)
		{
		}
	}

	[StructLayout(LayoutKind.Explicit)]
	public partial struct JValue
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

		public JValue(bool value) : this() { z = value; }
		public JValue(sbyte value) : this() { b = value; }
		public JValue(char value) : this() { c = value; }
		public JValue(short value) : this() { s = value; }
		public JValue(int value) : this() { i = value; }
		public JValue(long value) : this() { j = value; }
		public JValue(float value) : this() { f = value; }
		public JValue(double value) : this() { d = value; }
		public JValue(IntPtr value) : this() { l = value; }
		public JValue(IJavaObject value) : this() { l = value == null ? IntPtr.Zero : value.Handle; }
	}

	public static partial class JNINativeWrapper
	{
		// On a device this wraps a callback so that managed exceptions don't unwind through Java frames.
		// Nothing calls the callbacks from Java here, so the delegate is used as it is.
		public static Delegate CreateDelegate(Delegate dlg)
		{
			return dlg;
		}
	}

	public partial class XAPeerMembers : JniPeerMembers
	{
		public XAPeerMembers(string jniPeerTypeName, Type managedPeerType) : base(jniPeerTypeName, managedPeerType)
		{
		}
	}
}
