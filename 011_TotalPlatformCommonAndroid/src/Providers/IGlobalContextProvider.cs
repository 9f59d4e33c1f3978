using Android.Content;

namespace TotalPlatformCommon.Android.Providers
{
    /// <summary>
    /// The application context.
    /// </summary>
    public  interface IGlobalContextProvider
    {
        Context GlobalContext { get; }
    }
}
