/*
 * Builds an expandable A to Z brand list. Groups come from the alphabet list, and each group's
 * brands are found in the directory by matching letter. UpdateNumberOfColumns sets how many names
 * share a row. GetChildrenCount and GetChildView both read that value, so a cell's label index is
 * row times columns plus column. Taps go to categorySelected with the letter's index in the
 * directory and the label's index within that letter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content;
using Android.Views;
using Android.Widget;
using TelmeZo.Models.AZBrands;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Adapters.AZBrands
{
    /// <summary>
    /// A to Z brand directory: one group per letter, whose children are rows of brand names laid
    /// out in as many columns as the screen width allows. A tapped name reports its letter section
    /// and its index in that section.
    /// </summary>
    public class BrandsCategoriesAdapter : BaseExpandableListAdapter
    {
        private readonly Context context;
        private readonly List<string> alphabet;
        private readonly List<BrandDirectoryModel> brandDirectory;
        private readonly bool isTablet;
        private readonly Action<int, int> categorySelected;
        private readonly IPixelDIPConverterProvider pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();

        public int NumberOfColumns { get; private set; }

        public BrandsCategoriesAdapter(Context context, List<string> alphabet, List<BrandDirectoryModel> brandDirectory, bool isTablet, Action<int, int> categorySelected)
        {
            this.context = context;
            this.alphabet = alphabet ?? new List<string>();
            this.brandDirectory = brandDirectory ?? new List<BrandDirectoryModel>();
            this.isTablet = isTablet;
            this.categorySelected = categorySelected;
            // Columns must be set before the list asks for any child count, because that count
            // divides by NumberOfColumns.
            UpdateNumberOfColumns();
        }

        /// <summary>
        /// 360dp or less gives 2 columns, up to 600dp gives 3, wider gives 4; a tablet adds one.
        /// </summary>
        public void UpdateNumberOfColumns()
        {
            int widthInDips = pixelDIPConverter.GetDipsFromPixel(context.Resources.DisplayMetrics.WidthPixels);
            // For example, 400dp gives 3 columns, and on a tablet 700dp gives 4 + 1 = 5.
            int columns = widthInDips > 600 ? 4 : widthInDips > 360 ? 3 : 2;
            NumberOfColumns = isTablet ? columns + 1 : columns;
        }

        public override int GroupCount => alphabet.Count;

        public override bool HasStableIds => false;

        /// <summary>
        /// A letter with no directory entry yields an empty list, so its group has no children
        /// rather than throwing.
        /// </summary>
        private List<BrandLabelModel> LabelsOf(int groupPosition) =>
            brandDirectory.FirstOrDefault(bd => bd.Alphabet == alphabet.ElementAtOrDefault(groupPosition))?.BrandLabels
            ?? new List<BrandLabelModel>();

        /// <summary>
        /// The section is the entry's index in brandDirectory, which need not equal the group
        /// position; it is -1 when no entry has that letter.
        /// </summary>
        private int SectionOf(int groupPosition) =>
            brandDirectory.FindIndex(bd => bd.Alphabet == alphabet.ElementAtOrDefault(groupPosition));

        /// <summary>
        /// Ceiling division: 7 labels in 3 columns give (7 + 2) / 3 = 3 rows, and the last row
        /// holds one name.
        /// </summary>
        public override int GetChildrenCount(int groupPosition) =>
            (LabelsOf(groupPosition).Count + NumberOfColumns - 1) / NumberOfColumns;

        public override Java.Lang.Object GetGroup(int groupPosition) => new Java.Lang.String(alphabet.ElementAtOrDefault(groupPosition) ?? string.Empty);

        public override long GetGroupId(int groupPosition) => groupPosition;

        public override Java.Lang.Object GetChild(int groupPosition, int childPosition) => null;

        public override long GetChildId(int groupPosition, int childPosition) => childPosition;

        public override bool IsChildSelectable(int groupPosition, int childPosition) => false;

        public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
        {
            var view = convertView ?? LayoutInflater.From(context).Inflate(Resource.Layout.azbrands_alphabet_header, parent, false);
            view.FindViewById<TextView>(Resource.Id.azbrands_alphabet_title).Text = alphabet.ElementAtOrDefault(groupPosition);
            return view;
        }

        public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
        {
            // A new row is built on every call and convertView is not used, so the cells always
            // match the current column count.
            var row = new LinearLayout(context) { Orientation = Orientation.Horizontal };
            // Each cell has zero width and weight 1, so with this weight sum the columns share the
            // row equally.
            row.WeightSum = NumberOfColumns;

            var labels = LabelsOf(groupPosition);
            int section = SectionOf(groupPosition);

            for (int column = 0; column < NumberOfColumns; column++)
            {
                int index = childPosition * NumberOfColumns + column;
                var label = labels.ElementAtOrDefault(index);
                var nameTextView = new TextView(context)
                {
                    LayoutParameters = new LinearLayout.LayoutParams(0, ViewGroup.LayoutParams.WrapContent, 1f),
                    Text = label?.Name ?? string.Empty
                };

                // Cells past the end of the labels stay as empty, unclickable text, so the last
                // row keeps the same column widths as the rows above it.
                if (label != null)
                {
                    nameTextView.Click += (s, e) => categorySelected?.Invoke(section, index);
                }

                row.AddView(nameTextView);
            }

            return row;
        }
    }
}
