/*
 * Phone screen for search results. It has a sort and filter toolbar, a keyword box shown only for
 * clearance searches, and a TabbedFilterFragment pushed onto the back stack when the filter
 * control is tapped. The root view is cached, so toolbar wiring runs only on the first build,
 * while the keyword box is re-bound on every OnCreateView. Click and focus handlers live from
 * OnResume to OnPause, and the shopping-list subscription lives from OnStart to OnStop. OnResume
 * also sends pixel analytics for brand and category searches, and a keyword search clears the
 * results and reruns the search with the keyword substituted into InitialApiUrl.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.CoordinatorLayout.Widget;
using AndroidX.Fragment.App;
using NorviVio.Activities.Start;
using NorviVio.Adapters.SearchResults;
using NorviVio.Helpers;
using TelmeZo;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Helpers;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.Models.PixelSearch;
using TelmeZo.ViewModels;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages.Favourites;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using BitmapImage = NGraphics.BitmapImage;
#pragma warning disable CS0618

namespace NorviVio.Fragments.SearchResults
{
    public class SearchResultsPhoneFragment : SearchResultsBaseFragment
    {
        protected View SearchResultsView;
        /// <summary>
        /// Created in OnCreate and reused each time the filters are opened.
        /// </summary>
        private TabbedFilterFragment searchResultsFilterFragment;
        /// <summary>
        /// Non-null only between OnStart and OnStop, and only when the Favourites feature is
        /// enabled.
        /// </summary>
        private TinyMessageSubscriptionToken updateShoppingListMessageToken;
        public override string FragmentNameIdentifier => "SearchResultsPhoneFragment";
        /// <summary>
        /// Makes the FiltersView metric go out once per fragment instance, however often the
        /// filters are opened.
        /// </summary>
        private bool FiltersViewOpened;
        private RelativeLayout searchKeywordView;
        private ImageView searchKeywordSearchIcon;
        private ImageView searchKeywordClearTextIcon;
        public EditText searchKeywordEditText;

        protected override int LayoutResource => Resource.Layout.layout_search_results;

        protected SearchResultsPhoneFragment(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        { }

        public SearchResultsPhoneFragment()
        {
            AnimationResource = Resource.Animation.SlideVerticalNoAlpha;
        }

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            searchResultsFilterFragment = new TabbedFilterFragment();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            if (SearchResultsView == null)
            {
                SearchResultsView = base.OnCreateView(inflater, container, savedInstanceState);

                // Note - when changing the sort items, also change "else if (choice == x...)" in the SearchResultsAdapter
                toolbar = SearchResultsView.FindViewById<ConstraintLayout>(Resource.Id.searchResultsToolbar);
                sortBackground = SearchResultsView.FindViewById<ImageView>(Resource.Id.searchResultsToolbarSort);
                sortTextView = SearchResultsView.FindViewById<TextView>(Resource.Id.searchResultsToolbarSortTextView);
                sortIndicator = SearchResultsView.FindViewById<ImageView>(Resource.Id.searchResultsToolbarSortToggleImageView);
                filterBackground = SearchResultsView.FindViewById<ImageView>(Resource.Id.searchResultsToolbarFilter);
                filterTextView = SearchResultsView.FindViewById<TextView>(Resource.Id.searchResultsToolbarFilterTextView);
                filterIndicator = SearchResultsView.FindViewById<ImageView>(Resource.Id.searchResultsToolbarFilterIndicator);

                // Accessibility
                sortBackground.ContentDescription = sortTextView.Text;
                sortTextView.ImportantForAccessibility = ImportantForAccessibility.No;

                // The text is translated before it is copied, so the content description matches
                // the translated label.
                filterTextView.Translate();
                filterBackground.ContentDescription = filterTextView.Text;
                filterTextView.ImportantForAccessibility = ImportantForAccessibility.No;

                toolbar.SetBackgroundResource(Resource.Drawable.background_bordered_toolbar);

                // When isSBC is true, the whole sort and filter toolbar is hidden.
                if (isSBC)
                {
                    toolbar.Visibility = ViewStates.Gone;
                }

                AddBackToTopScrollBehaviour(container);
            }

            // Both icons are rendered again on every call, including when the cached view is
            // returned. Each cast assumes the provider returns a BitmapImage.
            BitmapDrawable searchIconDrawable = new BitmapDrawable(Resources, (IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SearchIconGrey", 18, 18) as BitmapImage).Bitmap);
            BitmapDrawable clearIconDrawable = new BitmapDrawable(Resources, (IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("CloseIconGrey", 14, 14) as BitmapImage).Bitmap);

            searchKeywordView = SearchResultsView.FindViewById<RelativeLayout>(Resource.Id.searchResultsHeaderSearchEditTextLayout);
            searchKeywordSearchIcon = SearchResultsView.FindViewById<ImageView>(Resource.Id.searchResultsHeaderSearchEditTextSearchIcon);
            searchKeywordClearTextIcon = SearchResultsView.FindViewById<ImageView>(Resource.Id.searchResultsHeaderSearchEditTextClearTextIcon);
            searchKeywordEditText = SearchResultsView.FindViewById<EditText>(Resource.Id.searchResultsHeaderSearchEditText);

            searchKeywordSearchIcon.SetImageDrawable(searchIconDrawable);
            searchKeywordClearTextIcon.SetImageDrawable(clearIconDrawable);

            // These handlers are detached before being attached, so a reused cached view keeps
            // exactly one of each.
            searchKeywordEditText.TextChanged -= KeywordEditText_Changed;
            searchKeywordEditText.EditorAction -= KeywordEditText_EditorAction;
            searchKeywordClearTextIcon.Click -= KeywordClearTextIcon_Click;
            searchKeywordEditText.TextChanged += KeywordEditText_Changed;
            searchKeywordEditText.EditorAction += KeywordEditText_EditorAction;
            searchKeywordClearTextIcon.Click += KeywordClearTextIcon_Click;
            searchKeywordEditText.Hint = searchKeywordEditText.Hint.Translate();
            // The keyword box is shown only when ViewModel.IsClearance() returns true.
            searchKeywordView.Visibility = ViewModel.IsClearance() ? ViewStates.Visible : ViewStates.Gone;

            return SearchResultsView;
        }

        public override void OnResume()
        {
            // These three handlers are removed again in OnPause, so each is attached once per
            // resume.
            sortBackground.Click += SortButton_Click;
            filterBackground.Click += FilterButton_Click;
            searchKeywordEditText.FocusChange += SearchResultsView_FocusChange;

            base.OnResume();

            (Activity as StartPhoneActivity)?.ToggleToolbarScrolling(false);

            // Brand and Category searches send a page-level pixel track; other search types send
            // none.
            if (ViewModel.SearchType == SearchType.Brand)
            {
                Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.Search, isPageTrack: true, ViewModel?.InitialKeyword ?? string.Empty, PixelTrackType.Search.ToString())
                {
                    SearchTerm = ViewModel?.InitialKeyword ?? string.Empty
                });
            }

            if (ViewModel.SearchType == SearchType.Category)
            {
                // A category track needs both InitialUrl and InitialDepartment. Otherwise a search
                // track is sent with InitialKeyword, or an empty string when it is null.
                if (!ViewModel.InitialUrl.IsNullOrEmpty() &&
                    ViewModel?.InitialDepartment != null)
                {
                    SendCategoryPixelTrack(ViewModel.InitialUrl, ViewModel.InitialDepartment);
                }
                else
                {
                    Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.Search, isPageTrack: true, ViewModel?.InitialKeyword ?? string.Empty, PixelTrackType.Search.ToString())
                    {
                        SearchTerm = ViewModel?.InitialKeyword ?? string.Empty
                    });
                }
            }

            HideKeyboard();
        }

        /// <summary>
        /// Derives the trimmed category, title, formatted URL, category name and ID in sequence
        /// through PixelSearchTrackHelper. The department URL loses all leading and trailing
        /// slashes, so "/women/" becomes "women", and a null department or URL gives "".
        /// </summary>
        private static void SendCategoryPixelTrack(string searchCategoryUrl, TotalPlatformCommon.Shared.Models.Department currentDepartment)
        {
            string searchCategory = PixelSearchTrackHelper.GetTrimmedCategoryURLForPixelTrack(searchCategoryUrl);
            string title = PixelSearchTrackHelper.GetCategoryTitleForPixelTrack(searchCategory);
            string formattedURL = PixelSearchTrackHelper.GetCategoryForPixelTrack(searchCategory, title);
            string currentDepartmentUrl = currentDepartment?.Url?.TrimStart('/')?.TrimEnd('/') ?? string.Empty;

            string category = PixelSearchTrackHelper.GetCategoryNameForPixelTrack(
                searchCategoryUrl: searchCategoryUrl,
                currentDepartment: currentDepartmentUrl,
                selectedCategory: formattedURL);

            string categoryId = PixelSearchTrackHelper.GetCategoryIDForPixelTrack(category);

            Analytics.PixelSearchTrack(new PixelTrackData(PixelTrackType.Category, isPageTrack: true, formattedURL, title)
            {
                Category = category,
                CategoryID = categoryId
            });
        }

        public override void OnPause()
        {
            // HideKeyboard runs first; the override at the end also clears focus from the keyword
            // box.
            HideKeyboard();

            sortBackground.Click -= SortButton_Click;
            filterBackground.Click -= FilterButton_Click;
            searchKeywordEditText.FocusChange -= SearchResultsView_FocusChange;

            base.OnPause();
        }

        public override void OnStart()
        {
            base.OnStart();

            // Subscribed on every start and unsubscribed on every stop.
            if (ClientSession.Current.FeatureEnabled("Favourites"))
            {
                updateShoppingListMessageToken = MessageHub.Current.Subscribe<ShoppingListUpdatedMessage>(ShoppingListUpdatedFromFLP);
            }
        }

        public override void OnStop()
        {
            base.OnStop();

            // The token is cleared after unsubscribing, so a later OnStop does nothing.
            if (updateShoppingListMessageToken != null)
            {
                MessageHub.Current.Unsubscribe<ShoppingListUpdatedMessage>(updateShoppingListMessageToken);
                updateShoppingListMessageToken = null;
            }
        }

        public override void OnConfigurationChanged(Android.Content.Res.Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
        }

        protected override void AddBackToTopScrollBehaviour(ViewGroup container)
        {
            backToTopScrollingViewBehaviour = new Platform.Controls.SearchResultsBackToTopScrollingViewBehaviour();
            (container.LayoutParameters as CoordinatorLayout.LayoutParams).Behavior = backToTopScrollingViewBehaviour;
        }

        private void FilterButton_Click(object sender, EventArgs e)
        {
            HideKeyboard();

            if (!FiltersViewOpened)
            {
                FiltersViewOpened = true;
                Analytics.TrackScreenNameWithCustomMetric("FiltersView", ViewModel.HeaderSearchTerm ?? "Null", 1, "1");
            }

            // A URL containing "issale-true" in any letter case switches SearchType to
            // SaleClearance before the filter data loads, so LoadData sees the sale type. A null
            // URL counts as not sale.
            if (ViewModel.InitialApiUrl?.ToLower().Contains("issale-true") ?? false)
            {
                ViewModel.SearchType = SearchType.SaleClearance;
            }

            // LoadData is not awaited; the filter fragment is shown while the load continues.
            searchResultsFilterFragment.ViewModel.LoadData(ViewModel);

            var transaction = Activity.SupportFragmentManager.BeginTransaction();
            transaction.Replace(Resource.Id.searchResultsFilterFrame, searchResultsFilterFragment, "SearchResultsFilterFragment");
            // With the transaction on the back stack, Back or the filter's cancel pops it and
            // returns to the results.
            transaction.AddToBackStack("SearchResultsFilterFragment");
            transaction.Commit();
        }

        private void ShoppingListUpdatedFromFLP(ShoppingListUpdatedMessage message)
        {
            // Only updates from FashionLandingPage refresh the list. The refresh is posted to the
            // UI thread because adapter notifications must run there.
            if (message.Context == SourceContextType.FashionLandingPage)
            {
                Activity.RunOnUiThread(() => { searchResultsAdapter.NotifyDataSetChanged(); });
            }
        }

        private void KeywordEditText_Changed(object sender, EventArgs e)
        {
            // Each branch runs only on a transition. Typing "a" into an empty box shows the clear
            // icon; deleting back to empty hides it and resets the keyword to "*".
            if (searchKeywordEditText.Text.Length > 0 && searchKeywordClearTextIcon.Visibility != ViewStates.Visible)
            {
                searchKeywordClearTextIcon.Visibility = ViewStates.Visible;
                searchKeywordEditText.SetTextColor(Color.Black);
            }
            else if (searchKeywordEditText.Text.Length < 1 && searchKeywordClearTextIcon.Visibility == ViewStates.Visible)
            {
                searchKeywordClearTextIcon.Visibility = ViewStates.Gone;
                // Setting Text raises TextChanged again, but the icon is already Gone, so neither
                // branch matches and the handler does not loop.
                searchKeywordEditText.Text = "";
                // "*" is the keyword used when the box is empty; the search action swaps it into
                // InitialApiUrl.
                ViewModel.InitialKeyword = "*";
            }
        }

        private void KeywordEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Actions other than Search stay unhandled, so the editor's default handling runs.
            e.Handled = false;

            if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
            {
                HideKeyboard();

                var updateAnalytic = !ViewModel.InitialKeyword.IsNullOrEmpty();

                ViewModel.InitialKeyword = searchKeywordEditText.Text.IsNullOrEmpty() ? "*" : searchKeywordEditText.Text;
                ViewModel.ClearResults();
                // The new search is started without awaiting it. The keyword= value of
                // InitialApiUrl ("*", or the keyword the page opened with) is replaced by the
                // keyword.
                ViewModel.GetResultsAsync(Regex.Replace(ViewModel.InitialApiUrl, "(?<=keyword=)[^&]*", _ => ViewModel.InitialKeyword, RegexOptions.IgnoreCase), searchType: SearchType.Keyword, source: SourceContextType.BelowInputField).ConfigureAwait(false);

                e.Handled = true;
            }
        }

        private void KeywordClearTextIcon_Click(object sender, EventArgs e)
        {
            ResetKeywordEntry();
        }

        /// <summary>
        /// Each time the box gains focus it is emptied and the keyword resets to "*", so every edit
        /// starts from blank.
        /// </summary>
        private void SearchResultsView_FocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                ResetKeywordEntry();
            }
        }

        private void ResetKeywordEntry()
        {
            // Setting Text runs KeywordEditText_Changed, which hides the clear icon if it is
            // visible.
            searchKeywordEditText.Text = "";
            ViewModel.InitialKeyword = "*";
        }

        public override void HideKeyboard()
        {
            base.HideKeyboard();
            // Dropping focus means the next tap on the box raises FocusChange with HasFocus again,
            // which resets it.
            searchKeywordEditText.ClearFocus();
        }
    }
}
