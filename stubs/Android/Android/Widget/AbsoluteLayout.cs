// Stand-in for Android.Widget.AbsoluteLayout: the base of WebView; children keep their parameters.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
	public partial class AbsoluteLayout : ViewGroup
	{
		public AbsoluteLayout(Context context) : base(context)
		{
		}

		public AbsoluteLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected AbsoluteLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}
	}
}
