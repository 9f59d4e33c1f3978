// Stand-in for the pre-AndroidX Android.Support.V7.Widget.LinearSmoothScroller: the AndroidX one under
// its old name.
using System;
using Android.Content;

namespace Android.Support.V7.Widget
{
	public partial class LinearSmoothScroller : AndroidX.RecyclerView.Widget.LinearSmoothScroller
	{
		public LinearSmoothScroller(Context context) : base(context)
		{
		}
	}
}
