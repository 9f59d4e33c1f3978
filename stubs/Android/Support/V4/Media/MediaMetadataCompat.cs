// Stand-in for the pre-AndroidX Android.Support.V4.Media.MediaMetadataCompat. The app imports the
// namespace but uses nothing from it; this type gives the namespace its place.
using System;

namespace Android.Support.V4.Media
{
	public sealed partial class MediaMetadataCompat : Java.Lang.Object
	{
	}
}
