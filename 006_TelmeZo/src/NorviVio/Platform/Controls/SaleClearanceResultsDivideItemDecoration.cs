/*
 * Adds space below each grid row of sale clearance results and draws a "Page N" banner after the
 * last item of each page. GetItemOffsets reserves pageBreakHeight under every item in a row that
 * ends a page, and 10 dp elsewhere. OnDrawOver paints the banner into that gap. The banner
 * drawable is cached with its page number and rebuilt only when a different page's break is drawn.
 */
using Android.Content;
using Android.Graphics;
using AndroidX.Core.Content.Resources;
using AndroidX.RecyclerView.Widget;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using Xamarin.Essentials;

namespace NorviVio.Platform.Controls
{
    public class SaleClearanceResultsDivideItemDecoration : RecyclerView.ItemDecoration
    {
        private Context context;
        private int numberOfColumns;
        private int pageBreakHeight;
        private double pageSize;
        private int totalRecords;
        private Android.Graphics.Drawables.Drawable itemDivider;
        private int lastKnownPageNo = 0;
        private SearchResultPageBreakDrawable pageBreakDrawable;

        public SaleClearanceResultsDivideItemDecoration(Context context, TelmeZo.Enumerations.SearchResultsColumnLayout columnLayout, int pageBreakHeight, int totalRecords)
        {
            this.context = context;
            // The enum's numeric value is used directly as the column count.
            numberOfColumns = (int)columnLayout;
            this.pageBreakHeight = pageBreakHeight;
            itemDivider = ResourcesCompat.GetDrawable(context.Resources, Resource.Drawable.transparent, null);
            // Page size comes from an integer resource, and values below 1 fall back to 24. It is
            // a double so the divisions below keep their fractions.
            pageSize = context.Resources.GetInteger(Resource.Integer.searchResultPageSize);
            if (pageSize < 1)
                pageSize = 24;
            this.totalRecords = totalRecords;
        }

        public override void GetItemOffsets(Rect outRect, global::Android.Views.View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);
            // Adding 1 makes positions 1-based, so position 24 ends the first page. A view with no
            // adapter position (-1) becomes 0, which counts as a page-break row.
            var pos = parent.GetChildAdapterPosition(view) + 1;

            if (isPageBreakRow(pos))
            {
                outRect.Bottom = pageBreakHeight;
            }
            else
            {
                var pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
                // Example with 2 columns and page size 24: position 22 checks 22/24 and 23/24,
                // neither is whole, so it gets 10 dp.
                outRect.Bottom = pixelDIPConverter.GetPixelFromDips(10f);
            }
        }

        public override void OnDrawOver(Canvas cValue, RecyclerView parent, RecyclerView.State state)
        {
            for (var i = 0; i < parent.ChildCount; i++)
            {
                var view = parent.GetChildAt(i);
                var pos = parent.GetChildAdapterPosition(view) + 1;
                // True only for whole multiples of the page size. Position 24 gives 1.0 and draws
                // the page 2 banner; position 23 gives 0.958 and is skipped. In a multi-column
                // row, only the page's last item draws the banner.
                if (pos >= pageSize && pos / pageSize % 1 == 0)
                {
                    var pageNo = (int)(pos / pageSize + 1);

                    if (pageBreakDrawable == null || pageNo != lastKnownPageNo)
                    {
                        pageBreakDrawable = new SearchResultPageBreakDrawable(context, $"Page {pageNo}", Color.Black, Color.LightGray);
                        lastKnownPageNo = pageNo;
                    }

                    var layoutParams = (RecyclerView.LayoutParams)view.LayoutParameters;
                    var left = parent.PaddingLeft;
                    var right = parent.Width - parent.PaddingRight;
                    // The banner starts just under the item's bottom margin and spans the parent's
                    // width inside its padding.
                    var top = view.Bottom + layoutParams.BottomMargin;
                    var bottom = top + pageBreakHeight;

                    pageBreakDrawable.SetBounds(left, top, right, bottom);
                    pageBreakDrawable.Draw(cValue);
                };
            }
        }

        /// <summary>
        /// True when any of the welvalin numberOfColumns positions ends a page; with 2 columns and size
        /// 24, positions 23 and 24 both match.
        /// </summary>
        private bool isPageBreakRow(int searchPos)
        {
            var pageBreakRow = false;
            for (var i = 0; i < numberOfColumns; i++)
            {
                if ((searchPos + i) / pageSize % 1 == 0)
                    pageBreakRow = true;
            }

            return pageBreakRow;
        }
    }
}
