/*
 * Phone version of keyword search. It inflates its layout, finds the search box and the close,
 * microphone and back buttons, and wires them on resume through the base handler hooks. Typing
 * toggles the close and microphone buttons, refreshes suggestions through KeywordChanged, and then
 * lets the base record the term. An editor action or a voice result runs Search. Voice input
 * starts a recognizer activity whose result returns through OnActivityResult, matched by request
 * code. Back dismisses the search through the start phone activity.
 */
using System;
using System.Globalization;
using System.Linq;
using AndroidX.CardView.Widget;
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Speech;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using NorviVio.Adapters.KeywordSearch;
using TelmeZo.Extensions;
using static Android.Views.View;
using static Android.Widget.TextView;

namespace NorviVio.Fragments.KeywordSearch
{
    public class KeywordSearchPhoneFragment : KeywordSearchBaseFragment
    {
        #region Properties

        /// <summary>
        /// Matches the voice activity's result in OnActivityResult; any other request code goes to
        /// the base.
        /// </summary>
        private static int SpeechToTextRequestCode = 9342;

        public ImageButton SearchKeywordClose;
        public ImageButton SearchKeywordMicrophone;
        protected CardView cardView;
        protected ImageView backButton;
        protected RelativeLayout backButtonContainer;

        /// <summary>
        /// Translated once, when the instance is created.
        /// </summary>
        private string closeSearchButtonAccessibilityLabel = "Cancel search".Translate();
        private string microphoneSearchButtonAccessibilityLabel = "Microphone search".Translate();
        private string backButtonAccessibilityLabel = "Back".Translate();

        protected override int LayoutResource
        {
            get { return Resource.Layout.KeywordSearchFragment; }
        }

        #endregion

        #region UI

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            View view = base.OnCreateView(inflater, container, savedInstanceState);

            // Must come before the image calls below, because it assigns the button fields.
            InitUiReferences(view);

            // The view model's images are cast to NGraphics.BitmapImage to get Android bitmaps.
            backButton.SetImageBitmap(((NGraphics.BitmapImage)ViewModel.BackIconImage).Bitmap);
            SearchKeywordClose.SetImageResource(Resource.Drawable.ic_close);
            SearchKeywordMicrophone.SetImageBitmap(((NGraphics.BitmapImage)ViewModel.Microphone).Bitmap);

            // The list shows emptyText when its adapter has no rows.
            searchResults.EmptyView = emptyText;

            SetupAccessibility();

            return view;
        }

        private void SetupAccessibility()
        {
            SearchKeywordClose.ContentDescription = closeSearchButtonAccessibilityLabel;
            SearchKeywordMicrophone.ContentDescription = microphoneSearchButtonAccessibilityLabel;
            backButton.ContentDescription = backButtonAccessibilityLabel;
        }

        #endregion

        #region Overriden methods

        public override void OnResume()
        {
            base.OnResume();

            // Runs after base.OnResume has attached the handlers. The keyboard appears only if
            // focus is granted, and the box is cleared on every resume.
            Activity
            .RunOnUiThread(() =>
            {
                if (KeywordEditText.RequestFocus())
                {
                    InputMethodManager inputMethodManager = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);
                    inputMethodManager.ShowSoftInput(KeywordEditText, ShowFlags.Implicit);
                }

                KeywordEditText?.EditableText?.Clear();
            });
        }

        public override void OnPause()
        {
            // Hides the keyboard before the base pause unsubscribes handlers and clears focus.
            HideKeyboard();
            base.OnPause();
        }

        protected override void InitUiReferences(View view)
        {
            base.InitUiReferences(view);

            cardView = view.FindViewById<CardView>(Resource.Id.cardview);
            backButton = view.FindViewById<ImageView>(Resource.Id.back_button);
            backButtonContainer = view.FindViewById<RelativeLayout>(Resource.Id.back_button_container);

            // The base class reads this field; it is assigned here, after the base lookups.
            KeywordEditText = view.FindViewById<EditText>(Resource.Id.KeywordEditText);
            SearchKeywordClose = view.FindViewById<ImageButton>(Resource.Id.btnSearchKeywordClose);
            SearchKeywordMicrophone = view.FindViewById<ImageButton>(Resource.Id.btnSearchKeywordMicrophone);
            // Translates the hint that came from the layout.
            KeywordEditText.Hint = KeywordEditText.Hint.Translate();
        }

        protected override void AddEventHandlers()
        {
            base.AddEventHandlers();

            backButton.Click += BackButton_Click;
            backButtonContainer.Click += BackButton_Click;
            // This subscribes the override below, which calls the base version last.
            KeywordEditText.TextChanged += KeywordEditText_TextChanged;
            KeywordEditText.EditorAction += KeywordEditText_EditorAction;
            SearchKeywordClose.Click += SearchKeywordClose_Click;
            SearchKeywordMicrophone.Click += SearchKeywordMicrophone_Click;
            searchResults.Touch += SearchResults_Touch;
        }

        private void SearchKeywordMicrophone_Click(object sender, EventArgs e)
        {
            if (RecognitionServiceAvailable)
            {
                try
                {
                    var intent = new Intent(RecognizerIntent.ActionRecognizeSpeech);
                    // Uses the free-form language model and passes the culture name as the language extra.
                    intent.PutExtra(RecognizerIntent.ExtraLanguageModel, RecognizerIntent.LanguageModelFreeForm);
                    // Passes the current culture name, such as "en-GB", as the language.
                    intent.PutExtra(RecognizerIntent.ExtraLanguage, CultureInfo.CurrentCulture.Name);
                    StartActivityForResult(intent, SpeechToTextRequestCode);
                }
                catch
                {
                    // A failure to start the activity shows the same toast as having no
                    // recognizer.
                    Toast.MakeText(Context, "Currently Unavailable", ToastLength.Long).Show();
                }
            }
            else
            {
                Toast.MakeText(Context, "Currently Unavailable", ToastLength.Long).Show();
            }
        }

        public override async void OnActivityResult(int requestCode, int resultCode, Intent data)
        {
            // Speech results that are not OK are dropped without calling the base.
            if (requestCode == SpeechToTextRequestCode && resultCode == (int)Android.App.Result.Ok)
            {
                var textValues = data.GetStringArrayListExtra(RecognizerIntent.ExtraResults)?.ToList();
                // Takes the first recognizer candidate. A missing list gives an empty string,
                // which Search ignores.
                string transcript = textValues?[0] ?? string.Empty;
                // Setting the text raises TextChanged, so suggestions refresh before the search
                // runs.
                KeywordEditText.Text = transcript;
                KeywordEditText.SetSelection(KeywordEditText.Text.Length);
                await Search(KeywordEditText.Text);
            }
            else if (requestCode != SpeechToTextRequestCode)
            {
                base.OnActivityResult(requestCode, resultCode, data);
            }
        }

        /// <summary>
        /// Mirrors AddEventHandlers, so each resume leaves every handler subscribed once.
        /// </summary>
        protected override void RemoveEventHandlers()
        {
            base.RemoveEventHandlers();

            backButton.Click -= BackButton_Click;
            backButtonContainer.Click -= BackButton_Click;
            KeywordEditText.TextChanged -= KeywordEditText_TextChanged;
            KeywordEditText.EditorAction -= KeywordEditText_EditorAction;
            SearchKeywordClose.Click -= SearchKeywordClose_Click;
            SearchKeywordMicrophone.Click -= SearchKeywordMicrophone_Click;
            searchResults.Touch -= SearchResults_Touch;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Any editor action searches the current text. Clearing the box afterwards raises
        /// TextChanged, and KeywordChanged then shows recent searches again.
        /// </summary>
        protected async void KeywordEditText_EditorAction(object sender, EditorActionEventArgs e)
        {
            await Search(KeywordEditText.Text);
            KeywordEditText.Text = string.Empty;
        }

        protected override async void KeywordEditText_TextChanged(object sender, Android.Text.TextChangedEventArgs e)
        {
            // With one or more characters, such as "a", close shows and the microphone hides; with
            // empty text it is the reverse.
            SearchKeywordClose.Visibility = KeywordEditText.Text.Length > 0 ? ViewStates.Visible : ViewStates.Gone;
            SearchKeywordMicrophone.Visibility = KeywordEditText.Text.Length > 0 ? ViewStates.Gone : ViewStates.Visible;

            // Suggestions are awaited first, so LastSearchTerm updates only after they refresh.
            await KeywordChanged();
            base.KeywordEditText_TextChanged(sender, e);
        }

        protected void SearchKeywordClose_Click(object sender, EventArgs e)
        {
            // Clearing raises TextChanged, which brings back the recent list and the microphone.
            KeywordEditText.EditableText.Clear();
        }

        private void SearchResults_Touch(object sender, TouchEventArgs e)
        {
            // Dragging the list hides the keyboard. Handled stays false so the list still scrolls.
            if (e.Event.Action == MotionEventActions.Move)
            {
                HideKeyboard();
            }

            e.Handled = false;
        }

        protected void BackButton_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            OnBackPressed();
        }

        public override void OnBackPressed()
        {
            // Only a StartPhoneActivity host dismisses the search; with any other host, back does
            // nothing here.
            if (Activity is Activities.Start.StartPhoneActivity startPhoneActivity)
                startPhoneActivity.DismissKeywordSearch();
        }

        #endregion
    }
}
