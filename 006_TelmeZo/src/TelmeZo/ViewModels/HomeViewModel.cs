/*
 * Drives the home screen. InitAsync first loads the homepage and then starts the Monetate banner
 * load without waiting for it. The homepage comes from one of two paths. The interactive CMS path
 * builds a CMSHomepage and keeps or replaces the current one. The fallback path fetches a Homepage
 * from the catalogue service and picks its portrait and landscape storefront entries. Both paths
 * then load intelligent recommendations, set InitComplete and raise "HomepageStorefrontContent",
 * and ForceRefresh links them. Other methods turn CMS taps and image-map hotspots into product or
 * category messages, and cache or restore storefront content when the view model is recycled.
 */
using TelmeZo.Models;
using TelmeZo.Models.Monetate;
using TelmeZo.Services;
using TelmeZo.Services.CMS;
using TelmeZo.Services.Interfaces;
using Newtonsoft.Json;
using NGraphics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Services;
using TelmeZo.Enumerations;
using Device = Xamarin.Forms.Device;

namespace TelmeZo.ViewModels
{
    public class HomeViewModel : BaseViewModel
    {
        public bool IsVoiceOverEnabled { get; set; }
        /// <summary>
        /// Each read builds a new list, so callers can't change what the base class sees on a later
        /// read.
        /// </summary>
        public override List<string> SupportedAdPositions => new List<string> { "bottom", "top" };
        public bool IntelligentRecommendationsExpanded { get; set; }

        /// <summary>
        /// When showTimeRelease is true, the fallback load passes timeReleaseDate as the first
        /// argument of GetAppHomePageAsync; otherwise it passes an empty string.
        /// </summary>
        public bool showTimeRelease;
        public string timeReleaseDate;
        /// <summary>
        /// Read by HotSpotTapped, which walks this list in order and passes homeImageMapRelativeTo
        /// with each map's shape and coordinates.
        /// </summary>
        public List<Map> homeImageMap;
        public int homeImageMapRelativeTo;

        private StorefrontContent _portraitStorefrontContent;
        public StorefrontContent PortraitStorefrontContent
        {
            get { return _portraitStorefrontContent; }
            set
            {
                _portraitStorefrontContent = value;
            }
        }

        private StorefrontContent _landscapeStorefrontContent;

        public StorefrontContent LandscapeStorefrontContent
        {
            get { return _landscapeStorefrontContent; }
            set
            {
                _landscapeStorefrontContent = value;
            }
        }

        /// <summary>
        /// Set to true at the end of both homepage load paths, after recommendations have been
        /// fetched.
        /// </summary>
        public bool InitComplete;

        /// <summary>
        /// Holds the CMS homepage that is on show. The fallback path clears it, and
        /// DecideIfHomepageNeedsUpdatingAsync swaps it only when an update is warranted.
        /// </summary>
        public CMSHomepage cmsHomepage;

        public string homePageHtml;
        /// <summary>
        /// Like the other resolved services, these are looked up when the instance is constructed,
        /// before the constructor body runs.
        /// </summary>
        private readonly ICmsService _cmsService = IoCContainer.Current.Resolve<ICmsService>();
        private readonly ICatalogueService _catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();

        public bool ForceRefresh;

        private readonly IImageMapProvider imageMapProvider;
        private MonetateBannerContentData bannerContent;
        private readonly IClientSession clientSession;
        public float MonetateBannerHeight { get; set; }

        public MonetateBannerContentData BannerContent
        {
            get
            {
                return bannerContent;
            }
            set
            {
                bannerContent = value;
                RaiseAndUpdate(ref bannerContent, value);
            }
        }

        /// <summary>
        /// Starts as an empty list, so bindings read no items rather than null before the first
        /// fetch.
        /// </summary>
        private IList<IRecommendedItem> intelligentRecommendations = new List<IRecommendedItem>();
        public IList<IRecommendedItem> IntelligentRecommendations
        {
            get
            {
                return intelligentRecommendations;
            }
            set
            {
                intelligentRecommendations = value;
                RaiseAndUpdate(ref intelligentRecommendations, value);
            }
        }

        /// <summary>
        /// Each logo image is static, so it is built once on first read and then shared by every
        /// HomeViewModel instance. JsonIgnore keeps these images out of serialised state.
        /// </summary>
        private static IImage twitterImage;
        [JsonIgnore]
        public IImage TwitterImage
        {
            get
            {
                if (twitterImage == null)
                {
                    // Twitter and YouTube logos are 16 by 14 device-independent units; the others
                    // are 16 by 16.
                    twitterImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SocialTwitterLogo", 16, 14, UnitType.DeviceIndependent);
                }
                return twitterImage;
            }
        }

        private static IImage youtubeImage;
        [JsonIgnore]
        public IImage YoutubeImage
        {
            get
            {
                if (youtubeImage == null)
                {
                    youtubeImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SocialYouTubeLogo", 16, 14, UnitType.DeviceIndependent);
                }
                return youtubeImage;
            }
        }

        private static IImage facebookImage;
        [JsonIgnore]
        public IImage FacebookImage
        {
            get
            {
                if (facebookImage == null)
                {
                    facebookImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SocialFacebookLogo", 16, 16, UnitType.DeviceIndependent);
                }
                return facebookImage;
            }
        }

        private static IImage welvalinBlogImage;
        [JsonIgnore]
        public IImage WelvalinBlogImage
        {
            get
            {
                if (welvalinBlogImage == null)
                {
                    welvalinBlogImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SocialWelvalinBlogLogo", 16, 16, UnitType.DeviceIndependent);
                }
                return welvalinBlogImage;
            }
        }

        private static IImage instagramImage;

        [JsonIgnore]
        public IImage InstagramImage
        {
            get
            {
                if (instagramImage == null)
                {
                    instagramImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SocialInstagramLogo", 16, 16, UnitType.DeviceIndependent);
                }
                return instagramImage;
            }
        }

        public Homepage Homepage { get; set; }

        public HomeViewModel()
        {
            // Both dependencies come from the container here because HotSpotTapped, the feature
            // checks and GetCategoryUrl all rely on them.
            imageMapProvider = IoCContainer.Current.Resolve<IImageMapProvider>();
            clientSession = IoCContainer.Current.Resolve<IClientSession>();
            ScreenName = "Home Page";
        }

        public override async Task InitAsync()
        {
            // The homepage load is awaited, but the banner load is only started, so InitAsync can
            // finish before the banner arrives.
            await GetAppHomePageAsync();
            LoadMonetateBanner().FireAndForget();
        }

        private async Task GetIntelligentRecommendations()
        {
            // With the feature off, nothing is fetched and the current list is kept.
            if (clientSession.FeatureIncluded("IntelligentRecommendation")){
                try
                {
                    var recommendations = await Infrastructure.TaskRunner.RunSafe(IoCContainer.Current.Resolve<IMonetateService>().GetIntelRecs(MonetatePageType.homepage));

                    //needed to convert this to an IRecommendedItem
                    if (recommendations != null)
                    {
                        // Each feed entry is cast, not converted; an entry that doesn't implement
                        // IRecommendedItem throws an InvalidCastException, which the catch below
                        // logs. A null result leaves the previous list in place.
                        IntelligentRecommendations = recommendations.Select(monetateProductFeed => (IRecommendedItem)monetateProductFeed).ToList();
                    }
                }
                catch (Exception ex)
                {
                    Console.WriteLine("Failed to get Intelligent Recommendations: {0}", ex);
                }
            }
        }

        private async Task GetAppHomePageAsync()
        {
            using (new Busy(this))
            {
                // The interactive path runs only when CMSWebView is included and VoiceOver is off.
                // Otherwise cmsHomepage is cleared, so a later interactive load sees no current
                // page and takes the new one.
                if (clientSession.FeatureIncluded("CMSWebView") && !IsVoiceOverEnabled)
                {
                    await GetInteractiveCmsHomepageAsync();
                }
                else
                {
                    cmsHomepage = null;
                    await GetFallBackCMSHomepageAsync();
                }
            }
        }

        private async Task GetInteractiveCmsHomepageAsync()
        {
            //get CMSHomepage

            var response = clientSession.FeatureIncluded("HomepageCMSPersonalisation") ? await _cmsService.GetCmsHtmlContentAsync() : await _catalogueService.GetHtmlHomepageAsync();

            if (response != null && response.IsSuccessStatusCode)
            {
                var updatedCmsHomepage = new CMSHomepage();
                await updatedCmsHomepage.InitAsync();
                // Decide first, then load, so that LoadCMSHomepageAsync runs with cmsHomepage
                // already kept or replaced.
                await DecideIfHomepageNeedsUpdatingAsync(updatedCmsHomepage);
                await LoadCMSHomepageAsync();
                updatedCmsHomepage = null;
            }
            else
            {
                // A null or failed response falls back, and the fallback sets ForceRefresh for the
                // next interactive attempt.
                await GetFallBackCMSHomepageAsync();
            }

        }

        private async Task DecideIfHomepageNeedsUpdatingAsync(CMSHomepage updatedCmsHomepage)
        {
            var updateCmsHomepage = false;

            // There are three reasons to replace. The first is that no page is held yet and the
            // new one initialised. The second is that the held page reports the new one as
            // different. The third is that ForceRefresh is set. For example, a first load with an
            // initialised page replaces it, while a repeat with unchanged content keeps the old
            // page. A new page that failed to initialise, with none held, leaves cmsHomepage null.
            if ((this.cmsHomepage == null && updatedCmsHomepage.Initialised) || this.cmsHomepage?.ShouldContentBeUpdated(updatedCmsHomepage) == true || this.ForceRefresh)
            {
                updateCmsHomepage = true;
            }

            if (updateCmsHomepage)
            {
                this.cmsHomepage = updatedCmsHomepage;
                // ContentUpdated tells readers whether this decision swapped the page (true) or
                // kept the old one (false).
                this.cmsHomepage.ContentUpdated = true;
            }
            else if (this.cmsHomepage != null)
            {
                this.cmsHomepage.ContentUpdated = false;
            }

            // ForceRefresh applies to one decision only. The fallback path sets it again, so the
            // welvalin interactive load always replaces the homepage.
            ForceRefresh = false;

        }

        public async Task LoadMonetateBanner()
        {
            // With the MonetateBanners feature off, BannerContent keeps whatever value it had.
            if (ClientSession.Current.FeatureIncluded("MonetateBanners") == false)
            {
                return;
            }

            using (new Busy(this))
            {
                var monetateService = IoCContainer.Current.Resolve<IMonetateService>();
                System.Threading.Tasks.Task<MonetateBannerContentData> bannerTask = monetateService.GetBannerContent(MonetatePageType.homepage);
                await Infrastructure.TaskRunner.RunSafe(bannerTask);

                // Result is read only when the task completed without fault, so a failed request
                // yields null instead of rethrowing here.
                MonetateBannerContentData bannerContent = (bannerTask.IsCompleted && !bannerTask.IsFaulted) ? bannerTask.Result : null;

                // A banner with an image URL is stored, and its image is preloaded.
                if (!string.IsNullOrEmpty(bannerContent?.imageURL))
				{
                    BannerContent = bannerContent;
				    var imageService = IoCContainer.Current.Resolve<WelvalinImageService>();
                    imageService.ExecutePreloadImage(bannerContent?.imageURL);
				}
				else if (BannerContent?.imageURL != null)
                {
                    BannerContent = bannerContent;
                }
            }
        }

        /// <summary>
        /// "HomepageStorefrontContent" is not a property of this class; the name is raised so that
        /// listeners re-read the homepage content.
        /// </summary>
        public async Task LoadCMSHomepageAsync()
        {
            await GetIntelligentRecommendations();

            this.InitComplete = true;
            Raise("HomepageStorefrontContent");
        }

        private async Task GetFallBackCMSHomepageAsync()
        {
            // The load goes ahead when the AppCookies feature is off, or when it is on and cookies
            // are present. Otherwise nothing is fetched and InitComplete stays unchanged.
            if ((clientSession.FeatureEnabled("AppCookies") && clientSession?.AppCookies != null) || !clientSession.FeatureEnabled("AppCookies"))
            {
                using (new Busy(this))
                {
                    // Clearing first means a failed fetch leaves Homepage null, not stale, and
                    // both storefront entries become null as well.
                    Homepage = null;

                    var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
                    Task<Homepage> homePageTask;
                    if (showTimeRelease)
                    {
                        homePageTask = catalogueService.GetAppHomePageAsync(timeReleaseDate, string.Empty);
                    }
                    else
                    {
                        homePageTask = catalogueService.GetAppHomePageAsync(string.Empty, string.Empty);
                    }

                    await Infrastructure.TaskRunner.RunSafe(homePageTask);

                    // Cancelled tasks are also excluded, so Result is read only after a successful
                    // fetch.
                    if (homePageTask.IsCompleted && !homePageTask.IsFaulted && !homePageTask.IsCanceled)
                    {
                        Homepage = homePageTask.Result;
                    }

                    PortraitStorefrontContent = GetStorefrontContent(Homepage?.Content?.Storefront?.StorefrontContent, Orientation.Portrait);
                    LandscapeStorefrontContent = GetStorefrontContent(Homepage?.Content?.Storefront?.StorefrontContent, Orientation.Landscape);

                    await GetIntelligentRecommendations();

                    this.InitComplete = true;
                    // Setting this after a fallback load makes the welvalin successful interactive
                    // load replace cmsHomepage, even if its content looks unchanged.
                    ForceRefresh = true;
                    Raise("HomepageStorefrontContent");
                }
            }
        }

        public async Task<string> GetCustomCmsHomepage(string DateSelection)
        {
            var url = "http://preview-cms.example/service/rest/v1/site/en-gb/page/root";

            var client = new WebClient();
            var result = await client.DownloadStringTaskAsync(new Uri(url));

            return result;

        }

        /// <summary>
        /// Stores each orientation under its property name; PrepareForReUse reads the same keys
        /// back.
        /// </summary>
        public override async Task PrepareForRecycle()
        {
            await CacheValue(PortraitStorefrontContent, nameof(PortraitStorefrontContent));
            await CacheValue(LandscapeStorefrontContent, nameof(LandscapeStorefrontContent));
        }

        /// <summary>
        /// Each orientation is restored on its own, so a missing key for one doesn't stop the other
        /// from loading. Either one falls back to null.
        /// </summary>
        public override async Task PrepareForReUse()
        {
            // Since there is no guarantee something is cached and some of our device emulators don't play well with those code exceptions, let's protect the page when something fails
            //
            try
            {
                PortraitStorefrontContent = await GetFromCache<StorefrontContent>(nameof(PortraitStorefrontContent));
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                PortraitStorefrontContent = null;
            }
            try
            {
                LandscapeStorefrontContent = await GetFromCache<StorefrontContent>(nameof(LandscapeStorefrontContent));
            }
            catch (System.Collections.Generic.KeyNotFoundException)
            {
                LandscapeStorefrontContent = null;
            }

            Raise("HomepageStorefrontContent");
        }

        /// <summary>
        /// Matches each entry's ImgOrientation against the enum name without regard to case. For
        /// example, "PORTRAIT" matches Orientation.Portrait. Null entries and null orientations
        /// never match, the first match wins, and with no match the result is null.
        /// </summary>
        private StorefrontContent GetStorefrontContent(List<StorefrontContent> storefrontContentList, Orientation imageOrientation = Orientation.Portrait)
        {
            if (storefrontContentList == null)
            {
                return null;
            }

            var imgOrientationType = storefrontContentList.Where(content => content?.ImgOrientation?.ToLower() == imageOrientation.ToString().ToLower()).ToList();

            if (imgOrientationType == null)
            {
                return null;
            }

            return imgOrientationType.FirstOrDefault();
        }

        public void CMSCallToAction(string CMSUrl, string CMSType, string CMSModuleName, string CTALabel)
        {
            // An empty or null URL triggers neither navigation nor analytics.
            if (!string.IsNullOrEmpty(CMSUrl))
            {
                CalculateMessageType(CMSUrl);
                Analytics.TrackEvent(CMSType, CMSModuleName, CTALabel);
            }
        }

        /// <summary>
        /// For example, "shop/dresses-0123" becomes "shop/dresses", then "shop/" is replaced with
        /// BaseApiUrl followed by "/catalogue/v3/gb/en-gb/category/". A "shop/" URL without "-0"
        /// gives an IndexOf of -1 and Substring throws. CalculateMessageType catches that throw.
        /// Any other URL is simply appended to the same base.
        /// </summary>
        public string GetCategoryUrl(string url)
        {
            if (url.Contains("shop/"))
            {
                return (url.Substring(0, url.IndexOf("-0"))).Replace("shop/", (clientSession.ApplicationSettingsProvider.BaseApiUrl + "/catalogue/v3/gb/en-gb/category/"));
            }
            return (clientSession.ApplicationSettingsProvider.BaseApiUrl + "/catalogue/v3/gb/en-gb/category/" + url);
        }

        /// <summary>
        /// Given "12345#ref", returns "12345"; GetItemReferenceFromUrl returns "ref".
        /// CalculateMessageType calls these only after it has checked for '#'.
        /// </summary>
        public string GetItemNumberFromUrl(string url)
        {
            return url.Substring(0, url.IndexOf('#'));
        }
        public string GetItemReferenceFromUrl(string url)
        {
            return url.Substring(url.IndexOf('#') + 1);
        }

        public void CalculateMessageType(string url)
        {
            try
            {
                if (!string.IsNullOrEmpty(url))
                {
                    // Drops the first character before any checks. For example, "/12345#ref"
                    // becomes "12345#ref", which has '#' and no '/', so it is published as a
                    // product. "/shop/dresses-0123" has a '/', so it is published as a category.
                    var normalisedUrl = url.Substring(1);

                    if (normalisedUrl.Contains('#') && !normalisedUrl.Contains('/'))
                    {
                        Infrastructure.MessageHub.Current.PublishAsync(new TotalPlatformCommon.Shared.Messages.ProductSelectedMessage(GetItemNumberFromUrl(normalisedUrl), GetItemReferenceFromUrl(normalisedUrl)));
                    }
                    else
                    {
                        Infrastructure.MessageHub.Current.PublishAsync(new TelmeZo.Messages.CategorySelectedMessage(GetCategoryUrl(normalisedUrl), normalisedUrl));
                    }
                }
            }
            catch (System.Exception)
            {
                System.Console.WriteLine("This is an unresponsive Api Call");
            }
        }

        public Map HotSpotTapped(System.Drawing.Point location, System.Drawing.Rectangle bounds)
        {
            // Returns the first map in list order whose hotspot contains the tap and whose ApiUrl
            // is set. A hit on a map without ApiUrl is passed over, and later overlapping maps are
            // never checked.
            foreach (Map map in homeImageMap)
            {
                if (imageMapProvider.WasHotspotTapped(new System.Drawing.Point(location.X, location.Y), bounds, new System.Tuple<string, string>(map.Shape, map.Coords), homeImageMapRelativeTo) && map.ApiUrl != null)
                {
                    return map;
                }
            }
            return null;
        }
    }
}
