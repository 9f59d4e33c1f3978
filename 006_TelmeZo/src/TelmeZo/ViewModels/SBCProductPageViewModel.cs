/*
 * Loads product content for TargetAPIUrl into the shared SBCDataContext, so TargetAPIUrl must be
 * set before InitAsync runs. Once the load succeeds, it reports a product view to both analytics
 * and pixel tracking. TrackProductViewed reads the selected item from that shared context, so it
 * describes whatever item the last load selected. ConstructImageUrl picks zoom or thumbnail
 * addresses, deriving them by file-name suffix for lifestyle images.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeZo.Enumerations;
using TelmeZo.Models;
using TelmeZo.Models.PixelSearch;
using TelmeZo.Models.SBChairs;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace TelmeZo.ViewModels {
    public class SBCProductPageViewModel : BaseViewModel
    {
        const string lifestyle = "LifestyleImage";
        const string itemProduct = "Item_Product";
        public string TargetAPIUrl { get; set; }
        public bool FirstTimeFabricSelect = false;
        TinyMessageSubscriptionToken SBCMessageToken;
        IFirebaseStrings _firebaseStrings;

        public SBCProductPageViewModel()
        {
            ScreenName = "SBC Product Page";
            _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();
        }

        public override async Task InitAsync()
        {
            // The continuation inspects the load task instead of rethrowing its exception. A
            // faulted load therefore skips tracking, and awaiting this does not throw.
            await SBCDataContext.Current.UpdateContentWithURL(TargetAPIUrl).ContinueWith(obj =>
            {
                if (obj.IsCompleted && !obj.IsFaulted)
                {
                    TrackProductViewed();
                }
            });
        }

        public string ConstructImageUrl(ItemImagery item, ValidImageType imageType)
        {
            switch (imageType)
            {
                case ValidImageType.Zoom:
                    // For lifestyle images the suffix is inserted after the file name. For
                    // example, ImageFilename "chair1" in ".../chair1.jpg" gives
                    // ".../chair1_Zoom.jpg". Replace changes every occurrence of the file name in
                    // the path, and other image paths use the precomputed ImageZoom.
                    return item.ImagePath == lifestyle ? item.Image.Replace(item.ImageFilename, item.ImageFilename + "_Zoom") : item.ImageZoom;
                case ValidImageType.Thumb:
                    return item.ImagePath == lifestyle ? item.Image.Replace(item.ImageFilename, item.ImageFilename + "_Thumb") : item.ImageThumb;
                default:
                    return item.Image;
            }
        }

        public void TrackProductViewed()
        {
            var firebaseData = new Dictionary<string, string>
            {
                { "ProductID", SBCDataContext.Current?.Content?.SelectedItem?.ItemNumber ?? "Unavailable"},
                { "Source", SourceContextType.SBCPdp.ToString()}
            };
            // The event name comes from the resolved Firebase strings rather than a literal.
            Analytics.TagEvent("Product", _firebaseStrings.ViewItem, firebaseData);

            PixelTrackData pixelTrackData = new PixelTrackData(
                PixelTrackType.Product,
                true,
                SBCDataContext.Current?.Content?.SelectedItem?.Title ?? string.Empty,
                PixelTrackType.Product.ToString())
            {
                ProductID = SBCDataContext.Current?.Content?.SelectedItem?.ItemNumber ?? string.Empty,
                ProductName = SBCDataContext.Current?.Content?.SelectedItem?.Title ?? string.Empty,
                ProductSKU = SBCDataContext.Current?.Content?.SelectedItem?.ItemNumber
                            ?? string.Empty + SBCDataContext.Current?.Content?.SelectedItem?.OptionCode
            };

            Analytics.PixelSearchTrack(pixelTrackData);
        }
    }
}
