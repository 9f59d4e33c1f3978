/*
 * Reports local storage, cookies and session storage as enabled, each property always returning
 * the string "true" rather than a bool.
 */
namespace TelmeZo.Infrastructure
{
    public class PlatformStorage
    {
        public string LocalStorageEnabled
        {
            get { return "true"; }
        }

        public string CookiesEnabled
        {
            get { return "true"; }
        }

        public string SessionStorageEnabled
        {
            get { return "true"; }
        }

        static public PlatformStorage Create()
        {
            return new PlatformStorage();
        }
    }
}
