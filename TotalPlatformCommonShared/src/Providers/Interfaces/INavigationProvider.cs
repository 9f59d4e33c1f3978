using System.Collections.Generic;
using System;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Shared.Providers.Interfaces
{
    /// <summary>
    /// Moves between screens by view model.
    /// </summary>
    public interface INavigationProvider
    {
        /// <summary>
        /// Shows the screen of a new view model of the type, initialised with the data.
        /// </summary>
        void Navigate<TViewModel>(IDictionary<string, string> navData) where TViewModel : class, IBaseViewModel;

        void Navigate(Type viewModelType, IDictionary<string, string> navData = null);
    }
}
