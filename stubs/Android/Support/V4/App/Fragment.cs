// Stand-in for the pre-AndroidX Android.Support.V4.App.Fragment: the AndroidX Fragment under its old name.
using System;
using Android.Runtime;

namespace Android.Support.V4.App
{
	public partial class Fragment : AndroidX.Fragment.App.Fragment
	{
		public Fragment()
		{
		}

		protected Fragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
