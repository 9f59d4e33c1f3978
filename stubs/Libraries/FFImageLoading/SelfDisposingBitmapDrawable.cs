// Stand-in for FFImageLoading.Drawables' ISelfDisposingBitmapDrawable and SelfDisposingBitmapDrawable: a
// cached bitmap drawable that knows whether its bitmap is still usable.
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace FFImageLoading.Drawables
{
	public partial interface ISelfDisposingBitmapDrawable
	{
		bool HasValidBitmap { get; }
	}

	public partial class SelfDisposingBitmapDrawable : BitmapDrawable, ISelfDisposingBitmapDrawable
	{
		public SelfDisposingBitmapDrawable(Resources resources, Bitmap bitmap) : base(resources, bitmap)
		{
		}

		public bool HasValidBitmap => Bitmap != null && !Bitmap.IsRecycled;
	}
}
