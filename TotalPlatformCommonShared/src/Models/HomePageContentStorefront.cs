using System.Collections.Generic;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The storefront part of a home or landing page: its images.
    /// </summary>
    public class HomePageContentStorefront
    {
        public List<StorefrontContent> StorefrontContent { get; set; }
    }
}
