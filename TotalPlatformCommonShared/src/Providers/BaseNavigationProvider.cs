/*
 * Abstract base that adds no code and leaves both INavigationProvider calls to each platform
 * subclass.
 */
using System.Collections.Generic;
using System;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// The base of the platforms' navigation providers.
    /// </summary>
    public abstract class BaseNavigationProvider : INavigationProvider
    {
        /// <summary>
        /// The generic form fixes the view model type at compile time. The Type form below takes it
        /// at run time and lets navData be omitted.
        /// </summary>
        public abstract void Navigate<TViewModel>(IDictionary<string, string> navData) where TViewModel : class, IBaseViewModel;

        public abstract void Navigate(Type viewModelType, IDictionary<string, string> navData = null);
    }
}
