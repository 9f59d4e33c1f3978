/*
 * Shared base for the tabbed filter row holders. The constructor finds every child view once and
 * makes the whole row its own click target, so any tap on the row goes to the listener with the
 * holder and its adapter position. UpdateUI writes the title with an optional bracketed count
 * styled by the ^^ markers, hides the loading spinner and rebuilds the row's accessibility
 * description. Subclasses call UpdateUI first and then adjust the protected views.
 * ShowLoadingSpinner works the other way round, swapping the tick for the spinner until the next
 * UpdateUI.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Helpers;
using NorviVio.Platform.Interfaces;
using TelmeZo.Extensions;
using TelmeZo.Models.International;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.TabbedFilters
{
    public class BaseTabbedFilterViewHolder : RecyclerView.ViewHolder, View.IOnClickListener
    {
        protected ConstraintLayout RootConstraintLayout;
        protected TextView FilterTitle;
        protected TextView SelectedOptionsTextView;
        protected ImageView TickImageView;
        protected ProgressBar LoadingSpinner;
        protected ImageView HighlightedIndicatorBarImageView;
        protected ImageView HighlightedIndicatorDotImageView;
        protected View EndBorder;
        protected View TopBorder;
        protected View BottomBorder;
        protected ImageView FilterBackground;

        private IRecyclerViewClickListener itemListener;
        /// <summary>
        /// These strings are translated once, when the holder is constructed, and each format
        /// string below takes one argument.
        /// </summary>
        private string IsSelectedAccessibilityText = "Is selected".Translate();
        private string IsNotSelectedAccessibilityText = "Is not selected".Translate();
        private string SelectedAccessibilityText = ", {0} products".Translate();
        private string CountAccessibilityText = ", {0}".Translate();

        public BaseTabbedFilterViewHolder(View itemView, IRecyclerViewClickListener itemListener) : base(itemView)
        {
            FindViewById(itemView);
            itemView.SetOnClickListener(this);
            this.itemListener = itemListener;
        }

        private void FindViewById(View v)
        {
            RootConstraintLayout = v.FindViewById<ConstraintLayout>(Resource.Id.root_constraint_layout);
            FilterTitle = v.FindViewById<TextView>(Resource.Id.filter_title);
            SelectedOptionsTextView = v.FindViewById<TextView>(Resource.Id.selected_options_textview);
            TickImageView = v.FindViewById<ImageView>(Resource.Id.tick_image_view);
            LoadingSpinner = v.FindViewById<ProgressBar>(Resource.Id.loading_spinner);
            HighlightedIndicatorBarImageView = v.FindViewById<ImageView>(Resource.Id.highlighted_indicator_bar_imageview);
            HighlightedIndicatorDotImageView = v.FindViewById<ImageView>(Resource.Id.highlighted_indicator_dot_imageview);
            EndBorder = v.FindViewById<View>(Resource.Id.end_border);
            TopBorder = v.FindViewById<View>(Resource.Id.top_border);
            BottomBorder = v.FindViewById<View>(Resource.Id.bottom_border);
            FilterBackground = v.FindViewById<ImageView>(Resource.Id.filter_background_imageview);
        }

        public virtual void UpdateUI(string title, bool? isSelected = null, string count = null)
        {
            // A null count gives an empty string, so no brackets appear. For count "12" the text
            // becomes the title-cased title followed by " ^^(12)^^", and only the part between the
            // markers gets the grey 12dp styling.
            var displayCount = count == null ?
                string.Empty : $"({count})";
            FilterTitle.SetCustomFontforSubString("^^", new FontPropertiesObject()
            {
                Text = $"{title.ToTitleCase()} ^^{displayCount}^^",
                ChangeColour = true,
                ColorR = 82,
                ColorG = 82,
                ColorB = 82,
                FontSizeDP = 12
            });
            // Every bind hides the spinner, which undoes ShowLoadingSpinner once fresh data has
            // been bound.
            LoadingSpinner.Visibility = ViewStates.Gone;
            SetAccessibility(title, isSelected, displayCount);
        }

        public void ShowLoadingSpinner()
        {
            LoadingSpinner.Visibility = ViewStates.Visible;
            TickImageView.Visibility = ViewStates.Invisible;
        }

        public virtual void OnClick(View v)
        {
            // AdapterPosition is read when the click happens, so the listener gets the row's
            // current position rather than the one it had when it was bound.
            itemListener.RecyclerViewClickListener(v, this, AdapterPosition);
        }

        private void SetAccessibility(string title, bool? isSelected, string count)
        {
            ItemView.ImportantForAccessibility = ImportantForAccessibility.Yes;
            // Only an explicit true counts as selected. Null and false both pick the not-selected
            // phrase, although with null that phrase is never appended below.
            var selectedAccessibilityText = isSelected is not null && (bool)isSelected ? IsSelectedAccessibilityText : IsNotSelectedAccessibilityText;
            var combinedAccessibilityString = title;

            // count is the already bracketed displayCount, so for a raw count of "12" this appends
            // ", (12)".
            if (!string.IsNullOrWhiteSpace(count))
            {
                combinedAccessibilityString += string.Format(CountAccessibilityText, count);
            }

            // Rows bound without a selection state (isSelected null) announce only the title and
            // the count.
            if (isSelected.HasValue)
            {
                combinedAccessibilityString += string.Format(SelectedAccessibilityText, selectedAccessibilityText);
            }

            ItemView.ContentDescription = combinedAccessibilityString;
        }
    }
}
