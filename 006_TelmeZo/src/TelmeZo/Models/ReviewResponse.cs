using System;
using System.Collections.Generic;
using NGraphics;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace TelmeZo.Models
{
    /// <summary>
    /// A page of product reviews, with the statistics of all the product's reviews.
    /// </summary>
    public class ReviewResponse
    {
        public List<ReviewResult> Results { get; set; } = new List<ReviewResult>();
        public ReviewResponseItem ReviewItem { get; set; }

        public class ReviewResponseItem
        {
            public ReviewStatisticsInfo ReviewStatistics { get; set; }
        }

        public class ReviewStatisticsInfo
        {
            public double AverageOverallRating { get; set; }
            public int TotalReviewCount { get; set; }
            /// <summary>
            /// How many reviews gave each rating (1 to 5).
            /// </summary>
            public List<RatingCount> RatingDistribution { get; set; } = new List<RatingCount>();

            /// <summary>
            /// The star image for the average rating, rounded to whole stars.
            /// </summary>
            public IImage AverageOverallRatingImage()
            {
                return IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("Rating" + (int)Math.Round(AverageOverallRating), null, null);
            }
        }

        public class RatingCount
        {
            public int RatingValue { get; set; }
            public int Count { get; set; }
        }
    }
}
