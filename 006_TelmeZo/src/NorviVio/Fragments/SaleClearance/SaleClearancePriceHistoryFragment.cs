/*
 * Shows the price changes handed in through PriceHistoryList in a list built in OnCreateView, and
 * wires the close button, which OnDestroyView unhooks again. The fragment slides in from the right
 * and out to the left, and closing it pops one back stack entry.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Views;
using Android.Widget;
using NorviVio.Adapters.SaleClearance;
using TelmeZo.Extensions;
using TotalPlatformCommon.Shared.Models;

namespace NorviVio.Fragments.SaleClearance
{
    /// <summary>
    /// Full-screen price history of a sale or clearance item on phones: one row of date and price
    /// per change; the close button goes back to the product.
    /// </summary>
    public class SaleClearancePriceHistoryFragment : BaseFragment
    {
        private ListView priceHistoryListView;
        private View closeButton;

        /// <summary>
        /// Must be set before the view is created; a null list shows an empty list rather than
        /// failing.
        /// </summary>
        public List<PriceHistory> PriceHistoryList { get; set; }

        protected override int LayoutResource => Resource.Layout.SaleClearanceProductPriceHistoryFragment;

        public override string Title => "Price History".Translate();

        public SaleClearancePriceHistoryFragment()
        {
            AnimationResource = Resource.Animation.slide_in_right;
            ExitAnimationResource = Resource.Animation.slide_out_left;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            priceHistoryListView = view.FindViewById<ListView>(Resource.Id.PriceHistoryListView);
            priceHistoryListView.Adapter = new SaleClearancePriceHistoryItemAdapter(PriceHistoryList ?? new List<PriceHistory>());

            closeButton = view.FindViewById<View>(Resource.Id.CloseButton);
            closeButton.Click += CloseButton_Click;

            return view;
        }

        public override void OnDestroyView()
        {
            // Unhooking here lets the old view's button drop its handler, since OnCreateView hooks
            // a fresh button each time the view is rebuilt.
            closeButton.Click -= CloseButton_Click;
            base.OnDestroyView();
        }

        private void CloseButton_Click(object sender, EventArgs e)
        {
            // With no activity attached, nothing happens.
            Activity?.SupportFragmentManager.PopBackStack();
        }
    }
}
