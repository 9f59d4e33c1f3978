// Stand-in for AndroidX.AppCompat.Widget.SwitchCompat (Xamarin.AndroidX.AppCompat): a two-state switch.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace AndroidX.AppCompat.Widget
{
	public partial class SwitchCompat : CompoundButton
	{
		public SwitchCompat(Context context) : base(context)
		{
		}

		public SwitchCompat(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected SwitchCompat(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
