namespace TelmeZo.Enumerations
{
    public enum SearchResultsColumnLayout
    {
        /// <summary>
        /// Return undefined if not yet set. Indicates that configuration must be provided before return is possible.
        /// </summary>
        Undefined,
        
        /// <summary>
        /// Indicates one product column.
        /// </summary>
        OneColumn,
        
        /// <summary>
        /// Indicates two product columns.
        /// </summary>
        TwoColumn,
        
        /// <summary>
        /// Indicates three product columns.
        /// </summary>
        ThreeColumn,
        
        /// <summary>
        /// Indicates four product columns.
        /// </summary>
        FourColumn
    }
}
