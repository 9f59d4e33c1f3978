using System.Collections.Generic;
using Android.Graphics;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    /// <summary>
    /// Loads typefaces from the app's font assets, each once.
    /// </summary>
    public class TypefaceLoadingProvider : ITypefaceLoadingProvider
    {
        private readonly Dictionary<string, Typeface> typefaces = new Dictionary<string, Typeface>();

        /// <summary>
        /// fontName is the asset path of the font file, e.g. "Fonts/AzoSans-Regular.otf".
        /// </summary>
        public Typeface GetFont(string fontName)
        {
            if (!typefaces.TryGetValue(fontName, out var typeface))
            {
                typeface = Typeface.CreateFromAsset(global::Android.App.Application.Context.Assets, fontName);
                typefaces[fontName] = typeface;
            }
            return typeface;
        }
    }
}
