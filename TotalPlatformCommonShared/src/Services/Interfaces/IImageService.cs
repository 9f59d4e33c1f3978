using System;

namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Preloads images; the app registers its image service (TelmeZo.Services.WelvalinImageService).
    /// </summary>
    public interface IImageService
    {
        /// <summary>
        /// Downloads the image ahead of showing it and calls back with the image's
        /// ratio and the data.
        /// </summary>
        void ExecutePreloadImageWithDataSuccess<T>(string imageUrl, int padding, T callBackDataObject, Action<float, T> successAction);
    }
}
