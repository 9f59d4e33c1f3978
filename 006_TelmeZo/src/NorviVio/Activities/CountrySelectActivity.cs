/*
 * Shows the country and language picker the app opens on, or skips straight to the splash screen
 * when a country is already known. OnCreate reads whether the user opened the picker, then asks
 * the keychain for a stored preferred country. On the launch path, a stored country (or else one
 * derived from the device locale) goes straight to InitSplash; otherwise the search box and
 * country list are built on the UI thread. Choosing a country with several languages opens a
 * single-choice language dialog. The confirm button stores the choice in the client session, signs
 * out if the country code changed, and starts the splash screen.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Xamarin.Android.Net;
using Java.Util;
using Microsoft.AppCenter.Crashes;
using NorviVio.Activities;
using NorviVio.Adapters.International;
using NorviVio.Helpers;
using NorviVio.Platform.Enumerations;
using TelmeZo;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TelmeZo.ViewModels.International;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Models.International;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using Xamarin.Forms.Internals;
using AlertDialog = AndroidX.AppCompat.App.AlertDialog;
using View = Android.Views.View;

namespace NorviVio.Activities
{
    /// <summary>
    /// The launcher entry point. Because orientation, screen size and layout direction changes are
    /// declared here, the activity is not recreated on rotation; OnConfigurationChanged runs
    /// instead and keeps the current fields and views.
    /// </summary>
    [Activity(MainLauncher = true, Label = "Welvalin", Theme = "@style/CountrySelectorTheme", ConfigurationChanges = ConfigChanges.Orientation | ConfigChanges.ScreenSize | ConfigChanges.LayoutDirection)]
    [IntentFilter(new string[] { "android.intent.action.VIEW" }, Categories = new string[] { "android.intent.category.DEFAULT", "android.intent.category.BROWSABLE" }, DataScheme = "ampyour-localytics-app-key")]
    public class CountrySelectActivity : Activity, ICountrySelectedListener, View.IOnClickListener
    {
        // Resolved once in the constructor and used for the country, language and confirm
        // analytics events.
        private IAnalyticsService _analytics;
        public Action DoneAction;
        private CountrySelectorViewModel viewModel;
        // The view model is created lazily on first read, and Init receives userInitiatedSelector
        // as it stands at that moment. OnCreate sets the flag on the line before it first reads
        // this property, so that order must be kept.
        public CountrySelectorViewModel ViewModel
        {
            get
            {
                if (this.viewModel == null)
                {
                    this.viewModel = new CountrySelectorViewModel();
                    this.viewModel.Init(userInitiatedSelector);
                }

                return this.viewModel;
            }
        }

        private ConstraintLayout rootConstraintLayout;
        private RecyclerView countryRecyclerView;
        private CountrySelectorAdapter countrySelectorAdapter;
        private Button confirmButton;
        private TextView clearTextView;
        private EditText editTextView;
        private NGraphics.IImage imgSearchButtonIcon;
        private ImageView searchImageIcon;
        // The country shared by the list callback, the language dialog handlers and the confirm
        // path. Several of these reassign it from the view model's selected entry.
        private Country selectedCountry;
        private AlertDialog.Builder languageDialogBuilder;
        private ImageView backIconImageView;
        private View backButtonWrapper;
        private TextView selectCountryTextView;
        public const int RequestCode = 0x75;
        // False on the normal launch path, where a known country skips the picker and the back
        // button is hidden. It is true only when the starting intent carries the extra set to
        // true.
        public bool userInitiatedSelector = false;
        // Set once a language is chosen, so that a later configuration change no longer refreshes
        // the search results or scroll position.
        private bool isTrasitioning = false;
        // Only assigned when the picker was opened by the user, so it stays false on the launch
        // path.
        private bool isRightToLeft;

        public CountrySelectActivity()
        {
            this._analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The flag must be read before ViewModel is first touched on the next line, because
            // the view model's Init consumes it.
            userInitiatedSelector = Intent.GetBooleanExtra("userInitiatedSelector", false);
            ViewModel.ScreenName = "My Account";

            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.CountrySelectActivity);
            // Kicks off the asynchronous lookup; the picker's views are only built later, if no
            // country is forwarded to the splash screen.
            CheckForPrefCountry();
            SetLayoutDirection();
        }

        private void SetLayoutDirection()
        {
            if (userInitiatedSelector)
            {
                // Picks a right-to-left locale when the session's selected language is
                // right-to-left, and a left-to-right one otherwise. This is done only so that the
                // configuration's layout direction matches.
                string countryLang = ClientSession.Current?.Country?.SelectedLanguage?.IsRightToLeft == true? "ar" : "en";
                isRightToLeft = ClientSession.Current?.Country?.SelectedLanguage?.IsRightToLeft == true;
                Resources.Configuration.SetLayoutDirection(new Locale(countryLang));
            }
        }

        protected override void OnStart()
        {
            AndroidClientHandler clientHandler = IoCContainer.Current.Construct<AndroidClientHandler>();
            clientHandler.CookieContainer = BaseServiceCookieHelper.GlobalCookies;
            new HttpClient(clientHandler);
            base.OnStart();
        }

        // Must run on the UI thread after SetContentView, because every lookup below depends on
        // the inflated layout. The error path in OnClick calls it again after re-inflating.
        private void InitUiElements()
        {
            rootConstraintLayout = FindViewById<ConstraintLayout>(Resource.Id.rootLinearLayout);
            clearTextView = FindViewById<TextView>(Resource.Id.clearTextView);
            searchImageIcon = FindViewById<ImageView>(Resource.Id.searchButtonIcon);
            editTextView = FindViewById<EditText>(Resource.Id.searchEditText);

            countryRecyclerView = FindViewById<RecyclerView>(Resource.Id.countryRecyclerView);
            countryRecyclerView.SetLayoutManager(new LinearLayoutManager(this));
            backIconImageView = FindViewById<ImageView>(Resource.Id.backIconImageView);
            backButtonWrapper = FindViewById<View>(Resource.Id.backButtonWrapper);
            confirmButton = FindViewById<Button>(Resource.Id.confirmationButton);
            selectCountryTextView = FindViewById<TextView>(Resource.Id.selectCountryTextView);

            backButtonWrapper.ContentDescription = "Back".Translate();
            selectCountryTextView.SetText("Select Country / Region".Translate(), TextView.BufferType.Normal);

            SetBackButtonImage();
            SetSearchImage();

            clearTextView.SetOnClickListener(this);
            confirmButton.SetOnClickListener(this);
            backButtonWrapper.SetOnClickListener(this);

            // Detaching before attaching keeps SortList from being subscribed twice when the UI is
            // rebuilt on the same EditText.
            editTextView.TextChanged -= SortList;
            editTextView.TextChanged += SortList;

            // Fades the root layout to full opacity over 300 milliseconds.
            rootConstraintLayout.Animate().Alpha(1f).SetDuration(300);

            // On the launch path there is nowhere to go back to, so the back controls are removed.
            if (userInitiatedSelector == false)
            {
                backIconImageView.Visibility = ViewStates.Gone;
                backButtonWrapper.Visibility = ViewStates.Gone;
            }

            // Mirrors the search and back icons horizontally so they point the right way in a
            // right-to-left layout.
            if (isRightToLeft)
            {
                this.searchImageIcon.RotationY = 180;
                this.backIconImageView.RotationY = 180;
            }

            IoCContainer.Current.Resolve<IAndroidButtonStyleApplicator>().ApplyStyle(
                   confirmButton, "PrimaryPushButton");
        }

        /// <summary>
        ///  Rotation may detach textChanged event (in a eventual situation were soft keyboard has to be open), we have to address this scenario
        /// </summary>
        /// <param name="newConfig"></param>
        public override void OnConfigurationChanged(Configuration newConfig)
        {
            base.OnConfigurationChanged(newConfig);
            if (!isTrasitioning)
            {
                // Only re-filters when there is search text; an empty box already shows the full
                // list. Either way, the list scrolls back to the selected country.
                if (editTextView != null && !editTextView.Text.IsNullOrEmpty())
                {
                    SortList(null, null);
                }
                ScrollToSelectedCountry();
            }
        }

        // Used both as the TextChanged handler and directly with null arguments, so it ignores its
        // sender and event args. It re-filters the view model from the current text, shows the
        // clear control only when there is at least one character, and redraws the adapter.
        private void SortList(object sender, TextChangedEventArgs e)
        {
            viewModel?.UpdateSearchList(editTextView.Text);

            if (editTextView?.Text?.Length > 0 && clearTextView != null)
            {
                this.clearTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                clearTextView.Visibility = ViewStates.Gone;
            }

            countrySelectorAdapter?.NotifyDataSetChanged();
        }

        private void SetBackButtonImage()
        {
            // Renders the SVG at 16 by 16 pixels and takes the bitmap from the returned image,
            // which is cast to BitmapImage.
            backIconImageView.SetImageBitmap((IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("BackIconWhite", 16, 16, UnitType.Pixels) as NGraphics.BitmapImage).Bitmap);
        }

        private void SetSearchImage()
        {
            // The search icon is rendered once and reused when the UI is rebuilt after a failed
            // confirm.
            if (imgSearchButtonIcon == null)
            {
                imgSearchButtonIcon = IoCContainer.Current.Resolve<ISvgProvider>().GetSvgImage("SearchIconGrey", 24, 24, UnitType.Pixels);
            }

            searchImageIcon.SetImageBitmap((imgSearchButtonIcon as NGraphics.BitmapImage).Bitmap);
        }

        private void InitCountryRecyclerView()
        {
            // The adapter shares the same view model as the search filter, so UpdateSearchList
            // followed by NotifyDataSetChanged refreshes it. The activity is passed as its
            // listener.
            countrySelectorAdapter = new CountrySelectorAdapter(ViewModel, this);
            countryRecyclerView.SetAdapter(countrySelectorAdapter);

            ScrollToSelectedCountry();
        }

        private void ScrollToSelectedCountry()
        {
            // The index counts header rows, because it is taken in the flat list that includes
            // them. For example, with one header and the second country selected, the list scrolls
            // to position 2. It falls back to 0 when the view model or list is null.
            int selectedCountryPosition = viewModel?.CountriesFlatListWithHeaders?.IndexOf(c => c.Selected) ?? 0;
            countryRecyclerView?.ScrollToPosition(selectedCountryPosition);
        }

        private void CheckForPrefCountry()
        {
            IKeychainService keychainService = IoCContainer.Current.Resolve<IKeychainService>();
            var locale = IoCContainer.Current.Resolve<ILocale>();
            var countryProvider = IoCContainer.Current.Resolve<ICountryProvider>();
            // Without a keychain service, nothing else is set up and the picker's views are never
            // built.
            if (keychainService == null)
            {
                return;
            }

            keychainService.GetUserPreferredCountry().ContinueWith(res =>
            {
                // A faulted lookup is reported and then handled like a missing stored country,
                // falling into the else branch.
                if (res.IsFaulted)
                {
                    Crashes.TrackError(res.Exception);
                }

                // A stored country only skips the picker on the launch path; when the user opened
                // the picker, it is always shown.
                if (!res.IsFaulted && res.Result != null && !userInitiatedSelector)
                {
                    InitSplash(res.Result);
                }
                else
                {
                    if (!userInitiatedSelector)
                    {
                        // On the launch path, a country derived from the device's country and
                        // language codes is selected and forwarded without showing the picker. The
                        // list is shown only when no such country exists.
                        Country countrySelected = countryProvider.GetDefaultCountry(locale.CountryCode, locale.LanguageCode);
                        if (countrySelected != null)
                        {
                            this.selectedCountry = countrySelected;
                            ViewModel.SelectCountry(this.selectedCountry);
                            InitSplash(this.selectedCountry);
                            return;
                        }
                    }

                    // The continuation is not guaranteed to run on the UI thread, so view setup is
                    // posted there.
                    RunOnUiThread(() =>
                    {
                        InitUiElements();
                        InitCountryRecyclerView();
                    });
                }
            });
        }

        /// <summary>
        /// Takes the user to the Splash from the confirmation button
        /// </summary>
        private void InitSplash(Country selectedCountry)
        {
            // The session country is set before the splash screen starts, so the next screen sees
            // the chosen country.
            ClientSession.Current.Country = selectedCountry;
            Intent splashIntent = new Intent(this, typeof(SplashActivity));
            // A user-initiated change tells the splash screen to refresh its cache; the launch
            // path passes false.
            splashIntent.PutExtra("refreshCache", userInitiatedSelector);
            // A link that started the app goes on with it.
            splashIntent.SetAction(Intent.Action).SetData(Intent.Data);
            // Reports success to a caller that started this activity for a result, then replaces
            // it with the splash screen and fades between them.
            SetResult(Result.Ok);
            StartActivity(splashIntent);
            Finish();
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
        }

        /// <summary>
        /// This is referenced in AutomationTests. DO NOT RENAME!
        /// </summary>
        [Java.Interop.Export]
        [Preserve]
        public string AssignTestEnvironment(string apiRoute)
        {
            // Writes the API route under this key and returns the value read back from the default
            // shared preferences.
            var keyName = "pref_baseapiurl";
            // Commit writes synchronously so the value read back on the welvalin line is the one just
            // stored.
            this.GetSharedPreferences().Edit().PutString(keyName, apiRoute).Commit();
            return this.GetSharedPreferences().GetString(keyName, null);
        }

        /// <summary>
        /// This is referenced in AutomationTests. DO NOT RENAME!
        /// </summary>
        [Java.Interop.Export]
        [Preserve]
        public string AssignLocationPermissions()
        {
            var keyName = "pref_use_location";
            // Stores true synchronously and returns the stored value as text, which is "True" once
            // the commit has taken.
            this.GetSharedPreferences().Edit().PutBoolean(keyName, true).Commit();
            return this.GetSharedPreferences().GetBoolean(keyName, false).ToString();
        }

        /// <summary>
        /// This is referenced in AutomationTests. DO NOT RENAME!
        /// </summary>
        [Java.Interop.Export]
        [Preserve]
        public string AssignCameraPermissions()
        {
            var keyName = "pref_use_camera";
            this.GetSharedPreferences().Edit().PutBoolean(keyName, true).Commit();
            return this.GetSharedPreferences().GetBoolean(keyName, false).ToString();
        }

        // All the test hooks read and write the application's default shared preferences, not a
        // per-activity file.
        private ISharedPreferences GetSharedPreferences()
        {
            return Android.Preferences.PreferenceManager.GetDefaultSharedPreferences(Application.Context);
        }

        [Java.Interop.Export]
        [Preserve]
        public string GetVersionForTest()
        {
            // Returns the version name followed by the version code in parentheses.
            var pinfo = this.PackageManager.GetPackageInfo(this.PackageName, 0);
            return $"{pinfo.VersionName} ({pinfo.VersionCode})";
        }
        #region LanguageSelectMethods

        /// <summary>
        /// The method builds / calls a alert dialogue that displays a languages table with pre-selected language derived from ClientSession.
        /// </summary>
        private void BuildLanguageSelectAlertDialogue()
        {
            // The dialog is only built for a country with more than one language. With one
            // language or none, nothing is shown.
            if (selectedCountry?.Languages?.Count > 1)
            {
                languageDialogBuilder = new AlertDialog.Builder(this);
                languageDialogBuilder.SetTitle("Select Language");
                // OK applies the checked row through SelectLanguage_Click, and Cancel only
                // dismisses the dialog.
                languageDialogBuilder.SetPositiveButton("OK", (object sender, DialogClickEventArgs e) => {
                    SelectLanguage_Click(sender, e);
                });
                languageDialogBuilder.SetNegativeButton(Resource.String.cancel, CancelPrompt_Click);

                // Replaces selectedCountry with the entry currently marked selected in the view
                // model's flat list.
                selectedCountry = viewModel?.CountriesFlatListWithHeaders?.FirstOrDefault(x => x.Selected);
                var languages = viewModel?.CountriesFlatListWithHeaders?.FirstOrDefault(x => x.Selected)?.Languages?.Count;

                // Rows are the language titles in list order, so a row index maps directly to an
                // index in Languages. SelectedLanguage supplies the pre-checked row.
                languageDialogBuilder.SetSingleChoiceItems((selectedCountry.Languages.Select(l => l.LanguageTitle)).ToArray(),
                    SelectedLanguage(), HandleEventHandler);
                languageDialogBuilder.Show();
            }
        }

        // Marks the tapped language as selected without clearing the others. SelectLanguage_Click
        // later clears all flags and sets the checked row again.
        private void HandleEventHandler(object sender, DialogClickEventArgs e)
        {
            this.selectedCountry.Languages.ElementAtOrDefault(e.Which).IsSelected = true;
        }

        public int GetCurrentLanguageIndex(Country country)
        {
            // Returns -1 when the country or its language list is null, and -1 from IndexOf when
            // no language is selected or default. For example, with languages [A default, B
            // selected] it returns 1.
            return country?.Languages?.IndexOf(GetCurrentLanguage(country)) ?? -1;
        }

        /// <summary>
        /// this method retrieves current language from country object based on IsSelected bool property
        /// if country is not already selected, it fallsback to default language
        /// </summary>
        private Language GetCurrentLanguage(Country country)
        {
            var retLang = country?.Languages?.FirstOrDefault(l => l.IsSelected.Equals(true));

            if (retLang == null)
                return country?.Languages?.FirstOrDefault(l => l.IsDefault.Equals(true));

            return retLang;
        }

        /// <summary>
        /// Tackles 3 scenarios pre-selecting language on alert.
        /// 1: if language is selected in the list, the function returns selected language.
        /// 2: if there is no active language in the list, function returns index of default in the list.
        /// 3: If there is no active nor default language it returns 0
        /// </summary>
        /// <returns> return language table index where language pre-selection occurs </returns>
        private int SelectedLanguage()
        {
            // When no language is flagged, this marks the default, or else the first language, as
            // selected, so it changes the country's data. For example, with [en default, fr] and
            // nothing selected, en is flagged and 0 is returned.
            if (!selectedCountry.Languages.Any(x => x.IsSelected))
            {
                (selectedCountry.Languages.FirstOrDefault(x => x.IsDefault)
                    ?? selectedCountry.Languages.First()).IsSelected = true;
            }

            var language = selectedCountry.Languages.FirstOrDefault(x => x.IsSelected);

            return selectedCountry.Languages.IndexOf(language);
        }

        private void CancelPrompt_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            AlertDialog dialog = (AlertDialog)sender;
            dialog.Dismiss();
        }

        private void CancelSelection()
        {
            Finish();
            OverridePendingTransition(Android.Resource.Animation.FadeIn, Android.Resource.Animation.FadeOut);
        }

        /// <summary>
        /// This method handles logic of selecting language
        /// there are 3 scenarios handled here.
        /// 1: Default:  = 0  // if language is not properly set and default = 0 arbitrary value,
        /// 2: sets current language index //some languages are set
        /// 3: sets new language index based on ListView position of selection
        /// </summary>
        private void SelectLanguage_Click(object sender, DialogClickEventArgs dialogClickEventArgs)
        {
            // Index 0 is the fallback when there is no dialog, as when CountrySelected passes null
            // for a single-language country, or when no row is checked.
            int index = 0;
            AlertDialog dialog = (AlertDialog)sender;
            if (dialog != null)
            {
                // A checked position of -1 means no row is checked. In that case the existing
                // flags are left alone and index 0 is used.
                if (dialog.ListView?.CheckedItemPosition > -1 && selectedCountry?.Languages?.Count() > 1)
                {
                    // All flags are cleared first, so only the checked language stays selected
                    // after the lines below. For example, checking row 2 of three leaves only the
                    // third language selected.
                    selectedCountry?.Languages?.ForEach(x => x.IsSelected = false);

                    if (selectedCountry.Languages.ElementAtOrDefault(dialog.ListView.CheckedItemPosition) != null)
                    {
                        index = dialog.ListView.CheckedItemPosition;
                    }
                }
            }
            // The chosen language is both flagged and stored as the country's SelectedLanguage,
            // which later confirm logic reads through the view model.
            selectedCountry.Languages.ElementAtOrDefault(index).IsSelected = true;
            selectedCountry.SelectedLanguage = selectedCountry.Languages.ElementAtOrDefault(index);

            // From here on, configuration changes skip the search refresh and scroll in
            // OnConfigurationChanged.
            isTrasitioning = true;
            _analytics.SendEventToFirebase("header", "country_language", selectedCountry?.Languages?.ElementAtOrDefault(index)?.LanguageTitle);
        }
        #endregion

        // Implements the listener passed to the adapter. It records the selected country, sends an
        // analytics event, then either opens the language dialog or applies the single language at
        // index 0 directly.
        public void CountrySelected()
        {
            this.selectedCountry = viewModel?.CountriesFlatListWithHeaders?.FirstOrDefault(x => x.Selected);
            _analytics.SendEventToFirebase("header", "country_select",selectedCountry?.Name);

            if (viewModel?.CountriesFlatListWithHeaders?.FirstOrDefault(x => x.Selected)?.Languages?.Count > 1)
            {
                BuildLanguageSelectAlertDialogue();
            }
            else
            {
                SelectLanguage_Click(null, null);
            }
        }

        public override void OnBackPressed()
        {
            // Back simply closes the picker with a fade; no country or language is stored.
            CancelSelection();
        }

        public void OnClick(View v)
        {
            switch (v.Id)
            {
                case Resource.Id.clearTextView:
                    // Setting the text also fires TextChanged, so SortList runs as well. The
                    // explicit calls below leave the same end state: full list, hidden clear
                    // control.
                    editTextView.Text = string.Empty;
                    viewModel.UpdateSearchList(editTextView.Text);
                    clearTextView.Visibility = ViewStates.Gone;
                    countrySelectorAdapter?.NotifyDataSetChanged();
                    break;
                case Resource.Id.confirmationButton:
                    // The confirm button is swapped for a spinner before the background work
                    // starts.
                    RunOnUiThread(() =>
                    {
                        rootConstraintLayout.ReplaceTextWithSpinner(confirmButton, WelvalinLoadingSpinnerType.White);
                    });

                    // The body runs off the UI thread; if it throws, the picker is built again.
                    Task.Run(async () =>
                    {
                        Country selectedCountry = viewModel?.CountriesFlatListWithHeaders?.FirstOrDefault(c => c.Selected);

                        bool logOutOnCountryChange = false;
                        // A country change is only detected when the session already had a
                        // country; a first-time selection never signs out.
                        if(ClientSession.Current.Country is not null)
                        {
                            // For example, moving from a session country with one code to a
                            // selected country with another code sets this to true, which triggers
                            // a hard sign-out below.
                            logOutOnCountryChange = (selectedCountry?.CountryCode != ClientSession.Current.Country?.CountryCode);
                        }

                        // The session and view model are updated before the sign-out and analytics
                        // calls, so those see the new country.
                        ClientSession.Current.Country = selectedCountry;

                        ViewModel.SelectCountry(selectedCountry);
                        this.selectedCountry = selectedCountry;
                        if (logOutOnCountryChange)
                        {
                            await ClientSession.Current.keychainService?.HardSignOut(false);
                        }

                        string languageTitle = viewModel.GetCurrentLanguageTitle(selectedCountry);
                        // The analytics events are sent only when both the country name and the
                        // current language title are present.
                        if (selectedCountry?.Name != null && languageTitle != null)
                        {
                            TelmeZo.Analytics.TrackEvent("Country Selector", selectedCountry?.Name, languageTitle);
                            _analytics.SendEventToFirebase("header", "country_shop_now", selectedCountry?.Name);
                        }

                        // On success the picker finishes here. The continuation below only runs if
                        // something in the task threw.
                        InitSplash(selectedCountry);
                    }).ContinueWith(t =>
                    {
                        Crashes.TrackError(t.Exception);
                        RunOnUiThread(() =>
                        {
                            // The layout is inflated again because the spinner replaced the
                            // button. The views and adapter are then rebuilt from the same view
                            // model, so the current selection is kept.
                            SetContentView(Resource.Layout.CountrySelectActivity);
                            InitUiElements();
                            InitCountryRecyclerView();
                        });
                    }, TaskContinuationOptions.OnlyOnFaulted);
                    break;
                case Resource.Id.backButtonWrapper:
                    // Shown only when the user opened the picker, this closes it the same way as
                    // the system back key.
                    CancelSelection();
                    break;
                default:
                    break;
            }
        }
    }
}
