/*
 * Reads the suggestion and recommendation limits from the dynamic content entry with Id "ESAC". If
 * the entry, the property or a parseable integer is missing, the limit falls back to 8.
 */
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Shared.Models;
using TelmeZo.Models;

namespace TelmeZo.Helpers
{
    public static class ESACDynamicContentHelper
    {
        /// <summary>
        /// This is evaluated again on every access. SingleOrDefault throws if more than one content
        /// entry has the Id "ESAC".
        /// </summary>
        private static List<Property> Properties => DynamicContentHelper.DynamicContents?.SingleOrDefault(dynamicContent => dynamicContent.Id == "ESAC")?.Properties;

        public static int MaxSuggestionsToShow()
        {
            int maxSuggestionsToShow = 8;
            // Parsed values are not range-checked, so "0" or "-3" is returned as it is.
            if (int.TryParse(Properties?.SingleOrDefault(property => property.PropertyName == "MaxSuggestionsToShow")?.Value, out int parsedValue))
                maxSuggestionsToShow = parsedValue;
            return maxSuggestionsToShow;
        }

        public static int MaxRecommendationsToShow()
        {
            int maxRecommendationsToShow = 8;
            if (int.TryParse(Properties?.SingleOrDefault(property => property.PropertyName == "MaxRecommendations")?.Value, out int parsedValue))
                maxRecommendationsToShow = parsedValue;
            return maxRecommendationsToShow;
        }
    }
}
