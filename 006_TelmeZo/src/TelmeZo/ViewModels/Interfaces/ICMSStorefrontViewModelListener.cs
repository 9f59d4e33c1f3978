/*
 * One handler per kind of CMS link, each receiving the URL string, except keyword search, which
 * receives the keyword instead. Sale and clearance links share a single handler.
 */
namespace TelmeZo.ViewModels.Interfaces
{
    public interface ICMSStorefrontViewModelListener
    {
        void HandleEmail(string url);

        void HandleTelephone(string url);

        void HandleExternalWeb(string url);

        void HandlePdf(string url);

        void HandleStorefrontLink(string url);

        void HandleCategoryLink(string url);

        void HandleMyAccount(string url);

        void HandleHomePage(string url);

        void HandleProductDetailsPageLink(string url);

        void HandleKeywordSearch(string keyword);

        void HandleSaleClearanceLink(string url);
    }
}
