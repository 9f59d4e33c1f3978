// Stand-in for Mono.Android's java.io.InputStream as the JNI bindings derive from it (read() is overridden).
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.IO
{
	public abstract partial class InputStream : Java.Lang.Object
	{
		protected InputStream(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract int Read();
	}
}
