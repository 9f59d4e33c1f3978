using Xamarin.Forms;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// The shared colour of special-event prices.
    /// </summary>
    public static class ColourProvider
    {
        public static Color SpecialEventColor { get; } = Color.FromHex("#D0021B");
    }
}
