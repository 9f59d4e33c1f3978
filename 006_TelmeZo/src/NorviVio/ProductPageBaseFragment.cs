/*
 * Base product detail page fragment that builds child ProductPageDetailsFragment instances from
 * its ProductPageViewModel. LoadProductOptions works out a spread sequence, then adds one details
 * fragment per set item, or a single one, in one child transaction. The details fragments report
 * colour and sub-style picks back through callbacks into UpdateActiveColour, which refreshes
 * images, favourites, analytics and the banner. Intelligent recommendations are shown in a
 * horizontal RecyclerView, which is rebuilt whenever the view model's IntelRecsItems property
 * changes. productPageDetailsFragment always points at the most recently created or
 * interacted-with details fragment, and the colour and banner updates act on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Android.Views;
using Android.Widget;
using Xamarin.Essentials;
using Bumptech.Glide;
using NorviVio.Adapters.IntelligentRecommendation;
using NorviVio.Adapters.ProductPage;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Helpers;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.ViewModels;
using NorviVio.Fragments;
using NorviVio.Fragments.CountdownTimer;
using NorviVio.Fragments.Monetate;
using NorviVio.Fragments.ProductPage;
using NorviVio.Helpers;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using Newtonsoft.Json;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TelmeZo.Enumerations;
using TelmeZo;
using View = Android.Views.View;
using Exception = System.Exception;
using Style = TotalPlatformCommon.Shared.Models.Style;

namespace NorviVio
{
    public class ProductPageBaseFragment : BaseViewModelFragment<ProductPageViewModel>
    {
        /// <summary>
        /// Resolved from the IoC container in OnCreate and used for Firebase colour-selection
        /// events.
        /// </summary>
        private IAnalyticsService _analytics;
        protected LinearLayout PhoneLayout { get; set; }

        protected ConstraintLayout RootConstraintLayout;
        protected AndroidX.Core.Widget.NestedScrollView ProductPageScrollView;

        protected ProductPageImagePagerAdapter ImagePagerAdapter;

        protected LinearLayout ProductPageDetails;
        protected LinearLayout StyleWithContainer;
        protected RelativeLayout SpreadImageLayout;
        protected ProductPageDetailsFragment productPageDetailsFragment;
        protected RecyclerView StyleWithRecycler;
        protected List<Style> styles;

        /// <summary>
        /// These fields are exposed to subclasses. LoadProductOptions reads ConfigurationChanged to
        /// skip rebuilding children, and sets InitFailed when there is no content to show.
        /// </summary>
        protected int InitialSelectionIdx;
        protected bool ConfigurationChanged;
        protected FrameLayout BannerContainer;
        public MonetateBannerFragment BannerView { get; set; }
        protected bool InitFailed;
        protected CountdownTimerFragment countdownTimerFragment;

        protected LinearLayout IntellRecHeader;
        protected RecyclerView IntellRecRecycler;
        protected TextView IntellRecTextView;
        protected List<IRecommendedItem> RecommendedItemList;

        protected override int LayoutResource { get; }

        protected GridLayout TabletLayout { get; set; }

        public FragmentTransaction transaction;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
            // Set so the primary navigation is hidden while the product page is showing.
            HidePrimaryNavigation = true;
        }

        public override bool ShouldReattachOnRotate => true;
        protected override bool ShouldRetainInstance => false;

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }
        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnPause()
        {
            base.OnPause();
        }

        /// <summary>
        /// Does nothing when ConfigurationChanged is set, so a rotation keeps the existing
        /// children. It fails early with an error page when there is neither a shot nor clearance
        /// info. Otherwise it tracks the view, refreshes title and images, and commits one
        /// transaction containing the details fragment(s).
        /// </summary>
        protected virtual void LoadProductOptions()
        {
            if (!ConfigurationChanged)
            {
                var spreadSequence = string.Empty;
                // Walks the first department, collection, story and spread of the content. Any
                // missing level leaves spread null instead of throwing.
                var spread = ViewModel?.Content?.Departments?.FirstOrDefault()?.Collections?.FirstOrDefault()?.Stories?.FirstOrDefault()?.Spreads?.FirstOrDefault();
                var shot = spread?.Shots?.FirstOrDefault();

                if (shot == null && ViewModel.ClearanceItemInfoItem == null)
                {
                    InitFailed = true;
                    RootConstraintLayout.ShowErrorPage(GetType().Name, "PDP Detail fragment view model failed to initialise", ViewModel.LeadProduct);
                    return;
                }

                // With a shot sequence, the spread sequence is Book, Page, "s" and Sequence
                // joined, e.g. Book "A", Page "12", Sequence "3" gives "A12s3". Without one, it
                // falls back to the part of SpreadUrl before the first '#', e.g. "X#Y" gives "X".
                if (string.IsNullOrEmpty(shot?.Sequence))
                {
                    if (!string.IsNullOrEmpty(ViewModel.SpreadUrl))
                        spreadSequence = ViewModel.SpreadUrl.Split('#').FirstOrDefault();
                }
                else
                    spreadSequence = $"{spread?.Book}{spread?.Page}s{shot?.Sequence}";

                ViewModel.TrackProductViewed();
                ViewModel.UpdateTitleAndImages();

                var txn = ChildFragmentManager.BeginTransaction();

                if (ViewModel.SetItems != null)
                {
                    // The multi-fragment path is used only for a non-empty set that is not a
                    // style-with page. A null or empty set, or style-with, gets a single fragment.
                    if ((ViewModel.SetItems?.Count ?? 0) > 0 && !ViewModel.IsStyleWith)
                    {
                        // Get rid of anything that might have been added previously so that we can add a new blob.
                        if (productPageDetailsFragment != null)
                        {
                            // Clears the earlier details fragment and the container's views so the
                            // new set of fragments is not stacked on top of old ones.
                            Activity.RunOnUiThread(() =>
                            {
                                txn.Remove(productPageDetailsFragment);
                                ProductPageDetails.RemoveAllViews();
                            });
                        }
                        // Drops entries without an item number and moves the lead product first,
                        // e.g. ["B","A"] with lead "A" becomes ["A","B"]. OrderBy is stable, so
                        // the others keep their order. The query is lazy, so Count and each
                        // ElementAt re-run it.
                        var orderedSetItems = ViewModel.SetItems
                            .Where(x => !string.IsNullOrWhiteSpace(x.ItemNumber))
                            .OrderBy(x => x.ItemNumber == ViewModel.LeadProduct ? 0 : 1);
                        var count = orderedSetItems.Count();

                        for (var i = 0; i < count; i++)
                        {
                            // Only the first fragment, which is the lead product when present, is
                            // created with true.
                            var setFragment = new ProductPageDetailsFragment(i == 0);
                            // Each callback first makes its own fragment the current one, so later
                            // colour and banner updates act on the fragment the user touched.
                            setFragment.SubStyleSelectedCallback = (subStyle, colour) => { productPageDetailsFragment = setFragment; UpdateActiveSubStyle(subStyle, colour); };
                            setFragment.ColourSelectedCallback = colour => { productPageDetailsFragment = setFragment; UpdateActiveColour(colour); };
                            productPageDetailsFragment = setFragment;

                            // Each set fragment gets its own item number, both with dashes added
                            // and raw, while sharing the page-level favourites, spread and colour
                            // state.
                            productPageDetailsFragment.ViewModel.InitViewModel(ViewModel.FavFunction, spreadSequence, ViewModel.LeadProduct,
                                ViewModel.SpreadImageUrl, shot,
                                orderedSetItems.ElementAt(i).ItemNumber.AddDashesInItemCode(),
                                ViewModel.FavouritingActive, ViewModel.FavouriteDetails, ViewModel.IsStyleWith, ViewModel.ClearanceItemInfoItem,
                                orderedSetItems.ElementAt(i).ItemNumber, ViewModel.SelectedColor);

                            productPageDetailsFragment.ViewModel.SetItems = ViewModel.SetItems;
                            productPageDetailsFragment.ViewModel.SpreadUrl = ViewModel.SpreadUrl;
                            productPageDetailsFragment.ViewModel.Department = ViewModel?.Content?.Departments?.FirstOrDefault();
                            if (!productPageDetailsFragment.ViewModel.InitFailed)
                            {
                                txn.Add(Resource.Id.ProductPageDetails, productPageDetailsFragment, "ProductDetails");
                            }
                            else
                            {
                                RootConstraintLayout.ShowErrorPage(GetType().Name, "PDP Detail fragment view model failed to initialise", ViewModel.LeadProduct);
                                // On a failed child initialisation, the error page is shown and
                                // the fragments already queued are still committed before
                                // returning.
                                txn.Commit();
                                return;
                            }
                        }
                    }
                    else
                    {
                        // Single-fragment path for style-with pages or empty sets. The callbacks
                        // go straight to this fragment's handlers, and the search target is passed
                        // instead of a set item number.
                        productPageDetailsFragment = new ProductPageDetailsFragment()
                        {
                            SubStyleSelectedCallback = UpdateActiveSubStyle,
                            ColourSelectedCallback = UpdateActiveColour
                        };
                        productPageDetailsFragment.ViewModel.InitViewModel(ViewModel.FavFunction, spreadSequence, ViewModel.LeadProduct,
                            ViewModel.SpreadImageUrl, shot, ViewModel.LeadProductWithDash, ViewModel.FavouritingActive, ViewModel.FavouriteDetails, ViewModel.IsStyleWith, ViewModel.ClearanceItemInfoItem,
                            ViewModel.SearchTarget, ViewModel.SelectedColor);
                        productPageDetailsFragment.ViewModel.SpreadUrl = ViewModel.SpreadUrl;
                        productPageDetailsFragment.ViewModel.Department = ViewModel?.Content?.Departments?.FirstOrDefault();
                        productPageDetailsFragment.ViewModel.SetItems = ViewModel.SetItems;

                        // Replace swaps out whatever is currently in the ProductPageDetails
                        // container, tagged "ProductDetails".
                        if (productPageDetailsFragment.ViewModel.InitFailed)
                            RootConstraintLayout.ShowErrorPage(GetType().Name, "PDP Detail fragment view model failed to initialise", ViewModel.LeadProduct);
                        else
                            if (productPageDetailsFragment != null)
                                txn.Replace(Resource.Id.ProductPageDetails, productPageDetailsFragment, "ProductDetails");
                            else
                                txn.Add(Resource.Id.ProductPageDetails, productPageDetailsFragment, "ProductDetails");

                        // Runs even after a failed initialisation, using the view model's active
                        // custom colour.
                        productPageDetailsFragment.CheckIfFavouriteWithNoOption(productPageDetailsFragment.ViewModel.ActiveCustomColor);
                    }
                }
                else
                {
                    productPageDetailsFragment = new ProductPageDetailsFragment()
                    {
                        SubStyleSelectedCallback = UpdateActiveSubStyle,
                        ColourSelectedCallback = UpdateActiveColour
                    };
                    productPageDetailsFragment.ViewModel.InitViewModel(ViewModel.FavFunction, spreadSequence, ViewModel.LeadProduct,
                        ViewModel.SpreadImageUrl, shot, ViewModel.LeadProductWithDash, ViewModel.FavouritingActive, ViewModel.FavouriteDetails, ViewModel.IsStyleWith, ViewModel.ClearanceItemInfoItem,
                        ViewModel.SearchTarget, ViewModel.SelectedColor);
                    productPageDetailsFragment.ViewModel.SpreadUrl = ViewModel.SpreadUrl;
                    productPageDetailsFragment.ViewModel.Department = ViewModel?.Content?.Departments?.FirstOrDefault();
                    productPageDetailsFragment.ViewModel.SetItems = ViewModel.SetItems;

                    if (productPageDetailsFragment.ViewModel.InitFailed)
                        RootConstraintLayout.ShowErrorPage(GetType().Name, "PDP Detail fragment view model failed to initialise", ViewModel.LeadProduct);
                    else
                        if (productPageDetailsFragment != null)
                        txn.Replace(Resource.Id.ProductPageDetails, productPageDetailsFragment, "ProductDetails");
                    else
                        txn.Add(Resource.Id.ProductPageDetails, productPageDetailsFragment, "ProductDetails");

                    productPageDetailsFragment.CheckIfFavouriteWithNoOption(productPageDetailsFragment.ViewModel.ActiveCustomColor);
                }

                // One commit covers every Add, Replace or Remove queued above.
                txn.Commit();
            }
        }

        /// <summary>
        /// Updates the sub-style first, then runs the full colour update for the colour that came
        /// with it.
        /// </summary>
        public virtual void UpdateActiveSubStyle(SubStyle subStyle, CustomColor colour)
        {
            ViewModel.UpdateActiveSubStyle(subStyle);
            UpdateActiveColour(colour);
        }

        public virtual void UpdateActiveColour(CustomColor colour)
        {
            ViewModel.UpdateActiveColour(colour);
            // ItemNumber is set before UpdateTitleAndImages and the image fetch so both use the
            // newly chosen colour's raw item number.
            ViewModel.ItemNumber = colour.RawItemNumber;
            ViewModel.UpdateTitleAndImages();
            ViewModel.FetchImagesForItemCode(colour.RawItemNumber);
            productPageDetailsFragment.CheckIfFavouriteWithNoOption(colour);
            // Logs "Default Colour" when the colour name is null.
            _analytics.SendEventToFirebase("pdp", "pdp_colour_select", colour?.Colour ?? "Default Colour");
            UpdateMonetateBanner();
        }

        /// <summary>
        /// Takes the item number from the current details fragment's personalised item, adds
        /// dashes, and starts the banner load without awaiting it.
        /// </summary>
        protected void UpdateMonetateBanner()
        {
            ProductPageDetailsViewModel productPageDetailsViewModel = productPageDetailsFragment.ViewModel;
            var itemNumberAsDashed = productPageDetailsViewModel.PersonalisedItem.ItemNumber;
            ViewModel.LoadMonetateBanner(itemNumberAsDashed.AddDashesInItemCode()).ConfigureAwait(false);
        }

        /// <summary>
        /// Builds the URL for image index e of the given type and loads it with Glide, bound to the
        /// current activity's lifecycle.
        /// </summary>
        protected void LoadImage(int e, ImageView imageView, ValidImageType imageType)
        {
            var imageSource = ViewModel.CreateImageURL(imageType, e);
            Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity).Load(imageSource).Into(imageView);
        }

        /// <summary>
        /// Registers a watcher that rebuilds the list when IntelRecsItems changes, or hides the
        /// section when it is empty. It then builds and shows the section immediately with whatever
        /// list is held now. Any exception from the setup hides the section on the UI thread.
        /// </summary>
        public virtual void LoadIntellRecommmendation()
        {
            try
            {
                ViewModel.WatchProperty("IntelRecsItems", () =>
                {
                    RecommendedItemList = ViewModel?.IntelRecsItems;

                    if (RecommendedItemList.Count > 0)
                    {
                        SetupIntellRecsRecyclerView();
                    }
                    else
                    {
                        Activity?.RunOnUiThread(HideIntellRecommendation);
                    }
                });
                SetupIntellRecsRecyclerView();
                ShowIntellRecommendation();
            }
            catch (Exception)
            {
                Activity?.RunOnUiThread(HideIntellRecommendation);
            }
        }

        public virtual void HideIntellRecommendation()
        {
            IntellRecRecycler.Visibility = ViewStates.Gone;
            IntellRecHeader.Visibility = ViewStates.Gone;
        }

        public virtual void ShowIntellRecommendation()
        {
            IntellRecRecycler.Visibility = ViewStates.Visible;
            IntellRecHeader.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// A null list becomes an empty one so the adapter always gets a collection. The adapter is
        /// built on the calling thread, but it is attached with a horizontal layout manager on the
        /// UI thread.
        /// </summary>
        private void SetupIntellRecsRecyclerView()
        {
            var intellRecAdapter = new IntelligentRecommendationAdapter(RecommendedItemList ?? new List<IRecommendedItem>(), SourceContextType.PDP_Inspire, null);
            Activity?.RunOnUiThread(() =>
            {
                IntellRecRecycler.SetAdapter(intellRecAdapter);
                IntellRecRecycler.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Horizontal, false));
            });
        }

        /// <summary>
        /// Empty by default. Subclasses that own a scroll view override it.
        /// </summary>
        public virtual void ScrollToTop()
        {
        }
    }


}
