/*
 * Lists a store's services in a two-column vertical grid inside an accordion item, with a 44 dp
 * bottom margin converted to pixels. The hidden flag passed to the base collapses the item when
 * set.
 */
using Android.Views;
using Android.Widget;
using AndroidX.Core.View;
using AndroidX.RecyclerView.Widget;
using NorviVio.Adapters.StoreLocator;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using Build = Android.OS.Build;

namespace NorviVio.Fragments.StoreLocator
{
    public class ServicesFragment : StoreViewBaseFragment
    {
        private StoreLocatorStoreViewModel viewModel;
        private RecyclerView storeServicesRecyclerView;
        private const int headerSizeInDP = 44;
        public ServicesFragment(StoreLocatorStoreViewModel viewModel, bool hidden = false) : base(hidden)
        {
            this.viewModel = viewModel;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = inflater.Inflate(Resource.Layout.AccordionItemServices, container, false);
            storeServicesRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.storeServicesRecyclerView);
            IPixelDIPConverterProvider pixelDIPConverterProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            var servicesParams = ((LinearLayout.LayoutParams)storeServicesRecyclerView.LayoutParameters);
            servicesParams.BottomMargin = pixelDIPConverterProvider.GetPixelFromDips(44);
            // Two spans, vertical, not reversed: services fill left to right two per row, so five
            // services take three rows.
            GridLayoutManager servicesGridLayoutManger = new GridLayoutManager(Activity, 2, LinearLayoutManager.Vertical, false);
            storeServicesRecyclerView.SetLayoutManager(servicesGridLayoutManger);
            // Nested scrolling is turned off so the grid does not take part in nested scrolling
            // with a scrolling parent; API 21 and later expose this on the view itself, older
            // versions go through NestedScrollingChildHelper.
            if ((int)Build.VERSION.SdkInt >= 21)
            {
                storeServicesRecyclerView.NestedScrollingEnabled = false;
            }
            else
            {
                new NestedScrollingChildHelper(storeServicesRecyclerView).NestedScrollingEnabled = false;
            }
            storeServicesRecyclerView.SetAdapter(new StoreLocatorServicesAdapter(viewModel.CreateDetailedServices()));
            if (hidden)
            {
                view.Visibility = ViewStates.Gone;
            }
            return view;
        }

    }
}
