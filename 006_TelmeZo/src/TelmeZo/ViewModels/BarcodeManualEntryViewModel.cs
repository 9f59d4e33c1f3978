/*
 * Supplies the manual barcode entry screen with a barcode icon, drawn from the "BarcodeIcon" SVG
 * at 144 by 144 dip through the resolved ISvgProvider.
 */
using Newtonsoft.Json;
using NGraphics;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;

namespace TelmeZo.ViewModels
{
  public class BarcodeManualEntryViewModel : BaseViewModel
  {
    private static IImage barcodeIcon;

    [JsonIgnore]
    public IImage BarcodeIcon
    {
      get
      {
        // The field is static, so the first getter call on any instance loads the icon for all
        // instances.
        if (barcodeIcon == null)
        {
          barcodeIcon = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("BarcodeIcon", 144, 144, UnitType.Dip);
        }
        return barcodeIcon;
      }
    }
  }
}
