/*
 * Maps FontWeight values onto FontDescriptors for the AzoSans family. Each face has a
 * three-element string array holding its asset path under Fonts/, a face name and the shared name
 * "Azo Sans", and every descriptor is built from elements 0, 1 and 2 of one array, passed to the
 * FontDescriptor constructor in that order.
 */
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

namespace NorviVio.Providers
{
    public class FontProvider : IFontProvider
    {
        /// <summary>
        /// Each array must keep exactly this order and at least three elements, because the methods
        /// index 0 to 2 directly and a shorter array would throw IndexOutOfRangeException.
        /// </summary>
        private readonly string[] DefaultFontPath = new string[] { "Fonts/AzoSans-Regular.otf", "AzoSans-Regular", "Azo Sans" };
        private readonly string[] BoldTypefacePath = new string[] { "Fonts/AzoSans-Bold.otf", "AzoSans-Bold", "Azo Sans" };
        private readonly string[] ThinTypefacePath = new string[] { "Fonts/AzoSans-Thin.otf", "AzoSans-Thin", "Azo Sans" };
        private readonly string[] ThinItalicTypefacePath = new string[] { "Fonts/AzoSans-ThinItalic.otf", "AzoSans-ThinItalic", "Azo Sans" };
        private readonly string[] LightTypefacePath = new string[] { "Fonts/AzoSans-Light.otf", "AzoSans-Light", "Azo Sans" };
        private readonly string[] LightItalicTypefacePath = new string[] { "Fonts/AzoSans-LightItalic.otf", "AzoSans-LightItalic", "Azo Sans" };
        private readonly string[] MediumTypefacePath = new string[] { "Fonts/AzoSans-Medium.otf", "AzoSans-Medium", "Azo Sans" };

        /// <summary>
        /// Gets the default font.
        /// </summary>
        /// <returns>The default font.</returns>
        public FontDescriptor GetDefaultFont()
        {
            return new FontDescriptor(DefaultFontPath[0], DefaultFontPath[1], DefaultFontPath[2]);
        }

        /// <summary>
        /// Gets the correct font path based on the specified font weight.
        /// </summary>
        /// <returns>the Font Path</returns>
        /// <param name="fontWeight">Font weight.</param>
        public FontDescriptor GetFont(FontWeight fontWeight)
        {
            // The mapping does not follow the names one to one: ExtraLight uses the Thin file,
            // Thin uses ThinItalic, SemiLight uses LightItalic and Semibold uses Bold.
            switch (fontWeight)
            {
                case FontWeight.ExtraLight:
                    return new FontDescriptor(ThinTypefacePath[0], ThinTypefacePath[1], ThinTypefacePath[2]);
                case FontWeight.Thin:
                    return new FontDescriptor(ThinItalicTypefacePath[0], ThinItalicTypefacePath[1], ThinItalicTypefacePath[2]);
                case FontWeight.Light:
                    return new FontDescriptor(LightTypefacePath[0], LightTypefacePath[1], LightTypefacePath[2]);
                case FontWeight.SemiLight:
                    return new FontDescriptor(LightItalicTypefacePath[0], LightItalicTypefacePath[1], LightItalicTypefacePath[2]);
                case FontWeight.Semibold:
                    return new FontDescriptor(BoldTypefacePath[0], BoldTypefacePath[1], BoldTypefacePath[2]);
                case FontWeight.Medium:
                    return new FontDescriptor(MediumTypefacePath[0], MediumTypefacePath[1], MediumTypefacePath[2]);
                // Regular and every weight not matched above fall back to the regular face, so an
                // unmapped weight renders as regular rather than failing.
                case FontWeight.Regular:
                default:
                    return new FontDescriptor(DefaultFontPath[0], DefaultFontPath[1], DefaultFontPath[2]);
            }
        }
    }
}
