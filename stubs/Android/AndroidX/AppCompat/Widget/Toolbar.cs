// Stand-in for AndroidX.AppCompat.Widget.Toolbar (Xamarin.AndroidX.AppCompat): a view group with a
// title and a navigation icon.
using System;
using Android.Content;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.AppCompat.Widget
{
	public partial class Toolbar : ViewGroup
	{
		public Toolbar(Context context) : base(context)
		{
		}

		public Toolbar(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected Toolbar(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public string Title { get; set; }

		public Drawable NavigationIcon { get; set; }
	}
}
