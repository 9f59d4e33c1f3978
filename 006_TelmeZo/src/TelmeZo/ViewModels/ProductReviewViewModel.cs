/*
 * Holds one product's reviews and flattens them into a single list a page can show. The reviews
 * arrive either through navigation data built by GetNavData and read back in Init, or from the
 * catalogue service in GetReview, which uses ProductId, SortBy and PageNumber. Every assignment to
 * RevResponse rebuilds FeeFoReviewResponses. As a result, a header added by AddReviewHeaderItem is
 * lost on the next rebuild and has to be inserted again after it.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TelmeZo.Enumerations;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using TinyIoC;

namespace TelmeZo.ViewModels
{
    public class ProductReviewViewModel : BaseViewModel, TotalPlatformCommon.Shared.ViewModels.Interfaces.IProductReviewViewModel
    {
        /// <summary>
        /// Backing field for RevResponse. Writing it directly would skip the rebuild and leave
        /// FeeFoReviewResponses out of step.
        /// </summary>
        ReviewResponse revResponse;
        /// <summary>
        /// The same list instance is cleared and refilled on each rebuild. Each customer review is
        /// followed by its client replies.
        /// </summary>
        public List<FeefoReviewResponse> FeeFoReviewResponses;

        public ReviewResponse RevResponse
        {
            get { return revResponse; }
            // Any assignment rebuilds the list, including a repeat of the same value. A null value
            // leaves the list empty.
            set
            {
                revResponse = value;
                BuildFeefoResponses();
            }
        }

        /// <summary>
        /// Kept after GetReview so callers can inspect the last fetch, including whether it faulted
        /// or was cancelled.
        /// </summary>
        public Task<ReviewResponse> ReviewResponseTask { get; set; }


        public string ProductId { get; set; }
        public string SortBy { get; set; }
        public int PageNumber { get; set; }


        public const string ProductIdNavKey = "ProductId";
        public const string ProductDescNavKey = "ProductDescription";
        public const string ReviewResponseNavKey = "ReviewResponse";

        /// <summary>
        /// The navigation data of the reviews page: the product, its description (the page
        /// title) and the reviews already loaded.
        /// </summary>
        public static IDictionary<string, string> GetNavData(ReviewResponse reviewResponse, string productId, string productDescription)
        {
            // A null description is stored as an empty string rather than null.
            return PrepareNavData(new Dictionary<string, object>
            {
                [ProductIdNavKey] = productId,
                [ProductDescNavKey] = productDescription ?? string.Empty,
                [ReviewResponseNavKey] = reviewResponse
            });
        }

        public override void Init(IDictionary<string, string> navData)
        {
            base.Init(navData);

            ProductId = GetNavValue<string>(navData, ProductIdNavKey, false);
            // Assigning through the property builds the display list at once, so reviews passed in
            // by navigation can be shown without a fetch.
            RevResponse = GetNavValue<ReviewResponse>(navData, ReviewResponseNavKey, false);
        }

        public ProductReviewViewModel()
        {
            ScreenName = "Reviews";
            PixelScreenName = "reviews";
            FeeFoReviewResponses = new List<FeefoReviewResponse>();
        }

        public async Task GetReview()
        {
            // Without a product id nothing is fetched, and the current reviews stay as they are.
            if (ProductId != null)
            {

                var catService = TinyIoCContainer.Current.Resolve<ICatalogueService>();

                ReviewResponseTask = catService.GetReview(ProductId, SortBy, PageNumber);

                // RunSafe is awaited before the task's state is checked. Result is read only on
                // success, because reading it on a faulted task would throw. After a failure the
                // previous reviews and list are kept.
                await TaskRunner.RunSafe(ReviewResponseTask);

                if (ReviewResponseTask.IsCompleted && !ReviewResponseTask.IsFaulted && !ReviewResponseTask.IsCanceled)
                {
                    RevResponse = ReviewResponseTask.Result;
                }
            }
        }

        void BuildFeefoResponses()
        {
            // The list is cleared in place rather than replaced, so anything holding
            // FeeFoReviewResponses keeps seeing the current entries.
            FeeFoReviewResponses.Clear();
            if (RevResponse?.Results != null)
            {
                foreach (var clientResponse in RevResponse.Results)
                {
                    var cr = new FeefoReviewResponse();
                    cr.ReviewResult = clientResponse;
                    cr.ResponseType = ReviewResponseType.CustomerReview;
                    FeeFoReviewResponses.Add(cr);
                    // For example, two reviews where the first has two replies give: review,
                    // reply, reply, review. A null or empty reply array adds nothing.
                    if (clientResponse.ClientResponses != null &&
                        clientResponse.ClientResponses.Length > 0)
                    {
                        foreach (var item in clientResponse.ClientResponses)
                        {
                            var rev = new FeefoReviewResponse();
                            rev.ResponseType = ReviewResponseType.ClientReply;
                            rev.ReviewResponse = item;
                            FeeFoReviewResponses.Add(rev);
                        }
                    }
                }
            }
        }

        public void AddReviewHeaderItem()
        {
            // The header is not part of the rebuild, so it must be inserted again after every
            // RevResponse change. Calling this twice adds two headers.
            var headerItem = new FeefoReviewResponse() { ResponseType = ReviewResponseType.Header };
            FeeFoReviewResponses.Insert(0, headerItem);
        }
    }
}
