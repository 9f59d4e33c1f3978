/*
 * Builds one size-guide table as a vertical LinearLayout in which each table row is its own
 * horizontally scrolling RecyclerView, and keeps all rows scrolled together. The constructor finds
 * the views, converts the fixed dp sizes to pixels, then builds the rows. SetUpSizes must run
 * before SetUpUI because every row adapter receives FullRecyclerViewWidth and RowHeight.
 * ReloadRecycler rebuilds every row from the stored table for a new measurement key. When one row
 * scrolls, the others are moved by the same horizontal offset, with IsDisabled set on each so its
 * own scroll callback does not fire the sync again.
 */
using System.Collections.Generic;
using Android.Content.Res;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using TelmeZo.Infrastructure;
using TelmeZo.Models.SizeGuide;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using Xamarin.Essentials;

namespace NorviVio.Adapters.SizingGuide
{
    public class SizingGuideMeasurementsViewHolder : RecyclerView.ViewHolder
    {
        View parent;
        /// <summary>
        /// Kept so ReloadRecycler can rebuild the rows without being passed the table again.
        /// </summary>
        SizeGuideTable SizingGuideTable { get; set; }
        LinearLayout sizeGuideTableView;
        TextView sizeGuideTableTitleTextView;
        DisplayMetrics displayMetrics;
        /// <summary>
        /// Rows that take part in scroll syncing; replaced on each SetUpUI so rows from an earlier
        /// build are never scrolled.
        /// </summary>
        List<RecyclerView> setOfRowsToScroll;
        private readonly IAndroidViewStyleApplicator viewStyleApplicator;
        private readonly IAndroidLabelStyleApplicator labelStyleApplicator;
        private readonly IStringProvider stringProvider;
        private readonly IValueProvider valueProvider;

        public SizingGuideMeasurementsViewHolder(View parent, SizeGuideTable sizeGuideTable, string measurementKey, IAndroidViewStyleApplicator viewStyleApplicator, IAndroidLabelStyleApplicator labelStyleApplicator, IStringProvider stringProvider, IValueProvider valueProvider) : base(parent)
        {
            this.viewStyleApplicator = viewStyleApplicator;
            this.labelStyleApplicator = labelStyleApplicator;
            this.stringProvider = stringProvider;
            this.valueProvider = valueProvider;
            this.parent = parent;
            SizingGuideTable = sizeGuideTable;
            displayMetrics = Android.App.Application.Context.Resources.DisplayMetrics;
            SetUpViews();
            SetUpSizes();
            SetUpUI(measurementKey, sizeGuideTable);
        }

        public void ReloadRecycler(string key)
        {
            // Drops the previous row views; SetUpUI then adds a fresh set whose cells show values
            // for the new key.
            sizeGuideTableView.RemoveAllViewsInLayout();
            SetUpUI(key, SizingGuideTable);
        }

        void SetUpViews()
        {
            sizeGuideTableTitleTextView = parent.FindViewById<TextView>(Resource.Id.SizingGuideMeasurementsTitle);
            labelStyleApplicator.ApplyStyle(sizeGuideTableTitleTextView, "SizingTableTitle");
            sizeGuideTableView = parent.FindViewById<LinearLayout>(Resource.Id.SizingGuideTable);
            sizeGuideTableView.Orientation = Android.Widget.Orientation.Vertical;
            // Sets a 50 px minimum height, which keeps the container visible even when the table
            // has no rows.
            sizeGuideTableView.SetMinimumHeight(50);
        }

        int RowHeight { get; set; }
        int InterCellMargin { get; set; }
        int FullRecyclerViewWidth { get; set; }
        ViewGroup.LayoutParams RowLayoutParams { get; set; }

        void SetUpSizes()
        {
            // Converts 50dp to pixels for the current density; at a density of 3.0 this gives 150
            // px.
            RowHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 50, displayMetrics);
            InterCellMargin = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 16, displayMetrics);
            // Reads the orientation from the application context's configuration to choose which
            // DeviceDetail screen dimension is used as the row width.
            if(parent.Context.ApplicationContext.Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape)
            {
                // In landscape the Height value is used; the 16dp margin is subtracted in both
                // branches, e.g. 1080 px minus 48 px (16dp at density 3.0) gives 1032 px.
                FullRecyclerViewWidth = System.Convert.ToInt32(DeviceDetail.Current.Device.Screen.Height) - InterCellMargin;
            }
            else
            {
                FullRecyclerViewWidth = System.Convert.ToInt32(DeviceDetail.Current.Device.Screen.Width) - InterCellMargin;
            }
            
            // One LayoutParams instance is built here and then shared by every row view.
            RowLayoutParams = new ViewGroup.LayoutParams(FullRecyclerViewWidth, RowHeight);
        }

        void SetUpUI(string measurementKey, SizeGuideTable sizeGuideTable)
        {
            setOfRowsToScroll = new List<RecyclerView>();
            int count = 0;
            foreach (var row in sizeGuideTable.Rows)
            {
                var backgroundColourOne = System.Drawing.Color.FromArgb(247, 247, 247).ToPlatformColor();
                var backgroundColourTwo = System.Drawing.Color.FromArgb(255, 255, 255).ToPlatformColor();

                var Row = new SizingGuideCustomRecyclerView(parent.Context);
                // Rows alternate colours by index: count 0, 2, 4 use the light grey 247,247,247
                // and count 1, 3 use white, so the first row is always grey.
                var RowAdapter = new SizingGuideRowRecyclerViewAdapter(row.Cells, FullRecyclerViewWidth, RowHeight,
                    measurementKey, count % 2 == 1 ? backgroundColourTwo : backgroundColourOne, row.IsHeader,
                    viewStyleApplicator, labelStyleApplicator, valueProvider);
                
                Row.SetAdapter(RowAdapter);                

                var layoutManager = new LinearLayoutManager(parent.Context, LinearLayoutManager.Horizontal, false);
                Row.SetLayoutManager(layoutManager);                
                // Every row gets the same width and height, so all rows line up when scrolled
                // together.
                Row.LayoutParameters = RowLayoutParams;

                // A row that is being scrolled by the sync has IsDisabled set, so this check stops
                // its callback from broadcasting the same offset back to the others.
                Row.OnScrolledCalled += (int arg1, int arg2) =>
                {
                    if (!Row.IsDisabled)
                    {
                        ScrollAllRecyclerViewToPoint(arg1, Row);
                    }
                };

                setOfRowsToScroll.Add(Row);
                sizeGuideTableView.AddView(Row);
                count++;
            };

            // The string provider's title wins; the table's own Title is used only when the
            // provider returns null.
            labelStyleApplicator.SetText(sizeGuideTableTitleTextView, "SizingTableTitle", stringProvider.GetSizingTableTitle() ?? sizeGuideTable.Title);
        }

        /// <summary>
        /// Applies the scrolling row's dx to every other row. ScrollBy is relative, so rows stay
        /// aligned only while they all start from the same offset, as they do after each rebuild.
        /// </summary>
        public void ScrollAllRecyclerViewToPoint(int scrolloffset, SizingGuideCustomRecyclerView recyclerView)
        {
            foreach (SizingGuideCustomRecyclerView r in setOfRowsToScroll)
            {
                if (r != recyclerView)
                {
                    // IsDisabled is set around ScrollBy because that scroll raises OnScrolled on
                    // r, which would otherwise call back into this method.
                    r.IsDisabled = true;
                    r.ScrollBy(scrolloffset, 0);
                    r.IsDisabled = false;
                }
            }
        }
    }
}
