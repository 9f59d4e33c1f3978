/*
 * Shows the A–Z brands screen: a horizontal banner strip and an expandable list of brand
 * categories, both filled from the view model's AZBrandsContent. OnCreateView finds and configures
 * the views. OnResume either loads them right away or shows a spinner and watches AZBrandsContent
 * so that LoadViews runs once the content arrives. OnPause removes that watch and the toolbar
 * title. LoadViews builds both adapters and attaches them inside RunOnUiThread, so it can run from
 * the property watch as well as from OnResume. A configuration change makes the category adapter
 * work out its column count again.
 */
using Android.Graphics.Drawables;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using NorviVio.Activities.Start;
using NorviVio.Adapters.AZBrands;
using NorviVio.Helpers;
using NorviVio.Platform.Enumerations;
using TelmeZo.Models;
using TelmeZo.Models.AZBrands;
using TelmeZo.ViewModels.AZBrands;
using TotalPlatformCommon.Shared.Providers.Interfaces;

namespace NorviVio.Fragments.AZBrands
{
    public class AZBrandsFragment : BaseViewModelFragment<AZBrandsViewModel>
    {
        protected AndroidX.RecyclerView.Widget.RecyclerView brandsBannerRecyclerView;
        /// <summary>
        /// Despite its name, this is an ExpandableListView; LoadViews attaches brandsCatAdapter to
        /// it.
        /// </summary>
        protected ExpandableListView brandsCollectionRecyclerView;
        /// <summary>
        /// This is null when the fragment is hosted by another activity type, so every toolbar call
        /// on it uses the null-conditional operator.
        /// </summary>
        protected StartPhoneActivity parentActivity;
        protected ConstraintLayout routeContainer;
        /// <summary>
        /// This is kept in a field so OnConfigurationChanged can reach it; it stays null until
        /// LoadViews first runs, which makes configuration changes before then do nothing.
        /// </summary>
        protected BrandsCategoriesAdapter brandsCatAdapter;
        private readonly IStringProvider stringProvider;

        protected override int LayoutResource => Resource.Layout.azbrands;
        public override string Title => stringProvider.GetAZBrandsTitle();

        public AZBrandsFragment(IStringProvider stringProvider)
        {
            this.stringProvider = stringProvider;
        }

        public override void OnCreate(Android.OS.Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            HidePrimaryNavigation = true;
            parentActivity = Activity as StartPhoneActivity;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Android.OS.Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            routeContainer = view.FindViewById<ConstraintLayout>(Resource.Id.routeContainer);
            brandsBannerRecyclerView = view.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.BrandsBannerRecyclerView);
            brandsCollectionRecyclerView = view.FindViewById<ExpandableListView>(Resource.Id.BrandCategoriesRecyclerView);

            // Passing null removes the default expand and collapse arrow from group rows, and
            // header dividers are turned off as well.
            brandsCollectionRecyclerView.SetGroupIndicator(null);
            brandsCollectionRecyclerView.SetHeaderDividersEnabled(false);
            return view;
        }

        public override void OnResume()
        {
            // If the content has not arrived yet, a spinner is centred in routeContainer and
            // LoadViews is registered against AZBrandsContent changes; LoadViews removes the
            // spinner.
            if (ViewModel.AZBrandsContent == null)
            {
                routeContainer.AddWelvalinLoadingSpinnerInCentre(WelvalinLoadingSpinnerType.Default, false);
                ViewModel.WatchProperty(nameof(ViewModel.AZBrandsContent), LoadViews);
            }
            else
            {
                LoadViews();
            }

            // The title is added here and removed in OnPause, so each resume and pause pair one
            // add with one remove.
            parentActivity?.AddToolbarTitleText(Title);
            base.OnResume();
        }

        public override void OnPause()
        {
            // The watch is removed so that LoadViews does not run while the fragment is paused;
            // OnResume registers it again if the content is still missing.
            ViewModel.UnwatchProperty(nameof(ViewModel.AZBrandsContent), LoadViews);
            parentActivity?.RemoveToolbarTitleText();
            base.OnPause();
        }

        protected void LoadViews()
        {
            routeContainer.RemoveWelvalinLoadingSpinner();
            var adapter = new BrandsBannerAdapter
            {
                CategoryBanner = ViewModel.AZBrandsContent.BrandCategory.Find(bc => bc.IsActive == true)?.CategoryBanner,
                ItemSelectedCallback = ViewModel.BrandBannerSelected
            };

            brandsCatAdapter = new BrandsCategoriesAdapter(this.Context, ViewModel.AZBrandsContent.ActiveAlphabet, ViewModel.AZBrandsContent.BrandDirectory, false, ViewModel.CategorySelected);

            // Attaching adapters and layout managers changes views, so it is posted to the UI
            // thread instead of running on whatever thread invoked LoadViews.
            Activity.RunOnUiThread(() =>
            {
                if (adapter != null)
                {
                    brandsBannerRecyclerView.SetAdapter(adapter);
                }

                // Each call creates a fresh horizontal layout manager, so the banners scroll
                // sideways.
                var layoutManager = new LinearLayoutManager(Context)
                {
                    Orientation = LinearLayoutManager.Horizontal
                };

                brandsBannerRecyclerView.SetLayoutManager(layoutManager);
                adapter.NotifyDataSetChanged();

                if (brandsCatAdapter != null)
                {
                    brandsCollectionRecyclerView.SetAdapter(brandsCatAdapter);
                    // Invalidating, not just notifying a change, makes the expandable list rebuild
                    // its group and child rows from the new adapter.
                    brandsCatAdapter?.NotifyDataSetInvalidated();
                }
            });
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            // After a rotation or resize, the category adapter recalculates its columns and is
            // then told to redraw with the new count.
            brandsCatAdapter?.UpdateNumberOfColumns();
            brandsCatAdapter?.NotifyDataSetChanged();
        }
    }
}
