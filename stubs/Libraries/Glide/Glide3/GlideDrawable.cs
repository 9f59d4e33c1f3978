// Stand-in for Glide 3's Com.Bumptech.Glide.Load.Resource.Drawable.GlideDrawable: the drawable Glide 3
// loads (a plain drawable here).
namespace Com.Bumptech.Glide.Load.Resource.Drawable
{
	public abstract partial class GlideDrawable : Android.Graphics.Drawables.Drawable
	{
	}
}
