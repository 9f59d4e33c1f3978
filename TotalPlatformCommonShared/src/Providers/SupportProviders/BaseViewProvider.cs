using System.Collections.Generic;
using System;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Keeps the view model to view mappings of a platform's view provider.
    /// </summary>
    public abstract class BaseViewProvider : IViewProvider
    {
        private readonly Dictionary<Type, Type> viewTypes;

        protected BaseViewProvider(IDictionary<Type, Type> viewTypes)
        {
            this.viewTypes = viewTypes == null ? new Dictionary<Type, Type>() : new Dictionary<Type, Type>(viewTypes);
        }

        public void Register(Type viewModelType, Type viewType)
        {
            viewTypes[viewModelType] = viewType;
        }

        /// <summary>
        /// The view registered for the view model type; throws when there is none.
        /// </summary>
        protected Type GetViewTypeForViewModel(Type viewModelType)
        {
            if (!viewTypes.TryGetValue(viewModelType, out var viewType))
            {
                throw new InvalidOperationException($"No View registration exists for ViewModel type '{viewModelType.Name}'.");
            }
            return viewType;
        }

        protected bool HasViewTypeForViewModel(Type viewModelType)
        {
            return viewTypes.ContainsKey(viewModelType);
        }

        protected Type GetViewTypeForViewModel<TViewModel>()
        {
            return GetViewTypeForViewModel(typeof(TViewModel));
        }
    }
}
