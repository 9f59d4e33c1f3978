/*
 * Loads the A–Z brands page content for TargetUrl from the catalogue service and exposes it as a
 * bindable property. It also turns taps on brand labels or banners into category-selection
 * messages on the message hub. InitAsync must have completed with TargetUrl set before either
 * selection handler runs, because both read AZBrandsContent.
 */
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Models;
using TelmeZo.Models.AZBrands;
using System.Linq;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;
using TelmeZo.Enumerations;

namespace TelmeZo.ViewModels.AZBrands
{
    public class AZBrandsViewModel : BaseViewModel
    {
        public string TargetUrl { get; set; }
        BrandsResponse aZBrandsContent;
        public BrandsResponse AZBrandsContent {
            get => aZBrandsContent;
            set => RaiseAndUpdate(ref aZBrandsContent, value);
        }

        public AZBrandsViewModel()
        {
        }

        public async override System.Threading.Tasks.Task InitAsync()
        {
            var clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
            var azBrandsTask = clientSession.catalogueService.GetAZBrandsContent(TargetUrl);

            // Reading Result on a faulted task would rethrow its exception, so the status check
            // below guards it. A failed load leaves AZBrandsContent unchanged.
            await TaskRunner.RunSafe(azBrandsTask);

            if (azBrandsTask.IsCompleted && !azBrandsTask.IsFaulted)
            {
                if (azBrandsTask?.Result != null)
                {
                    // The category whose name lower-cases to "all" is marked active so that
                    // BrandBannerSelected, which looks only at the active category, has one by
                    // default.
                    var activeDefaultCategory = azBrandsTask.Result.BrandCategory.Find(bc => bc.Name.ToLower() == "all");
                    if (activeDefaultCategory != null)
                    {
                        activeDefaultCategory.IsActive = true;
                    }
                    // Assigned only after the default category is activated, so views bound to the
                    // property see it already active.
                    AZBrandsContent = azBrandsTask.Result;
                }
            }
        }

        public void CategorySelected(int section, int index)
        {
            // The section and index lookups return null when out of range, and the welvalin line then
            // throws.
            var selectedLabel = AZBrandsContent.BrandDirectory.ElementAtOrDefault(section)
                                ?.BrandLabels.ElementAtOrDefault(index);

            // The label's ApiUrl is passed as both of the first two message arguments.
            MessageHub.Current.PublishAsync(new CategorySelectedMessage(selectedLabel.ApiUrl, selectedLabel.ApiUrl, null, SearchType.Category));
        }

        public void BrandBannerSelected(int index)
        {
            // The banner index is resolved only within the currently active category. With no
            // active category, or an out-of-range index, the result is null and nothing is
            // published.
            var bannerSelected = AZBrandsContent.BrandCategory.Find(bc => bc.IsActive)?.CategoryBanner.ElementAtOrDefault(index);
            if (bannerSelected == null)
            {
                return;
            }

            MessageHub.Current.PublishAsync(new CategorySelectedMessage(bannerSelected.Url, bannerSelected.Url, null, SearchType.Category));
        }
    }
}
