// Stand-in for AndroidX.Core.View.NestedScrollingChildHelper (Xamarin.AndroidX.Core): switches nested
// scrolling of its view on and off.
using System;
using Android.Views;

namespace AndroidX.Core.View
{
	public partial class NestedScrollingChildHelper : Java.Lang.Object
	{
		readonly Android.Views.View view;

		public NestedScrollingChildHelper(Android.Views.View view)
		{
			this.view = view;
		}

		public bool NestedScrollingEnabled
		{
			get => view is AndroidX.RecyclerView.Widget.RecyclerView rv ? rv.NestedScrollingEnabled : enabled;
			set
			{
				enabled = value;
				if (view is AndroidX.RecyclerView.Widget.RecyclerView rv)
					rv.NestedScrollingEnabled = value;
			}
		}

		bool enabled;
	}
}
