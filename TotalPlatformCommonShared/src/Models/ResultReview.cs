namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The text of a review.
    /// </summary>
    public class ResultReview
    {
        public System.DateTime SubmissionTime { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public bool IsRecommended { get; set; }
    }
}
