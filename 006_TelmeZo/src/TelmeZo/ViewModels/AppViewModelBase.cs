/*
 * Gives the app's view models product sharing through the Android share chooser and two favourites
 * icons that load on first use. ShareProduct builds a web address from the session's web root, or
 * from UrlHelper's root when no session config is present. It adds either a lowercased page
 * reference or the given path, puts the item number in a fragment, and passes the result to
 * ShareUrl. The icon fields are static, so every instance shares one SVG load per icon.
 */
using NGraphics;
using Plugin.CurrentActivity;
using System;
using Android.App;
using Android.Content;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using TelmeZo.Helpers;

namespace TelmeZo.ViewModels
{
    public abstract class AppViewModelBase : BaseViewModel
    {
        private const string ShareText = "I'm thinking of buying this from Example Shop - ";

        private static IImage imgFavouritesEmptyIcon;
        private static IImage imgFavouriteWithItemIcon;

        public static void ShareProduct(string Url, string itemName, string itemNumber, string pageRef = null)
        {
            // Dashes are removed from the item number before it becomes the fragment; for example
            // "12-34-5" becomes "12345".
            if (!string.IsNullOrWhiteSpace(itemNumber))
            {
                while (itemNumber.Contains("-"))
                    itemNumber = itemNumber.Replace("-", "");
            }
            string url = null;
            // The page reference is used only when Url is blank. For example, pageRef "Sale" with
            // item "123" gives root + "/sale#123".
            if (string.IsNullOrWhiteSpace(Url) && !string.IsNullOrEmpty(pageRef))
                url = (Models.ClientSession.Current?.AppConfig?.WebRootUrl ?? UrlHelper.WebUrlRoot) + "/" +
                      pageRef.ToLower() + "#" + itemNumber;
            else
                if (!string.IsNullOrWhiteSpace(itemNumber))
                {
                    // Url is appended straight after the root with no separator added. With a
                    // blank item number this branch is skipped and url stays null.
                    url = (Models.ClientSession.Current?.AppConfig?.WebRootUrl ?? UrlHelper.WebUrlRoot) + Url +
                          (string.IsNullOrEmpty(itemNumber) ? "" : "#" + itemNumber);
                }

            // When neither branch built an address, nothing is shared.
            if (!string.IsNullOrWhiteSpace(url))
                ShareUrl(itemName, url);
        }

        public static void ShareUrl(string subject, string url)
        {
            var shareIntent = new Intent(Intent.ActionSend);
            shareIntent.SetType("text/plain");
            shareIntent.PutExtra(Intent.ExtraSubject, subject);
            // The same prefixed text goes into both the plain and the HTML extras, so the
            // receiving app can use either.
            shareIntent.PutExtra(Intent.ExtraText, ShareText + url);
            shareIntent.PutExtra(Intent.ExtraHtmlText, ShareText + url);
            // The chooser is started from the activity that CrossCurrentActivity tracks as
            // current.
            CrossCurrentActivity.Current.Activity.StartActivity(Intent.CreateChooser(shareIntent, "Share via"));
        }

        public IImage ImgFavouritesEmptyIcon
        {
            get
            {
                // Loaded from the SVG provider on the first read and then kept for all view
                // models; the size is 26 by 24 density units.
                if (imgFavouritesEmptyIcon == null)
                {
                    var svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();
                    imgFavouritesEmptyIcon =
                        svgProvider.GetSvgImage("FavWhiteOutline", width: 26, height: 24, unitType: UnitType.Density);
                }

                return imgFavouritesEmptyIcon;
            }
        }

        public IImage ImgFavouriteWithItemIcon
        {
            get
            {
                // Loaded once in the same way as the empty icon, but at 44 by 55 density units.
                if (imgFavouriteWithItemIcon == null)
                {
                    var svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();
                    imgFavouriteWithItemIcon = svgProvider.GetSvgImage("FavWhiteOutlineRedDot", width: 44, height: 55,
                        unitType: UnitType.Density);
                }

                return imgFavouriteWithItemIcon;
            }
        }

        public AppViewModelBase()
        {
        }

        public override async Task InitAsync()
        {
            await base.InitAsync();
        }

        /// <summary>
        /// There is nothing to release here; the returned task completes after an empty run on the
        /// thread pool.
        /// </summary>
        public override Task PrepareForRecycle()
        {
            return Task.Run(() =>
            {
            });
        }
    }
}
