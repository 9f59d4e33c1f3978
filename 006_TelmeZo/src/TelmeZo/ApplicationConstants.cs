namespace TelmeZo
{
    /// <summary>
    /// Layouts of the rows of the navigation drawer: a row with an icon, a row with an arrow
    /// and the My Account row. Each needs the tvText and ivCollectionLinkIcon views the drawer
    /// binds; the one layout in the app that has both serves all three.
    /// </summary>
    public static class ApplicationConstants
    {
        public static int WelvalinNavIcon => NorviVio.Resource.Layout.item_secondary_navigation_collection_text_link;
        public static int WelvalinNavIconArrow => NorviVio.Resource.Layout.item_secondary_navigation_collection_text_link;
        public static int WelvalinNavIconMyAccount => NorviVio.Resource.Layout.item_secondary_navigation_collection_text_link;
    }
}
