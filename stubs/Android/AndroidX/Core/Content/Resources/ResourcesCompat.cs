// Stand-in for AndroidX.Core.Content.Resources.ResourcesCompat (Xamarin.AndroidX.Core): drawables and the
// font resources of the app (a Typeface naming the font; nothing is drawn).
using System;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content.Resources
{
	public sealed partial class ResourcesCompat : Java.Lang.Object
	{
		public static Drawable GetDrawable(Android.Content.Res.Resources res, int id, Android.Content.Res.Resources.Theme theme) => res.GetDrawable(id, theme);

		public static Typeface GetFont(Context context, int id) => Typeface.Create("@font/" + context.Resources.GetResourceEntryName(id), TypefaceStyle.Normal);
	}
}
