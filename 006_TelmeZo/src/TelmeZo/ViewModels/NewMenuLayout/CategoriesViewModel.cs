/*
 * Backs the category page of one department. PopulateProperties stores the department, and Init
 * loads its filtered category list and then, except for departments that IsSaleClearanceDepartment
 * flags, its landing-page storefront, before raising ContentLoaded. The view then reads everything
 * through index-based getters. Out-of-range indexes and data not yet loaded yield empty strings,
 * empty lists or null instead of exceptions. Taps on categories are turned into hub messages for
 * CMS storefront pages or keyword searches.
 */
using TelmeZo.Extensions;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Services.CmsUrl;
using TelmeZo.Services.MessageHubPublisher;
using TelmeZo.Services.NavigationUrlParser;
using TelmeZo.Services.Storefront;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.ViewModels.NewMenuLayout
{
    public class CategoriesViewModel : BaseViewModel
    {
        private readonly IStorefrontService _storefrontService;
        private readonly ClientSession _clientSession;

        /// <summary>
        /// Declared with new, so it hides the base member of the same name; Init invokes only this
        /// one.
        /// </summary>
        public new Action ContentLoaded { get; set; }
        public Department Department { get; set; }
        public string DepartmentUrl { get; set; }
        public Action StoreFrontContentLoadedAction { get; set; }

        public const int NewInHeaderSectionIndex = 0;
        public const int CategoriesSectionIndex = 1;
        public const int StorefrontMissionSectionIndex = 2;
        public const int MissionBlockIndex = 3;
        /// <summary>
        /// Equals the four section indices 0 to 3 above.
        /// </summary>
        public const int SectionCount = 4;

        /// <summary>
        /// Null until LoadSecondaryNavigation succeeds. It holds only the entries that pass that
        /// method's filter, so indexes refer to this filtered list, not to the provider's.
        /// </summary>
        List<Category> Categories { get; set; }
        Homepage HomePageContent { get; set; }

        private readonly IMessageHubPublisherService _messageHubPublisherService;
        private readonly INavigationUrlParserService _navigationUrlParserService;
        private readonly ICmsUrlProvider _cmsUrlProvider;
        private readonly TotalPlatformCommon.Shared.Providers.Interfaces.IAnalyticsService _analytics;

		public CategoriesViewModel() : base()
        {
            _clientSession = IoCContainer.Current.Resolve<IClientSession>() as ClientSession;
            _storefrontService = IoCContainer.Current.Resolve<IStorefrontService>();
            _messageHubPublisherService = IoCContainer.Current.Resolve<IMessageHubPublisherService>();
            _navigationUrlParserService = IoCContainer.Current.Resolve<INavigationUrlParserService>();
            _cmsUrlProvider = IoCContainer.Current.Resolve<ICmsUrlProvider>();
            _analytics = IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.Interfaces.IAnalyticsService>();
        }

        public void TriggerGATapOnNewInHeaderEvent()
        {
            Analytics.TrackEvent("New Menu Test",Department?.Name?? "Department", "New In Header");
        }

        public void TriggerGATapOnCategoryEvent(string selectedCategory)
        {
            Analytics.TrackEvent("New Menu Test", Department?.Name?? "Department", selectedCategory);
        }

        public void PopulateProperties(Department department)
		{
            DepartmentUrl = department?.Url;
            Department = department;
        }

        /// <summary>
        /// Categories are loaded before the storefront. ContentLoaded fires after both, even if
        /// either load failed.
        /// </summary>
        public async Task Init()
        {
            await LoadSecondaryNavigation(DepartmentUrl);
            if (Department != null && !Department.IsSaleClearanceDepartment())
			{
				await LoadHomepageStoreFront(DepartmentUrl);
			}
            ContentLoaded?.Invoke();
        }

        /// <summary>
        /// 0 before loading and after a failed load.
        /// </summary>
        public int GetCategoryCount() => Categories?.Count ?? 0;

        /// <summary>
        /// Comparing to false makes a null Department or null MissionBlocks give false rather than
        /// true.
        /// </summary>
        public bool HasMissionBlocks() => Department?.MissionBlocks?.IsNullOrEmpty() == false;


		public bool ShowStoreFront()
        {
            // Only the first storefront entry counts; the storefront is shown when that entry has
            // an image.
            return HomePageContent?.Content?.Storefront?.StorefrontContent.ElementAtOrDefault(0)?.Img != null;
        }

        public string GetStoreFrontImage()
        {
            return HomePageContent?.Content?.Storefront?.StorefrontContent.ElementAtOrDefault(0)?.Img ?? string.Empty;
        }

        public StorefrontContent GetStoreFrontContent()
        {
            return HomePageContent?.Content?.Storefront?.StorefrontContent.ElementAtOrDefault(0);
        }

        /// <summary>
        /// Returns the image only for non-Storefront entries; a storefront entry or a blank image
        /// gives an empty string.
        /// </summary>
        public string GetCategoryImageUrl(int categoryIndex)
        {
            if (Categories != null) {
                if (!string.IsNullOrWhiteSpace(Categories.ElementAtOrDefault(categoryIndex)?.DepartmentImage))
                {
                    if (Categories.ElementAtOrDefault(categoryIndex)?.NavType != "Storefront") {
                        return Categories.ElementAtOrDefault(categoryIndex)?.DepartmentImage;
                    }
                }
            }
            return string.Empty;
        }

		public string GetDepartmentNewInLink()
        {
            return Department?.NavHeaderInfo?.NewInLink ?? string.Empty;
        }

        public string GetDepartmentNewInText()
		{
            return Department?.NavHeaderInfo?.NewInTitle ?? string.Empty;
        }

        /// <summary>
        /// Unlike the other getters, this reads Department without a null check, so
        /// PopulateProperties must have set it first.
        /// </summary>
        public bool IsNewInHeaderActive() {

            return Department.NewInEnabled;
        }

        public Category GetNewInDepartment()
        {
            // Matches names with spaces removed and case ignored, so "New In", "NEW IN" and
            // "Newin" all match; returns the first match or null.
            return Department?.Categories?.FirstOrDefault(x=>x.Name?.Replace(" ", "")?.Equals("newin", StringComparison.OrdinalIgnoreCase) == true);
        }

        public string GetCategoryName(int categoryIndex)
        {
            return Categories?.ElementAtOrDefault(categoryIndex)?.Name ?? string.Empty;
        }

        public List<Category> GetCollectionsFromCategory(int index)
        {
            return Categories?.ElementAtOrDefault(index)?.Categories ?? new List<Category>();
        }

        /// <summary>
        /// Off for no department and for sale or clearance departments. Otherwise it follows the
        /// MissionLinks feature.
        /// </summary>
        public bool IsCollectionActive()
        {
            if (Department == null)
            {
                return false;
            }
            if (IsClearanceDepartment() || IsSaleDepartment())
            {
                return false;
            }

            return _clientSession.FeatureIncluded("MissionLinks");
        }

        /// <summary>
        /// Case-insensitive substring test on either URL. For example, "/Women/Sale/Dresses"
        /// lowercases to contain "/sale" and matches. Callers must ensure Department is not null.
        /// </summary>
        private bool IsSaleDepartment()
        {
            return (!string.IsNullOrWhiteSpace(Department.Url) && Department.Url.ToLower().Contains("/sale"))
                || (!string.IsNullOrWhiteSpace(Department.ApiUrl) && Department.ApiUrl.ToLower().Contains("/sale"))
            ;
        }
        private bool IsClearanceDepartment()
        {
            return (!string.IsNullOrWhiteSpace(Department.Url) && Department.Url.ToLower().Contains("/clearance"))
                || (!string.IsNullOrWhiteSpace(Department.ApiUrl) && Department.ApiUrl.ToLower().Contains("/clearance"))
            ;
        }

        public string GetCategoryUrl(int categoryIndex)
        {
            return Categories?.ElementAtOrDefault(categoryIndex)?.Url ?? string.Empty;
        }

        public bool IsStorefrontLink(int categoryIndex)
        {
            string url = GetCategoryUrl(categoryIndex);
            return _navigationUrlParserService.GetNavigationUrlType(url) == NavigationUrlType.CMSStorefront;
        }

        /// <summary>
        /// Only a CMS storefront URL returns true, after sending the Firebase event and publishing
        /// the page message. A keyword URL publishes a category search but still returns false. Any
        /// other type publishes nothing and returns false.
        /// </summary>
        public bool ShouldNavigateToSpecificContent(int categoryIndex)
        {
            bool result = false;
            string url = GetCategoryUrl(categoryIndex);
            var linkType = _navigationUrlParserService.GetNavigationUrlType(url);
            switch (linkType)
            {
                case NavigationUrlType.CMSStorefront:
                    var message = new CMSStorefrontSelectedMessage
                    {
                        PageId = url
                    };

                    _analytics.SendEventToFirebase("menu", "category storefront", url);

                    _messageHubPublisherService.PublishMessage(message);
                    result = true;
                    break;
                case NavigationUrlType.ProductListPageKeyword:
                    string keyword = _navigationUrlParserService.ReturnProductListPageKeyword(url);
                    var performKeywordSearchMessage = new PerformKeywordSearchMessage(keyword, null, TelmeZo.Enumerations.SearchType.CATEGORY, false);
                    _messageHubPublisherService.PublishMessage(performKeywordSearchMessage);
                    break;
                default:
                    break;
			}
            return result;
        }
        /// <summary>
        /// When the provider task faults, HomePageContent is left as it was, and the fault is only
        /// checked inside the continuation. A null result is replaced by an empty Homepage, so
        /// ShowStoreFront then returns false. The catch logs exceptions thrown when starting the
        /// request or inside the continuation.
        /// </summary>
        public async Task LoadHomepageStoreFront(string departmentUrl)
        {
            try
            {
                await _clientSession.DepartmentDataProvider.GetDepartmentLandingPage(departmentUrl).ContinueWith((homepageTask) =>
                {
                    if (!homepageTask.IsFaulted && homepageTask.IsCompleted)
                    {
                        Homepage homepage = homepageTask.Result;
                        if (homepage != null)
                        {
                            HomePageContent = homepage;
                        }
                        else
                        {
                            HomePageContent = new Homepage();
                        }
                    }
                });
            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception:- " + ex);
            }
        }

        public void StorefrontTapped(Point point, Rectangle rect)
        {
            // May be null when no storefront content was loaded; it is passed on as is.
            StorefrontContent storeFrontContent = GetStoreFrontContent();
            _storefrontService.StorefrontTapped(point, rect, storeFrontContent);
        }

        /// <summary>
        /// Keeps provider order and filters entries. Header entries are kept only with at least one
        /// child category. Storefront entries are kept only when the CMSStorefronts feature is on
        /// and the CMS URL provider returns a non-empty value for their URL. Any other NavType is
        /// dropped. A null result gives an empty list, and a faulted task leaves Categories
        /// unchanged.
        /// </summary>
        async Task LoadSecondaryNavigation(string departmentUrl)
        {
            try
            {
                await _clientSession.DepartmentDataProvider.GetCategoriesForDepartment(departmentUrl).ContinueWith((categoriesTask) =>
                {
                    if (!categoriesTask.IsFaulted && categoriesTask.IsCompleted)
                    {
                        var categories = categoriesTask.Result;
                        if (categories != null)
                        {
                            Categories = new List<Category>();
                            foreach (var category in categories)
                            {
                                if (category.NavType == "Header")
                                {
                                    if (category.Categories?.Count > 0)
                                    {
                                        Categories.Add(category);
                                    }
                                }

                                // This reads the feature flag from ClientSession.Current, not from
                                // the injected session field.
                                if (ClientSession.Current.FeatureIncluded("CMSStorefronts") && category.NavType == "Storefront")
                                {
                                    if (!string.IsNullOrEmpty(_cmsUrlProvider.GetCMSStorefront(category.Url)))
                                    {
                                        Categories.Add(category);
                                    }
                                }
                                
                            }
                        }
                        else
                        {
                            Categories = new List<Category>();
                        }
                    }
                });

            }
            catch (Exception ex)
            {
                Console.WriteLine("Exception:- " + ex);
            }
        }
    }
}
