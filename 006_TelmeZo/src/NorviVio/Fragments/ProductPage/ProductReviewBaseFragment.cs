/*
 * Base for the product review screens. It holds a ProductReviewViewModel through
 * BaseViewModelFragment and exposes properties for the rating summary views: sort spinner, review
 * list, per-star progress bars, star images and counts. Subclasses supply the layout and implement
 * BuildUIComponents. The base hides primary navigation and asks to be reattached on rotation.
 */
using Android.OS;
using Android.Views;
using Android.Widget;

using TotalPlatformCommon.Shared.ViewModels;

using NorviVio.Activities.Start;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TelmeZo.ViewModels;
using TelmeZo;
using TelmeZo.Infrastructure;
using NorviVio.Adapters.ProductPage;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Fragments.ProductPage
{
    public abstract class ProductReviewBaseFragment : BaseViewModelFragment<ProductReviewViewModel>
    {
        public ProductReviewAdapter ReviewAdapter;
        protected View v;
        /// <summary>
        /// Each subclass fills in its own view setup here.
        /// </summary>
        public abstract void BuildUIComponents();

        /// <summary>
        /// A get-only auto property with no initializer returns 0, so every concrete subclass needs
        /// its own override to supply a real layout.
        /// </summary>
        protected override int LayoutResource { get; }

        // ui elements
        public TextView AverageCustomerReviewsTitleTextView { get; set; }
        public Spinner SortBySpinner { get; set; }
        public ListView ReviewListView { get; set; }
        public ProgressBar FiveStarProgressBar { get; set; }
        public ProgressBar FourStarProgressBar { get; set; }
        public ProgressBar ThreeStarProgressBar { get; set; }
        public ProgressBar TwoStarProgressBar { get; set; }
        public ProgressBar OneStarProgressBar { get; set; }
        public TextView ReviewItemNameTextView { get; set; }
        public TextView NumberOfRatingsTextView { get; set; }
        public ImageView OverallRatingImageView { get; set; }
        public ImageView FiveStarRatingImageView { get; set; }
        public ImageView FourStarRatingImageView { get; set; }
        public ImageView ThreeStarRatingImageView { get; set; }
        public ImageView TwoStarRatingImageView { get; set; }
        public ImageView OneStarRatingImageView { get; set; }
        public TextView NumberOfFiveStarRatingsTextView { get; set; }
        public TextView NumberOfFourStarRatingsTextView { get; set; }
        public TextView NumberOfThreeStarRatingsTextView { get; set; }
        public TextView NumberOfTwoStarRatingsTextView { get; set; }
        public TextView NumberOfOneStarRatingsTextView { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            // Set after base.OnCreate, so any base logic that runs during OnCreate sees the
            // earlier value.
            HidePrimaryNavigation = true;
        }

        public override bool ShouldReattachOnRotate
        {
            get
            {
                // Unlike the notify-me fragment, review screens are reattached after rotation.
                return true;
            }
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnStart()
        {
            base.OnStart();
        }
        public override void OnResume()
        {
            base.OnResume();
        }
    }
}
