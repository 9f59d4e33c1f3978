namespace TelmeZo.Models
{
	/// <summary>
	/// Holds instructions for grid layout (and xaml templating) of collection page header control. 
	/// ColumnSpan and collection count are not part of the API return, so these get calculated in our API02 provider.
	/// </summary>
	public class BrowseCollectionHeader
    {
	    public int ColumnSpan { get; set; }
		public int CollectionCount { get; set; }
		public string Collection { get; set; }
	    public string StoryName { get; set; }

	    /// <summary>
	    /// Appends the count only when positive, e.g. StoryName "Dresses" with count 12 gives
	    /// "Dresses (12)"; zero or negative gives the bare name.
	    /// </summary>
	    public override string ToString()
	    {
		    if (CollectionCount > 0)
			    return $"{StoryName} ({CollectionCount})";
		    else
			    return StoryName;
	    }	    
    }
}
