// Stand-in for Android.OS.IBinder: the window token a view gives (the view's root).
using Android.Runtime;

namespace Android.OS
{
	public partial interface IBinder : IJavaObject
	{
	}

	public partial class Binder : Java.Lang.Object, IBinder
	{
	}
}
