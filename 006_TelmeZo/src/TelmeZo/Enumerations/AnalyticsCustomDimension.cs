/*
 * Analytics custom dimension indexes; the explicit values are sparse, so each member's number, not
 * its position, identifies the dimension.
 */
namespace TelmeZo.Enumerations
{
    /*
     * Custom Dimension ENUMS
     */
    public enum AnalyticsCustomDimension
    {
        DeviceName = 1,

        AppsFlag = 5,

        SiteLang = 7,

        CountryCode = 9,

        RPID = 10,

        AddToBagOrigin = 50,

        FiltersList = 102,

        Searchterm = 103,

        SearchResultsFailure = 104,
    }
}
