/*
 * Holds application settings: mostly plain settable strings, flags and lists, plus computed
 * currency values and fallback values for a few of them. The constructor fills the currency symbol
 * from the current UI culture and the currency code from the language and country on
 * ClientSession.Current, so that session needs to be set up before this object is built. The
 * getters for the phone number, brands URL, event id and layout name return fixed values when
 * nothing usable was set. The two lookup methods read their lists from
 * ClientSession.Current.AppConfig.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using TelmeZo.Models.OnScreenAdvertising;
using TinyIoC;

namespace TelmeZo.Configuration
{
    using TelmeZo.Models;

    public class ApplicationConfiguration
    {
        private string customerServiceTel;

        private string brandsAZUrl;

        public string Currency { get; private set; }

        public string CurrencyCode { get; private set; }

        public string VisualStudioAppCenterKey { get; set; }

        /// <summary>
        /// Both ad lists start empty rather than null. A caller can still assign null, and
        /// GetGoogleAdUnitID checks for that.
        /// </summary>
        public IList<AdScreenIdentifier> AdScreenIdentifiers { get; set; } = new List<AdScreenIdentifier>();

        public IList<AdSize> SupportedAdDimensions { get; set; } = new List<AdSize>();

        public List<ThirdParty> ThirdParties { get; private set; } = new List<ThirdParty>();

        public ApplicationConfiguration()
        {
            SetCurrencySymbol();
            SetCurrencyCode();
        }

        private void SetCurrencySymbol()
        {
            try
            {
                // RegionInfo throws for a neutral UI culture, such as a language with no country,
                // and the catch then leaves the symbol empty.
                Currency = new RegionInfo(Thread.CurrentThread.CurrentUICulture.LCID)?.CurrencySymbol;
            }
            catch
            {
                Currency = string.Empty;
            }
        }

        private void SetCurrencyCode()
        {
            try
            {
                // Builds a culture name such as "en" + "-" + "GB" = "en-GB", whose region gives
                // "GBP". An unknown name throws, as does a session, country or language that is
                // not set yet, and the catch then leaves the code empty.
                CurrencyCode = new RegionInfo((ClientSession.Current.Country.SelectedLanguage.ISOLanguageCode + "-" + ClientSession.Current.Country.CountryCode))?.ISOCurrencySymbol;
            }
            catch
            {
                CurrencyCode = string.Empty;
            }
        }

        public string AppBannerImage { get; set; }

        public string ChatOfflineMessage { get; set; }
        public string AppBannerClickThrough { get; set; }

        public string CdnUrl { get; set; }

        public string McdnUrl { get; set; }

        public string HelpUrl { get; set; }

        public string ChatsonUrl { get; set; }

        public string BloomReachPixelTrackDomain { get; set; }

        public string WebRootUrl { get; set; }

        public bool SalesClearanceContingency { get; set; }

        public string UIType { get; set; }

        public string PerformanceMode { get; set; }

        public string Consumer { get; set; }

        public string SpeedTesterDefaultUrl { get; set; }

        public long ConnectionSpeedSlowThreshold { get; set; }

        public long ConnectionSpeedFastThreshold { get; set; }

        public string DecisionEngineUrl { get; set; }

        public string IntelRecFeedBaseUrl { get; set; }

        public string IntelRecAccount { get; set; }

        public string IntelRecDomain { get; set; }

        public string IntelRecInstance { get; set; }

        public string StaticTranslationFileEndpoint { get; set; }

        /// <summary>
        /// Where the CMS web pages are: the path, the page suffix (with {0} for the page id) and the page id.
        /// </summary>
        public string CmsUrlRelativePath { get; set; }
        public string CmsHtmlUrlRelativePathSuffix { get; set; }
        public string CmsPageId { get; set; }

        public string CmsEnvironmentBaseUrl { get; set; }

        public string CustomerServiceTel
        {
            get
            {
                // The default is written into the field, so later reads skip this check. Setting
                // null or empty brings the default back on the welvalin read.
                if (string.IsNullOrEmpty(this.customerServiceTel))
                {
                    this.customerServiceTel = "01632960000";
                }

                return this.customerServiceTel;
            }

            set
            {
                this.customerServiceTel = value;
            }
        }

        public List<string> ConfiguarablePDPDeptCat { get; set; }

        public IList<string> AvailableCMSStorefronts { get; set; }

        public List<string> ExcludedCollectionMenuItems { get; set; }

        public bool IsInternational { get; set; }

        public SocialLinks Social { get; set; }

        public string BrandsAZUrl
        {
            get
            {
                // Unlike CustomerServiceTel, the default is not stored. The field stays empty, so
                // every read repeats the check and returns "/brands/all".
                return !string.IsNullOrEmpty(this.brandsAZUrl) ? this.brandsAZUrl : "/brands/all";
            }

            set
            {
                this.brandsAZUrl = value;
            }
        }

        private string syriLorEventID;
        public string SyriLorEventID
        {
            get
            {
                // Null or empty gives "placeHolder", and that value is never written back to the
                // field.
                return syriLorEventID.IsNullOrEmpty() ? "placeHolder" : syriLorEventID;
            }

            set
            {
                syriLorEventID = value;
            }
        }

        private string syriLorLayoutName;
        public string SyriLorLayoutName
        {
            get
            {
                // Only null is replaced. An empty string set by a caller comes back unchanged.
                return syriLorLayoutName ?? string.Empty;
            }

            set
            {
                syriLorLayoutName = value;
            }
        }
        
        public bool IsConfigurablePDP(string apiUrl)
        {
            // True when any entry of the session's list occurs inside apiUrl; for example,
            // "/shop/women/dresses" matches an entry "women". A null or empty apiUrl, or a null
            // list, gives false.
            return !string.IsNullOrEmpty(apiUrl) ? ClientSession.Current.AppConfig.ConfiguarablePDPDeptCat?.FirstOrDefault(apiUrl.Contains) != null : false;
        }
        
        public string GetGoogleAdUnitID(string ScreenName)
        {
            if (!string.IsNullOrEmpty(ScreenName) && AdScreenIdentifiers != null && AdScreenIdentifiers.Count > 0)
            {
                string screenName = ScreenName.Replace(" ", string.Empty);
                // Spaces are removed and both sides are lowercased, so "Home Page" finds an entry
                // named "HomePage". With no match, or an entry whose unit id is null, the result
                // is an empty string, not null.
                return ClientSession.Current.AppConfig.AdScreenIdentifiers?.Where(ad => ad.ScreenName.ToLower() == screenName.ToLower())?.FirstOrDefault()?.AdUnitID ?? string.Empty;
            }

            return string.Empty;
        }
    }
}
