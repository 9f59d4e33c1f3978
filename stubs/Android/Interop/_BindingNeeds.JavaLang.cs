// Stand-in for Mono.Android's java.lang types that only the JNI binding parts name: the peer members of
// Throwable (bindings of Java exceptions override them), the Enum base and the Comparable/Cloneable interfaces.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	public partial class Throwable
	{
		static readonly JniPeerMembers _members = new XAPeerMembers("java/lang/Throwable", typeof(Throwable));

		public virtual JniPeerMembers JniPeerMembers => _members;

		protected virtual IntPtr ThresholdClass => JniPeerMembers.JniPeerType.PeerReference.Handle;

		protected virtual Type ThresholdType => GetType();
	}

	public abstract partial class Enum : Object
	{
		protected Enum(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}

	public partial interface IComparable : IJavaObject
	{
	}

	public partial interface ICloneable : IJavaObject
	{
	}
}
