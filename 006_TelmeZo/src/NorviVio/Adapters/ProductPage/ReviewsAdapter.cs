/*
 * Two RecyclerView view holders for the reviews screen: one for a single review row and one for
 * the rating summary. Each constructor finds its child views by resource ID once, so binding code
 * can set them directly without further lookups. Android's FindViewById returns null for an ID
 * missing from the inflated layout, so such a field stays null. The summary holder also runs the
 * text translation helper on its title view when it is created.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using NorviVio.Platform.Controls;
using NGraphics;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using AndroidX.RecyclerView.Widget;
using AndroidX.Core.Content;

namespace NorviVio.Adapters.ProductPage
{
    /// <summary>
    /// The holder for one review row: rating stars, date added, review text, reviewer name and
    /// details, and the recommendation text and tick.
    /// </summary>
    public class ReviewsHolder : RecyclerView.ViewHolder
    {
        public TextViewWithCustomFont ReviewTitle;
        public ImageView ReviewRatingStars;
        public TextViewWithCustomFont ReviewDate;
        public ImageView RecommendedTick;
        public TextViewWithCustomFont ReviewText;
        public TextViewWithCustomFont ReviewerUsername;
        public TextViewWithCustomFont ReviewerDetails;
        public TextViewWithCustomFont RecommendedText;

        public ImageView RecommendedTickView;
        public ImageView StarImage;
        public LinearLayout IR;

        /// <summary>
        /// The cast form of FindViewById is used here. A view of a different type than the cast
        /// throws InvalidCastException at construction.
        /// </summary>
        public ReviewsHolder(View v) : base(v)
        {
            // ReviewRatingStars and StarImage are both looked up from ImageViewRatingStars, so
            // they refer to the same view, and setting either one changes the same image.
            ReviewRatingStars = (ImageView)v.FindViewById(Resource.Id.ImageViewRatingStars);
            ReviewDate = (TextViewWithCustomFont)v.FindViewById(Resource.Id.TextViewReviewAdded);
            ReviewText = (TextViewWithCustomFont)v.FindViewById(Resource.Id.SortedReviewOverallReview);
            ReviewerUsername = (TextViewWithCustomFont)v.FindViewById(Resource.Id.UserName);
            ReviewerDetails = (TextViewWithCustomFont)v.FindViewById(Resource.Id.ReviewerDetailsText);
            RecommendedText = (TextViewWithCustomFont)v.FindViewById(Resource.Id.RecommendedTextView);

            // The tick is found once here, so binding can toggle its visibility and image without
            // looking it up again.
            RecommendedTickView = (ImageView)v.FindViewById(Resource.Id.RecommendedTickView);
            StarImage = (ImageView)v.FindViewById(Resource.Id.ImageViewRatingStars);
        }
    }

    /// <summary>
    /// The holder for the rating summary: overall stars, the total rating count, and for each star
    /// level from five down to one a rating image, a progress bar and a count.
    /// </summary>
    public class ReviewsSummaryHolder : RecyclerView.ViewHolder
    {
        public TextViewWithCustomFont AverageProductTitle;
        public ImageView ImageViewFourStarRatingImageView;
        public ImageView ImageViewThreeStarRatingImageView;
        public ImageView ImageViewTwoStarRatingImageView;
        public ImageView ImageViewOneStarRatingImageView;
        public TextViewWithCustomFont NumberOfRatingsTextView;
        public TextViewWithCustomFont AverageCustomerReviewsTitleTextView;
        public ImageView OverallRatingImageView;
        public ImageView FiveStarRatingImageView;
        public ImageView FourStarRatingImageView;
        public ImageView ThreeStarRatingImageView;
        public ImageView TwoStarRatingImageView;
        public ImageView OneStarRatingImageView;
        public ImageView OverallRatingStars;
        public ProgressBar FiveStarProgressBar;
        public ProgressBar FourStarProgressBar;
        public ProgressBar ThreeStarProgressBar;
        public ProgressBar TwoStarProgressBar;
        public ProgressBar OneStarProgressBar;
        public TextViewWithCustomFont NumberOfFiveStarRatingsTextView;
        public TextViewWithCustomFont NumberOfFourStarRatingsTextView;
        public TextViewWithCustomFont NumberOfThreeStarRatingsTextView;
        public TextViewWithCustomFont NumberOfTwoStarRatingsTextView;
        public TextViewWithCustomFont NumberOfOneStarRatingsTextView;
        
        /// <summary>
        /// The generic FindViewById is used here, which returns the view already typed instead of
        /// relying on explicit casts.
        /// </summary>
        public ReviewsSummaryHolder(View v) : base(v)
        {

            AverageProductTitle =
                v.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewAverageCustomerReviewsProductTitle);
            FiveStarRatingImageView = v.FindViewById<ImageView>(Resource.Id.FiveStarRatingView);
            FourStarRatingImageView = v.FindViewById<ImageView>(Resource.Id.FourStarRatingView);
            ThreeStarRatingImageView =
                v.FindViewById<ImageView>(Resource.Id.ThreeStarRatingView);
            TwoStarRatingImageView =
                v.FindViewById<ImageView>(Resource.Id.TwoStarRatingView);
            OneStarRatingImageView =
                v.FindViewById<ImageView>(Resource.Id.oneStarRatingView);
            // OverallRatingStars and OverallRatingImageView both come from imageViewOverallRating,
            // so they refer to the same image view.
            OverallRatingStars =
                v.FindViewById<ImageView>(Resource.Id.imageViewOverallRating);
            NumberOfRatingsTextView =
                v.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewNumberOfRatings);
            AverageCustomerReviewsTitleTextView =
                v.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewAverageCustomerReviewsTitle);
            OverallRatingImageView =
                   v.FindViewById<ImageView>(Resource.Id.imageViewOverallRating);
            // There is one progress bar per star level, five down to one, each paired with the
            // count text found below it.
            FiveStarProgressBar = v.FindViewById<ProgressBar>(Resource.Id.progressBarFiveStar);
            FourStarProgressBar = v.FindViewById<ProgressBar>(Resource.Id.progressBarFourStar);
            ThreeStarProgressBar = v.FindViewById<ProgressBar>(Resource.Id.progressBarThreeStar);
            TwoStarProgressBar = v.FindViewById<ProgressBar>(Resource.Id.progressBarTwoStar);
            OneStarProgressBar = v.FindViewById<ProgressBar>(Resource.Id.progressBarOneStar);
            NumberOfFiveStarRatingsTextView = v.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewFiveStarRatingsNumber);
            NumberOfFourStarRatingsTextView = v.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewFourStarRatingsNumber);
            NumberOfThreeStarRatingsTextView = v.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewThreeStarRatingsNumber);
            NumberOfTwoStarRatingsTextView = v.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewTwoStarRatingsNumber);
            NumberOfOneStarRatingsTextView = v.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewOneStarRatingsNumber);
            // Translation runs once per holder, after the title view is found, because it needs
            // that view.
            NorviVio.Helpers.TextViewHelpers.Translate(AverageCustomerReviewsTitleTextView);
        }
    }
}
