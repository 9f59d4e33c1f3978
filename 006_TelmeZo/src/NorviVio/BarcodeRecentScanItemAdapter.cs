/*
 * Lists recently scanned styles in a RecyclerView and opens the product page when a row is tapped.
 * The adapter reads its count and row data from a BarcodeRecentScansViewModel held only through a
 * weak reference. Each created view holder gets ViewItem_Click as its tap callback, and the
 * handler then asks the view model to navigate.
 */
using System;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using NorviVio.Helpers;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Extensions;
using Toast = Android.Widget.Toast;
using Xamarin.Forms;

namespace NorviVio
{
    public class BarcodeRecentScanItemAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Weak so the adapter does not keep the view model alive. The property below returns null
        /// once the target has been collected.
        /// </summary>
        private WeakReference<BarcodeRecentScansViewModel> viewModelWeakReference;
        private FragmentActivity activity;

        BarcodeRecentScansViewModel barcodeRecentScansViewModel
        {
            get
            {
                BarcodeRecentScansViewModel viewModel = null;
                if (viewModelWeakReference.TryGetTarget(out viewModel))
                {
                    return viewModel;
                }
                return null;
            }
        }

        public BarcodeRecentScanItemAdapter(FragmentActivity activity, BarcodeRecentScansViewModel barcodeRecentScansViewModel)
        {
            this.activity = activity;
            viewModelWeakReference = new WeakReference<BarcodeRecentScansViewModel>(barcodeRecentScansViewModel);
        }

        /// <summary>
        /// Read from the view model on every call, so the count follows the view model's current
        /// contents.
        /// </summary>
        public override int ItemCount => barcodeRecentScansViewModel.StylesCount;

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            var viewHolder = (BarcodeRecentScanItemViewHolder)holder;

            var style = barcodeRecentScansViewModel.GetStyleAtPosition(position);
            // Recycled holders still carry the previous row's state, so it is cleared before the
            // new style is bound.
            viewHolder.PrepareForReuse();
            viewHolder.InitViewHolder(style, position);
        }

        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            // Passes false for attachToRoot because RecyclerView attaches the row itself.
            // ViewItem_Click is handed to the holder as its tap callback.
            var viewHolder = new BarcodeRecentScanItemViewHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.recent_scan_item, parent, false), ViewItem_Click);

            return viewHolder;
        }

        /// <summary>
        /// Looks up the style at the tapped position and strips dashes from its Target. It stops if
        /// the result is empty, otherwise awaits navigation and shows a toast when navigation
        /// reports failure. The whole handler is posted to the UI thread so the toast is raised
        /// there.
        /// </summary>
        private void ViewItem_Click(BarcodeRecentScanItemViewHolder viewHolder, int position)
        {
            async void HandleViewItem()
            {
                var styleId = barcodeRecentScansViewModel.GetStyleAtPosition(position);

                var dashedItemCode = styleId.Target.RemoveDashesInItemCode();

                if (string.IsNullOrEmpty(dashedItemCode))
                    return;

                var success = await barcodeRecentScansViewModel.NavigateToProductPage(dashedItemCode);

                if (!success)
                    Toast.MakeText(activity, "Item no longer exists...", ToastLength.Short).Show();
            }

            activity.RunOnUiThread(HandleViewItem);
        }
    }
}
