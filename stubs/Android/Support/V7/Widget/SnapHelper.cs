// Stand-in for the pre-AndroidX Android.Support.V7.Widget.SnapHelper: the AndroidX one under its old name.
using System;

namespace Android.Support.V7.Widget
{
	public abstract partial class SnapHelper : AndroidX.RecyclerView.Widget.SnapHelper
	{
	}
}
