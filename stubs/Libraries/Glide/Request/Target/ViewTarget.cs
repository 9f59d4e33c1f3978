// Stand-in for Glide 4's Bumptech.Glide.Request.Target.ITarget and ViewTarget: where a load ends up; for an
// ImageView the drawable is set on it, and a failed load with no error drawable clears it.
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Widget;

namespace Bumptech.Glide.Request.Target
{
	public partial interface ITarget : IJavaObject
	{
	}

	public partial class ViewTarget : Java.Lang.Object, ITarget
	{
		public ViewTarget(ImageView view)
		{
			View = view;
		}

		public ImageView View { get; }

		internal void OnResourceReady(Drawable resource) => View.SetImageDrawable(resource);

		internal void OnLoadFailed(Drawable errorDrawable) => View.SetImageDrawable(errorDrawable);
	}
}
