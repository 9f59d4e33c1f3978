// Stand-in for Mono.Android's java.util.EventObject, the base of the bindings' event objects.
using System;
using Android.Runtime;

namespace Java.Util
{
	public partial class EventObject : Java.Lang.Object
	{
		protected EventObject(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
