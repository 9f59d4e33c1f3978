using TelmeZo.Models;

namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// One review of a product with the retailer's replies to it.
    /// </summary>
    public class ReviewResult
    {
        public ResultRatings Ratings { get; set; }
        public ResultReview Review { get; set; }
        public ResultUser User { get; set; }
        public ReviewClientResponse[] ClientResponses { get; set; }
    }
}
