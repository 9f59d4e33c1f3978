// Stand-in for java.lang's Throwable and the exceptions the app and bindings name: .NET exceptions that
// are also Java peers (a Handle that maps back to the managed object).
using System;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{

		public Throwable()
		{
			// The handle is not entered in the peer table that Object.SetHandle fills, so
			// Object.GetObject cannot find this exception by it, though Mono.Android resolves
			// Throwable peers from their handles.
			Handle = Object.NewHandle();
		}

		public Throwable(string message) : base(message)
		{
			Handle = Object.NewHandle();
		}

		public Throwable(string message, Throwable cause) : base(message, cause)
		{
			Handle = Object.NewHandle();
		}

		public Throwable(IntPtr javaReference, JniHandleOwnership transfer)
		{
			Handle = javaReference == IntPtr.Zero ? Object.NewHandle() : javaReference;
		}

		public IntPtr Handle { get; private set; }

		public JniObjectReference PeerReference => new JniObjectReference(Handle);

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer) => Handle = value;

		public Throwable Cause => InnerException as Throwable;

		public string LocalizedMessage => Message;

		/// <summary>
		/// A non-Java exception keeps only its message here, losing its type, stack trace and inner
		/// exception, which Mono.Android keeps by wrapping the exception itself.
		/// </summary>
		public static Throwable FromException(System.Exception e) => e as Throwable ?? new Throwable(e.Message);

		public void PrintStackTrace() => Console.Error.WriteLine(this);

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	public partial class Exception : Throwable
	{
		public Exception()
		{
		}

		public Exception(string message) : base(message)
		{
		}

		public Exception(string message, Throwable cause) : base(message, cause)
		{
		}

		protected Exception(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public partial class RuntimeException : Exception
	{
		public RuntimeException()
		{
		}

		public RuntimeException(string message) : base(message)
		{
		}

		public RuntimeException(string message, Throwable cause) : base(message, cause)
		{
		}

		protected RuntimeException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public partial class IllegalArgumentException : RuntimeException
	{
		public IllegalArgumentException()
		{
		}

		public IllegalArgumentException(string message) : base(message)
		{
		}

		protected IllegalArgumentException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public partial class IllegalStateException : RuntimeException
	{
		public IllegalStateException()
		{
		}

		public IllegalStateException(string message) : base(message)
		{
		}

		protected IllegalStateException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public partial class IndexOutOfBoundsException : RuntimeException
	{
		public IndexOutOfBoundsException()
		{
		}

		public IndexOutOfBoundsException(string message) : base(message)
		{
		}
	}

	public partial class ClassCastException : RuntimeException
	{
		public ClassCastException()
		{
		}

		public ClassCastException(string message) : base(message)
		{
		}
	}

	public partial class NullPointerException : RuntimeException
	{
		public NullPointerException()
		{
		}

		public NullPointerException(string message) : base(message)
		{
		}
	}

	public partial class UnsupportedOperationException : RuntimeException
	{
		public UnsupportedOperationException()
		{
		}

		public UnsupportedOperationException(string message) : base(message)
		{
		}
	}

	public partial class SecurityException : RuntimeException
	{
		public SecurityException()
		{
		}

		public SecurityException(string message) : base(message)
		{
		}
	}
}
