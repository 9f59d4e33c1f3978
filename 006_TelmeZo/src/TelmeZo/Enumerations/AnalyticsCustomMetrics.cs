/*
 * Analytics custom metric indexes, numbered explicitly as 3 and 4.
 */
namespace TelmeZo.Enumerations
{
    /*
     * Custom Metrics ENUMS
     */
    public enum AnalyticsCustomMetrics
    {
        AddedToBag = 3,
        RemovedFromBag = 4
    }
}
