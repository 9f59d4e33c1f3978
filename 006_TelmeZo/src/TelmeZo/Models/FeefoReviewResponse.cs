/*
 * Groups a review response type with a review result and a client response, as public fields.
 */
using TelmeZo.Enumerations;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    public class FeefoReviewResponse
    {
        public ReviewResponseType ResponseType;
        public ReviewResult ReviewResult;
        public ReviewClientResponse ReviewResponse;
    }
}
