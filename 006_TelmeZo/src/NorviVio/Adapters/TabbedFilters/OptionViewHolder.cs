/*
 * Binds a single filter option row. It passes the option's name, selection and count to the base
 * row, hides the summary line, and shows the tick and the medium typeface for selected options. It
 * also decides whether the row accepts taps.
 */
using Android.Graphics;
using Android.Views;
using NorviVio.Platform.Interfaces;
using TelmeZo.Extensions;
using System;
using TelmeZo.Infrastructure;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Adapters.TabbedFilters
{
    public class OptionViewHolder : BaseTabbedFilterViewHolder
    {
        public OptionViewHolder(View itemView, IRecyclerViewClickListener itemListener) : base(itemView, itemListener)
        {

        }

        public void UpdateUI(FilterOption optionData, bool disableOption)
        {
            if (optionData is not null)
            {
                // The check ignores case, so "True" and "TRUE" also count as selected. A null
                // Selected means not selected.
                var selected = optionData.Selected?.ToLower() == "true";
                base.UpdateUI(optionData.Name, selected, optionData.Count);
                SelectedOptionsTextView.Visibility = ViewStates.Gone;
                TickImageView.Visibility = selected ? ViewStates.Visible : ViewStates.Invisible;
                // When options are disabled, the row stays tappable only if Selected is non-null.
                // For example, with disableOption true, Selected "false" still allows taps but
                // Selected null does not.
                ItemView.Clickable = !disableOption || optionData.Selected != null;
                var typefaceProvider = IoCContainer.Current.Resolve<ITypefaceProvider>();
                var typeface = optionData.Selected?.ToLower() == "true" ? typefaceProvider.MediumTypeface() : typefaceProvider.RegularTypeface();
                FilterTitle.SetTypeface(typeface, TypefaceStyle.Normal);
            }
            else
            {
                var loggingHelper = new AppCenterLoggingHelper();
                loggingHelper.Error("optionData is null", "TabbedFilters - OptionViewHolder - UpdateUI()");
            }
        }

        public override void OnClick(View v)
        {
            base.OnClick(v);
        }
    }
}
