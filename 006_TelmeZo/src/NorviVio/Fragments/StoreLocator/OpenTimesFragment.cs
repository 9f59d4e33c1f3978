/*
 * Shows a store's opening times in an accordion item: a vertical RecyclerView fed with rows from
 * the view model, followed by a text whose bottom margin is 44 dp converted to pixels. The hidden
 * flag passed to the base collapses the item when set.
 */
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Adapters.StoreLocator;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;

namespace NorviVio.Fragments.StoreLocator
{
    public class OpenTimesFragment : StoreViewBaseFragment
    {
        private RecyclerView storeTimesRecyclerView;
        private StoreLocatorStoreViewModel viewModel;
        private TextViewWithCustomFont openingTextTextView;
        private const int headerSizeInDP = 44;
        public OpenTimesFragment(StoreLocatorStoreViewModel viewModel, bool hidden = false) : base(hidden)
        {
            this.viewModel = viewModel;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            View view = inflater.Inflate(Resource.Layout.AccordionItemOpeningTimes, container, false);

            storeTimesRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.storeTimesRecyclerView);
            storeTimesRecyclerView.SetAdapter(new StoreOpenTimesAdapter(viewModel.CreateStoreOpeningData()));
            storeTimesRecyclerView.SetLayoutManager(new LinearLayoutManager(Activity));
            openingTextTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.openingTimesBottomText);
            IPixelDIPConverterProvider pixelDIPConverterProvider = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();
            // The cast requires the text's parent to be a LinearLayout; the margin is changed in
            // place before the view is attached, so the first layout applies it.
            var openingInformationTextParameters = ((LinearLayout.LayoutParams)openingTextTextView.LayoutParameters);
            openingInformationTextParameters.BottomMargin = pixelDIPConverterProvider.GetPixelFromDips(44);

            // Hidden items are still inflated and filled, only set to Gone, so their content is
            // built even while collapsed.
            if (hidden)
            {
                view.Visibility = ViewStates.Gone;
            }

            return view;
        }
    }
}
