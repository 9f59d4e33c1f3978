/*
 * Turns view-model navigation requests into fragment changes on the start activity. Init must run
 * before any navigation, because both the generic Navigate and the review page path use the stored
 * activity and navigation bar fragment; UpdateNavigationBarReference swaps in a different bar
 * fragment later. The generic path builds the view model, initialises it with the navigation data,
 * asks the fragment provider for its fragment and hands it to the activity on the UI thread. The
 * Type-based overload only handles product review view models.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using AndroidX.Fragment.App;
using NorviVio.Activities;
using NorviVio.Activities.Start;
using NorviVio.Fragments.Common;
using NorviVio.Fragments.ProductPage;
using TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using TelmeZo.ViewModels;

namespace NorviVio.Providers
{
    public class NavigationProvider : BaseNavigationProvider
    {
        private NorviVio.Fragments.Common.NavigationBarFragment _navigationBarFragment;
        private NorviVio.Activities.Start.StartPhoneActivity _startPhoneActivity;
        private readonly IFragmentProvider _fragmentProvider;
        private readonly IViewModelProvider _viewModelProvider;
        private readonly IAnalyticsService _analyticsProvider;

        public NavigationProvider(IFragmentProvider fragmentProvider, IViewModelProvider viewModelProvider, IAnalyticsService analyticsProvider)
        {
            _fragmentProvider = fragmentProvider;
            _viewModelProvider = viewModelProvider;
            _analyticsProvider = analyticsProvider;
        }

        public void Init(StartPhoneActivity startPhoneActivity, NavigationBarFragment navigationBarFragment)
        {
            _startPhoneActivity = startPhoneActivity;
            _navigationBarFragment = navigationBarFragment;
        }

        public void UpdateNavigationBarReference(NavigationBarFragment navigationBarFragment) => _navigationBarFragment = navigationBarFragment;

        public override void Navigate<TViewModel>(IDictionary<string, string> navData)
        {
            // Null data becomes an empty dictionary so the view model's Init never receives null.
            navData ??= new Dictionary<string, string>();
            var viewModel = _viewModelProvider.CreateViewModel<TViewModel>();

            viewModel.Init(navData);

            var fragment = _fragmentProvider.CreateFragment(viewModel, _startPhoneActivity);

            Navigate(fragment);
        }

        /// <summary>
        /// Every navigation is marshalled onto the activity's UI thread, where fragment
        /// transactions must run; by default nothing is added to the back stack.
        /// </summary>
        private void Navigate(AndroidX.Fragment.App.Fragment fragment, bool addToBackStack = false, bool drawerIndicatorEnabled = false, string tag = null, bool fullScreen = false)
        {
            _startPhoneActivity.RunOnUiThread(() =>
            {
                _startPhoneActivity.Navigate(fragment, addToBackStack, drawerIndicatorEnabled, tag, fullScreen);
            });
        }

        /// <summary>
        /// A type that does not implement IProductReviewViewModel falls through, and the call does
        /// nothing.
        /// </summary>
        public override void Navigate(Type viewModelType, IDictionary<string, string> navData = null)
        {
            if (typeof(IProductReviewViewModel).IsAssignableFrom(viewModelType))
            {
                ShowReviewPage(navData);
                return;
            }
        }

        void ShowReviewPage(IDictionary<string, string> navData)
        {
            navData ??= new Dictionary<string, string>();
            // Clears the navigation bar's selection before the review page replaces the current
            // screen.
            _navigationBarFragment.ClearSelection();

            var fragment = IoCContainer.Current.Construct<ProductReviewPhoneFragment>();
            var vm = _viewModelProvider.CreateViewModel<ProductReviewViewModel>();

            vm.Init(navData);
            fragment.ViewModel = vm;

            // A missing product description key leaves the description null.
            navData.TryGetValue(ProductReviewViewModel.ProductDescNavKey, out var productDescription);
            fragment.ProductDescription = productDescription;
            // Unlike the generic path, the review page is added to the back stack so back returns
            // to the previous screen.
            Navigate(fragment, true);
        }
    }
}
