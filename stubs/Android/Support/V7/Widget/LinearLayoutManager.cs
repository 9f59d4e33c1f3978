// Stand-in for the pre-AndroidX Android.Support.V7.Widget.LinearLayoutManager: the AndroidX one under
// its old name; SmoothScrollToPosition is offered with the old RecyclerView and State types.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Support.V7.Widget
{
	public partial class LinearLayoutManager : AndroidX.RecyclerView.Widget.LinearLayoutManager
	{
		public LinearLayoutManager(Context context) : base(context)
		{
		}

		public LinearLayoutManager(Context context, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
		{
		}

		protected LinearLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual void SmoothScrollToPosition(RecyclerView recyclerView, RecyclerView.State state, int position)
		{
			// A null list scrolls nothing here, and an AndroidX list of another type arrives as
			// null; the library would throw on a null list.
			if (recyclerView != null)
				base.SmoothScrollToPosition(recyclerView, state, position);
		}

		public sealed override void SmoothScrollToPosition(AndroidX.RecyclerView.Widget.RecyclerView recyclerView, AndroidX.RecyclerView.Widget.RecyclerView.State state, int position)
		{
			SmoothScrollToPosition(recyclerView as RecyclerView, state as RecyclerView.State ?? new RecyclerView.State { ItemCount = state?.ItemCount ?? 0 }, position);
		}
	}
}
