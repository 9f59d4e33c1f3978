// Stand-in for Android.Content.ActivityNotFoundException: no activity takes an intent.
using System;
using Android.Runtime;

namespace Android.Content
{
	public partial class ActivityNotFoundException : Android.Util.AndroidRuntimeException
	{
		public ActivityNotFoundException()
		{
		}

		public ActivityNotFoundException(string name) : base(name)
		{
		}
	}
}
