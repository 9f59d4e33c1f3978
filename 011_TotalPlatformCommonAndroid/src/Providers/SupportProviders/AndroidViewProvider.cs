/*
 * Builds Android views and view holders for view models. The view type comes from the base
 * provider's view-model mapping. The IoC container constructs it, matching constructor parameters
 * by name. Views then get their view model attached and are initialized. View holders also need a
 * layout resource id registered through Register first.
 */
using Android.Content;
using Android.Util;
using Android.Views;
using System;
using System.Collections.Generic;
using TotalPlatformCommon.Android.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Android.Views;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    public class AndroidViewProvider : BaseViewProvider, IAndroidViewProvider
    {
        private readonly IViewModelProvider _viewModelProvider;
        /// <summary>
        /// Maps view types to layout resource ids; only view holder creation reads it.
        /// </summary>
        protected readonly Dictionary<Type, int> viewResourceIDLookup = new Dictionary<Type, int>();

        public AndroidViewProvider(IViewModelProvider viewModelProvider) : base(null)
        {
            _viewModelProvider = viewModelProvider;
        }

        public void Register(Type viewType, int resourceId)
        {
            // A second registration for the same type replaces the first.
            viewResourceIDLookup[viewType] = resourceId;
        }

        public BaseTPView CreateAndroidView<TViewModel>(Context context, TViewModel viewModel) where TViewModel : class, IBaseViewModel
        {
            context = context ?? throw new ArgumentNullException(nameof(context));
            viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

            Type viewType = GetViewTypeForViewModel<TViewModel>();

            // The key must match the view constructor's parameter name for the container to supply
            // it.
            var constructorArgs = new Dictionary<string, object>() { { "context", context } };

            var view = IoCContainer.Current.Construct(viewType, constructorArgs) as BaseTPView;
            // The view model is attached before Initialize, so Initialize can already use it.
            view.AttachViewModelObject(viewModel);
            view.Initialize();

            return view;
        }

        public BaseTPView CreateAndroidView<TViewModel>(Context context) where TViewModel : class, IBaseViewModel
        {
            context = context ?? throw new ArgumentNullException(nameof(context));

            // Creates the view model through the view-model provider, then reuses the overload
            // above.
            var viewModel = _viewModelProvider.CreateViewModel<TViewModel>();
            return CreateAndroidView<TViewModel>(context, viewModel);
        }

        public BaseTPViewHolder CreateAndroidViewHolder<TViewModel>(Context context, ViewGroup parent) where TViewModel : class, IBaseViewModel
        {
            context = context ?? throw new ArgumentNullException(nameof(context));
            parent = parent ?? throw new ArgumentNullException(nameof(parent));

            Type viewType = GetViewTypeForViewModel(typeof(TViewModel));

            // Holders need a layout id. Without a prior Register call for this view type, creation
            // fails.
            if (!viewResourceIDLookup.TryGetValue(viewType, out int resourceID))
                throw new InvalidOperationException($"No ResourceId-View registration exists for View type '{viewType.Name}'.");

            // The keys must match the holder constructor's parameter names.
            var constructorArgs = new Dictionary<string, object>() { { "context", context }, { "layoutResource", resourceID }, { "parent", parent } };

            var viewHolder = IoCContainer.Current.Construct(viewType, constructorArgs) as BaseTPViewHolder;

            return viewHolder;

        }
    }
}
