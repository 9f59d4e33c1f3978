/*
 * Runs a keyword-search screen whose single list switches between recent searches and autocomplete
 * suggestions. Subclasses must find the views and assign KeywordEditText in InitUiReferences
 * before the first resume. On each resume the fragment builds the adapters and attaches handlers,
 * and it detaches them on pause. Recent searches come from the view model, and the watcher
 * registered in OnStart builds that adapter if the list arrives late. Search hides the list, sends
 * analytics, may remove the fragment, saves the term, refreshes the recent list and then publishes
 * a PerformKeywordSearchMessage. LastSearchTerm is static, so every instance shares it.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.Speech;
using Android.Text;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Fragment.App;
using NorviVio.Adapters.KeywordSearch;
using NorviVio.Interfaces;
using TelmeZo;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using Android.Views;
using System;
using Android.Net;
using NorviVio.Helpers;
using Android.App;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared.Models.Styles;
using TelmeZo.Enumerations;
using TelmeZo.Messages;

namespace NorviVio.Fragments.KeywordSearch
{
    public abstract class KeywordSearchBaseFragment : BaseViewModelFragment<KeywordSearchViewModel>, IKeywordSearch
    {        
        #region Properties

        /// <summary>
        /// Set on each resume by CheckRecognitionServiceExists. Subclasses read it before they
        /// start voice input.
        /// </summary>
        protected bool RecognitionServiceAvailable;

        /// <summary>
        /// This class never assigns it; the subclass does in its InitUiReferences. OnPause,
        /// KeywordChanged and SaveSearch all read it.
        /// </summary>
        protected EditText KeywordEditText;
        /// <summary>
        /// Static, so the last typed or searched text is shared by all instances and outlives any
        /// one fragment. Analytics report it as the text the user typed.
        /// </summary>
        protected static string LastSearchTerm;

        /// <summary>
        /// Shows either recentSearchesAdapter or suggestionsAdapter. SearchResults_ItemClick tells
        /// them apart by comparing Adapter references.
        /// </summary>
        protected ListView searchResults;

        protected TextView emptyText;
        protected TextView RecentSearchesLabel;

        protected SearchSuggestionsResultsAdapter suggestionsAdapter;
        protected RecentSearchesAdapter recentSearchesAdapter;

        IAnalyticsService _analyticsProvider;
        IFirebaseStrings _firebaseStrings;

        #endregion

        #region UI

        /// <summary>
        /// Must run before OnResume, because SetupAdapters and AddEventHandlers both use
        /// searchResults.
        /// </summary>
        protected virtual void InitUiReferences(View view)
        {
            _analyticsProvider = IoCContainer.Current.Resolve<IAnalyticsService>();
            _firebaseStrings = IoCContainer.Current.Resolve<IFirebaseStrings>();

            searchResults = view.FindViewById<ListView>(Resource.Id.searchResults);
            emptyText = view.FindViewById<TextView>(Resource.Id.emptyText);
            RecentSearchesLabel = view.FindViewById<TextView>(Resource.Id.recent_searches_text);

            RecentSearchesLabel.Translate();
            emptyText.Translate();

            // Runs last, because it styles emptyText, which is found above.
            SetupGelLayout();
        }
        #endregion

        #region Setup Gel Layout
        private void SetupGelLayout()
        {
            IAndroidLabelStyleApplicator styleApplicator = IoCContainer.Current.Resolve<IAndroidLabelStyleApplicator>();
            styleApplicator.ApplyStyle(emptyText, "InfoLabel");

        }
        #endregion

        #region Init Functions

        /// <summary>
        /// The recent-searches adapter is built only when the view model has a list. On a first
        /// resume the list may still be loading: the watcher set on start builds the adapter when it comes.
        /// </summary>
        protected void SetupAdapters()
        {
            List<RecentSearch> recentSearch = ViewModel.RecentSearchTerms;

            if (recentSearch != null)
            {
                recentSearchesAdapter = new RecentSearchesAdapter(Activity, recentSearch);
                searchResults.Adapter = recentSearchesAdapter;
            }

            // A new suggestions adapter is built and subscribed on every resume.
            suggestionsAdapter = new SearchSuggestionsResultsAdapter(Activity, this);
            suggestionsAdapter.ItemAutocompleteSelected += SuggestionsAdapter_ItemAutocompleteSelected;
        }

        #endregion

        #region Overridden Methods

        public override void OnStart()
        {
            base.OnStart();
            // Registered on every start, and nothing here unregisters it.
            ViewModel.WatchProperty(nameof(ViewModel.RecentSearchTerms), RecentSearchTermsChanged);
        }

        public override void OnResume()
        {
            base.OnResume();

            // Must run before AddEventHandlers, which subscribes ItemDelete only if the recent
            // adapter already exists.
            SetupAdapters();

            AddEventHandlers();

            RecognitionServiceAvailable = CheckRecognitionServiceExists();
        }

        public override void OnPause()
        {
            // Unsubscribing here mirrors OnResume, so a paused and resumed fragment handles each
            // event once.
            RemoveEventHandlers();

            KeywordEditText.ClearFocus();
            HideKeyboard();

            base.OnPause();
        }

        #endregion

        #region Event Handlers
        protected virtual void AddEventHandlers()
        {
            searchResults.ItemClick += SearchResults_ItemClick;

            // When RecentSearchTermsChanged builds the adapter later, it subscribes ItemDelete
            // itself.
            if (recentSearchesAdapter != null)
            {
                recentSearchesAdapter.ItemDelete += RecentSearchesAdapter_ItemDelete;
            }
        }

        protected virtual void RemoveEventHandlers()
        {
            searchResults.ItemClick -= SearchResults_ItemClick;

            if (recentSearchesAdapter != null)
            {
                recentSearchesAdapter.ItemDelete -= RecentSearchesAdapter_ItemDelete;
            }
        }

        protected virtual void KeywordEditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            LastSearchTerm = KeywordEditText.Text;
        }

        protected async void SearchResults_ItemClick(object sender, AdapterView.ItemClickEventArgs e)
        {
            var senderListView = sender as ListView;
            if (senderListView == null)
                return;

            string searchTerm;
            bool isRecentSearch;

            Dictionary<object, object> searchFirebaseParameters = new Dictionary<object, object>();
            // A reference comparison decides which source the row came from. e.Position then
            // indexes into that adapter's own list.
            if (senderListView.Adapter == recentSearchesAdapter)
            {
                isRecentSearch = true;
                searchTerm = recentSearchesAdapter.RecentSearches[e.Position].SearchTerm;
            }
            else
            {
                isRecentSearch = false;
                searchTerm = suggestionsAdapter.Suggestions[e.Position];

                IDictionary<string, string> searchAnalyticsProperties = new Dictionary<string, string>();
                searchAnalyticsProperties.Add("Suggestion Selected", "True");
                TelmeZo.Analytics.TagEvent("Search", "Triggered Search Autocomplete", searchAnalyticsProperties);

                // Null terms are sent as empty strings.
                TelmeZo.Analytics.PixelSearchTrack(new TelmeZo.Models.PixelSearch.PixelTrackData(TelmeZo.Enumerations.PixelTrackType.SuggestEvent)
                {
                    EventType = "click",
                    GroupType = "suggest",
                    SearchTerm = searchTerm ?? string.Empty,
                    TypedSearch = LastSearchTerm ?? string.Empty
                });
            }

            if (!string.IsNullOrEmpty(searchTerm))
            {
                // The Firebase key depends on the source. Its value is the typed text, or the
                // chosen term when nothing was typed: typing "sho" and picking "shoes" sends
                // "sho".
                string searchType = isRecentSearch ? "search_kw_recent" : "auto_s_list_select";

                searchFirebaseParameters.Add(_firebaseStrings.SearchTerm, searchTerm);
                searchFirebaseParameters.Add(searchType, LastSearchTerm ?? searchTerm);
                _analyticsProvider.SendEventToFirebase(_firebaseStrings.Search, searchFirebaseParameters);

                // Recent picks are passed as not suggestions; autocomplete picks are flagged as
                // suggestions.
                await Search(searchTerm, !isRecentSearch);
            }
        }

        public void UpdateRecentSearchesAdapter()
        {
            if (recentSearchesAdapter != null)
                recentSearchesAdapter.RecentSearches = ViewModel.RecentSearchTerms;

            // Whatever adapter the list currently has, recent or suggestions, is replaced by the
            // recent one.
            if (searchResults?.Adapter != null)
                searchResults.Adapter = recentSearchesAdapter;

            // Shown only when at least one recent term exists. The change is posted to the UI
            // thread because callers reach this after awaits.
            if ((ViewModel.RecentSearchTerms?.Count ?? 0) > 0)
                Activity?.RunOnUiThread(() => searchResults.Visibility = ViewStates.Visible);
        }

        /// <summary>
        /// Raised on the cache's thread when the recent searches have loaded, and on each save or
        /// delete, which find the adapter already built.
        /// </summary>
        private void RecentSearchTermsChanged()
        {
            Activity?.RunOnUiThread(() =>
            {
                // Does nothing when the adapter already exists or the fragment is not resumed; in
                // the second case SetupAdapters builds it on the next resume.
                if (recentSearchesAdapter != null || !IsResumed)
                    return;

                recentSearchesAdapter = new RecentSearchesAdapter(Activity, ViewModel.RecentSearchTerms);
                recentSearchesAdapter.ItemDelete += RecentSearchesAdapter_ItemDelete;
                // Attached only when the list shows nothing yet, so a visible suggestions list is
                // not replaced.
                if (searchResults.Adapter == null)
                    searchResults.Adapter = recentSearchesAdapter;
            });
        }

        private bool CheckRecognitionServiceExists()
        {
            // True when at least one installed activity resolves the speech-recognition intent.
            return Activity.PackageManager.QueryIntentActivities(new Intent(RecognizerIntent.ActionRecognizeSpeech), 0).Count() > 0;
        }

        #endregion

        #region Methods
        protected async Task KeywordChanged()
        {
            // Without the feature, ViewModel.SearchResults keeps its previous value.
            if (ClientSession.Current.FeatureIncluded("AutoSearchSuggestions"))
            {
                await ViewModel.GetSearchSuggestionsAsync(KeywordEditText?.Text);
            }

            // Empty text or no results brings back the recent list. If KeywordEditText is null,
            // the length compares as null, not 0, so existing results still take the suggestions
            // branch.
            if (ViewModel.SearchResults == null || KeywordEditText?.Text?.Length == 0)
            {
                searchResults.Adapter = recentSearchesAdapter;
                RecentSearchesLabel.Visibility = ViewStates.Visible;
            }
            else if (ViewModel.SearchResults != null)
            {
                suggestionsAdapter.UpdateResults(KeywordEditText?.Text, ViewModel.SearchResults, ViewModel.RecommendedItems);
                searchResults.Adapter = suggestionsAdapter;

                // The recent-searches label stays visible when the suggestion list is empty.
                RecentSearchesLabel.Visibility = ViewModel.SearchResults.Count == 0 ? ViewStates.Visible : ViewStates.Gone;

                Analytics.TagEvent("Triggered Search Autocomplete");
            }
        }

        public async Task SaveSearch()
        {
            try
            {
                // True only when KeywordEditText and its text are both non-null and the text is
                // non-empty. The null-conditional gives null, and null compared with true is
                // false.
                if (ViewModel != null && !KeywordEditText?.Text.IsNullOrEmpty() == true)
                    await TaskRunner.RunSafe(ViewModel.SaveRecentSearch(KeywordEditText.Text)).ConfigureAwait(false);
            }
            catch (Exception) { }
        }

        protected async void RecentSearchesAdapter_ItemDelete(object sender, RecentSearch e)
        {
            Analytics.TrackEvent("Search", "Delete", "deleted-keyword-search-from-list-of-recent-searches");

            // The count is checked before deleting. When the last term is removed, the label and
            // list are hidden before the await.
            if (ViewModel.RecentSearchTerms.Count == 1)
            {
                Activity.RunOnUiThread(() =>
                {
                    RecentSearchesLabel.Visibility = ViewStates.Gone;
                    searchResults.Visibility = ViewStates.Gone;
                });
            }

            await ViewModel.ClearRecentSearch(e.SearchTerm);
            UpdateRecentSearchesAdapter();
        }

        /// <summary>
        /// Puts the chosen suggestion in the box and moves the cursor to its end. Setting Text
        /// raises TextChanged, so a subclass handler reacts to the new text.
        /// </summary>
        protected void SuggestionsAdapter_ItemAutocompleteSelected(object sender, string e)
        {
            if (KeywordEditText != null)
            {
                KeywordEditText.Text = e;
                KeywordEditText.SetSelection(e.Length);
            }
        }

        public async Task Search(string keyword, bool isSuggestion = false)
        {
            // A null or whitespace keyword does nothing at all.
            if (!string.IsNullOrWhiteSpace(keyword))
            {
                HideKeyboard();

                LastSearchTerm = keyword;

                Activity.RunOnUiThread(() =>
                {
                    searchResults.Visibility = ViewStates.Gone;
                });

                IDictionary<string, string> searchAnalyticsProperties = new Dictionary<string, string>();
                searchAnalyticsProperties.Add("Search Area", "Main Search");
                searchAnalyticsProperties.Add("Search Performed", keyword);
                TelmeZo.Analytics.TagEvent("Search", "Performed Keyword Search", searchAnalyticsProperties);

                Dictionary<object, object> searchOperationFirebaseParameters = new Dictionary<object, object>();
                searchOperationFirebaseParameters.Add("search_box", "open");
                searchOperationFirebaseParameters.Add(_firebaseStrings.SearchTerm, LastSearchTerm);
                _analyticsProvider.SendEventToFirebase(_firebaseStrings.Search, searchOperationFirebaseParameters);

                // Outside Homepage mode the fragment removes itself with a fade. The removal is
                // posted to the UI thread, so the steps below still run on this instance.
                if (DeviceDetail.Current.Client.AppMode != AppMode.Homepage)
                {
                    Activity.RunOnUiThread(() =>
                    {
                        AndroidX.Fragment.App.FragmentTransaction fragmentTransaction = Activity.SupportFragmentManager.BeginTransaction();
                        fragmentTransaction.SetTransition(AndroidX.Fragment.App.FragmentTransaction.TransitFragmentFade);
                        fragmentTransaction.Remove(this);
                        fragmentTransaction.Commit();
                    });
                }

                await ViewModel.SaveRecentSearch(keyword);
                UpdateRecentSearchesAdapter();
                // Hidden again because UpdateRecentSearchesAdapter may have made the list visible.
                Activity?.RunOnUiThread(() => searchResults.Visibility = ViewStates.Gone);

                // Not awaited. The search itself is carried out by whatever subscribes to this
                // message.
                MessageHub.Current.PublishAsync(new PerformKeywordSearchMessage(keyword, null, SearchType.Normal, isSuggestion));
            }
        }
        #endregion
    }
}
