/*
 * Phone screen for product reviews. OnCreate makes a ProductPageReviewAdapter from the view model,
 * and OnCreateView shows it in a RecyclerView with a vertical LinearLayoutManager. If the review
 * response or its rating distribution is missing, the fragment goes back instead of showing an
 * empty list. It also turns on toolbar scrolling when hosted by StartPhoneActivity.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;

using TotalPlatformCommon.Shared.ViewModels;

using NorviVio.Activities.Start;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TelmeZo;
using AndroidX.RecyclerView.Widget;
using AndroidX.RecyclerView.Widget.Helper;
using Android.Graphics;
using NorviVio.Adapters;
using NorviVio.Adapters.ProductPage;
using NorviVio.Platform.Controls;

namespace NorviVio.Fragments.ProductPage
{
    public class ProductReviewPhoneFragment : ProductReviewBaseFragment
    {
        protected AlertDialog.Builder SortingDialogBuilder;
        protected AlertDialog SortingDialog;
        public TextView SelectOptionButton;
        public TextView AverageProductTitle;
        /// <summary>
        /// Index into sortByListString; 0 selects "Most Recent".
        /// </summary>
        public int SortingOption = 0;
        public string selectedOption;
        public string[] sortByListString = new string[] { "Most Recent", "Lowest Score", "Highest Score" };

        public ImageView CloseButton;
        public WelvalinLoadingSpinnerViewGrey ProductReviewPhoneLoadingSpinnerView { get; set; }

        public string ProductDescription;
        private ProductPageReviewAdapter ReviewsList;
        public ProductReviewPhoneFragment()
        {
            // Set in the constructor so the animations are in place before the fragment is added.
            AnimationResource = Resource.Animation.right_to_left;
            ExitAnimationResource = Resource.Animation.abc_fade_out;
        }
        public override string Title => "Product Reviews";

        protected override int LayoutResource => Resource.Layout.Fragment_ProductPage_Reviews_Phone;

        public View Header { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // The adapter is built in OnCreate, so it uses whatever ViewModel holds at that point.
            ReviewsList = new ProductPageReviewAdapter(ViewModel);
        }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            // Stores the inflated root in the base field v, which BuildRecycler searches for the
            // RecyclerView.
            v = base.OnCreateView(inflater, container, savedInstanceState);
            BuildRecycler();
            if (Activity is StartPhoneActivity spa)
            {
                spa.ToggleToolbarScrolling(true);
            }

            return v;
        }

        public override void OnResume()
        {
            base.OnResume();
        }
        
        public override void OnPause()
        {
            base.OnPause();
        }

        public override void OnStop()
        {
            base.OnStop();
        }

        /// <summary>
        /// The SortingMethod argument is not read; the adapter decides the order.
        /// </summary>
        public void BuildRecycler(string SortingMethod = "Normal")
        {
            if (ViewModel?.RevResponse != null)
            {
                var rv = v.FindViewById< RecyclerView>(Resource.Id.productPageReviewRecyclerView);
                var lm = new LinearLayoutManager(Context);
                rv.SetLayoutManager(lm);
                // Both a review response and a rating distribution are required. If either is
                // missing, the fragment leaves through OnBackPressed rather than showing the list.
                if (ViewModel?.RevResponse?.ReviewItem?.ReviewStatistics?.RatingDistribution != null)
                {
                    rv.SetAdapter(ReviewsList);
                }
                else
                {
                    Activity.OnBackPressed();
                }
            }
            else
            {
                Activity.OnBackPressed();
            }
        }

        public override void BuildUIComponents()
        {

        }

    }
}
