// Stand-in for AndroidX.Core.Content.ContextCompat (Xamarin.AndroidX.Core): resource and permission helpers
// answered through the context and its package manager.
using System;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics.Drawables;

namespace AndroidX.Core.Content
{
	public partial class ContextCompat : Java.Lang.Object
	{
		protected ContextCompat()
		{
		}

		public static int GetColor(Context context, int id) => context.Resources.GetColor(id, context.Theme).ToArgb();

		public static Drawable GetDrawable(Context context, int id) => context.Resources.GetDrawable(id, context.Theme);

		public static ColorStateList GetColorStateList(Context context, int id) => context.Resources.GetColorStateList(id, context.Theme);

		public static Permission CheckSelfPermission(Context context, string permission)
		{
			if (permission == null)
				throw new ArgumentNullException(nameof(permission), "permission must be non-null");
			// Asked of the package manager by package name. The library asks the context instead,
			// using the calling process's pid and uid.
			return context.PackageManager.CheckPermission(permission, context.PackageName);
		}
	}
}
