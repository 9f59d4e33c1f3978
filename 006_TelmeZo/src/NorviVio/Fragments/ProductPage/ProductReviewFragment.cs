/*
 * Product page fragment for reviews whose lifecycle overrides only pass through to
 * ProductPageBaseFragment.
 */
using Android.OS;
using Android.Views;
using Android.Widget;

using TotalPlatformCommon.Shared.ViewModels;

using NorviVio.Activities.Start;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TelmeZo;
using TelmeZo.Infrastructure;
using NorviVio.Adapters.ProductPage;
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Fragments.ProductPage
{
    public class ProductReviewFragment : ProductPageBaseFragment
    {
        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }
    }
}
