using Xamarin.Forms;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// The shared colours of prices and stock states (the stock colours are the app's STOCK_IN,
    /// STOCK_DELAYED and STOCK_OUT).
    /// </summary>
    public class ColourProvider : IColourProvider
    {
        public Color SpecialEventColor { get; } = Color.FromHex("#D0021B");
        public Color SalePriceTextColor { get; } = Color.FromHex("#D0021B");
        public Color ProductPriceTextColour { get; } = Color.FromHex("#000000");
        public Color ItemInStockColour { get; } = Color.FromHex("#00843D");
        public Color ItemDelayedColour { get; } = Color.FromHex("#F39200");
        public Color ItemSoldOutColour { get; } = Color.FromHex("#D0021B");
    }
}
