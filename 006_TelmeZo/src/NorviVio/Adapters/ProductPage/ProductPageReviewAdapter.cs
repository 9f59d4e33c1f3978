/*
 * Binds a RecyclerView of product reviews from the view model's FeeFoReviewResponses list, where
 * each entry's ResponseType selects both the row layout and the bind method. GetItemViewType
 * passes that type's integer value to OnCreateViewHolder, which inflates a summary, review or
 * reply holder for 0, 1 or 2. OnBindViewHolder then fills the holder from the same entry. In phone
 * mode the constructor calls the view model's AddReviewHeaderItem, and Header entries are bound as
 * the rating summary. Right-to-left languages reverse the order of label and value in the texts.
 */
using System;
using System.Linq;
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using NGraphics;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Extensions;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.ViewModels;
using TelmeZo.Models;
using TelmeZo.Infrastructure;

namespace NorviVio.Adapters.ProductPage
{
    public class ProductPageReviewAdapter : RecyclerView.Adapter
    {
        /// <summary>
        /// Source of every row and of the summary statistics.
        /// </summary>
        readonly ProductReviewViewModel viewModel;
        public ProductPageReviewAdapter(ProductReviewViewModel viewModel)
        {
            this.viewModel = viewModel;

            if (DeviceDetail.Current.Client.AppMode == AppMode.Phone)
            {
                viewModel.AddReviewHeaderItem();
            }
        }

        public override int ItemCount => viewModel.FeeFoReviewResponses.Count;

        /// <summary>
        /// Fills the summary row: a fixed 80 by 80 star image for each rating row, the overall
        /// rating image, the count of loaded results, and one progress bar per star value scaled
        /// against the total review count.
        /// </summary>
        void ProcessHeader(RecyclerView.ViewHolder viewHolder)
        {
            var header = viewHolder as ReviewsSummaryHolder;

            header.FiveStarRatingImageView.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("Stars5", 80, 80) as BitmapImage).Bitmap);
            header.FourStarRatingImageView.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("Stars4", 80, 80) as BitmapImage).Bitmap);
            header.ThreeStarRatingImageView.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("Stars3", 80, 80) as BitmapImage).Bitmap);
            header.TwoStarRatingImageView.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("Stars2", 80, 80) as BitmapImage).Bitmap);
            header.OneStarRatingImageView.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("Stars1", 80, 80) as BitmapImage).Bitmap);

            header.OverallRatingImageView.SetImageBitmap((viewModel.RevResponse.ReviewItem.ReviewStatistics.AverageOverallRatingImage() as BitmapImage).Bitmap);

            // The label shows the number of loaded Results, while the bars below use
            // TotalReviewCount.
            var stats = viewModel.RevResponse.Results.Count;
            
            header.NumberOfRatingsTextView.Text = ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true
                    ? string.Format("{0} {1}", "Reviews".Translate(), stats)
                    : string.Format("{0} {1}", stats, "Reviews".Translate());

            // Every bar shares the total as its maximum, so a count of 10 out of 40 fills a
            // quarter of its bar.
            var total = viewModel.RevResponse.ReviewItem.ReviewStatistics.TotalReviewCount;
            header.FiveStarProgressBar.Max = total;
            header.FourStarProgressBar.Max = total;
            header.ThreeStarProgressBar.Max = total;
            header.TwoStarProgressBar.Max = total;
            header.OneStarProgressBar.Max = total;

            var ratingDistributions = viewModel?.RevResponse?.ReviewItem?.ReviewStatistics?.RatingDistribution;
            // Rating values outside 1 to 5 are ignored, and a star row with no distribution entry
            // keeps whatever progress and text its holder already shows.
            if (ratingDistributions != null)
            {
                foreach (var rating in ratingDistributions)
                {
                    if (rating.RatingValue == 1)
                    {
                        header.OneStarProgressBar.Progress = rating.Count;
                        header.NumberOfOneStarRatingsTextView.Text = rating.Count.ToString();
                    }
                    else if (rating.RatingValue == 2)
                    {
                        header.TwoStarProgressBar.Progress = rating.Count;
                        header.NumberOfTwoStarRatingsTextView.Text = rating.Count.ToString();
                    }
                    else if (rating.RatingValue == 3)
                    {
                        header.ThreeStarProgressBar.Progress = rating.Count;
                        header.NumberOfThreeStarRatingsTextView.Text = rating.Count.ToString();
                    }
                    else if (rating.RatingValue == 4)
                    {
                        header.FourStarProgressBar.Progress = rating.Count;
                        header.NumberOfFourStarRatingsTextView.Text = rating.Count.ToString();
                    }
                    else if (rating.RatingValue == 5)
                    {
                        header.FiveStarProgressBar.Progress = rating.Count;
                        header.NumberOfFiveStarRatingsTextView.Text = rating.Count.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Fills a customer review row from the entry's review, user and ratings.
        /// </summary>
        void ProcessReviewHolder(RecyclerView.ViewHolder viewHolder, FeefoReviewResponse res)
        {
            var reviewHolder = viewHolder as ReviewsHolder;
            ResultReview review = res?.ReviewResult?.Review;
            ResultUser user = res?.ReviewResult?.User;
            ResultRatings rating = res?.ReviewResult?.Ratings;
            // Cleared first because a recycled holder may still show an earlier reviewer's
            // location, and this text is set only when a location exists.
            reviewHolder.ReviewerDetails.Text = "";

            // Right-to-left puts the long date before the translated "Added" label; left-to-right
            // puts the label first.
            reviewHolder.ReviewDate.Text = ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true
                    ? review.SubmissionTime.ToLongDateString() + " " + "Added".Translate() + " "
                    : "Added".Translate() + " " + review.SubmissionTime.ToLongDateString();

            reviewHolder.ReviewText.Text = review.Text;
            reviewHolder.ReviewerUsername.Text = user.Nickname;

            if (!string.IsNullOrWhiteSpace(user.Location))
            {
                reviewHolder.ReviewerDetails.Text = ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true
                    ? user.Location + " " + "From".Translate()
                    : "From".Translate() + " " + user.Location;
            }

            reviewHolder.StarImage.SetImageBitmap((rating.GetRatingImage() as BitmapImage).Bitmap);

            // The star image is flipped horizontally for right-to-left, so the stars fill from the
            // right.
            if (ClientSession.Current.Country?.SelectedLanguage?.IsRightToLeft == true)
            {
                reviewHolder.StarImage.ScaleX = -1;
            }
        }

        /// <summary>
        /// Fills a client reply row. The date format is the day, the full month name and a
        /// four-digit year, with month names taken from the current culture.
        /// </summary>
        public void ProcessReviewResponseHolder(RecyclerView.ViewHolder viewHolder, FeefoReviewResponse res)
        {
            var responseHolder = viewHolder as ReviewsResponseHolder;
            ReviewsResponseHolder reviewsResponse = viewHolder as ReviewsResponseHolder;
            reviewsResponse.ResponseDate.Text = "Added".Translate() + " " + res.ReviewResponse.Date.ToString("d MMMM yyyy");
            responseHolder.ResponseFrom.Text = "Response from".Translate() + " " + res.ReviewResponse.Name;
            responseHolder.ResponseText.Text = res.ReviewResponse.Response;
        }

        public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
        {
            // ElementAtOrDefault gives null for an out-of-range position; null matches no case, so
            // the holder is left unbound.
            var res = viewModel.FeeFoReviewResponses.ElementAtOrDefault(position);
            
            switch (res?.ResponseType)
            {
                case TelmeZo.Enumerations.ReviewResponseType.Header:
                    ProcessHeader(holder);
                    break;
                case TelmeZo.Enumerations.ReviewResponseType.CustomerReview:
                    ProcessReviewHolder(holder, res);
                    break;
                case TelmeZo.Enumerations.ReviewResponseType.ClientReply:
                    ProcessReviewResponseHolder(holder, res);
                    break;
            }
        }

        /// <summary>
        /// View types come from GetItemViewType: 0 inflates the summary layout, 1 a review row and
        /// 2 a reply row.
        /// </summary>
        public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
        {
            RecyclerView.ViewHolder holder = null;
            switch (viewType)
            {
                case 0:
                    holder = new ReviewsSummaryHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ProductReviewsSummaryHolderLayout, parent, false));
                    break;
                case 1:
					holder = new ReviewsHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ProductReviewsHolderLayout, parent, false));
                    break;
                case 2:
					holder = new ReviewsResponseHolder(LayoutInflater.From(parent.Context).Inflate(Resource.Layout.ProductReviewsResponseHolderLayout, parent, false)); 
                    break;
            }

            return holder;
        }

        public override int GetItemViewType(int position)
        {
            // The enum's integer value is the view type, so the ResponseType values must line up
            // with the cases in OnCreateViewHolder.
            return (int)viewModel.FeeFoReviewResponses.ElementAt(position).ResponseType;
        }
    }
}
