/*
 * Picks the banner image URL for the sale or clearance storefront, from the search type and the
 * current image orientation. A sale type shows the sale banner and anything else shows the
 * clearance banner. A landscape orientation gets the landscape file, and every other orientation
 * gets the standard one.
 */
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Enumerations;
using Constants = TelmeZo.Constants;

namespace TelmeZo.ViewModels
{
	public class SaleClearanceStoreFrontViewModel : BaseViewModel
	{
        private static readonly string clearanceBanner = "https://cdn.shop.example/mobile/mSite/SaleAndClearance/clearance-banner.png";

        private static readonly string clearanceBannerLandscape =
            "https://cdn.shop.example/mobile/mSite/SaleAndClearance/clearance-banner-landscape.png";

        private static readonly string saleBanner = "https://cdn.shop.example/mobile/mSite/SaleAndClearance/sale-banner.png";

        private static readonly string saleBannerLandscape =
            "https://cdn.shop.example/mobile/mSite/SaleAndClearance/sale-banner-landscape.png";

        private Orientation imageOrientation;

		public SaleClearanceStoreFrontViewModel()
		{
			ScreenName = "Sale Clearance Storefront";
			PixelScreenName = "clearance";
		}

		public SearchType SearchType { get; set; }

        public Orientation ImageOrientation
        {
            get => imageOrientation;
            set
            {
                RaiseAndUpdate(ref imageOrientation, value);
            }
        }

        public string BannerImageUrl
        {
            get
            {
                // Only IsSale() decides the banner family, so every non-sale SearchType falls
                // through to the clearance images.
                if (SearchType.IsSale())
                {
                    return ImageOrientation != Orientation.Landscape ? saleBanner : saleBannerLandscape;
                }
         
                return ImageOrientation != Orientation.Landscape ? clearanceBanner : clearanceBannerLandscape;
            }
        }
    }
}
