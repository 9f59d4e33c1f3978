/*
 * Authentication schemes: none, unsupported, Basic, or Digest.
 */
namespace Xamarin.Android.Net
{
    public enum AuthenticationScheme
    {
        None,
        Unsupported,
        Basic,
        Digest
    }
}
