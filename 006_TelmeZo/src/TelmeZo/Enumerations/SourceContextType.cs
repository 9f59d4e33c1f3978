namespace TelmeZo.Enumerations
{
    /// <summary>
    /// Where a user action began, used to attribute it; new values should go at the end so existing
    /// numeric values stay the same.
    /// </summary>
    public enum SourceContextType
    {
        ProductPage,
        SearchResultsPage,
        FavouritesPage,
        CategorySearch,
        KeywordSearch,
        Filter,
        Sort,
        Homepage,
        SaleClearance,
        SEOBanner,
        WelvalinPage,
        ImageSearch,
        Bag,
        Sofas,
        SofasSwatch,
        IntelRecs,
        Branch,
        Spreads,
        VisualSearch,
        iPadSpreadsMenu,
        Barcode,
        Quickshop,
        SavedForLater,
        UnknownSource,
        MonetateBanner,
        QuickBuyTray,
        Descrepancy,
        EnrichedSearch
    }
}
