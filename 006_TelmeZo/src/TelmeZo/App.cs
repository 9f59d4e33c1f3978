using TelmeZo.Helpers;
using TelmeZo.Models;

namespace TelmeZo
{
    /// <summary>
    /// The app as a whole; BaseUrl is the retailer's web site the app's pages belong to (the
    /// configured web root, else the default one).
    /// </summary>
    public class App
    {
        public static App Current { get; } = new App();

        public string BaseUrl => ClientSession.Current?.AppConfig?.WebRootUrl ?? UrlHelper.WebUrlRoot;
    }
}
