/*
 * A ListView adapter that renders review results. Each row shows a numbered title, the date added,
 * the review text, an optional recommendation line with a tick, the reviewer's name and details,
 * and a star rating image. GetView reuses convertView when one is given and otherwise inflates a
 * new row, then sets each field, so recycled rows show no stale values. IsEnabled returns false,
 * so rows cannot be selected. The sort methods replace the list with a newly ordered copy, and the
 * update method appends in place. Both then call NotifyDataSetChanged so the list redraws.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using NorviVio.Interfaces;
using NorviVio.Platform.Controls;
using NGraphics;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using ListView = Android.Widget.ListView;

namespace NorviVio.Adapters.ProductPage
{
    public class ProductReviewAdapter : BaseAdapter<ReviewResult>
    {
        List<ReviewResult> reviewResultList;
        LayoutInflater inflator;

        /// <summary>
        /// Holds the tick view of whichever row was bound last. Each GetView call overwrites it.
        /// </summary>
        private ImageView RecommendedTickView { get; set; }

        public ProductReviewAdapter(Context context, List<ReviewResult> reviews)
        {
            reviewResultList = reviews;
            inflator = context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
        }

        public override ReviewResult this[int position] => reviewResultList[position];
        public override int Count => reviewResultList.Count;

        public override long GetItemId(int position) => position;

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            if (convertView == null)
                convertView = this.inflator.Inflate(Resource.Layout.item_review_user, parent, false);

            // Titles are numbered from the position, so position 0 with title "Great" shows "1.
            // Great", and the numbers follow the current sort order.
            convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewUserReviewTitle).Text = (position + 1) + ". " + reviewResultList[position].Review.Title;
            // ToLongDateString formats with the current culture's long date pattern.
            convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.TextViewReviewAdded).Text = "Added " + reviewResultList[position].Review.SubmissionTime.ToLongDateString();
            convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.SortedReviewOverallReview).Text = reviewResultList[position].Review.Text;

            if (reviewResultList[position].Review.IsRecommended)
            {
                convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.RecommendedTextView).Text = "Yes, I recommend this product.";
                convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.RecommendedTextView).Visibility = ViewStates.Visible;

                var svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();
                RecommendedTickView = convertView.FindViewById<ImageView>(Resource.Id.RecommendedTickView);
                RecommendedTickView.Visibility = ViewStates.Visible;
                // On every bind of a recommended row, the tick is fetched from the SVG provider at
                // 25 by 25 pixels and cast to BitmapImage to reach its Android bitmap.
                RecommendedTickView.SetImageBitmap((svgProvider.GetSvgImage("ReviewsTick", 25, 25, UnitType.Pixels) as BitmapImage).Bitmap);
            }

            else
            {
                // Both the text and the tick are set to Gone, so a recycled row that was
                // recommended stops showing them.
                convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.RecommendedTextView).Visibility = ViewStates.Gone;
                RecommendedTickView = convertView.FindViewById<ImageView>(Resource.Id.RecommendedTickView);
                RecommendedTickView.Visibility = ViewStates.Gone;
            }

            convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.SortedReviewOverallReview).Text = reviewResultList[position].Review.Text;
            convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.UserName).Text = reviewResultList[position].User.Nickname;
            convertView.FindViewById<TextViewWithCustomFont>(Resource.Id.ReviewerDetailsText).Text = $"From {reviewResultList[position].User.Location}, Age {reviewResultList[position].User.AgeRange}, {reviewResultList[position].User.Gender}";

            // The rating image comes from GetRatingImage and must be a BitmapImage for its Bitmap
            // to be read.
            convertView.FindViewById<ImageView>(Resource.Id.ImageViewRatingStars).SetImageBitmap((reviewResultList[position].Ratings.GetRatingImage() as BitmapImage).Bitmap);
            return convertView;
        }

        public override bool IsEnabled(int position)
        {
            return false;
        }
        
        public void SortBySubmissionTime()
        {
            // Sorts newest first. The copy leaves the list originally passed in with its own
            // order.
            reviewResultList = reviewResultList.OrderByDescending(o=> o.Review.SubmissionTime).ToList();
            NotifyDataSetChanged();
        }
        public void SortByRatingAscending()
        {
            reviewResultList = reviewResultList.OrderBy(o => o.Ratings.Score).ToList();
            NotifyDataSetChanged();
        }
        public void SortByRatingDescending()
        {
            reviewResultList = reviewResultList.OrderByDescending(o => o.Ratings.Score).ToList();
            NotifyDataSetChanged();
        }

        /// <summary>
        /// Appends in place to the current list. After any sort this is the sorted copy. Otherwise
        /// it is the list given to the constructor, which the caller then sees grow too.
        /// </summary>
        public void UpdateDataList(List<ReviewResult> reviews)
        {
            reviewResultList.AddRange(reviews);
            NotifyDataSetChanged();
        }
    }
}
