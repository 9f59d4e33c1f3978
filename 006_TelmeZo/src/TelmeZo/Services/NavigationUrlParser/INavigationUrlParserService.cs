/*
 * Classifies a URL as a NavigationUrlType and extracts a keyword from URLs.
 */
namespace TelmeZo.Services.NavigationUrlParser
{
    public interface INavigationUrlParserService
    {
        NavigationUrlType GetNavigationUrlType(string url);
        string ReturnProductListPageKeyword(string url);
    }
}
