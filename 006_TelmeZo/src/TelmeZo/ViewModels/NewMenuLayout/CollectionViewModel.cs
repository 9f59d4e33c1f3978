/*
 * Holds the collections listed under one department menu entry and turns a tapped collection into
 * a navigation message. SetProperties must be called first: it drops CMS storefront links when
 * that feature is off and stores the list that every index-based accessor reads.
 * ProceedToSearchResults tries its routes in order: CMS storefront page, A–Z brands, keyword
 * search, then a GB sale/clearance storefront or a category search whose type depends on the URL.
 * Dependencies are resolved from the IoC container in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeZo.Messages;
using TelmeZo.Services.MessageHubPublisher;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Enumerations;
using Xamarin.Essentials;
using TelmeZo.Extensions;
using TelmeZo.Services.NavigationUrlParser;
using TelmeZo.Services.CmsUrl;

namespace TelmeZo.ViewModels.NewMenuLayout
{
    public class CollectionViewModel : BaseViewModel
    {
        readonly IAnalyticsService _analytics;
        readonly IClientSession clientSession;
        readonly IMessageHubPublisherService _messageHubPublisherService;
        readonly INavigationUrlParserService _navigationUrlParserService;
        readonly ICmsUrlProvider _cmsUrlProvider;

        /// <summary>
        /// Null until SetProperties runs; the accessors below treat null as an empty list.
        /// </summary>
        List<Category> Collections { get; set; }

        public string CategoryTitle { get; set; }

        public Department Department { get; set; }

        public CollectionViewModel()
        {
            clientSession = IoCContainer.Current.Resolve<IClientSession>();
            _messageHubPublisherService = IoCContainer.Current.Resolve<IMessageHubPublisherService>();
            _navigationUrlParserService = IoCContainer.Current.Resolve<INavigationUrlParserService>();
            _cmsUrlProvider = IoCContainer.Current.Resolve<ICmsUrlProvider>();
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
        }

        public void SetProperties(List<Category> collections, Department department, string category)
        {
            if (!clientSession.FeatureIncluded("CMSStorefronts"))
            {
                // RemoveAll changes the passed list in place, so the caller's list also loses
                // these entries.
                collections.RemoveAll(x => _navigationUrlParserService.GetNavigationUrlType(x.Url) == NavigationUrlType.CMSStorefront);
            }
            Collections = collections;
            Department = department;
            CategoryTitle = category;
        }

        /// <summary>
        /// Zero before SetProperties has been called.
        /// </summary>
        public int CollectionCount => Collections?.Count ?? 0;

        public string CollectionTitle(int index)
        {
            var collection = Collections?.ElementAtOrDefault(index);
            // Falls back from DisplayName to Name to an empty string, so callers never get null.
            return collection?.DisplayName ?? collection?.Name ?? string.Empty;
        }

        public bool IsAtoZCategory(int indexPath)
        {
            // Spaces are removed and the text lower-cased, so a title of "A-Z Brands" becomes
            // "a-zbrands" and matches.
            return CollectionTitle(indexPath).Replace(" ", "").ToLower() == "a-zbrands";
        }

        public string CollectionApiUrl(int index)
        {
            return Collections?.ElementAtOrDefault(index)?.ApiUrl ?? string.Empty;
        }

        public string CollectionUrl(int index)
        {
            return Collections?.ElementAtOrDefault(index)?.Url ?? string.Empty;
        }

        public void ProceedToSearchResults(int collectionIndex)
        {
            // The route type comes from the collection's Url, while the published messages mostly
            // carry its ApiUrl.
            var navigationType = _navigationUrlParserService.GetNavigationUrlType(CollectionUrl(collectionIndex));

            // Both the URL type and the feature flag are required; a storefront URL with the
            // feature off falls through to the other routes.
            if (navigationType == NavigationUrlType.CMSStorefront && clientSession.FeatureIncluded("CMSStorefronts"))
            {
                NavigateToCMSStorefront(CollectionUrl(collectionIndex));
                return;
            }

            if (IsAtoZCategory(collectionIndex))
            {
                Analytics.TrackEvent("New Menu Test", "New Menu Brands", "A-Z Brands");

                _messageHubPublisherService.PublishMessage(new CategorySelectedMessage(CollectionApiUrl(collectionIndex), null, Department, SearchType.BrandsAndDesigners));
            }
            else
            {
                // Only reached for collections that are not the A–Z entry.
                if (navigationType == NavigationUrlType.ProductListPageKeyword)
                {
                    // The keyword is the text between "w=" and the welvalin "&" in the API URL; for
                    // "...?w=shirts&p=1" it is "shirts".
                    var keyword = CollectionApiUrl(collectionIndex).SubstringBetween("w=","&");

                    _messageHubPublisherService.PublishMessage(new PerformKeywordSearchMessage(keyword, null, SearchType.Keyword, false));
                    return;
                }

                TriggerGAOpenSearchResults(Collections.ElementAtOrDefault(collectionIndex).Name);

                // Sale or clearance departments take the storefront route only for the GB country
                // code; other countries fall to the plain category search.
                if (Department.IsSaleClearanceDepartment() && clientSession.Country.CountryCode.ToUpper() == "GB")
                {
                    ProceedToSaleAndClearance(collectionIndex);
                }
                else
                {
                    var apiUrl = CollectionApiUrl(collectionIndex);
                    // An ApiUrl ending with the configured brands URL (trailing whitespace
                    // trimmed) opens a brands search. Any URL containing "sofa-collection" is then
                    // forced to a storefront search, overriding both cases.
                    var searchType = apiUrl.EndsWith(clientSession.AppConfig.BrandsAZUrl.TrimEnd()) ? SearchType.BrandsAndDesigners : SearchType.Category;
                    if (apiUrl.Contains("sofa-collection"))
                    {
                        searchType = SearchType.StoreFront;
                    }
                    _messageHubPublisherService.PublishMessage(new CategorySelectedMessage(apiUrl, null, Department, searchType));

                }
            }
        }

        void ProceedToSaleAndClearance(int index)
        {
            // Repeats the department and GB checks with null-conditionals, so the method stays
            // guarded if it is called from elsewhere.
            if (Department?.IsSaleClearanceDepartment() == true)
            {
                if (clientSession?.Country?.CountryCode?.ToUpper() == "GB")
                {
                    // A collection whose ApiUrl already contains "keyword=*" is sent directly. It
                    // is typed Sale when the department name is "sale" in any case, and Clearance
                    // otherwise.
                    if (CollectionApiUrl(index).Contains("keyword=*"))
                    {
                        _messageHubPublisherService.PublishMessage(new CategorySelectedMessage(CollectionApiUrl(index)
                            , null
                            , Department
                            , Department.Name.ToLower().Equals("sale") ? SearchType.Sale : SearchType.Clearance));
                    }
                    else
                    {
                        // Otherwise a replacement list is built. Each "Header" category whose
                        // first child has an ApiUrl containing "keyword=*" becomes one entry, with
                        // the header's name and the child's ApiUrl and Url.
                        var saleClearanced = Department?.Categories?.Where(c => c.NavType == "Header"
                            && c.Categories?.FirstOrDefault()?.ApiUrl.Contains("keyword=*") == true)
                        .Select(c => new Category
                        {
                            Name = c.Name,
                            DisplayName = c.Name,
                            ApiUrl = c.Categories?.FirstOrDefault()?.ApiUrl,
                            Url = c.Categories?.FirstOrDefault()?.Url
                        }).ToList();

                        _messageHubPublisherService.PublishMessage(new SaleClearanceStoreFrontMessage(Department.Name.ToLower() == "sale" ? SearchType.Sale : SearchType.Clearance, saleClearanced));
                    }
                }
            }
        }
         
        void NavigateToCMSStorefront(string url)
        {
            // A blank page id means neither the analytics event nor the message is sent.
            var pageId = _cmsUrlProvider.GetCMSStorefront(url);

            if (!string.IsNullOrWhiteSpace(pageId))
            {
                var message = new CMSStorefrontSelectedMessage
                {
                    PageId = pageId
                };

                _analytics.SendEventToFirebase("menu", "subcategory storefront", pageId);
                _messageHubPublisherService.PublishMessage(message);
            }
        }

        void TriggerGAOpenSearchResults(string selectedCollection)
        {
            // For a CategoryTitle of "Men" and a collection "Shirts", the label is "Men->Shirts";
            // a missing department is reported as "Department".
            Analytics.TrackEvent("New Menu Test", Department?.Name ?? "Department", CategoryTitle + "->" + selectedCollection);
        }
    }
}
