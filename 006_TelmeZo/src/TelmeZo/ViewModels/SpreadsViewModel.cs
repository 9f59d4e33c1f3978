/*
 * Builds the catalogue book as one ordered list of pages from the loaded department tree and keeps
 * the current page and its two neighbours in step with that list. InitAsync loads the primary
 * navigation, then fetches each department's collections one department at a time, swaps in the
 * new Navigation and jumps to the saved page or the first page. Each JumpToPage call rebuilds the
 * page list, finds the page by its four indices, sets the neighbours and then calls the view
 * callbacks passed to SetupViewActions. Until SetupViewActions runs, those callbacks are null, so
 * jumps only update the properties. Image addresses are built from the session's CDN root and from
 * the spread height that suits the connection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.ViewModels
{
    /// <summary>
    /// The catalogue book: the departments with their collections, stories and spreads, the page
    /// shown (CurrentPage) and the pages before it (PreviousPage) and after it (WelvalinPage) in
    /// book order. A department's landing page (CollectionIndex -1) comes before its spreads.
    /// </summary>
    public class SpreadsViewModel : BaseViewModel
    {
        /// <summary>
        /// The placeholders are the CDN root, the spread's Book, the image height in pixels and the
        /// spread's Page. For example, Book "b1" and Page "12" on mobile give
        /// ".../publications/b1/spreads/456/12.jpg".
        /// </summary>
        private const string SpreadImageUrlFormat = "{0}/common/items/default/default/publications/{1}/spreads/{2}/{3}.jpg";
        /// <summary>
        /// The Wi-Fi size is exactly twice the mobile size on each side, so both share the ratio
        /// 676 / 456 ≈ 1.48 that AspectRatioSpread computes with a float cast to avoid integer
        /// division.
        /// </summary>
        private static readonly Size WifiSpreadSize = new Size(1352, 912);
        private static readonly Size MobileSpreadSize = new Size(676, 456);

        /// <summary>
        /// These callbacks are stored by SetupViewActions and stay null until it runs; JumpToPage
        /// invokes its two with ?. so an unset one is skipped.
        /// </summary>
        private Action<string> spreadImagePreloadCompleted;
        private Action<Action> showDeliveryBanner;
        private Action<Action> hideDeliveryBanner;
        private Action<Action> showSpreadCarousel;
        private Action<Action> hideSpreadCarousel;
        private Action turnToWelvalinPage;
        private Action turnToPreviousPage;
        private Action updateSpreadCarouselItems;
        private Action onSelectedDeptUrlChanged;

        public SpreadsViewModel()
        {
            ScreenName = "Spreads";
        }

        /// <summary>
        /// It starts with an empty department list so that BookPages, GetImageUrlForNavigationPage
        /// and IsDeptDataReady all work before InitAsync has loaded anything.
        /// </summary>
        public Navigation Navigation { get; private set; } = new Navigation { Departments = new List<Department>() };

        private bool initialDataLoaded;
        public bool InitialDataLoaded
        {
            get => initialDataLoaded;
            private set => RaiseAndUpdate(ref initialDataLoaded, value);
        }

        private NavigationPage currentPage;
        public NavigationPage CurrentPage
        {
            get => currentPage;
            private set => RaiseAndUpdate(ref currentPage, value);
        }

        private NavigationPage previousPage;
        public NavigationPage PreviousPage
        {
            get => previousPage;
            private set => RaiseAndUpdate(ref previousPage, value);
        }

        private NavigationPage welvalinPage;
        public NavigationPage WelvalinPage
        {
            get => welvalinPage;
            private set => RaiseAndUpdate(ref welvalinPage, value);
        }

        public Department CurrentSpreadNavigationDepartment { get; set; }

        /// <summary>
        /// Set when the book must be drawn again when the screen comes back.
        /// </summary>
        public bool RefreshRequired { get; set; }

        /// <summary>
        /// Called once the departments have loaded.
        /// </summary>
        public Action InitCallback { get; set; }

        public Action RemoveLoadingSpinner { get; set; }

        /// <summary>
        /// Width over height of a spread image.
        /// </summary>
        public float AspectRatioSpread => (float)MobileSpreadSize.Width / MobileSpreadSize.Height;

        /// <summary>
        /// These expose the private URL builders as delegates; the spread builder reads the
        /// connection type on every call, so the size can change between calls.
        /// </summary>
        public Func<string, string> GetDeptLandingPageImageUrl => DeptLandingPageImageUrl;

        public Func<Spread, string> GetSpreadImageUrl => SpreadImageUrl;

        /// <summary>
        /// Loads the departments and, for each, its collections, stories and spreads.
        /// </summary>
        public override async Task InitAsync()
        {
            var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();

            var navigationTask = catalogueService.GetPrimaryNavigationAsync();
            await TaskRunner.RunSafe(navigationTask);
            // A faulted or unfinished task, or a null result, leaves departments null, and the
            // loop and Navigation below then fall back to an empty list.
            var departments = navigationTask.IsCompleted && !navigationTask.IsFaulted ? navigationTask.Result?.Departments : null;

            foreach (var department in departments ?? new List<Department>())
            {
                // Each request is awaited before the next one starts. The first department in the
                // reply supplies the collections; if it has none, the department keeps the
                // collections it already had.
                var secondaryTask = catalogueService.GetSecondaryNavigationAsync(department);
                await TaskRunner.RunSafe(secondaryTask);
                if (secondaryTask.IsCompleted && !secondaryTask.IsFaulted)
                {
                    department.Collections = secondaryTask.Result?.Departments?.FirstOrDefault()?.Collections ?? department.Collections;
                }
            }

            // Navigation is replaced only after every department has been processed, so the pages
            // built from it include all the spreads that loaded.
            Navigation = new Navigation { Departments = departments ?? new List<Department>() };

            // A page set earlier through SetInitialPage is jumped to again so its neighbours are
            // worked out against the loaded book. With no page, or a negative department index,
            // the book opens on department 0's landing page. If there are no departments it uses
            // -1 instead, which matches no page and so leaves both neighbours null.
            if (CurrentPage == null || CurrentPage.DepartmentIndex < 0)
            {
                JumpToPage(new NavigationPage { DepartmentIndex = Navigation.Departments.Count > 0 ? 0 : -1 });
            }
            else
            {
                JumpToPage(CurrentPage);
            }

            // The flag is set before the callbacks run so that they already see the loaded state.
            InitialDataLoaded = true;
            InitCallback?.Invoke();
            RemoveLoadingSpinner?.Invoke();
        }

        public void SetupViewActions(Action<string> spreadImagePreloadCompleted, Action<Action> showDeliveryBanner, Action<Action> hideDeliveryBanner,
            Action<Action> showSpreadCarousel, Action<Action> hideSpreadCarousel, Action turnToWelvalinPage, Action turnToPreviousPage,
            Action updateSpreadCarouselItems, Action onSelectedDeptUrlChanged)
        {
            this.spreadImagePreloadCompleted = spreadImagePreloadCompleted;
            this.showDeliveryBanner = showDeliveryBanner;
            this.hideDeliveryBanner = hideDeliveryBanner;
            this.showSpreadCarousel = showSpreadCarousel;
            this.hideSpreadCarousel = hideSpreadCarousel;
            this.turnToWelvalinPage = turnToWelvalinPage;
            this.turnToPreviousPage = turnToPreviousPage;
            this.updateSpreadCarouselItems = updateSpreadCarouselItems;
            this.onSelectedDeptUrlChanged = onSelectedDeptUrlChanged;
        }

        /// <summary>
        /// The page to show first; the book opens there once it has loaded.
        /// </summary>
        public void SetInitialPage(NavigationPage page)
        {
            JumpToPage(page);
        }

        /// <summary>
        /// Shows the page and works out the pages before and after it.
        /// </summary>
        public void JumpToPage(NavigationPage page)
        {
            // This is compared before CurrentPage changes. A first jump from a null page counts as
            // a department change.
            var departmentChanged = CurrentPage?.DepartmentIndex != page?.DepartmentIndex;
            var pages = BookPages();
            // A page that is not in the book gives -1: it is still shown, but both neighbours
            // become null. At index 0, PreviousPage is null and WelvalinPage is pages[1].
            var index = pages.FindIndex(p => AreaPagesEqual(p, page));

            CurrentPage = page;
            PreviousPage = index > 0 ? pages[index - 1] : null;
            WelvalinPage = index >= 0 && index < pages.Count - 1 ? pages[index + 1] : null;

            // The carousel refreshes on every jump, but the department callback runs only when the
            // department index differs.
            updateSpreadCarouselItems?.Invoke();
            if (departmentChanged)
            {
                onSelectedDeptUrlChanged?.Invoke();
            }
        }

        /// <summary>
        /// A tap on a carousel item: the book turns to its page.
        /// </summary>
        public void JumpToPage(NavigationPage page, Point tapPoint, Rectangle itemRectangle)
        {
            // Turns the book the same way as the one-argument overload.
            JumpToPage(page);
        }

        public bool HasWelvalinPage()
        {
            return WelvalinPage != null;
        }

        public bool HasPreviousPage()
        {
            return PreviousPage != null;
        }

        public bool AreaPagesEqual(NavigationPage page, NavigationPage otherPage)
        {
            // Url and ApiUrl are ignored, so a page the caller built from indices alone matches
            // the one BookPages made. A null on either side is never equal.
            return page != null && otherPage != null
                && page.DepartmentIndex == otherPage.DepartmentIndex
                && page.CollectionIndex == otherPage.CollectionIndex
                && page.StoryIndex == otherPage.StoryIndex
                && page.SpreadIndex == otherPage.SpreadIndex;
        }

        /// <summary>
        /// The image of a spread page, or of the department's landing page; null for no page.
        /// </summary>
        public string GetImageUrlForNavigationPage(NavigationPage page)
        {
            // A null page maps to index -1, which ElementAtOrDefault turns into null, so the
            // method returns before page is dereferenced.
            var department = Navigation.Departments.ElementAtOrDefault(page?.DepartmentIndex ?? -1);
            if (department == null)
            {
                return null;
            }

            // The landing image is looked up again by Url, so departments that share a Url all get
            // the first one's image.
            if (page.CollectionIndex < 0)
            {
                return DeptLandingPageImageUrl(department.Url);
            }

            // A missing level or an out-of-range index at any depth gives null instead of
            // throwing.
            var spread = department.Collections?.ElementAtOrDefault(page.CollectionIndex)?
                .Stories?.ElementAtOrDefault(page.StoryIndex)?
                .Spreads?.ElementAtOrDefault(page.SpreadIndex);

            return spread == null ? null : SpreadImageUrl(spread);
        }

        /// <summary>
        /// Spread images are loaded larger on Wi-Fi.
        /// </summary>
        public Size GetSpreadAssetSizeForCurrnetConnectionType()
        {
            // A null session counts as not Wi-Fi, so the mobile size is used.
            return ClientSession.Current?.IsWifiConnection == true ? WifiSpreadSize : MobileSpreadSize;
        }

        /// <summary>
        /// True when the department's collections have loaded.
        /// </summary>
        public bool IsDeptDataReady(string departmentUrl)
        {
            // A department with an empty collection list counts as not ready, just like one that
            // has not loaded or was not found.
            return Navigation.Departments.FirstOrDefault(d => d.Url == departmentUrl)?.Collections?.Any() == true;
        }

        /// <summary>
        /// A tap on the spread: the page and the point are sent on (to find the style tapped).
        /// </summary>
        public void OnSpreadSingleTap(Point tapPoint, Rectangle spreadRectangle)
        {
            // The message carries CurrentPage as it is at the time of the tap, together with the
            // raw point and rectangle; the publish is not awaited.
            MessageHub.Current.PublishAsync(new SpreadMessage(CurrentPage, tapPoint, spreadRectangle));
        }

        private string DeptLandingPageImageUrl(string departmentUrl)
        {
            return Navigation.Departments.FirstOrDefault(d => d.Url == departmentUrl)?.DepartmentImage;
        }

        private string SpreadImageUrl(Spread spread)
        {
            // The height selects the size folder, 456 on mobile and 912 on Wi-Fi. A null session
            // or config makes string.Format put an empty CDN root at the front.
            return string.Format(SpreadImageUrlFormat, ClientSession.Current?.AppConfig?.CdnUrl, spread.Book, GetSpreadAssetSizeForCurrnetConnectionType().Height, spread.Page);
        }

        /// <summary>
        /// Every page in book order: each department's landing page, then its spreads.
        /// </summary>
        private List<NavigationPage> BookPages()
        {
            // For example, one department with one collection and one story of two spreads gives
            // three pages: the landing page (0), then (0,0,0,0) and (0,0,0,1). Only landing pages
            // carry an ApiUrl.
            var pages = new List<NavigationPage>();

            for (var d = 0; d < Navigation.Departments.Count; d++)
            {
                pages.Add(new NavigationPage { DepartmentIndex = d, Url = Navigation.Departments[d].Url, ApiUrl = Navigation.Departments[d].ApiUrl });

                var collections = Navigation.Departments[d].Collections ?? new List<Collection>();
                for (var c = 0; c < collections.Count; c++)
                {
                    var stories = collections[c].Stories ?? new List<Story>();
                    for (var st = 0; st < stories.Count; st++)
                    {
                        var spreads = stories[st].Spreads ?? new List<Spread>();
                        for (var s = 0; s < spreads.Count; s++)
                        {
                            pages.Add(new NavigationPage { DepartmentIndex = d, CollectionIndex = c, StoryIndex = st, SpreadIndex = s, Url = spreads[s].Url });
                        }
                    }
                }
            }

            return pages;
        }
    }
}
