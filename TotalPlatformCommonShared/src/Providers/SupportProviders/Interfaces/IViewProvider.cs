using System;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces
{
    /// <summary>
    /// Finds the view for a view model.
    /// </summary>
    public interface IViewProvider
    {
        /// <summary>
        /// Maps a view model type to the view that shows it; a later mapping replaces the earlier one.
        /// </summary>
        void Register(Type viewModelType, Type viewType);
    }
}
