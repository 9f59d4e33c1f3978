// Stand-in for Android.Graphics.Drawables.Shapes, which the app imports: the Shape base.
namespace Android.Graphics.Drawables.Shapes
{
	public abstract partial class Shape : Java.Lang.Object
	{
	}
}
