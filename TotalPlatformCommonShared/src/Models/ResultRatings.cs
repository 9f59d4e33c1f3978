namespace TotalPlatformCommon.Shared.Models
{
    /// <summary>
    /// The rating of a review.
    /// </summary>
    public class ResultRatings
    {
        public int Score { get; set; }

        /// <summary>
        /// The star image for the score.
        /// </summary>
        public NGraphics.IImage GetRatingImage()
        {
            return TotalPlatformCommon.Shared.IoCContainer.Current.Resolve<TotalPlatformCommon.Shared.Providers.SupportProviders.ISvgProvider>().GetSvgImage("Rating" + Score, null, null);
        }
    }
}
