/*
 * Binds a filter category row that comes after the stock rows, in one of two layouts. In the
 * collapsed layout there is no option summary. A bar or a dot marks categories that have selected
 * options or a from/to price range: the current category gets the bar, along with a white
 * background, a grey bottom border and the medium typeface. In the expanded layout the row shows a
 * summary of the selected options or a formatted price range, with an inset bottom border. Both
 * layouts then set the top border, the title colour and the typeface. A null category is only
 * logged.
 */
using Android.Graphics;
using Android.Views;
using NorviVio.Platform.Interfaces;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using System;
using System.Linq;
using AndroidX.ConstraintLayout.Widget;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.TabbedFilters
{
    public class NonStockViewHolder : BaseTabbedFilterViewHolder
    {
        public NonStockViewHolder(View itemView, IRecyclerViewClickListener itemListener) : base(itemView, itemListener)
        {
        }

        public void UpdateUI(SearchFilter categoryData, bool isCollapsedView, int currentCategoryPosition, int firstNonStockItemPosition)
        {
            if (categoryData is not null)
            {
                base.UpdateUI(categoryData.DisplayName);
                var lp = BottomBorder.LayoutParameters as ConstraintLayout.LayoutParams;
                // The current category only exists in the collapsed layout, so in the expanded
                // layout this is always false and every title uses the regular typeface.
                var isItemCurrentCategory = isCollapsedView && AdapterPosition == currentCategoryPosition;
                // This matches only the exact lowercase string "true".
                var containsSelectedOptions = categoryData.FilterOptions.Any(x => x.Selected == "true");
                // Because && binds tighter than ||, this is true for a price category with a
                // "from" option, or for any category with a "to" option.
                var isPriceAndContainsFromTo = categoryData.Name?.ToLower() == "price" && categoryData.FilterOptions.Any(x => x.Value?.ToLower() == "from")
                    || categoryData.FilterOptions.Any(x => x.Value?.ToLower() == "to");

                if (isCollapsedView)
                {
                    SelectedOptionsTextView.Text = string.Empty;
                    SelectedOptionsTextView.Visibility = ViewStates.Gone;

                    // The branches run in priority order. Selected options take precedence over a
                    // price range, and within each case the current category gets the bar while
                    // other rows get the dot.
                    if (isItemCurrentCategory && containsSelectedOptions)
                    {
                        HighlightedIndicatorBarImageView.Visibility = ViewStates.Visible;
                        HighlightedIndicatorDotImageView.Visibility = ViewStates.Gone;
                    }
                    else if (containsSelectedOptions)
                    {
                        HighlightedIndicatorBarImageView.Visibility = ViewStates.Gone;
                        HighlightedIndicatorDotImageView.Visibility = ViewStates.Visible;
                    }
                    else if (isItemCurrentCategory && isPriceAndContainsFromTo)
                    {
                        HighlightedIndicatorBarImageView.Visibility = ViewStates.Visible;
                        HighlightedIndicatorDotImageView.Visibility = ViewStates.Gone;
                    }
                    else if (isPriceAndContainsFromTo)
                    {
                        HighlightedIndicatorBarImageView.Visibility = ViewStates.Gone;
                        HighlightedIndicatorDotImageView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        HighlightedIndicatorBarImageView.Visibility = ViewStates.Gone;
                        HighlightedIndicatorDotImageView.Visibility = ViewStates.Gone;
                    }

                    // Both branches set the margins explicitly because a recycled holder keeps the
                    // previous bind's values on the same layout params object.
                    lp.MarginEnd = 0;
                    lp.MarginStart = 0;
                    BottomBorder.LayoutParameters = lp;
                    ItemView.SetBackgroundColor(isItemCurrentCategory ? Color.White : Color.Transparent);
                    EndBorder.SetBackgroundColor(isItemCurrentCategory ? Color.White : Color.Transparent);
                    BottomBorder.SetBackgroundColor(isItemCurrentCategory ? Color.Rgb(158, 158, 158) : Color.Transparent);
                }
                else
                {
                    var selectedOptions = SearchFilterViewModel.SelectedFiltersList(categoryData.FilterOptions).Item1.ToString();
                    if (isPriceAndContainsFromTo)
                    {
                        // The bounds come from the Name of the options whose Value is from or to,
                        // and a missing or unparseable Name leaves the value at 0. For example,
                        // from "25" and to "abc" give 25 and 0. If Currency is null, each side
                        // becomes null, so the text is just " - ".
                        _ = int.TryParse(categoryData.FilterOptions.FirstOrDefault(x => x.Value?.ToLower() == "from")?.Name, out int priceFilterFromValue);
                        _ = int.TryParse(categoryData.FilterOptions.FirstOrDefault(x => x.Value?.ToLower() == "to")?.Name, out int priceFilterToValue);
                        SelectedOptionsTextView.Text = ClientSession.Current?.ContentConfig?.Currency?.FormattedPrice(SearchFilterViewModel.PriceFilterShedPenceRoundDown(priceFilterFromValue))
                                                       + " - " + ClientSession.Current?.ContentConfig?.Currency?.FormattedPrice(SearchFilterViewModel.PriceFilterShedPenceRoundDown(priceFilterToValue));
                        SelectedOptionsTextView.Visibility = ViewStates.Visible;
                    }
                    else if (selectedOptions.IsNullOrEmpty())
                    {
                        SelectedOptionsTextView.Text = string.Empty;
                        SelectedOptionsTextView.Visibility = ViewStates.Gone;
                    }
                    else
                    {
                        SelectedOptionsTextView.Text = selectedOptions.ToTitleCase();
                        SelectedOptionsTextView.Visibility = ViewStates.Visible;
                    }

                    // 11dp is converted to pixels so the inset scales with screen density.
                    var pixelDipProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
                    lp.MarginEnd = pixelDipProvider.GetPixelFromDips(11);
                    lp.MarginStart = pixelDipProvider.GetPixelFromDips(11);
                    BottomBorder.LayoutParameters = lp;
                    BottomBorder.SetBackgroundColor(Color.Rgb(234, 234, 234));
                    RootConstraintLayout.SetBackgroundColor(Color.White);
                }

                // The first non-stock row and the current category get a grey top border, but
                // position 0 never does.
                TopBorder.SetBackgroundColor(AdapterPosition > 0 && (AdapterPosition == firstNonStockItemPosition || isItemCurrentCategory) ? Color.Rgb(158, 158, 158) : Color.Transparent);

                // Categories with Display false are still bound, but their title is drawn in grey.
                var textColor = categoryData.Display ? Color.Black : Color.Rgb(158, 158, 158);
                FilterTitle.SetTextColor(textColor);

                var typefaceProvider = IoCContainer.Current.Resolve<ITypefaceProvider>();
                var typeface = isItemCurrentCategory ? typefaceProvider.MediumTypeface() : typefaceProvider.RegularTypeface();
                FilterTitle.SetTypeface(typeface, TypefaceStyle.Normal);
            }
            else
            {
                // A null category leaves the row's views exactly as an earlier bind left them.
                var loggingHelper = new AppCenterLoggingHelper();
                loggingHelper.Error("categoryData is null", "TabbedFilters - NonStockViewHolder - UpdateUI()");
            }
        }
    }
}
