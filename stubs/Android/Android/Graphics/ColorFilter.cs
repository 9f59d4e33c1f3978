// Stand-in for Android.Graphics.ColorFilter and PorterDuffColorFilter: the filter a drawable is given.
namespace Android.Graphics
{
	public partial class ColorFilter : Java.Lang.Object
	{
	}

	public partial class PorterDuffColorFilter : ColorFilter
	{
		public PorterDuffColorFilter(Color color, PorterDuff.Mode mode)
		{
			Color = color;
			Mode = mode;
		}

		public Color Color { get; }

		public PorterDuff.Mode Mode { get; }
	}
}
