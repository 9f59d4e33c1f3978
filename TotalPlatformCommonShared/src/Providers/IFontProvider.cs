using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models.Styles;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// The font files for each weight.
    /// </summary>
    public interface IFontProvider
    {
        FontDescriptor GetDefaultFont();

        FontDescriptor GetFont(FontWeight fontWeight);
    }
}
