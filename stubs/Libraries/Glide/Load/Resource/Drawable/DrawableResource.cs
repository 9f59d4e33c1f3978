// Stand-in for Glide 4's Bumptech.Glide.Load.Resource.Drawable DrawableResource: a decoded Bitmap as the drawable
// handed to the listener and the view.
using Android.Content;
using Android.Graphics.Drawables;

namespace Bumptech.Glide.Load.Resource.Drawable
{
	public partial class DrawableResource
	{
		readonly BitmapDrawable drawable;

		public DrawableResource(Context context, Android.Graphics.Bitmap bitmap)
		{
			drawable = new BitmapDrawable(context.Resources, bitmap);
		}

		public BitmapDrawable Get() => drawable;
	}
}
