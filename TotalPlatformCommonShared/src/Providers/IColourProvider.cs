/*
 * Declares the Xamarin.Forms colours an app supplies for special events, sale and regular prices,
 * and in-stock, delayed and sold-out items, all read-only.
 */
using Xamarin.Forms;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// The colours of prices and stock states.
    /// </summary>
    public interface IColourProvider
    {
        public Color SpecialEventColor { get; }
        public Color SalePriceTextColor { get; }
        public Color ProductPriceTextColour { get; }
        public Color ItemInStockColour { get; }
        public Color ItemDelayedColour { get; }
        public Color ItemSoldOutColour { get; }
    }
}
