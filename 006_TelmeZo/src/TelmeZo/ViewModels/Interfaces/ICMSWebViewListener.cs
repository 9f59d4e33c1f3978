/*
 * Web view callbacks for errors, finished loading and a selected item URL.
 */
namespace TelmeZo.ViewModels.Interfaces
{
    public interface ICMSWebViewListener
    {
        void DidError();
        void DidFinishLoading();
        void ItemSelected(string url);
    }
}
