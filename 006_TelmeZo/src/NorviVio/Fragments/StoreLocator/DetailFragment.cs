/*
 * Shows a selected store's details in an accordion item: multi-line address, phone number,
 * distance and an underlined directions link that calls back into the owner. The view model and
 * directions callback come through the constructor, and the hidden flag held by the base collapses
 * the whole item when set.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using NorviVio.Platform.Controls;
using TelmeZo.ViewModels;
using System;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Fragments.StoreLocator
{
    public class DetailFragment : StoreViewBaseFragment
    {
        private TextViewWithCustomFont storeAddressTextView;
        private TextViewWithCustomFont storeDistanceTextView;
        private TextViewWithCustomFont storePhoneNumberTextView;
        private TextViewWithCustomFont callChargesTextView;
        private TextViewWithCustomFont storeGetDirectionsTextView;
        private StoreLocatorStoreViewModel viewModel;
        private Action getDirectionsListener;
        private const int headerSizeInDP = 44;

        /// <summary>
        /// getDirectionsListener is invoked on each tap of the directions text; hidden is handed to
        /// the base and read in OnCreateView.
        /// </summary>
        public DetailFragment(StoreLocatorStoreViewModel viewModel, Action getDirectionsListener, bool hidden = false) : base(hidden)
        {
            this.viewModel = viewModel;
            this.getDirectionsListener = getDirectionsListener;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.AccordionItemDetail, container, false);
            storeAddressTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.storeAddress);
            storePhoneNumberTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.storePhoneNumber);
            storeDistanceTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.storeDistance);
            // Six address parts joined with newlines, one per line; an empty part still leaves its
            // blank line.
            storeAddressTextView.Text = $"{viewModel.SelectedStore.Details.Address.AddressLine}\n" +
                $"{viewModel.SelectedStore.Details.Address.Street}\n" +
                $"{viewModel.SelectedStore.Details.Address.Town}\n" +
                $"{viewModel.SelectedStore.Details.Address.City}\n" +
                $"{viewModel.SelectedStore.Details.Address.PostalCode}\n" +
                $"{viewModel.SelectedStore.Details.Address.Country}";
            storePhoneNumberTextView.Text = viewModel.SelectedStore.Details.Telephone;
            // A distance of exactly 0 shows nothing; otherwise two decimals plus " mi", so 3.456
            // gives "3.46 mi".
            storeDistanceTextView.Text = viewModel.SelectedStore.Distance == 0 ? "" : viewModel.SelectedStore.Distance.ToString("F2") + " mi";
            callChargesTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.callChargesTextView);
            IPixelDIPConverterProvider pixelDIPConverterProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            // The cast needs the call-charges text to sit in a LinearLayout; the 44 dp bottom
            // margin is converted to pixels for the device density and set before the view is
            // returned, so the first layout uses it.
            var callParameters = ((LinearLayout.LayoutParams)callChargesTextView.LayoutParameters);
            callParameters.BottomMargin = pixelDIPConverterProvider.GetPixelFromDips(44);
            storeGetDirectionsTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.storeGetDirections);
            storeGetDirectionsTextView.Click += StoreGetDirectionsTextView_Click;
            storeGetDirectionsTextView.PaintFlags = PaintFlags.UnderlineText;

            if (hidden)
            {
                view.Visibility = ViewStates.Gone;
            }

            return view;
        }

        private void StoreGetDirectionsTextView_Click(object sender, EventArgs e)
        {
            getDirectionsListener();
        }
    }
}
