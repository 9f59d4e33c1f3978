/*
 * Decides whether a URL should get analytics query parameters, and returns the URL with them
 * appended.
 */
namespace TelmeZo
{
    public interface IAnalyticsUrlAppender
    {
        bool ShouldAppendAnalyticsInformationToQueryString(string url);
        string AppendAnalyticsInformationToQueryString(string url);
    }
}
