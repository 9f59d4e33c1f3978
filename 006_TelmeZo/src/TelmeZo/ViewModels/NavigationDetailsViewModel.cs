/*
 * Drives the second-level navigation menu for one department. SetDepartmentAsync is the entry
 * point. It stores the department, awaits the department-data provider, caches the department's
 * landing page and builds or reuses the menu items. It then notifies the UI on its thread.
 * Expanded-group and scroll state live in static dictionaries keyed by department name, so they
 * carry across instances. Landing pages are cached per instance by department URL behind a lock.
 * DispatchCategorySelectedMessage routes a tapped link to a CMS storefront, a keyword search, a
 * sale/clearance view or a category list, depending on the URL type, features and country.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Threading.Tasks;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Services.CmsUrl;
using TelmeZo.Services.Interfaces;
using TelmeZo.Services.MessageHubPublisher;
using TelmeZo.Services.NavigationUrlParser;
using TelmeZo.Services.Storefront;
using System.Drawing;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;

namespace TelmeZo.ViewModels
{
    public class NavigationDetailsViewModel : BaseViewModel
    {
        private readonly IClientSession _clientSession;
        private readonly ICatalogueService _catalogueService;
        private readonly IStorefrontService _storefrontService;
        private readonly IMessageHubPublisherService _messageHubPublisherService;
        private readonly INavigationUrlParserService _navigationUrlParserService;
        private readonly ICmsUrlProvider _cmsUrlProvider;
        private readonly IAnalyticsService _analytics;
        private Department department;
        private string imageUrl;
    private List<SecondaryNavigationItem> secondaryNavigationItems;
        /// <summary>
        /// Public backing field; setting it directly skips the change notification that
        /// LoadingDepartmentCategories raises.
        /// </summary>
        public bool loadingDepartmentCategories;
        /// <summary>
        /// Guards departmentLandingPages, which SetDepartmentAsync writes while UI calls such as
        /// StorefrontTapped read it.
        /// </summary>
        private object deptLandingPagesLockObj = new object();
        /// <summary>
        /// Static and keyed by department name: holds the indexes of open menu groups, shared by
        /// every instance.
        /// </summary>
        private static Dictionary<string, List<int>> expandedGroups 
            = new Dictionary<string, List<int>>();
        /// <summary>
        /// Static and keyed by department name: holds the first visible menu index recorded by
        /// UpdateFirstVisibleMenuItemIndex.
        /// </summary>
        private static Dictionary<string, int> scrollPositions 
            = new Dictionary<string, int>();

        /// <summary>
        /// Per instance and keyed by department URL; the stored value may be null.
        /// </summary>
        private Dictionary<string, Homepage> departmentLandingPages = new Dictionary<string, Homepage>();
        
        public NavigationDetailsViewModel()
        {
            _clientSession = IoCContainer.Current.Resolve<IClientSession>();
            _catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
            _storefrontService = IoCContainer.Current.Resolve<IStorefrontService>();
            _messageHubPublisherService = IoCContainer.Current.Resolve<IMessageHubPublisherService>();
            _navigationUrlParserService = IoCContainer.Current.Resolve<INavigationUrlParserService>();
            _cmsUrlProvider = IoCContainer.Current.Resolve<ICmsUrlProvider>();
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
        }

        public Department Department => department;

        public string ImageUrl
        {
            get => imageUrl;
            set => RaiseAndUpdate(ref imageUrl, value);
        }
        public List<SecondaryNavigationItem> SecondaryNavigationItems => secondaryNavigationItems;

        public bool LoadingDepartmentCategories 
        { 
            get => loadingDepartmentCategories;
            set => RaiseAndUpdate(ref loadingDepartmentCategories, value);
        }

        public async Task SetDepartmentAsync(Department department)
        {
            try
            {
                // A department without a URL or name is ignored, and the current department and
                // menu stay as they were.
                if (department?.Url == null || department?.Name == null)
                    return;

                this.department = department;
                Raise(nameof(Department));

                LoadingDepartmentCategories = true;
                // Awaited before the menu is built, so BuildSecondaryNavigationMenu runs after the
                // provider call for this URL has finished.
                await ((TelmeZo.Models.ClientSession)_clientSession).DepartmentDataProvider.GetCategoriesForDepartment(department.Url);

                try
                {
                    // Sale/clearance departments get no landing page. Any failure here is
                    // swallowed, so the menu is still built without a landing page or its mission
                    // image.
                    if (!department.IsSaleClearanceDepartment())
                    {
                    var deptLandingPage =
                            await _catalogueService.GetDepartmentLandingPageForDepartmentAsync(department.Url);
                        AddDepartmentLandingPage(department.Url, deptLandingPage);
                    }
                }
                catch (Exception)
                {
                }

                // A department that already carries SecondaryNavigationItems reuses them without
                // rebuilding. A failed build falls back to an empty menu.
                bool secondaryNavBuilt = true;

                if (department.SecondaryNavigationItems == null)
                {
                    secondaryNavBuilt = await BuildSecondaryNavigationMenu(department);
                }

                if (secondaryNavBuilt)
                {
                    // Copied into a new list, so this view model's list and the one cached on the
                    // department are separate objects.
                    secondaryNavigationItems =
                        new List<SecondaryNavigationItem>(department.SecondaryNavigationItems);
                }
                else
                {
                    secondaryNavigationItems = new List<SecondaryNavigationItem>();
                }

                LoadingDepartmentCategories = false;

                if (department.Name == Department.Name)
                {
                    // department might be changed if this takes a while to finish
                    RunOnUIThread(() =>
                    {
                        Raise(nameof(SecondaryNavigationItems));
                    }); // needed as updates occur on different thread to render thread
                }
            }
            catch (Exception _ex)
            {
                
                // Any other failure is rethrown wrapped, with the original as inner exception.
                throw new Exception("Exception thrown in NavigationDetailsViewModel.SetDepartmentAsync", _ex);
            }
        }

        /// <summary>
        /// Order of items: optional "New In" link, then categories in order, then an optional
        /// mission image link, then removal of empty groups. Example: [Header "Tops", Link
        /// "Shirts", Category "Shoes" with 2 subcategories, Link "Bags"] gives [group Tops{Shirts},
        /// group Shoes{2 links}, link Bags]. On success the list is stored on the department and
        /// true is returned.
        /// </summary>
        protected async Task<bool> BuildSecondaryNavigationMenu(Department department)
        {
            try
            {
                List<SecondaryNavigationItem> items = new List<SecondaryNavigationItem>();

                SecondaryNavigationCategoryLinkGroup lastGroup = null;

                if (department != null && _clientSession.FeatureIncluded("NewInHeader"))
                {
                    if (department.NavHeaderInfo?.HasNewIn ?? false)
                    {
                        var navHeader = new SecondaryNavigationCollectionTextLink
                        {
                            Text = department.NavHeaderInfo.NewInTitle,
                            DepartmentUrl = department.NavHeaderInfo.NewInLink,
                            IsNewIn = true,
                        };
                        items.Add(navHeader);
                    }

                }

                // A NavType other than the four handled values adds nothing.
                for (int i = 0; i < department.Categories.Count; i++)
                {
                    Category category = department?.Categories?.ElementAtOrDefault(i);

                    if (category != null)
                    {
                        var categoryName = string.Empty;
                        if (_clientSession?.Country?.SelectedLanguage?.IsRightToLeft == true)
                        {
                            // Prefixes U+200F, the right-to-left mark, so the label lays out right
                            // to left.
                            categoryName = $"{'\u200F'}{category?.DisplayName ?? category?.Name}";
                        }
                        else
                        {
                            categoryName = category?.DisplayName ?? category?.Name;
                        }

                        switch (category.NavType)
                        {
                            case "Header":
                                // A Header opens a group that collects the Link entries that
                                // follow it, until another Header or a Category replaces it.
                                lastGroup = new SecondaryNavigationCategoryLinkGroup
                                {
                                    Text = categoryName,
                                    Links = new List<SecondaryNavigationCategoryLink>()
                                };
                                items.Add(lastGroup);
                                break;
                            case "Link":
                                // A Link with neither display name nor name is dropped.
                                if (category.DisplayName == null && category.Name == null)
                                {
                                    break;
                                }
                                var navLink = new SecondaryNavigationCategoryLink
                                {
                                    Text = categoryName,
                                    ApiUrl = category?.ApiUrl,
                                    Url = category?.Url

                                };
                                // Links before any Header, or after a Category, go in at top
                                // level.
                                if (lastGroup != null)
                                {
                                    lastGroup.Links.Add(navLink);
                                }
                                else
                                {
                                    items.Add(navLink);
                                }
                                break;
                            case "Storefront":
                                var storefrontlink = new SecondaryNavigationCollectionTextLink
                                {
                                    Text = categoryName,
                                    IsStorefront = true,
                                    Url = category.Url
                                };

                                var pageId = _cmsUrlProvider.GetCMSStorefront(storefrontlink.Url);

                                // Added only when the CMSStorefronts feature is on and the URL
                                // resolves to a non-blank CMS page id.
                                if (_clientSession.FeatureIncluded("CMSStorefronts") &&
                                    !string.IsNullOrWhiteSpace(pageId))
                                {
                                    items.Add(storefrontlink);
                                }
                                break;
                            case "Category":
                                // A Category becomes a self-contained group of its subcategories.
                                // lastGroup is cleared afterwards so later Links are not added
                                // into it.
                                lastGroup = new SecondaryNavigationCategoryLinkGroup
                                {
                                    Text = categoryName,
                                    Links = new List<SecondaryNavigationCategoryLink>()
                                };

                                // add nav items as children

                                foreach (var subCategory in category.SubCategories)
                                {
                                    var subCategoryName = "";
                                    if (_clientSession?.Country?.SelectedLanguage?.IsRightToLeft == true)
                                    {
                                        subCategoryName = string.Format($"{'\u200F'}{subCategory?.DisplayName ?? subCategory?.Name}");
                                    }
                                    else
                                    {
                                        subCategoryName = subCategory?.DisplayName ?? subCategory?.Name;
                                    }
                                    lastGroup.Links.Add(new SecondaryNavigationCategoryLink
                                    {
                                        Text = subCategoryName,
                                        ApiUrl = subCategory?.ApiUrl
                                    });
                                }

                                items.Add(lastGroup);
                                lastGroup = null;
                                break;
                        }
                    }
                }

                if (_clientSession.FeatureIncluded("MissionLinks"))
                {
                    var missionGroup = new SecondaryNavigationCollectionImageLink
                    {
                        DepartmentUrl = department.Url,
                        ImageUrl = GetDeptLandingPageImageUrl(department.Url)
                    };

                    items.Add(missionGroup);
                }

                // Walks backwards so RemoveAt does not shift items not yet checked. Only groups
                // with zero links match; other item types give a null count and are kept.
                for (int i = items.Count - 1; i >= 0; i--)
                {
                    if ((items[i] as SecondaryNavigationCategoryLinkGroup)?.Links?.Count == 0)
                    {
                        items.RemoveAt(i);
                    }
                }

                department.SecondaryNavigationItems = items;

                return true;
            }
            catch (Exception _ex)
            {
                string categoryLog = " is null";
                if (department.Categories != null)
                    categoryLog = department.Categories.ToString();
                new TelmeZo.Exceptions.SecondaryNavFailureException($"Secondary Nav Load failed for Department: {department.Name}, loading categories{categoryLog}. Display Name = {department.DisplayName}, APIUrl = {department.ApiUrl}, Connection Type = {DeviceDetail.Current.Device.Network.ConnectionType}", _ex);

                // Reports failure so SetDepartmentAsync shows an empty menu;
                // SecondaryNavigationItems on the department stays unset.
                return false;
            }
        }

        private void AddDepartmentLandingPage(string deptUrl, Homepage storefrontContent)
        {
            lock (deptLandingPagesLockObj)
            {
                // Adds the key if missing and then overwrites, so a later page for the same URL
                // replaces the earlier one, null included.
                if (!departmentLandingPages.ContainsKey(deptUrl))
                {
                    departmentLandingPages.Add(deptUrl, null);
                }

                departmentLandingPages[deptUrl] = storefrontContent;
            }
        }

        public string GetDeptLandingPageImageUrl(string deptUrl)
        {
            var landingPage = GetDepartmentLandingPage(deptUrl);
            if (landingPage == null)
                return string.Empty;

            // A missing Content, Storefront or StorefrontContent, or an empty StorefrontContent,
            // gives an empty string.
            return landingPage.Content?.Storefront?.StorefrontContent?.FirstOrDefault()?.Img ?? string.Empty;
        }

        /// <summary>
        /// Returns null both for an unknown URL and for a URL stored with a null page.
        /// </summary>
        public Homepage GetDepartmentLandingPage(string deptUrl)
        {
            lock (deptLandingPagesLockObj)
            {
                if (departmentLandingPages.ContainsKey(deptUrl))
                {
                    return departmentLandingPages[deptUrl];
                }

                return null;
            }
        }

        public void UpdateFirstVisibleMenuItemIndex(int firstVisibleItemIndex)
        {
            if (department != null)
            {
                // One position per department name, overwritten on each call; ignored when no
                // department is set.
                scrollPositions[department.Name] = firstVisibleItemIndex;
            }
        }



        /// <summary>
        /// updated expandedGroups using department and index
        /// </summary>
        public void SecondaryNavigationItemExpanded(int menuItemIndex)
        {
            // Expects the department's list to exist already, as created by
            // GetSecondaryNavigationItemsToExpand; an index already present is not added twice.
            if (!expandedGroups[department?.Name].Contains(menuItemIndex))
            {
                expandedGroups[department?.Name].Add(menuItemIndex);
            }
        }

        /// <summary>
        /// updated expandedGroups using department and index
        /// </summary>
        public void SecondaryNavigationItemCollapsed(int menuItemIndex)
        {
            // Does nothing when the department has no entry or the index is not open.
            if (expandedGroups.ContainsKey(department?.Name))
            {
                if (expandedGroups[department?.Name].Contains(menuItemIndex))
                {
                    expandedGroups[department?.Name].Remove(menuItemIndex);
                }
            }
        }

        /// <summary>
        /// Determines if a menu item should be expanded
        /// </summary>
        public List<int> GetSecondaryNavigationItemsToExpand()
        {
            // On the first call for a department name, it seeds the open list with the index of
            // the first link group. Example: items [New In link, group, group] seeds [1]. Later
            // calls return the stored list, so the user's open groups persist.
            if (!string.IsNullOrEmpty(department?.Name))
            {
                if (!expandedGroups.ContainsKey(department?.Name))
                {
                    expandedGroups[department?.Name] = new List<int>();
                    
                    // expand the first SecondaryNavigationLinkGroup in the items
                    for (int i = 0; i < (secondaryNavigationItems?.Count ?? default(int)); i++)
                    {
                        if (secondaryNavigationItems[i] is SecondaryNavigationCategoryLinkGroup)
                        {
                            expandedGroups[department?.Name].Add(i);
                            break;
                        }
                    }
                }
            }

            var itemsToExpand = new List<int>();
            if (department?.Name != null)
            {
                // Returns the dictionary's own list rather than a copy; a null department name
                // gives the new empty list.
                expandedGroups.TryGetValue(department?.Name, out itemsToExpand);
            }
            return itemsToExpand;
        }

        /// <summary>
        /// Checks in order: CMS storefront URL with the feature on, then product-list keyword URL,
        /// then sale/clearance department in GB, then any other category. The first match publishes
        /// its message and ends the method.
        /// </summary>
        public void DispatchCategorySelectedMessage(string searchCategoryApiUrl, string searchCategoryUrl, Department currentDepartment)
        {
            var type = _navigationUrlParserService.GetNavigationUrlType(searchCategoryUrl);

            if (type == NavigationUrlType.CMSStorefront && _clientSession.FeatureIncluded("CMSStorefronts"))
            {
                NavigateToCMSStorefront(searchCategoryUrl);
                return;
            }

            if (type == NavigationUrlType.ProductListPageKeyword)
            {
                var keyword = _navigationUrlParserService.ReturnProductListPageKeyword(searchCategoryApiUrl);
                _messageHubPublisherService.PublishMessage(new PerformKeywordSearchMessage(keyword, null, SearchType.KEYWORD, false));
                return;
            }

            // The country code is upper-cased first, so "gb" also matches. This uses the view
            // model's current Department, while the messages below are built from
            // currentDepartment.
            if (Department?.IsSaleClearanceDepartment() == true && _clientSession.Country?.CountryCode?.ToUpper() == "GB")
            {
                if (searchCategoryApiUrl.Contains("keyword=*"))
                {
                    // A department named "sale" in any letter case gives SALE_CLEARANCE; any other
                    // name gives SALE_DEPARTMENT.
                    var searchType = currentDepartment.Name.ToLower().Equals("sale")
                        ? SearchType.SALE_CLEARANCE
                        : SearchType.SALE_DEPARTMENT;
                    MessageHub.Current.PublishAsync(new CategorySelectedMessage(searchCategoryApiUrl, null, currentDepartment, searchType));
                }
                else
                {
                    var searchType = currentDepartment.Name.ToLower() == "sale" ? SearchType.SALE_CLEARANCE : SearchType.SALE_DEPARTMENT;

                    // Each Header whose first child's API URL contains "keyword=*" becomes a flat
                    // category, taking its name from the header and its URLs from that first
                    // child.
                    var subCats = currentDepartment?.Categories?.Where(c => c.NavType == "Header" 
                                                                            && c.Categories?.FirstOrDefault()?.ApiUrl.Contains("keyword=*") == true)
                        .Select(c => new Category()
                                    {
                                        Name = c.Name, DisplayName = c.Name, ApiUrl = c.Categories?.FirstOrDefault()?.ApiUrl, Url = c.Categories?.FirstOrDefault()?.Url
                                    }).ToList();
                        
                    MessageHub.Current.PublishAsync(new SaleClearanceStoreFrontMessage(searchType, subCats));
                }
            }
            else
            {
                // A URL equal to the configured Brands A–Z URL opens as BRANDS_AZ; all others open
                // as CATEGORY.
                var searchType = searchCategoryUrl == _clientSession?.AppConfig?.BrandsAZUrl ? SearchType.BRANDS_AZ : SearchType.CATEGORY;

                MessageHub.Current.PublishAsync(new CategorySelectedMessage(searchCategoryApiUrl, searchCategoryUrl, currentDepartment, searchType));

                IDictionary<string, string> eventProperties = new Dictionary<string, string>();
                // The analytics event is sent only when there is an API URL to record.
                if (!string.IsNullOrEmpty(searchCategoryApiUrl))
                {
                    eventProperties.Add("Product List Page", searchCategoryApiUrl);
                    Analytics.TagEvent("Navigation", "Viewed Product List Page", eventProperties);
                }
            }
        }

        public void StorefrontTapped(System.Drawing.Point point, Rectangle rect)
        {
            // Uses the first storefront content item of the current department's cached landing
            // page, or null when there is none.
            var storefont = GetDepartmentLandingPage(Department.Url)?.Content?.Storefront?.StorefrontContent?.ElementAtOrDefault(0);
            _storefrontService.StorefrontTapped(point, rect, storefont);
        }

        private void NavigateToCMSStorefront(string url)
        {
            var pageId = _cmsUrlProvider.GetCMSStorefront(url);
            
            // A URL with no CMS page id sends neither the analytics event nor the message.
            if (!string.IsNullOrWhiteSpace(pageId))
            {
                var message = new CMSStorefrontSelectedMessage()
                {
                    PageId = pageId,
                };
                _analytics.SendEventToFirebase("menu", "subcategory storefront", url);
                _messageHubPublisherService.PublishMessage(message);
            }
        }
    }
}
