/*
 * Product page section that shows review text. OnCreateView finds the layout and text view, and
 * OnStart registers a watch on the view model's "Content" property. Each time that property
 * changes, the Reviews string is copied into ReviewsText.
 */
using Android.OS;
using Android.Views;
using Android.Widget;

using TotalPlatformCommon.Shared.ViewModels;

using NorviVio.Activities.Start;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TelmeZo;
using NorviVio.Adapters.ProductPage;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Fragments.ProductPage
{
    public class ProductReviewsFragment : ProductPageBaseFragment
    {
        public LinearLayout ReviewsLayout { get; set; }

        public TextView ReviewsText { get; set; }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        protected override int LayoutResource => Resource.Layout.Fragment_ProductPage_Reviews;
        /// <summary>
        /// Not copied to the screen when set; ReviewsText shows it only the next time the "Content"
        /// watch fires.
        /// </summary>
        public string Reviews { get; set; }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            ReviewsLayout = view.FindViewById<LinearLayout>(Resource.Id.ProductPageReviewsLayout);
            ReviewsText = view.FindViewById<TextView>(Resource.Id.ProductPageReviewsText);
            return view;
        }

        public override void OnStart()
        {
            base.OnStart();
            // Registered on every OnStart. The callback uses ReviewsText, which OnCreateView has
            // already assigned by the time the fragment starts.
            ViewModel.WatchProperty("Content", () =>
            {
                ReviewsText.Text = Reviews;
            });
        }
    }
}
