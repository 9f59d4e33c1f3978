/*
 * Grid layout manager that creates a SaleClearanceSpanSizeLookup for totalSize and installs it.
 * The public property exposes that same lookup, so its TotalSize can be changed after
 * construction.
 */
using Android.Content;
using AndroidX.RecyclerView.Widget;
using NorviVio.Helpers;
using TelmeZo.Enumerations;

namespace NorviVio.Adapters.SaleClearance
{
    public class SaleClearanceResultsLayoutManager : GridLayoutManager
    {
		public SaleClearanceSpanSizeLookup SaleClearanceSpanSizeLookup { get; set; }

		public SaleClearanceResultsLayoutManager(Context context, int spanCount, int totalSize, int orientation, bool reverseLayout) : base(context, spanCount, orientation, reverseLayout)
		{
			SaleClearanceSpanSizeLookup = new SaleClearanceSpanSizeLookup(totalSize);

			SetSpanSizeLookup(SaleClearanceSpanSizeLookup);
		}
	}
}
