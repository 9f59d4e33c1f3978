namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The person who wrote a review.
    /// </summary>
    public class ResultUser
    {
        public string Nickname { get; set; }
        public string Location { get; set; }
        public string AgeRange { get; set; }
        public string Gender { get; set; }
    }
}
