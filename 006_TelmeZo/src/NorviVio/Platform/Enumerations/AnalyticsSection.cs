namespace NorviVio.Platform.Enumerations
{
    /// <summary>
    /// Page sections named as the category of analytics events.
    /// </summary>
    public enum AnalyticsSection
    {
        Footer
    }
}
