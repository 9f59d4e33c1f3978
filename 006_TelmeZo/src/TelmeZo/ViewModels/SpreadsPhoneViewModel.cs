/*
 * Drives the phone spreads screen by wrapping a SpreadsViewModel and a SpreadCarouselViewModel.
 * The first InitAsync creates the carousel, watches InitialDataLoaded and starts the spreads load.
 * When the load finishes, carousel entries are built for each included department that has
 * collections. UpdateSpreadCarouselItems then points the carousel at the department of the current
 * page. The preloaded storefront list and the icon images are static, so every instance shares
 * them. CalculateImageAspectRatio reads an aspect ratio from a "WxH" file name at the end of an
 * image URL.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using TelmeZo.Helpers;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Models;
using NGraphics;

namespace TelmeZo.ViewModels
{
    public class SpreadsPhoneViewModel : BaseViewModel
    {
        /// <summary>
        /// Shared by all instances, and null until AddPreLoadStoreFront is first called.
        /// </summary>
        public static List<StorefrontContent> preloadedStoreFronts;

        public SpreadsViewModel SpreadsViewModel { get; set; }
        public SpreadCarouselViewModel SpreadCarouselViewModel { get; set; }

        /// <summary>
        /// Makes the set-up in InitAsync run once per instance, even if InitAsync is called again.
        /// </summary>
        public bool Initialised = false;

        public IImage ImgRotateHint
        {
            // The static field means the SVG is loaded on first access and then reused by every
            // instance.
            get { return _imgRotateHint ?? (_imgRotateHint = ResourceHelper.GetSvgImage("RotateDevice", 36, 36, Enumerations.UnitType.Dip)); }
        }
        private static IImage _imgRotateHint;

        public IImage ImgBrowseCollection
        {
            get { return _imgBrowseCollection ?? (_imgBrowseCollection = ResourceHelper.GetSvgImage("GridSpreadsIcon", 25, 25, Enumerations.UnitType.Dip)); }
        }
        private static IImage _imgBrowseCollection;

        public IImage ImgHome
        {
            get { return _imgHome ?? (_imgHome = ResourceHelper.GetSvgImage("HomeIconSpreads", 25, 25, Enumerations.UnitType.Dip)); }
        }
        private static IImage _imgHome;

        public SpreadsPhoneViewModel()
        {
          
            ScreenName = "Spreads";
            if (SpreadsViewModel == null)
            {
                SpreadsViewModel = new SpreadsViewModel();
            }
        }

        public override async Task InitAsync()
        {
            if (!Initialised)
            {
                Initialised = true;
                // The carousel is created before the watch, and the watch is registered before
                // loading starts. This way a change raised during SpreadsViewModel.InitAsync finds
                // both in place.
                SpreadCarouselViewModel = new SpreadCarouselViewModel(SpreadsViewModel.JumpToPage);
                SpreadsViewModel.WatchProperty("InitialDataLoaded", InitialLoadDataCompleated);
                await SpreadsViewModel.InitAsync();
            }
        }

        void InitialLoadDataCompleated()
        {
            for (int d = 0; d < SpreadsViewModel.Navigation.Departments.Count; d++)
            {
                var isLastDepartment = d == SpreadsViewModel.Navigation.Departments.Count - 1;
                var dept = SpreadsViewModel.Navigation.Departments[d];
                // Excluded departments and those without collections get no entries, so selecting
                // them later shows an empty carousel.
                if (!ClientSession.Current.CollectionExcluded(dept.Name))
                {
                    if (dept != null && (dept.Collections?.Any() ?? false))
                    {
                        // The 85 passed here is the thumbnail size, which BuildCarouselItems
                        // doubles on high-res devices. The index d counts every department,
                        // including skipped ones, so it matches Navigation.Departments.
                        SpreadCarouselViewModel.BuildCarouselItems(dept, d, 85, SpreadsViewModel.GetDeptLandingPageImageUrl, SpreadsViewModel.GetSpreadImageUrl, isLastDepartment);
                    }
                }
            }
        }

        public void UpdateSpreadCarouselItems()
        {
            if (SpreadsViewModel?.CurrentPage != null)
            {
                // A DepartmentIndex of -1 gives a null URL, which the carousel ignores, keeping
                // its current entries.
                var deptUrl = SpreadsViewModel.CurrentPage.DepartmentIndex > -1 ? SpreadsViewModel.Navigation.Departments[SpreadsViewModel.CurrentPage.DepartmentIndex].Url : null;
                SpreadCarouselViewModel.UpdateCarouselItemsForSelectedDepartment(deptUrl);
            }
        }

        public static void ClearStoreFronts()
        {
            // Empties the shared list but keeps the instance. It does nothing while the list is
            // still null.
            preloadedStoreFronts?.Clear();
        }

        public static void AddPreLoadStoreFront(StorefrontContent storeFrontContent)
        {
            if (preloadedStoreFronts == null)
                preloadedStoreFronts = new List<StorefrontContent>();

            preloadedStoreFronts.Add(storeFrontContent);
        }


        public static float CalculateImageAspectRatio(string imageUrl, bool heightOverWidth = false)
        {
            // Default image aspect ratio is for index page tile
            // used when some urls are provided from the server cms
            // without meta data.

            var size = imageUrl?.Split("/").LastOrDefault()?.ToLower()?.Split("x");

            // The last URL segment must split on "x" into exactly two parts. For example,
            // ".../400x600.jpg" gives "400" and "600.jpg".
            if (size != null && size.Count() == 2)
            {
                // Get image dimensions from url
                bool success = false;
                float width = 0.0f, height = 0.0f;

                success = float.TryParse(size.First(), out width);

                // The ".jpg" suffix is stripped before the height is parsed. If either number
                // fails to parse, the default ratio is returned.
                if (success)
                    success = float.TryParse(size.Last().Replace(".jpg", ""), out height);

                // Calculate aspect ratio
                if (success)
                {
                    // For 400x600 this returns 600/400 = 1.5 by default, and 400/600 ≈ 0.667 when
                    // heightOverWidth is true.
                    return heightOverWidth ? width / height : height / width;
                }
            }
            return 0.674815f; // Default aspect ratio => 676 x 456
        }
    }
}
