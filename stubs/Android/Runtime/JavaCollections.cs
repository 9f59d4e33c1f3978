// Stand-in for Mono.Android's Android.Runtime.JavaList, JavaDictionary, JavaArray and the stream
// adapters/invokers: the static members the bindings call to pass .NET collections and streams through a
// JNI handle and get them back.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Android.Runtime
{
	public partial class JavaList
	{
		public static IList FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			var value = JNIEnv.Take(handle, transfer);
			return value as IList ?? (value as IEnumerable)?.Cast<object>().ToList();
		}

		public static IntPtr ToLocalJniHandle(IList items)
		{
			// The list itself is kept, where Mono.Android copies a plain .NET list into a new Java
			// list, so changes made through the handle reach this list.
			return JNIEnv.NewValueHandle(items);
		}
	}

	public partial class JavaList<T>
	{
		public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			var value = JNIEnv.Take(handle, transfer);
			return value as IList<T> ?? (value as IEnumerable)?.Cast<T>().ToList();
		}

		public static IntPtr ToLocalJniHandle(IList<T> items)
		{
			return JNIEnv.NewValueHandle(items);
		}
	}

	public partial class JavaArray<T>
	{
		public static IList<T> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			var value = JNIEnv.Take(handle, transfer);
			return value as IList<T> ?? (value as IEnumerable)?.Cast<T>().ToArray();
		}

		public static IntPtr ToLocalJniHandle(IList<T> items)
		{
			return JNIEnv.NewValueHandle(items);
		}
	}

	public partial class JavaDictionary<K, V>
	{
		public static IDictionary<K, V> FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			return JNIEnv.Take(handle, transfer) as IDictionary<K, V>;
		}

		public static IntPtr ToLocalJniHandle(IDictionary<K, V> dictionary)
		{
			return JNIEnv.NewValueHandle(dictionary);
		}
	}

	public partial class InputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle(Stream value)
		{
			return JNIEnv.NewValueHandle(value);
		}
	}

	public partial class OutputStreamAdapter
	{
		public static IntPtr ToLocalJniHandle(Stream value)
		{
			return JNIEnv.NewValueHandle(value);
		}
	}

	public partial class InputStreamInvoker
	{
		public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			return JNIEnv.Take(handle, transfer) as Stream;
		}
	}

	public partial class OutputStreamInvoker
	{
		public static Stream FromJniHandle(IntPtr handle, JniHandleOwnership transfer)
		{
			return JNIEnv.Take(handle, transfer) as Stream;
		}
	}
}
