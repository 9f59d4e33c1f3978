using TelmeZo.Extensions;
using TelmeZo.Services.CMS;
using TelmeZo.Services.Interfaces;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.Models
{
    /// <summary>
    /// Loads the homepage HTML and decides when a fresh copy should replace it.
    /// </summary>
    public class CMSHomepage
    {
        // MOB-8397: Non-Personalised Homepage CMS call
        private readonly IClientSession               _session         = IoCContainer.Current.Resolve<IClientSession>();
        private readonly ICmsService                  _cmsService      = IoCContainer.Current.Resolve<ICmsService>();
        private readonly ICatalogueService            _catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();

        public HttpResponseMessage Response          { get; set; }
        public string              ContentVersion    { get; set; }
        public long                LastChangedTimeStamp { get; set; }
        public string              HomePageHtml      { get; set; }
        public bool                Initialised       { get; private set; }

        public bool?               ContentUpdated    { get; set; }

        // MOB-8483: personalised manual segmenat - new CMS piece to update visual style of A/B segments
        public bool                IsPersonalised    { get; private set; }

        public async Task InitAsync()
        {
            // Read before the fetch, so a null ContentConfig leaves ContentVersion null.
            ContentVersion = _session.ContentConfig?.ContentVersion;

            // Make a call to CMS to retrieve Homepage.
            // 1. CMS Content are personalised and changed dynamically
            // 2. CMS Content are non-personalised and stays the same version (i.e. 211) until explicitly updated on server - doesn't depend on user login
            if (_session.FeatureIncluded("HomepageCMSPersonalisation"))
                Response = await _cmsService.GetCmsHtmlContentAsync(); // CMS
            else
                Response = await _catalogueService.GetHtmlHomepageAsync(); // no CMS

            // On a failed or missing response, HomePageHtml, the timestamp and Initialised stay as
            // they were. ContentUpdated is still set to false.
            if (Response?.IsSuccessStatusCode ?? false)
            {
                HomePageHtml = await Response.Content.ReadAsStringAsync();

                // Only personalised if there's still an audience segment and a firstName (otherwise the feature flag being off would still make it personalised)
                if (!string.IsNullOrEmpty(_session.AppCookies?.ManualAudienceSegment))
                {
                    if (!string.IsNullOrEmpty(_session.AppCookies?.FirstName) &&
                       _session.FeatureIncluded("HomepageCMSPersonalisation"))
                        IsPersonalised = true;
                }

                // MOB-9054: CMS body change - new 'last-changed-timestamp' token has been added to CMS payload for smarter updating logic
                var re = new Regex("<meta name=\"last-changed-timestamp\" content=\"(.*?)\"");
                Match match = re.Match(HomePageHtml);
                // Match never returns null, so this check always passes. When nothing matches,
                // Groups[1] is empty, TryParse fails, and the timestamp becomes 0.
                if (match != null)
                {
                    long.TryParse(match.Groups[1]?.Value, out long time);
                    LastChangedTimeStamp = time;
                }

                Initialised = !HomePageHtml.IsNullOrEmpty();
            }

            ContentUpdated = false;
        }

        // MOB-11335 : CMS personalisation affects only Mobile - bug is Mobile didn't update itself when first time customer gets segmented
        public bool ShouldContentBeUpdated(CMSHomepage newCmsHomepage)
        {
            if (newCmsHomepage == null)
                return false;

            // A change in the personalised state forces an update, whatever the timestamps say.
            if (((this.IsPersonalised) != (newCmsHomepage.IsPersonalised)) == true) // personalised badge appeared / disappeared on screen, need to update the content
                return true;

            // Strictly newer only. Two pages that both lack the meta tag are both 0 and never
            // update on timestamp.
            return LastChangedTimeStamp < newCmsHomepage.LastChangedTimeStamp;  // incremental update
        }

        public async Task<string> GetCMSHTMLHomepage_SpecificPageId(string pageId)
        {
            var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
            return await catalogueService.GetCMSHtml(pageId);
        }
    }
}
