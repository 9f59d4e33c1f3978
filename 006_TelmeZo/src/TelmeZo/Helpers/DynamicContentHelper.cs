/*
 * Supplies the list of dynamic content blocks for the current client session, or a fixed fallback
 * list when the session has none configured. Each block has an Id and a list of named string
 * properties. The getter resolves the session from the container on each read, so it does not
 * cache anything itself.
 */
using System.Collections.Generic;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TelmeZo.Models;

namespace TelmeZo.Helpers
{
    public static class DynamicContentHelper
    {
        const string BlackFridayId = "BlackFriday";
        /// <summary>
        /// Ids and property names shared with other code, which looks up blocks and properties by
        /// these exact strings.
        /// </summary>
        internal const string ESACId = "ESAC";
        internal const string MaxSuggestionsToShow = "MaxSuggestionsToShow";
        internal const string MaxRecommendations = "MaxRecommendations";
        /// <summary>
        /// Both limits default to 8 and are stored in the fallback list as the strings "8".
        /// </summary>
        internal const int MaxRecommendationsDefaultValue = 8;
        internal const int MaxSuggestionsToShowDefaultValue = 8;

        /// <summary>
        /// A single shared instance that is handed out whenever the session has no dynamic content,
        /// so every caller receives this same list object.
        /// </summary>
        private static readonly List<DynamicContent> defaultDynamicContent = new List<DynamicContent>
        {
            new DynamicContent
            {
                Id = BlackFridayId,
                Properties = new List<Property>
                {
                    new Property
                    {
                        PropertyName = "ImageUrl",
                        Value = "http://mcdn.retailer.example/mobile/logos/Best-Seller.png"
                    },
                    new Property
                    {
                        PropertyName = "ImageOverlaySize",
                        Value = "200"
                    }
                }
            },
            new DynamicContent
            {
                Id = ESACId,
                Properties = new List<Property>
                {
                    new Property
                    {
                        PropertyName = MaxRecommendations,
                        Value = MaxRecommendationsDefaultValue.ToString()
                    },
                    new Property
                    {
                        PropertyName = MaxSuggestionsToShow,
                        Value = MaxSuggestionsToShowDefaultValue.ToString()
                    },
                }
            }
        };

        public static List<DynamicContent> DynamicContents
        {
            get
            {
                // Resolved on every access, so a session change is seen the welvalin time this
                // property is read.
                var clientSession = IoCContainer.Current.Resolve<IClientSession>();
                // The null-conditional handles a missing ContentConfig: if either ContentConfig or
                // its DynamicContents is null, the fallback list is returned.
                return clientSession.ContentConfig?.DynamicContents is null ? defaultDynamicContent :
                    clientSession.ContentConfig?.DynamicContents;
            }
        }
    }
}
