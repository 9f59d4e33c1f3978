using TotalPlatformCommon.Shared.Enumerations;
using Xamarin.Forms;

namespace TotalPlatformCommon.Shared.Models.Styles
{
    /// <summary>
    /// The colours of the app header, the size and place of its logo and the look of the bag counter.
    /// </summary>
    public class AppHeaderViewStyle : ViewControlStyle
    {
        public Color HeaderForegroundColour { get; set; }
        public Color HeaderBackgroundColour { get; set; }
        public Size HeaderLogoSizeInDips { get; set; }
        public AppHeaderLogoAlignment HeaderLogoAlignment { get; set; }
        public double? AndroidBagCountTextSize { get; set; }
        public string AndroidBagLoadingSpinnerDrawable { get; set; }
    }
}
