/*
 * Review moderation result, with both the time and the status kept as strings.
 */
namespace TelmeZo
{
    public class ResultReviewModeration
    {
        public string LastModerationTime { get; set; }
        public string Status { get; set; }
    }
}
