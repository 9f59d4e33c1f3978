// The app imports AndroidX.RecyclerView.Widget.Helper, a namespace the AndroidX binding does not have
// (its ItemTouchHelper is in AndroidX.RecyclerView.Widget), and uses nothing from it; this type gives the
// namespace its place.
using System;

namespace AndroidX.RecyclerView.Widget.Helper
{
	public partial class ItemTouchHelper : Java.Lang.Object
	{
	}
}
