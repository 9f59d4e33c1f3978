/*
 * Loads a banner matched to the screen orientation with Glide, and nests the sale and clearance
 * filter panel as a child fragment. The search type given to the constructor goes to both this
 * view model and the shared filter view model, so the banner and the panel work on the same
 * search. On a configuration change the new orientation is passed to the view model and the banner
 * is loaded again.
 */
using Android.Content.Res;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using NorviVio.Fragments.SearchResults;
using TelmeZo.Enumerations;
using TelmeZo.ViewModels;

namespace NorviVio.Fragments.SaleClearance
{
    /// <summary>
    /// Sale or clearance home: the banner for the search type above the stand-alone sale and
    /// clearance search panel, which shares the filter view model given by the shell.
    /// </summary>
    public class SaleClearanceStoreFrontFragment : BaseViewModelFragment<SaleClearanceStoreFrontViewModel>
    {
        private readonly SaleClearanceFilterViewModel saleClearanceFilterViewModel;
        private ImageView storeFrontImageView;

        protected override int LayoutResource => Resource.Layout.SaleClearanceStoreFrontFragment;

        public override string Title => ViewModel.SearchType.IsSale() ? "Sale" : "Clearance";

        /// <summary>
        /// Built this way, the fragment has no filter view model, so OnCreateView adds no filter
        /// panel.
        /// </summary>
        public SaleClearanceStoreFrontFragment()
        {
        }

        public SaleClearanceStoreFrontFragment(SearchType searchType, SaleClearanceFilterViewModel saleClearanceFilterViewModel)
        {
            ViewModel.SearchType = searchType;
            this.saleClearanceFilterViewModel = saleClearanceFilterViewModel;
            this.saleClearanceFilterViewModel.SearchType = searchType;
            HidePrimaryNavigation = true;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            storeFrontImageView = view.FindViewById<ImageView>(Resource.Id.StoreFrontImageView);
            // The view model is given the current orientation before BannerImageUrl is read from
            // it; only Landscape maps to Landscape, and every other value maps to Portrait.
            ViewModel.ImageOrientation = Resources.Configuration.Orientation == Android.Content.Res.Orientation.Landscape
                ? TelmeZo.Enumerations.Orientation.Landscape
                : TelmeZo.Enumerations.Orientation.Portrait;
            Glide.With(Context).Load(ViewModel.BannerImageUrl).Into(storeFrontImageView);

            // The tag check keeps a panel that the child fragment manager restored after
            // recreation from being added a second time.
            if (ChildFragmentManager.FindFragmentByTag(nameof(SaleClearanceFilterFragment)) == null && saleClearanceFilterViewModel != null)
            {
                var transaction = ChildFragmentManager.BeginTransaction();
                transaction.Add(Resource.Id.SaleClearanceFilterFrame, new SaleClearanceFilterFragment(Context, true, saleClearanceFilterViewModel), nameof(SaleClearanceFilterFragment));
                transaction.Commit();
            }

            return view;
        }

        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            // Reads the orientation from the new configuration rather than from Resources, then
            // reloads the banner into the same image view.
            ViewModel.ImageOrientation = newConfig.Orientation == Android.Content.Res.Orientation.Landscape
                ? TelmeZo.Enumerations.Orientation.Landscape
                : TelmeZo.Enumerations.Orientation.Portrait;
            Glide.With(Context).Load(ViewModel.BannerImageUrl).Into(storeFrontImageView);
        }
    }
}
