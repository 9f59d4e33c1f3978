namespace TotalPlatformCommon.Android.AndroidInterfaceImplementations.Interfaces
{
    /// <summary>
    /// The object the account portal page calls from JavaScript. A web view takes Java objects
    /// only, so implementations derive from this class; an app registers one to let the portal
    /// talk to it.
    /// </summary>
    public abstract class IAccountPortalJavascriptInterface : Java.Lang.Object
    {
        protected IAccountPortalJavascriptInterface()
        {
        }
    }
}
