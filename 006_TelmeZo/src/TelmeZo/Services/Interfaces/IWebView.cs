/*
 * Declares back navigation and a bool query on navigation history.
 */
namespace TelmeZo.Services.Interfaces
{
    public interface IWebView
    {
        void NavigateBack();
        bool HasHistoricNav();
    }
}
