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
        Sale,
        Clearance,
        SaleWithFilter,
        ClearanceWithFilter,
        SaleByKeyword,
        SaleByCategory,
        ClearanceByKeyword,
        ClearanceByCategory,
        KeywordSale,
        KeywordClearance,
        SaleClearance,
        SaleAndClearance,
        SaleHome,
        ClearanceHome,
        AZBrands,
        Brand,
        BrandsAndDesigners,
        Looks,
        None,
        Options,
        Personalised,
        SBCCategoryArea,
        Blank,
        SubCategory,
        Navigation,
        NamedSearch,
        General,
        Scan,
        Snap,
        JSCatalogProduct,
        API_SEARCH_TYPE_PRODUCT,
        // Other names callers use for the values above (declared last, so no later value repeats one).
        Normal = Keyword,
        KEYWORD = Keyword,
        CATEGORY = Category,
        BRANDS_AZ = AZBrands,
        // A wildcard keyword search of the sale department, and of the other (clearance) one.
        SALE_CLEARANCE = SaleByKeyword,
        SALE_DEPARTMENT = ClearanceByKeyword
    }
}
