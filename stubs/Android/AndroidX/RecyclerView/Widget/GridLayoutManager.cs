// Stand-in for AndroidX.RecyclerView.Widget.GridLayoutManager (Xamarin.AndroidX.RecyclerView): a
// LinearLayoutManager whose items fill SpanCount columns, each taking the spans its SpanSizeLookup says.
using System;
using Android.Content;
using Android.Runtime;

namespace AndroidX.RecyclerView.Widget
{
	public partial class GridLayoutManager : LinearLayoutManager
	{
		int spanCount;

		public GridLayoutManager(Context context, int spanCount) : base(context)
		{
			SpanCount = spanCount;
		}

		public GridLayoutManager(Context context, int spanCount, int orientation, bool reverseLayout) : base(context, orientation, reverseLayout)
		{
			SpanCount = spanCount;
		}

		/// <summary>Made from a layout: the span count is the RecyclerView's spanCount attribute (1 without it).</summary>
		public GridLayoutManager(Context context, Android.Util.IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes)
		{
			SpanCount = attrs?.GetAttributeIntValue(null, "spanCount", 1) ?? 1;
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

		public SpanSizeLookup GetSpanSizeLookup() => spanSizeLookup;

		SpanSizeLookup spanSizeLookup = new DefaultSpanSizeLookup();

		public void SetSpanSizeLookup(SpanSizeLookup spanSizeLookup)
		{
			this.spanSizeLookup = spanSizeLookup ?? new DefaultSpanSizeLookup();
		}

		public abstract partial class SpanSizeLookup : Java.Lang.Object
		{
			public abstract int GetSpanSize(int position);

			// The column the item at position starts in, counting the spans of the items before it.
			public virtual int GetSpanIndex(int position, int spanCount)
			{
				var index = 0;
				for (var i = 0; i < position; i++)
				{
					var size = Math.Min(GetSpanSize(i), spanCount);
					index += size;
					if (index == spanCount)
						index = 0;
					else if (index > spanCount)
						index = size;
				}
				if (index + Math.Min(GetSpanSize(position), spanCount) > spanCount)
					return 0;
				return index;
			}
		}

		public sealed partial class DefaultSpanSizeLookup : SpanSizeLookup
		{
			public override int GetSpanSize(int position) => 1;

			public override int GetSpanIndex(int position, int spanCount) => position % spanCount;
		}
	}
}
