/*
 * Builds the save-for-later section header: the constructor writes the item count into the header
 * text once and applies the TitleLabel style.
 */
using System;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Helpers;
using TelmeZo.ViewModels.ShoppingListViewModels;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TelmeZo.Extensions;
using AndroidX.CardView.Widget;
using NorviVio.Platform.Controls;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TelmeZo.Models;
using AndroidX.Fragment.App;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace NorviVio.Adapters.SaveForLater
{
    public class SaveForLaterHeaderViewHolder : RecyclerView.ViewHolder
    {
        public int SaveForLaterCount;

        public SaveForLaterHeaderViewHolder(View itemView, int saveForLaterCount) : base(itemView)
        {
            string saveForLaterFormat = "ITEMS";
            SaveForLaterCount = saveForLaterCount;
            var textView = itemView.FindViewById<TextView>(Resource.Id.text_save_for_later_items);

            // Drops the trailing S only for a count of exactly 1, giving ITEM; zero and larger
            // counts keep ITEMS.
            if (this.SaveForLaterCount.Equals(1))
            {
                saveForLaterFormat = saveForLaterFormat.Substring(0, saveForLaterFormat.Length - 1);
            }

            // The resource text is joined with " ({0} {1}) " before formatting, so a count of 3
            // gives the resource text followed by " (3 ITEMS) ", which is then passed through
            // ToTitleCase.
            textView.Text = StringExtensions.ToTitleCase(string.Format(itemView.Resources.GetString(Resource.String.save_for_later_items_format) + " ({0} {1}) " , this.SaveForLaterCount , saveForLaterFormat));

            var labelPageStyleProvider = IoCContainer.Current.Resolve<IAndroidLabelStyleApplicator>();
            labelPageStyleProvider.ApplyStyle(textView, "TitleLabel");
        }
    }
}
