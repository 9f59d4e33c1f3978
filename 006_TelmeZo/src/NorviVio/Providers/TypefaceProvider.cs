/*
 * Resolves Android Typefaces for the AzoSans font asset paths through a typeface loader taken from
 * the IoC container at construction. GetTypeface matches the given path against the known asset
 * paths and delegates to the matching named method, and each named method passes its own path
 * straight to the loader.
 */
using System;
using Android.Graphics;
#pragma warning disable CS0612

namespace NorviVio.Providers
{
    [Obsolete("To be replaced by use of styles and style applicators.")]
    public class TypefaceProvider : TotalPlatformCommon.Android.Providers.ITypefaceProvider
    {
        readonly TotalPlatformCommon.Android.Providers.SupportProviders.ITypefaceLoadingProvider typefaceLoader;

        private const string DefaultTypefaceName = "Fonts/AzoSans-Regular.otf";
        private const string BoldTypefaceName = "Fonts/AzoSans-Bold.otf";
        private const string ThinTypefaceName = "Fonts/AzoSans-Thin.otf";
        private const string ThinItalicTypefaceName = "Fonts/AzoSans-ThinItalic.otf";
        private const string LightTypefaceName = "Fonts/AzoSans-Light.otf";
        private const string LightItalicTypefaceName = "Fonts/AzoSans-LightItalic.otf";
        private const string MediumTypefaceName = "Fonts/AzoSans-Medium.otf";

        public TypefaceProvider()
        {
            // The loader is looked up once here and reused for every call.
            this.typefaceLoader = TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TotalPlatformCommon.Android.Providers.SupportProviders.ITypefaceLoadingProvider>();
        }

        public Typeface GetTypeface(string typefacePath)
        {
            // Matching is exact and case-sensitive; the default path and any unknown or null path
            // all end up at the regular typeface.
            switch (typefacePath)
            {
                case DefaultTypefaceName:
                    break;
                case BoldTypefaceName:
                    return BoldTypeface();
                case ThinTypefaceName:
                    return ThinTypeface();
                case ThinItalicTypefaceName:
                    return ThinItalicTypeface();
                case LightTypefaceName:
                    return LightTypeface();
                case LightItalicTypefaceName:
                    return LightItalicTypeface();
                case MediumTypefaceName:
                    return MediumTypeface();
            }

            return RegularTypeface();
        }

        public Typeface BoldTypeface() => typefaceLoader.GetFont(BoldTypefaceName);

        public Typeface LightTypeface() => typefaceLoader.GetFont(LightTypefaceName);

        public Typeface LightItalicTypeface() => typefaceLoader.GetFont(LightItalicTypefaceName);

        public Typeface MediumTypeface() => typefaceLoader.GetFont(MediumTypefaceName);

        public Typeface RegularTypeface() => typefaceLoader.GetFont(DefaultTypefaceName);

        public Typeface ThinTypeface() => typefaceLoader.GetFont(ThinTypefaceName);

        public Typeface ThinItalicTypeface() => typefaceLoader.GetFont(ThinItalicTypefaceName);

    }
}
