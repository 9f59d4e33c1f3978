namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The average rating of an item.
    /// </summary>
    public class ItemRatings
    {
        public string AverageOverallRating { get; set; }
    }
}
