// Stand-in for Glide 3's Com.Bumptech.Glide.Request.Target.ITarget and GlideDrawableImageViewTarget: a load's
// destination, here an ImageView.
using Android.Runtime;
using Android.Widget;

namespace Com.Bumptech.Glide.Request.Target
{
	public partial interface ITarget : IJavaObject
	{
	}

	public partial class GlideDrawableImageViewTarget : Java.Lang.Object, ITarget
	{
		public GlideDrawableImageViewTarget(ImageView view)
		{
			View = view;
		}

		public Android.Views.View View { get; }
	}
}
