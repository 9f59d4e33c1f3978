namespace TelmeZo.Models.TabbedFilters
{
    /// <summary>
    /// Enumeration to store the selected state of a stock button cell. 
    /// </summary>
    public enum StockFilterSelectionState
    {
        /// <summary>
        /// Indicates not selected.
        /// </summary>
        NotSelected,

        /// <summary>
        /// Indicates selecting.
        /// </summary>
        Selecting,
      
        /// <summary>
        /// Indicates selected.
        /// </summary> 
        Selected
    }
}
