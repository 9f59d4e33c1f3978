/*
 * Fetches help topics from a versioned help API whose path is built from the country and language
 * codes. The constructor runs ResetService, so the request handler is ready before the first call.
 * Both lookups bypass caching and hand back only a named field of the JSON response.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using TelmeZo.Configuration;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;

namespace TelmeZo.Services
{
    public class HelpService : BaseService, IHelpService
    {
        private const string ApiVersion = "v2";

        public HelpService()
        {
            // Initialise the service as soon as the App is started.
            ResetService();
        }

        public void ResetService()
        {
            InitBaseApiUrl();
            InitializeApiRequestHandler(BaseApiUrl + "/help/" + ApiVersion + "/" + CountryCode + "/" + LanguageCode + "/", BuildConfiguration.ConfigAPIKey);
        }

        public Task<List<HelpTopic>> GetAllHelpTopicsAsync()
        {
            return apiRequestHandler.GetAsync<List<HelpTopic>>("topics", (response) => response["HelpTopics"], cacheFor: null, enableCache: false);
        }
        
        public Task<HelpTopic> GetHelpTopicAsync(string topicName)
        {
            // The topic name becomes the last path segment, and only the response's HelpTopic
            // field is turned into the result.
            return apiRequestHandler.GetAsync<HelpTopic>(("topics/" + (topicName)), (response) => response["HelpTopic"], cacheFor: null, enableCache: false);
        }
    }
}
