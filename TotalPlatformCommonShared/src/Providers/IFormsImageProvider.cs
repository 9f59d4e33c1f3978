using Xamarin.Forms;

namespace TotalPlatformCommon.Shared.Providers
{
    /// <summary>
    /// Images for Xamarin.Forms pages.
    /// </summary>
    public interface IFormsImageProvider
    {
        bool TryGetImage(string imageFileName, out ImageSource image);
    }
}
