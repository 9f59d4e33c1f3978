namespace NorviVio
{
    /// <summary>
    /// Google Analytics custom dimension slots ("&amp;cd{n}") the app fills. Slot 1 (device model) and
    /// slot 5 ("app") are set by number in AnalyticsDroid; every slot is below 20.
    /// </summary>
    public enum CustomDimension
    {
        LanguageCode = 2,
        RPId = 3,
        FiltersSelected = 4,
        BagItemAddOrigin = 6,
        SearchResultsTerm = 7,
        SearchResultsSuccessful = 8,
    }
}
