namespace TelmeZo.Models.TabbedFilters
{
    /// <summary>
    /// Enumeration to store the selected state of a category button cell. 
    /// </summary>
    public enum CategoryFilterSelectionState
    {
        /// <summary>
        /// Indicates not selected and no filters are active.
        /// </summary>
        NotSelectedNoFilters,
        
        /// <summary>
        /// Indicates selected but no filters are active.
        /// </summary>
        SelectedNoFilters,

        /// <summary>
        /// Indicates not selected but filters are active.
        /// </summary>
        NotSelectedFiltersActive,
        
        /// <summary>
        /// Indicates selected and filters are active.
        /// </summary>
        SelectedFiltersActive
    }
}
