// Stand-in for the pre-AndroidX Android.Support.V4.View.ViewCompat. The app imports the namespace but
// uses nothing from it; this type gives the namespace its place.
using System;

namespace Android.Support.V4.View
{
	public partial class ViewCompat : Java.Lang.Object
	{
	}
}
