using System.Collections.Generic;
using System;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Creates view models; a later registration for a type replaces the earlier one.
    /// </summary>
    public class ViewModelProvider : IViewModelProvider
    {
        private readonly Dictionary<Type, Type> registrations = new Dictionary<Type, Type>();

        /// <summary>
        /// Built through the container, so the view model's constructor parameters are resolved.
        /// </summary>
        public TViewModel CreateViewModel<TViewModel>() where TViewModel : class
        {
            if (!registrations.TryGetValue(typeof(TViewModel), out var implementation))
            {
                implementation = typeof(TViewModel);
            }
            return (TViewModel)IoCContainer.Current.Construct(implementation, null);
        }

        public void Register<TViewModel, TImplementation>() where TViewModel : class where TImplementation : class, TViewModel
        {
            registrations[typeof(TViewModel)] = typeof(TImplementation);
        }
    }
}
