// Stand-in for Android.Glide.Forms of glidex.forms: Init puts Glide behind Forms' image loading; it keeps
// the activity, handler and debug flag it is given.
using System;
using Android.App;

namespace Android.Glide
{
	public static partial class Forms
	{
		public static Activity Activity { get; private set; }

		public static IGlideHandler GlideHandler { get; private set; }

		public static bool Debug { get; private set; }

		public static void Init(Activity activity, IGlideHandler handler = null, bool debug = false)
		{
			Activity = activity;
			GlideHandler = handler;
			Debug = debug;
		}
	}

	public partial interface IGlideHandler
	{
	}
}
