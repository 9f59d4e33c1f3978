/*
 * Android fragment factory keyed by view-model type: it builds fragments from the type alone or
 * from a supplied view model, and a separate call cleans a fragment up.
 */
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces
{
    public interface IFragmentProvider
    {
        /// <summary>
        /// Try pattern: the bool reports whether a fragment was created, and the fragment itself
        /// comes back through the out parameter.
        /// </summary>
        public bool TryCreateFragment<TViewModel>(global::Android.Content.Context context, out global::AndroidX.Fragment.App.Fragment fragment) where TViewModel : class, IBaseViewModel;

        public global::AndroidX.Fragment.App.Fragment CreateFragment<TViewModel>(TViewModel viewModel, global::Android.Content.Context context) where TViewModel : class, IBaseViewModel;

        public global::AndroidX.Fragment.App.Fragment CreateFragment<TViewModel>(global::Android.Content.Context context) where TViewModel : class, IBaseViewModel;

        public void CleanUpFormsPageFragment(global::AndroidX.Fragment.App.Fragment fragment);
    }
}
