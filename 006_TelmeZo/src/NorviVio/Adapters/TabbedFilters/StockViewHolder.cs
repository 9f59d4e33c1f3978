/*
 * Binds a stock filter row, a category whose first option stands for the whole toggle. That
 * option's Selected value drives the tick, the typeface and the accessibility state, and its Count
 * appears only in the expanded layout. A row is active only when it is both enabled and displayed,
 * and inactive rows are grey and not clickable. A tap forwards the click and then shows the
 * spinner.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using NorviVio.Platform.Interfaces;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using System;
using System.Linq;
using AndroidX.ConstraintLayout.Widget;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using Color = Android.Graphics.Color;

namespace NorviVio.Adapters.TabbedFilters
{
    public class StockViewHolder : BaseTabbedFilterViewHolder
    {
        public StockViewHolder(View itemView, IRecyclerViewClickListener itemListener) : base(itemView, itemListener)
        {

        }

        public void UpdateUI(SearchFilter categoryData, bool isCollapsed, bool isEnabled, bool disableOption)
        {
            if (categoryData is not null)
            {
                // Only the first option is read. A null or empty option list gives false, and the
                // comparison with "true" ignores case.
                var isSelected = categoryData.FilterOptions?.FirstOrDefault()?.Selected?.ToLower() == "true";

                if (isCollapsed)
                {
                    // Collapsed rows leave out the count, so no bracketed number appears.
                    base.UpdateUI(categoryData.DisplayName, isSelected);
                }
                else
                {
                    base.UpdateUI(categoryData.DisplayName, isSelected, categoryData.FilterOptions?.FirstOrDefault()?.Count);
                }

                SelectedOptionsTextView.Visibility = ViewStates.Gone;

                var active = isEnabled && categoryData.Display;

                FilterTitle.SetTextColor(active ? Color.Black : Color.Rgb(167, 167, 167));
                // An active row still refuses taps when options are disabled and the first
                // option's Selected is null.
                ItemView.Clickable = active && (!disableOption || categoryData.FilterOptions?.FirstOrDefault()?.Selected != null);
                FilterBackground.SetBackgroundColor(Color.White);
                TickImageView.Visibility = isSelected ? ViewStates.Visible : ViewStates.Invisible;

                var typefaceProvider = IoCContainer.Current.Resolve<ITypefaceProvider>();
                var typeface = isSelected ? typefaceProvider.MediumTypeface() : typefaceProvider.RegularTypeface();
                FilterTitle.SetTypeface(typeface, TypefaceStyle.Normal);
            }
            else
            {
                var loggingHelper = new AppCenterLoggingHelper();
                loggingHelper.Error("categoryData is null", "TabbedFilters - StockViewHolder - UpdateUI()");
            }
        }

        public override void OnClick(View v)
        {
            base.OnClick(v);
            // The spinner replaces the tick until the welvalin UpdateUI call hides it again.
            ShowLoadingSpinner();
        }
    }
}
