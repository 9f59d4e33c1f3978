/*
 * Adapter for a single size-guide table row, shown as a horizontal list where each cell is one
 * item. A cell's text is its title followed by the measurement value matching the current key,
 * compared case-insensitively. Each cell's width is the full row width divided by the column count
 * per page from the value provider, so that many columns fill one screen width. The cell holder
 * styles header and body cells differently. The custom RecyclerView forwards every scroll to a
 * callback and carries the IsDisabled flag that the scroll sync uses.
 */
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using TelmeZo.Models.SizeGuide;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace NorviVio.Adapters.SizingGuide
{
    public class SizingGuideRowRecyclerViewAdapter :RecyclerView.Adapter
    {
        private readonly IAndroidViewStyleApplicator viewStyleApplicator;
        private readonly IAndroidLabelStyleApplicator labelStyleApplicator;
        private readonly IValueProvider valueProvider;

        public override int ItemCount => SetofCells.Count;
        public IList<SizingGuideCell> SetofCells { get; set; }
        public int FullViewWidth { get; set; }
        public int RowHeight { get; set; }
        public string MeasurementKey { get; set; }
        public Color RowColour { get; set; }
        /// <summary>
        /// Holds only the most recently inflated cell view; it is replaced on every
        /// OnCreateViewHolder call.
        /// </summary>
        public View TableRowCell { get; set; }
        bool isHeader { get; set; }

        public SizingGuideRowRecyclerViewAdapter(IList<SizingGuideCell> setofCells, int fullViewWidth, int rowHeight, string measurementKey, Color rowColour, bool isHeaderRow,
            IAndroidViewStyleApplicator viewStyleApplicator, IAndroidLabelStyleApplicator labelStyleApplicator, IValueProvider valueProvider)
        {
            SetofCells = setofCells;
            FullViewWidth = fullViewWidth;
            RowHeight = rowHeight;
            MeasurementKey = measurementKey;
            RowColour = rowColour;
            isHeader = isHeaderRow;
            this.viewStyleApplicator = viewStyleApplicator;
            this.labelStyleApplicator = labelStyleApplicator;
            this.valueProvider = valueProvider;
        }

        /// <summary>
        /// Concatenates title and measurement; e.g. title "S" with no measurements gives "S", and
        /// no title with an entry "cm" = "90" under key "CM" gives "90".
        /// </summary>
        private string GetCellText(SizingGuideCell cellContent)
        {
            string text = string.Empty;
            if (!string.IsNullOrEmpty(cellContent?.Title))
            {
                text = cellContent?.Title;
            }

            text += GetMeasurementCellForKey(cellContent);

            return text;
        }

        private string GetMeasurementCellForKey(SizingGuideCell cellContent)
        {
            if(cellContent?.Measurements?.Count > 0)
            {
                // SingleOrDefault throws when more than one entry matches the key; with no match,
                // the default pair's Value is null and becomes an empty string below.
                var measurementText = cellContent?.Measurements?.SingleOrDefault(a => a.Key.Equals(MeasurementKey, System.StringComparison.OrdinalIgnoreCase)).Value;
                if (measurementText == null) measurementText = string.Empty;
                return measurementText;
            }
            return string.Empty;
        }           

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var element = holder as SizingGuideRowCellViewHolder;
            // A position past the end yields null, which GetCellText turns into an empty string
            // through its null-conditional reads.
            var celltext = SetofCells.ElementAtOrDefault(position);
            element.UpdateCellRowText(GetCellText(celltext), RowColour, isHeader);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            var displayMetrics = Android.App.Application.Context.Resources.DisplayMetrics;
            TableRowCell = LayoutInflater.From(parent.Context).Inflate(Resource.Layout.SizingGuideTableRowCell, parent, false);
            // This local shadows the RowHeight property and recomputes 50dp rather than using the
            // height passed to the constructor.
            var RowHeight = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 50, displayMetrics);
            // Integer division sets the cell width, e.g. 1032 px with 4 columns per page gives 258
            // px, and any remainder is dropped.
            TableRowCell.LayoutParameters = new ViewGroup.LayoutParams(FullViewWidth / valueProvider.GetSizingGuideColumnCountPerPage(), RowHeight);
            return new SizingGuideRowCellViewHolder(TableRowCell, viewStyleApplicator, labelStyleApplicator);
        }
    }

    public class SizingGuideRowCellViewHolder : RecyclerView.ViewHolder
    {
        private readonly IAndroidViewStyleApplicator viewStyleApplicator;
        private readonly IAndroidLabelStyleApplicator labelStyleApplicator;

        public SizingGuideRowCellViewHolder(View parent, IAndroidViewStyleApplicator viewStyleApplicator, IAndroidLabelStyleApplicator labelStyleApplicator) : base(parent)
        {
            this.viewStyleApplicator = viewStyleApplicator;
            this.labelStyleApplicator = labelStyleApplicator;
        }

        public void UpdateCellRowText(string text, Color rowColour, bool isheader = false)
        {
            // The text view is looked up again on every bind instead of being cached in the
            // holder.
            var cellTextView = ItemView.FindViewById<TextView>(Resource.Id.TableRowCellTextView);
            cellTextView.Text = text;

            // A header cell styles both the label and the whole item view; a body cell only
            // colours the text view's background with the row's alternating colour.
            if (isheader)
            {
                labelStyleApplicator.ApplyStyle(cellTextView, "SizingGuideTableHeaderText");
                viewStyleApplicator.ApplyStyle(ItemView, "SizingGuideTableHeader");
            }
            else
            {
                cellTextView.SetBackgroundColor(rowColour);
                labelStyleApplicator.ApplyStyle(cellTextView, "SizingGuideTableRowText");
            }
        }
    }

    /// <summary>
    /// A RecyclerView that raises OnScrolledCalled after its own scroll handling; the row sync uses
    /// it to mirror offsets.
    /// </summary>
    public class SizingGuideCustomRecyclerView : RecyclerView
    {
        public SizingGuideCustomRecyclerView(Android.Content.Context context) : base(context)
        {

        }

        /// <summary>
        /// Only read by the scroll subscriber, which skips syncing while it is true; this class
        /// never checks it.
        /// </summary>
        public bool IsDisabled { get; set; }

        public System.Action<int, int> OnScrolledCalled { get; set; }

        public override void OnScrolled(int dx, int dy)
        {
            base.OnScrolled(dx, dy);
            // Invoked on every scroll, including ones caused by ScrollBy during syncing.
            OnScrolledCalled(dx, dy);
        }

    }
}
