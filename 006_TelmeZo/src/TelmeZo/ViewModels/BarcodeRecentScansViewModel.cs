/*
 * Rebuilds the recent-scans list from the local Akavache cache. GetItemsFromCache reads the stored
 * item codes, then looks each one up through ICatalogueService and keeps the matching Style, so
 * GetStyleAtPosition and StylesCount reflect new data only after that call finishes. The item
 * codes are written by BarcodeScannerViewModel under the shared cache key. Selecting an entry goes
 * through NavigateToProductPage, which reuses the scanner's lookup and publishes the resulting
 * message.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Akavache;
using Newtonsoft.Json;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using System.Reactive.Linq;

namespace TelmeZo.ViewModels
{
  public class BarcodeRecentScansViewModel : BaseViewModel
  {
    public static readonly string BarcodRecentScansCacheTag = "BarcodeRecentScans";

    private List<string> itemCodes = new List<string>();
    private List<Style> styles = new List<Style>();

    public int StylesCount => this.styles.Count;

    public override async Task InitAsync()
    {
      await base.InitAsync();
    }

    public async Task GetItemsFromCache()
    {
      // A missing or unreadable cache entry becomes null through Catch instead of throwing, and
      // the ?? below then keeps the current list.
      var barcodeRecentScansCache =
        await BlobCache.LocalMachine.GetObject<List<string>>(BarcodRecentScansCacheTag).Catch(Observable.Return<List<string>>(null));

      this.itemCodes = barcodeRecentScansCache ?? this.itemCodes;
      await this.GetStylesFromItemCodes();
    }

    public Style GetStyleAtPosition(int position)
    {
      // A position outside the list gives null rather than throwing.
      if (position >= 0 && position < this.styles.Count)
      {
        return this.styles[position];
      }
      return null;
    }

    private async Task GetStylesFromItemCodes()
    {
      var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();

      // The list is emptied first, so each call rebuilds it from the item codes and earlier
      // results are not duplicated.
      this.styles.Clear();

      foreach (string itemCode in this.itemCodes)
      {
        var shotsTask = catalogueService.GetShotsFromItemCodeAsync(itemCode);

        await TaskRunner.RunSafe(shotsTask);
        if (shotsTask.IsCompleted && !shotsTask.IsFaulted)
        {
          // Only the first shot is inspected: if none of its styles targets this code, the result
          // is null and the code is skipped.
          Style itemStyle = shotsTask.Result.Select(sh => sh.Styles.FirstOrDefault(st => st.Target == itemCode)).FirstOrDefault();
          if (itemStyle != null)
          {
            this.styles.Add(itemStyle);
          }
        }
      }
    }

    public async Task<bool> NavigateToProductPage(string itemNumber)
    {
      if (string.IsNullOrWhiteSpace(itemNumber))
      {
        return false;
      }

      BarcodeProductSelectedMessage message = await BarcodeScannerViewModel.NavigateToProductPage(itemNumber);
      if (message != null)
      {
        MessageHub.Current.PublishAsync(message);
        return true;
      }

      return false;
    }
  }
}
