// Stand-in for AndroidX.SwipeRefreshLayout.Widget.SwipeRefreshLayout (Xamarin.AndroidX.SwipeRefreshLayout):
// a view group whose pull-down (the host calls PullToRefresh) raises Refresh while it is enabled.
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;

namespace AndroidX.SwipeRefreshLayout.Widget
{
	public partial class SwipeRefreshLayout : ViewGroup
	{
		public SwipeRefreshLayout(Context context) : base(context)
		{
		}

		public SwipeRefreshLayout(Context context, IAttributeSet attrs) : base(context, attrs)
		{
		}

		protected SwipeRefreshLayout(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public event EventHandler Refresh;

		public bool Refreshing { get; set; }

		// What a user's pull-down gesture does.
		public void PullToRefresh()
		{
			if (!Enabled || Refreshing)
				return;
			Refreshing = true;
			Refresh?.Invoke(this, EventArgs.Empty);
		}
	}
}
