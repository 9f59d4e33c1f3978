// Stand-in for AndroidX.AppCompat.Graphics.Drawable.DrawerArrowDrawable (Xamarin.AndroidX.AppCompat):
// the drawer toggle's icon; it keeps its colour and whether it shows the arrow.
using System;
using Android.Content;

namespace AndroidX.AppCompat.Graphics.Drawable
{
	public partial class DrawerArrowDrawable : Android.Graphics.Drawables.Drawable
	{
		public DrawerArrowDrawable(Context context)
		{
		}

		public int Color { get; set; }

		public float Progress { get; set; }
	}
}
