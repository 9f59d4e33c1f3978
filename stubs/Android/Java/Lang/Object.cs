// Stand-in for Mono.Android's Java.Lang.Object: the base of every Java peer. There is no Java VM here,
// so a peer's Handle is a number that maps back to the managed object.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	public partial class Object : IJavaObject, IJavaPeerable, IDisposable
	{
		static long nextHandle;
		static readonly Dictionary<IntPtr, WeakReference<Object>> peers = new Dictionary<IntPtr, WeakReference<Object>>();
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Object", typeof(Object));

		public Object()
		{
			SetHandle(NewHandle(), JniHandleOwnership.DoNotTransfer);
		}

		public Object(IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle(handle == IntPtr.Zero ? NewHandle() : handle, transfer);
		}

		public IntPtr Handle { get; private set; }

		public JniObjectReference PeerReference => new JniObjectReference(Handle);

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => GetType();

		internal static IntPtr NewHandle()
		{
			return new IntPtr(Interlocked.Increment(ref nextHandle));
		}

		protected void SetHandle(IntPtr value, JniHandleOwnership transfer)
		{
			Handle = value;
			lock (peers)
				peers[value] = new WeakReference<Object>(this);
		}

		public static T GetObject<T>(IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (peers)
			{
				if (peers.TryGetValue(handle, out var peer) && peer.TryGetTarget(out var obj))
					return obj as T;
			}
			// A handle JNIEnv made for a .NET value (NewString, NewArray...) comes back as its Java peer.
			var value = JNIEnv.GetValue(handle);
			if (transfer == JniHandleOwnership.TransferLocalRef)
				JNIEnv.DeleteLocalRef(handle);
			if (value == null)
				return CreatePeer<T>(handle);
			return value as T ?? FromValue(value) as T;
		}

		// A Java object with no peer yet gets one, as Mono.Android makes it: of T, or for an abstract class or
		// interface of its generated "...Invoker" class, through the (IntPtr, JniHandleOwnership) constructor.
		static T CreatePeer<T>(IntPtr handle) where T : class
		{
			var type = typeof(T).IsAbstract ? typeof(T).Assembly.GetType(typeof(T).FullName + "Invoker") : typeof(T);
			var ctor = type?.GetConstructor(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(IntPtr), typeof(JniHandleOwnership) }, null);
			return ctor?.Invoke(new object[] { handle, JniHandleOwnership.DoNotTransfer }) as T;
		}

		public static T GetObject<T>(IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class
		{
			return GetObject<T>(handle, transfer);
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}
}
