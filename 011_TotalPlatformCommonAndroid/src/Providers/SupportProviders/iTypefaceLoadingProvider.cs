/*
 * Looks up an Android Typeface by its font name.
 */
namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    public interface ITypefaceLoadingProvider
    {
        public global::Android.Graphics.Typeface GetFont(string fontName);
    }
}
