// Stand-in for the pre-AndroidX Android.Support.V7.Widget.GridLayoutManager: a Support LinearLayoutManager
// (as the old GridLayoutManager is one) with a span count and a span size lookup of the AndroidX kind.
using System;
using Android.Content;
using Android.Runtime;

namespace Android.Support.V7.Widget
{
	public partial class GridLayoutManager : LinearLayoutManager
	{
		int spanCount;
		AndroidX.RecyclerView.Widget.GridLayoutManager.SpanSizeLookup spanSizeLookup = new AndroidX.RecyclerView.Widget.GridLayoutManager.DefaultSpanSizeLookup();

		public GridLayoutManager(Context context, int spanCount) : base(context)
		{
			SpanCount = spanCount;
		}

		public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
		{
			SpanCount = spanCount;
		}

		protected GridLayoutManager(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
		{
		}

		public virtual int SpanCount
		{
			get => spanCount;
			set
			{
				if (value < 1)
					throw new ArgumentException("Span count should be at least 1. Provided " + value);
				if (value == spanCount)
					return;
				spanCount = value;
				RequestLayout();
			}
		}

		public AndroidX.RecyclerView.Widget.GridLayoutManager.SpanSizeLookup GetSpanSizeLookup() => spanSizeLookup;

		/// <summary>
		/// The lookup is only stored, and null brings back the default; nothing here asks it for
		/// span sizes, as the real manager does when placing items.
		/// </summary>
		public void SetSpanSizeLookup(AndroidX.RecyclerView.Widget.GridLayoutManager.SpanSizeLookup spanSizeLookup)
		{
			this.spanSizeLookup = spanSizeLookup ?? new AndroidX.RecyclerView.Widget.GridLayoutManager.DefaultSpanSizeLookup();
		}

		public abstract partial class SpanSizeLookup : AndroidX.RecyclerView.Widget.GridLayoutManager.SpanSizeLookup
		{
		}
	}
}
