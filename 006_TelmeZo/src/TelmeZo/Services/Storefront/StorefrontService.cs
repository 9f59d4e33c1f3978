/*
 * Acts on a tap over a storefront image. IImageMapProvider hit-tests each rect or poly hotspot
 * against the tap point, the displayed rectangle and the first listed image size.
 * INavigationUrlParserService then classifies the URL of each hotspot that was hit. Category,
 * keyword and storefront links publish a navigation message through IMessageHubPublisherService;
 * every other type is ignored.
 */
using System;
using System.Drawing;
using System.Linq;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Services.CmsUrl;
using TelmeZo.Services.MessageHubPublisher;
using TelmeZo.Services.NavigationUrlParser;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace TelmeZo.Services.Storefront  
{  
    public class StorefrontService : IStorefrontService
    {  
        private const string PolyKey = "poly";
        private const string RectKey = "rect";

        /// <summary>
        /// Resolved from the global IoC container in the constructor, so IAnalyticsService must be
        /// registered before this service is built.
        /// </summary>
        private IAnalyticsService                 _analytics;
        private readonly IMessageHubPublisherService  _messageHubPublisherService;
        private readonly INavigationUrlParserService  _navigationUrlParserService;
        private readonly ICmsUrlProvider              _cmsUrlProvider;
        private readonly IImageMapProvider            _imageMapProvider;

        public StorefrontService(IMessageHubPublisherService messageHubPublisherService,
                                 INavigationUrlParserService navigationUrlParserService,
                                 ICmsUrlProvider cmsUrlProvider,
                                 IImageMapProvider imageMapProvider)  
        {  
            _messageHubPublisherService  = messageHubPublisherService;
            _navigationUrlParserService  = navigationUrlParserService;
            _cmsUrlProvider              = cmsUrlProvider;
            _imageMapProvider            = imageMapProvider;
            _analytics                   = IoCContainer.Current.Resolve<IAnalyticsService>();
        } 
        
        /// <summary>
        /// ImageSizes must be non-empty with a numeric first entry, or First or int.Parse throws.
        /// The loop does not stop at the first hit, so overlapping hotspots each publish a message.
        /// </summary>
        public void StorefrontTapped(Point point, Rectangle rect, TotalPlatformCommon.Shared.Models.StorefrontContent storefrontContent)
        {
            if (storefrontContent == null)
            {
                return;
            }

            int imageSize = int.Parse(storefrontContent.ImageSizes.First());

            foreach (var map in storefrontContent.Map)
            {
                bool wasTapped = false;
                var navigationType = NavigationUrlType.Unknown;

                // Shape names compare case-sensitively, and any other shape is never treated as
                // tapped.
                if (map.Shape == RectKey || map.Shape == PolyKey)
                {
                    wasTapped = _imageMapProvider.WasHotspotTapped(point, rect, new Tuple<string, string>(map.Shape, map.Coords), imageSize);
                }

                // A miss, or a hit without a URL, stays Unknown, which the switch ignores.
                if (wasTapped && !string.IsNullOrWhiteSpace(map.Url))
                {
                    navigationType = _navigationUrlParserService.GetNavigationUrlType(map.Url);
                }

                switch (navigationType)
                {
                    case NavigationUrlType.ProductListPageCategory:
                        NavigateToProductListPageCategory(map.Url);
                        break;
                    case NavigationUrlType.ProductListPageKeyword:
                        NavigateToProductListPageKeyword(map.Url);
                        break;
                    case NavigationUrlType.CMSStorefront:
                        NavigateToCMSStorefront(map.Url);
                        break;
                }
            }
        }

        private void NavigateToProductListPageCategory(string url)
        {
            // Repeats the parser's default Category lookup, so a link it classified as a category
            // yields a non-empty API URL here.
            CategorySelectedMessage categorySelectedMessage = new CategorySelectedMessage(_cmsUrlProvider.GetCMSCategoryUrl(url), null, TelmeZo.Enumerations.SearchType.Category, false);

            _messageHubPublisherService.PublishMessage(categorySelectedMessage);
        }

        private void NavigateToProductListPageKeyword(string url)
        {
            // The Keyword branch returns the decoded w= text, so the message carries a plain
            // keyword rather than a URL.
            var keywordSearchMessage = new TelmeZo.Messages.PerformKeywordSearchMessage(_cmsUrlProvider.GetCMSCategoryUrl(url, TelmeZo.Enumerations.SearchType.Keyword), null, TelmeZo.Enumerations.SearchType.Keyword, false);

            _messageHubPublisherService.PublishMessage(keywordSearchMessage);
        }

        private void NavigateToCMSStorefront(string url)
        {
            var storeFrontKey = _cmsUrlProvider.GetCMSStorefront(url);

            // Publishes only for a known storefront key with the CMSStorefronts feature on; the
            // analytics event is sent before the message.
            if (!string.IsNullOrWhiteSpace(storeFrontKey) && ClientSession.Current.FeatureIncluded("CMSStorefronts"))
            {
                var cmsStorefrontSelectedMessage = new CMSStorefrontSelectedMessage()
                {
                    PageId = storeFrontKey
                };

                // Send Firebase Event  
                _analytics.SendEventToFirebase("menu", "mission storefront", storeFrontKey);

                _messageHubPublisherService.PublishMessage(cmsStorefrontSelectedMessage);
            }
        }
    } 
} 
