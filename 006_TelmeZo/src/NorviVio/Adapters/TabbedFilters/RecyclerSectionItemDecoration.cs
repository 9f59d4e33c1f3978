/*
 * Draws alphabetical section headers over a RecyclerView of brand options. GetItemOffsets reserves
 * headerOffset pixels above each row that the section callback marks as a section start.
 * OnDrawOver reuses a single inflated header view, measures it to the list's width and draws it
 * above qualifying visible rows, shifted to each row's top. When sticky is set, the header is
 * clamped so it never draws above the list's top edge.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Provider;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using TelmeZo.Models;
using System;
using System.Linq;
using AndroidX.CoordinatorLayout.Widget;
using Math = System.Math;

namespace NorviVio.Adapters.TabbedFilters
{
    public class RecyclerSectionItemDecoration : RecyclerView.ItemDecoration
    {
        private int headerOffset;
        private bool sticky;
        private RecyclerViewSectionCallback sectionCallback;
        /// <summary>
        /// The header view is inflated on the first draw and then reused, and its text is
        /// overwritten for each child before drawing.
        /// </summary>
        private View headerView;
        private TextView headerTextView;

        public RecyclerSectionItemDecoration(int headerHeight, bool sticky, RecyclerViewSectionCallback sectionCallback)
        {
            headerOffset = headerHeight;
            this.sticky = sticky;
            this.sectionCallback = sectionCallback;
        }

        public override void GetItemOffsets(Rect outRect, View view, RecyclerView parent, RecyclerView.State state)
        {
            base.GetItemOffsets(outRect, view, parent, state);
            var adapterPosition = parent.GetChildAdapterPosition(view);

            if (sectionCallback.IsSection(adapterPosition))
            {
                outRect.Top = headerOffset;
            }
        }

        public override void OnDrawOver(Canvas c, RecyclerView parent, RecyclerView.State state)
        {
            base.OnDrawOver(c, parent, state);

            if (headerView == null)
            {
                headerView = InflateHeaderView(parent);
            }

            headerTextView = headerView.FindViewById<TextView>(Resource.Id.header_textview);
            FitLayoutToSize(headerView, parent);

            string previousHeader = string.Empty;
            // Visible children are visited in layout order, and previousHeader stops the same
            // letter from being drawn again for rows that are not section starts.
            for (int i = 0; i < parent.ChildCount; i++)
            {
                View child = parent.GetChildAt(i);
                int adapterPosition = parent.GetChildAdapterPosition(child);
                string header = sectionCallback.GetSectionHeader(adapterPosition);

                headerTextView.Text = header;
                headerTextView.TextAlignment = TelmeZo.Models.ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true ? Android.Views.TextAlignment.ViewStart : Android.Views.TextAlignment.ViewEnd;
                // A header is drawn for any section-start row. It is also drawn for a row past
                // position 6 whose letter differs from the last one drawn, unless that row is the
                // last visible child. For example, if the first visible child is at position 10
                // with letter "M", a floating "M" header is drawn above it.
                if ((adapterPosition > 6 && !previousHeader.Equals(header) && i != parent.ChildCount - 1) || sectionCallback.IsSection(adapterPosition))
                {
                    DrawHeader(c, child, headerView);
                    previousHeader = header;
                }
            }
        }

        private View InflateHeaderView(RecyclerView parent)
        {
            return LayoutInflater.From(parent.Context).Inflate(Resource.Layout.cell_tabbed_filter_brand_header, parent, false);
        }

        private void FitLayoutToSize(View view, ViewGroup parent)
        {
            var widthSpec = View.MeasureSpec.MakeMeasureSpec(parent.Width, MeasureSpecMode.Exactly);
            // The height is left unspecified so the header takes its own wrap height, while the
            // width is fixed to the list's width minus its padding.
            var heightSpec = View.MeasureSpec.MakeMeasureSpec(parent.Height, MeasureSpecMode.Unspecified);

            var childWidth = ViewGroup.GetChildMeasureSpec(widthSpec,
                parent.PaddingStart + parent.PaddingEnd, view.LayoutParameters.Width);
            var childHeight = ViewGroup.GetChildMeasureSpec(heightSpec,
                parent.PaddingTop + parent.PaddingBottom, view.LayoutParameters.Height);

            view.Measure(childWidth, childHeight);
            view.Layout(0, 0, view.MeasuredWidth, view.MeasuredHeight);
        }

        private void DrawHeader(Canvas c, View child, View headerView)
        {
            c.Save();

            if (sticky)
            {
                // The offset is clamped at 0. A row with Top 20 and a header height of 48 draws
                // the header at 0 instead of -28, which keeps it pinned to the top.
                c.Translate(0, (int)Math.Max(0, (float)child.Top - headerView.Height));
            }
            else
            {
                c.Translate(0, child.Top - headerView.Height);
            }

            headerView.Draw(c);
            c.Restore();
        }
    }
}
