/*
 * Converts between pixels and dips in both directions; the int methods return whole numbers, while
 * the Float methods keep fractions.
 */
namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    public interface IPixelDIPConverterProvider
    {
        public int GetDipsFromPixel(float pixels);

        public int GetPixelFromDips(float dips);

        public float GetDipsFromPixelFloat(float pixels);

        public float GetPixelFromDipsFloat(float dips);
    }
}
