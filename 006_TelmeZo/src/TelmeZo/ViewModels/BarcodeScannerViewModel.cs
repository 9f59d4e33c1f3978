/*
 * Drives barcode lookups: an item number becomes a catalogue content lookup, a success is recorded
 * in the recent-scans cache, and the outcome is published on MessageHub as a product-selected,
 * not-found or manual-entry message. The static methods hold no instance state, so
 * BarcodeRecentScansViewModel calls NavigateToProductPage directly. Scanner artwork is loaded
 * lazily from SVGs into static fields shared by all instances.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using NGraphics;
using TelmeZo.Messages;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using System.Collections.Generic;
using Akavache;
using System.Reactive.Linq;

namespace TelmeZo.ViewModels
{
  public class BarcodeScannerViewModel : BaseViewModel
  {
    private static IImage barcodeScannerImage;
    private static IImage barcodeScannerAreaImage;

    public BarcodeScannerViewModel()
    {
      PixelScreenName = "barcodescanner";
    }

    [JsonIgnore]
    public IImage BarcodeScanner
    {
      get
      {
        if (barcodeScannerImage == null)
        {
          barcodeScannerImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("BarcodeScanner", 144, 144, UnitType.Dip);
        }
        return barcodeScannerImage;
      }
    }

    [JsonIgnore]
    public IImage BarcodeScannerArea
    {
      get
      {
        if (barcodeScannerAreaImage == null)
        {
          barcodeScannerAreaImage = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("BarcodeScannerArea", 540, 540, UnitType.Dip);
        }
        return barcodeScannerAreaImage;
      }
    }

    public static async Task NavigateToWelvalinPage(string itemNumber)
    {
      // A blank number publishes BarcodeManualEntryMessage(false) instead of attempting a lookup.
      if (string.IsNullOrWhiteSpace(itemNumber))
      {
        MessageHub.Current.PublishAsync(new BarcodeManualEntryMessage(false));
      }
      else
      {
        BarcodeProductSelectedMessage message = await NavigateToProductPage(itemNumber);
        NavigateToWelvalinPage(message);
      }
    }

    public static void NavigateToWelvalinPage(BarcodeProductSelectedMessage barcodeProductSelectedMessage)
    {
      // A null message, which comes from a failed or empty lookup, and a blank product name both
      // publish BarcodeNotFoundMessage.
      if (barcodeProductSelectedMessage != null && !string.IsNullOrWhiteSpace(barcodeProductSelectedMessage.ProductContent.ProductName))
      {
        MessageHub.Current.PublishAsync(barcodeProductSelectedMessage);
      }
      else
      {
        MessageHub.Current.PublishAsync(new BarcodeNotFoundMessage());
      }
    }

    public static async Task<BarcodeProductSelectedMessage> NavigateToProductPage(string itemNumber)
    {
      var catalogueService = IoCContainer.Current.Resolve<ICatalogueService>();
      var itemContentTask = catalogueService.GetContentFromItemCodeAsync(itemNumber);

      await TaskRunner.RunSafe(itemContentTask);
      // The task's status is checked after RunSafe so that Result is read only when the lookup
      // succeeded.
      if (itemContentTask.IsCompleted && !itemContentTask.IsFaulted)
      {
        if (itemContentTask?.Result != null)
        {
          // Only an item that was found is added to the recent scans.
          await AddItemToCache(itemNumber);
          return new BarcodeProductSelectedMessage(itemNumber, itemContentTask.Result);
        }
      }
      return null;
    }

    private static async Task AddItemToCache(string itemNumber)
    {
      List<string> barcodeRecentScansCache =
        await BlobCache.LocalMachine.GetObject<List<string>>(BarcodeRecentScansViewModel.BarcodRecentScansCacheTag)
          .Catch(Observable.Return<List<string>>(null));

      if (barcodeRecentScansCache == null)
      {
        barcodeRecentScansCache = new List<string>();
      }

      // Entries are stored in their AddDashesInItemCode form, so an existing entry is removed and
      // then re-added at the end, which moves it to the newest position.
      int indexOfItem = barcodeRecentScansCache.IndexOf(itemNumber.AddDashesInItemCode());
      if (indexOfItem >= 0)
      {
        barcodeRecentScansCache.RemoveAt(indexOfItem);
      }
      // Drops the oldest entries from the front until ten remain, so the list holds at most eleven
      // after the add; for example, twelve entries lose two, and the new code then makes eleven.
      for (int index = barcodeRecentScansCache.Count; index > 10; index--)
      {
        barcodeRecentScansCache.RemoveAt(0);
      }
      barcodeRecentScansCache.Add(itemNumber.AddDashesInItemCode());

      await BlobCache.LocalMachine.InsertObject(BarcodeRecentScansViewModel.BarcodRecentScansCacheTag,
        barcodeRecentScansCache);
    }
  }
}
