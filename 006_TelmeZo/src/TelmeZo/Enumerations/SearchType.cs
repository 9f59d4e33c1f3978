namespace TelmeZo.Enumerations
{
    /// <summary>
    /// How a search was started; Undefined is the default value, zero.
    /// </summary>
    public enum SearchType
    {
        Undefined,
        Category,
        Keyword,
        ClearanceCategory,
        ClearanceKeyword,
        SaleCategory,
        SaleKeyword,
        ItemNumbers,
        StoreFront,
        BrandsAZ,
        PID,
        MissionSearchLinks,
        OSA,
    }
}
