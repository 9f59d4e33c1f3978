using System;
using TelmeZo.Models.Monetate;

namespace TotalPlatformCommon.Shared.Services.Interfaces
{
    /// <summary>
    /// Preloads images; a platform may register one.
    /// </summary>
    public interface IImageService
    {
        /// <summary>
        /// Downloads the image ahead of showing it and calls back with the image's
        /// ratio and the data.
        /// </summary>
        void ExecutePreloadImageWithDataSuccess(string imageUrl, int timeoutSeconds, MonetateBannerContentData data, Action<float, MonetateBannerContentData> success);
    }
}
