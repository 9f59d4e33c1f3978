/*
 * Footer row for the sale-clearance results. It shows a translated "Last Updated" label with the
 * configuration's timestamp, then the disclaimer text with HTML line breaks turned into newlines.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Platform.Controls;
using TelmeZo.Extensions;
using TelmeZo.Helpers;
using TelmeZo.Models;
using TotalPlatformCommon.Shared;

namespace NorviVio.Adapters.SaleClearance
{
    public class SaleClearanceResultsFooterViewHolder : RecyclerView.ViewHolder
    {
        public SaleClearanceResultsFooterViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public SaleClearanceResultsFooterViewHolder(View view, Context context, SearchSearchConfiguration searchConfig, bool dummySpace = false): base(view)
        {
            // With dummySpace set, the inflated view is left as it is and the row only takes up
            // space.
            if (!dummySpace) {
                var delaimerText = view.FindViewById<TextViewWithCustomFont>(Resource.Id.disclaimerTextView);

                if (searchConfig != null) {
                    // A null Disclaimer makes the ?. chain yield null, which concatenates as empty
                    // and leaves only the label, the timestamp and two newlines.
                    delaimerText.Text = "Last Updated".Translate() + ": " + searchConfig.LastUpdated + "\n\n" + searchConfig.Disclaimer?.Replace("<br>", "\n").Replace("<br/>", "\n").Replace("<br />", "\n");
                }
            }
        }
    }
}
