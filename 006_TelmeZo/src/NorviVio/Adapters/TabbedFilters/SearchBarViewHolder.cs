/*
 * Holds the search field at the top of the brand filter list. The constructor translates the hint,
 * clears the text, sets the search icon and subscribes to text changes. Each change is forwarded
 * to the shared click listener along with this holder and its position.
 */
using Android.Graphics;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Interfaces;
using TelmeZo.Extensions;
using AndroidX.ConstraintLayout.Widget;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;

namespace NorviVio.Adapters.TabbedFilters
{
    public class SearchBarViewHolder : RecyclerView.ViewHolder
    {
        private ImageView searchIconImageView;
        private EditText searchBarEditText;
        private IRecyclerViewClickListener itemListener;

        public SearchBarViewHolder(View itemView, IRecyclerViewClickListener itemListener) : base(itemView)
        {
            this.itemListener = itemListener;

            searchBarEditText = itemView.FindViewById<EditText>(Resource.Id.filter_search_edittext);
            searchIconImageView = itemView.FindViewById<ImageView>(Resource.Id.search_icon);
            searchBarEditText.Hint = searchBarEditText.Hint.Translate();
            searchBarEditText.Text = string.Empty;
            var iconProvider = IoCContainer.Current.Resolve<ISvgProvider>();
            searchIconImageView.SetImageBitmap((iconProvider.GetSvgImage("SearchIconGrey", 24, 24, UnitType.Dip) as NGraphics.BitmapImage).Bitmap);
            // Removing the handler before adding it leaves a single subscription, even if this
            // runs again for the same EditText.
            searchBarEditText.TextChanged -= SearchBarTextChanged;
            searchBarEditText.TextChanged += SearchBarTextChanged;
        }

        public void UpdateSearchTerm(string searchTerm)
        {
            // Setting Text raises TextChanged, so the listener is also notified whenever the new
            // term's length differs from the old one.
            searchBarEditText.Text = searchTerm;
        }

        private void SearchBarTextChanged(object sender, TextChangedEventArgs eventArgs)
        {
            // Only edits that change the length are forwarded. Replacing "a" with "b" (1 to 1) is
            // ignored, but typing a letter into an empty field (0 to 1) is forwarded.
            if (eventArgs.BeforeCount != eventArgs.AfterCount)
            {
                itemListener.RecyclerViewClickListener(searchBarEditText, this, AdapterPosition);
            }
        }
    }
}
