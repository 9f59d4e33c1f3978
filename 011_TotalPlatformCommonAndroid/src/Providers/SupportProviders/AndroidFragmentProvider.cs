using Android.Content;
using System;
using System.Collections.Generic;
using TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;
using Fragment = AndroidX.Fragment.App.Fragment;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Builds AndroidX fragments for view model types, using the IoC container to construct them.
    /// </summary>
    public class AndroidFragmentProvider : BaseViewProvider, IFragmentProvider
    {
        private readonly IViewModelProvider _viewModelProvider;

        public AndroidFragmentProvider(IViewModelProvider viewModelProvider) : base(null)
        {
            _viewModelProvider = viewModelProvider;
        }

        public bool TryCreateFragment<TViewModel>(Context context, out Fragment fragment) where TViewModel : class, IBaseViewModel
        {
            fragment = null;
            if (!HasViewTypeForViewModel(typeof(TViewModel)))
            {
                return false;
            }

            fragment = CreateFragment<TViewModel>(context);
            return fragment != null;
        }

        public Fragment CreateFragment<TViewModel>(TViewModel viewModel, Context context) where TViewModel : class, IBaseViewModel
        {
            context = context ?? throw new ArgumentNullException(nameof(context));
            viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

            Type fragmentType = GetViewTypeForViewModel<TViewModel>();

            var fragment = IoCContainer.Current.Construct(fragmentType, new Dictionary<string, object>()) as Fragment;
            // Fragments that take a view model get this one; the others make their own.
            (fragment as BaseTPFragment)?.AttachViewModelObject(viewModel);

            return fragment;
        }

        public Fragment CreateFragment<TViewModel>(Context context) where TViewModel : class, IBaseViewModel
        {
            context = context ?? throw new ArgumentNullException(nameof(context));

            var viewModel = _viewModelProvider.CreateViewModel<TViewModel>();
            return CreateFragment<TViewModel>(viewModel, context);
        }

        /// <summary>
        /// Only fragments made from Xamarin.Forms pages hold anything to clean up; none are
        /// registered here, so there is nothing to do.
        /// </summary>
        public void CleanUpFormsPageFragment(Fragment fragment)
        {
        }
    }
}
