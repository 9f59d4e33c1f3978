/*
 * Extends the shared view provider with Android factories that build a BaseTPView, or a
 * BaseTPViewHolder inside a parent ViewGroup, for a view-model type given as the generic argument;
 * each needs an Android Context.
 */
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces
{
    public interface IAndroidViewProvider : IViewProvider
    {
        BaseTPView CreateAndroidView<TViewModel>(global::Android.Content.Context context, TViewModel viewModel) where TViewModel : class, IBaseViewModel;

        /// <summary>
        /// This overload takes no view-model instance, so the implementation decides where the view
        /// model comes from.
        /// </summary>
        BaseTPView CreateAndroidView<TViewModel>(global::Android.Content.Context context) where TViewModel : class, IBaseViewModel;

        public BaseTPViewHolder CreateAndroidViewHolder<TViewModel>(global::Android.Content.Context context, global::Android.Views.ViewGroup parent) where TViewModel : class, IBaseViewModel;

    }
}
