using System.Collections.Generic;
using TelmeZo.Models;
using TotalPlatformCommon.Shared.Models;

namespace TotalPlatformCommon.Shared.Configuration
{
    /// <summary>
    /// The catalogue's content configuration for the country and consumer: the features switched
    /// on, the currency, content versions and the links of the personalisation gateways. Kept in
    /// the cache so the next launch can tell whether the content changed.
    /// </summary>
    public class ContentConfiguration : IContentConfiguration
    {
        public string[] FeatureInclusions { get; set; }

        public Currency Currency { get; set; }

        public string ContentVersion { get; set; }

        /// <summary>
        /// Milliseconds between content version checks, as text.
        /// </summary>
        public string RepeatContentVersionCallIn { get; set; }

        public int BatchID { get; set; }

        public int SiteMapID { get; set; }

        public bool ContingencyMode { get; set; }

        public string ContingencyRedirect { get; set; }

        public string BloomReachAccountID { get; set; }

        public string BloomReachDomainKey { get; set; }

        public string BloomReachAutosuggestDomain { get; set; }

        public List<DynamicContent> DynamicContents { get; set; }

        public Dictionary<string, string> HelpSiteDepartmentItemMaps { get; set; }

        public string PersonalisedGiftsRealTimeUrl { get; set; }

        public string PersonalisedGiftsCustomGatewayUrl { get; set; }

        public string M2MCurtainsAndBlindsCustomGatewayUrl { get; set; }
    }
}
