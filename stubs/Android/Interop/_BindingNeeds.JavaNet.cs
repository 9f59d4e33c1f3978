// Stand-in for Mono.Android's java.net classes the JNI bindings derive from and override (URLConnection,
// HttpURLConnection, URLStreamHandler) and URL, which they pass.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Net
{
	public sealed partial class URL : Java.Lang.Object
	{
		internal URL(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public abstract partial class URLConnection : Java.Lang.Object
	{
		protected URLConnection(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract void Connect();
	}

	public abstract partial class HttpURLConnection : URLConnection
	{
		protected HttpURLConnection(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public abstract void Disconnect();

		public abstract bool UsingProxy();
	}

	public abstract partial class URLStreamHandler : Java.Lang.Object
	{
		protected URLStreamHandler(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		protected abstract URLConnection OpenConnection(URL u);
	}
}
