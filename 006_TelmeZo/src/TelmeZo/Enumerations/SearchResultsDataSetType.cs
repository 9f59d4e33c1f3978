namespace TelmeZo.Enumerations
{
    public enum SearchResultsDataSetType
    {
        /// <summary>
        /// Indicates all data returned from API.
        /// </summary>
        All,
        
        /// <summary>
        /// Indicates configuration data returned from API.
        /// </summary>
        Config,
        
        /// <summary>
        /// Indicates filter data returned from API.
        /// </summary>
        Filter,
        
        /// <summary>
        /// Indicates results data returned from API.
        /// </summary>
        Results
    }
}
