/*
 * Android fragment that shows a chat conversation in a RecyclerView, with a text box and send and
 * close buttons. OnCreateView finds the views and sets up the adapter. OnStart registers
 * ChatStatusChange as the ChatDataContext status callback and starts initialization. OnResume
 * shows a loading spinner and subscribes the handlers, and OnPause undoes both. Connection-state
 * changes show or hide the spinner, which is added to contentView; changes to the message
 * collection refresh the list and mark messages read. The close button asks whether to end or
 * minimise the chat.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.Fragment.App;
using AndroidX.RecyclerView.Widget;
using Chat.Adapters;
using Chat.Interfaces;
using Chat.ViewModels;
using Com.Lorvetec.Mpulse.Core;
using Microsoft.AppCenter.Analytics;
using Microsoft.AspNet.SignalR.Client;
using Xamarin.Essentials;

namespace Chat.Fragments
{
    public class ChatFragment : AndroidX.Fragment.App.Fragment, View.IOnClickListener
    {
        private RecyclerView chatRecyclerView;
        private ChatAdapter chatAdapter;
        private TextView closeButton;
        private ImageView sendMessageButton;
        private EditText inputTextBox;
        /// <summary>
        /// Set in OnAttach and cleared in OnDetach; ShowCloseAlert builds its dialog from it.
        /// </summary>
        private Context currentContext;
        /// <summary>
        /// Starts as the result of a view lookup, is replaced by a new spinner in each
        /// ShowLoadingSpinner call, and is set to null by HideLoadingSpinner, which only acts while
        /// it is non-null.
        /// </summary>
        private RelativeLayout welvalinLoadingSpinner;
        /// <summary>
        /// Hosts the loading spinner; it is visible while loading and set to Gone once messages
        /// refresh or the spinner is hidden.
        /// </summary>
        private LinearLayout contentView;

        public override void OnAttach(Context context)
        {
            base.OnAttach(context);
            currentContext = context;
        }

        public override void OnDetach()
        {
            base.OnDetach();
            currentContext = null;
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The view is not attached here because the fragment manager attaches the returned
            // view itself.
            View view = inflater.Inflate(Resource.Layout.chat_screen, container, attachToRoot: false);

            // If a lookup throws, the error is logged and tracked and the view is still returned,
            // so later fields may be null.
            try
            {
                chatRecyclerView = view.FindViewById<RecyclerView>(Resource.Id.chatRecyclerView);
                closeButton = view.FindViewById<TextView>(Resource.Id.closeButton);
                sendMessageButton = view.FindViewById<ImageView>(Resource.Id.chatSendBackground);
                inputTextBox = view.FindViewById<EditText>(Resource.Id.chatTextEntryBox);
                welvalinLoadingSpinner = view.FindViewById<RelativeLayout>(Resource.Id.none);
                contentView = view.FindViewById<LinearLayout>(Resource.Id.contentView);
                SetUpRecyclerView();
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Analytics.TrackEvent("Error: ChatFragment - OnCreateView()", new Dictionary<string, string>
                {
                    { "Chat View: ", view.AccessibilityClassName },
                    { "Error Message: ", e.Message },
                });
            }

            return view;
        }

        private void HandleEnterClick(object sender, TextView.EditorActionEventArgs e)
        {
            // Handled starts false so editor actions other than Go keep their default handling.
            e.Handled = false; // This is required as recommended here: https://developer.xamarin.com/recipes/android/resources/controls/edittext_kbd_action_done/

            if (e.ActionId == ImeAction.Go)
            {
                // In landscape the keyboard is dismissed before sending; in portrait it stays
                // open.
                if (DeviceDisplay.MainDisplayInfo.Orientation == DisplayOrientation.Landscape)
                {
                    DismissKeyboard();
                }

                SendMessage();
                e.Handled = true;
            }
        }

        private void SetUpRecyclerView()
        {
            chatAdapter = new ChatAdapter();
            // The null-conditionals cover a recycler view that was not found in OnCreateView.
            chatRecyclerView?.SetAdapter(chatAdapter);
            chatRecyclerView?.SetLayoutManager(new LinearLayoutManager(Context, LinearLayoutManager.Vertical, false));
        }

        /// <summary>
        /// Called on CollectionChanged, which may come from a background thread, so the UI work is
        /// marshalled with RunOnUiThread. The scroll target is the last index: with 5 messages it
        /// is 4, and with no collection it is 0. Reading the messages happens outside the UI block
        /// and only when the collection exists.
        /// </summary>
        private void UpdateRecyclerView(object sender, NotifyCollectionChangedEventArgs e)
        {
            Activity?.RunOnUiThread(() =>
            {
                // The arrival of a message hides the spinner host even before the Connected state
                // is reported.
                contentView.Visibility = ViewStates.Gone;
                chatAdapter?.Refresh();
                chatRecyclerView.SmoothScrollToPosition(ChatDataContext.Messages?.Count - 1 ?? 0);
            });

            if (ChatDataContext.Messages != null)
            {
                ChatDataContext.ReadAllMessages();
            }
        }

        private void DismissKeyboard()
        {
            var keyboard = (InputMethodManager)Activity.GetSystemService(Context.InputMethodService);

            if (keyboard != null)
            {
                // HideSoftInputFromWindow needs the focused window's token; with no focused view,
                // nothing is hidden.
                if (Activity?.CurrentFocus?.WindowToken != null)
                {
                    keyboard.HideSoftInputFromWindow(Activity.CurrentFocus.WindowToken, HideSoftInputFlags.None);
                }
            }
        }

        /// <summary>
        /// async void: the try block keeps failures from InitializeAsync from escaping. The
        /// callback is assigned before initializing so that state changes during connection reach
        /// ChatStatusChange.
        /// </summary>
        public async override void OnStart()
        {
            base.OnStart();

            try
            {
                ChatDataContext.ChatStatusUpdate = ChatStatusChange;
                await ChatDataContext.InitializeAsync("Android");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
                Analytics.TrackEvent("Error: ChatFragment - OnStart()", new Dictionary<string, string>
                {
                    { "Error Message: ", e.Message },
                });
            }
        }

        public override void OnResume()
        {
            base.OnResume();
            // The started action is stopped in ChatStatusChange on Connected, so it measures the
            // time from resume to connection.
            MPulseBase.SharedInstance().ViewGroup = "Android - Chat";
            MPulseBase.SharedInstance().StartAction("Android - Chat Fragment Started");
            // The spinner shows on every resume until the welvalin Connected state arrives.
            ShowLoadingSpinner();
            SetEventHandlers();
            // Jumps without animation to the last message, using the same index rule as
            // UpdateRecyclerView.
            chatRecyclerView.ScrollToPosition((ChatDataContext.Messages?.Count - 1) ?? 0);
        }

        public override void OnPause()
        {
            base.OnPause();
            // Reverses OnResume. Removing the handlers stops updates while paused and keeps the
            // next resume from subscribing a second time.
            HideLoadingSpinner();
            RemoveEventHandlers();
            DismissKeyboard();
        }

        void SetEventHandlers()
        {
            ChatDataContext.Messages.CollectionChanged += UpdateRecyclerView;
            inputTextBox.EditorAction += HandleEnterClick;
            // The fragment itself is the click listener; OnClick tells the two buttons apart by
            // view id.
            sendMessageButton.SetOnClickListener(this);
            closeButton.SetOnClickListener(this);
        }

        void RemoveEventHandlers()
        {
            ChatDataContext.Messages.CollectionChanged -= UpdateRecyclerView;
            inputTextBox.EditorAction -= HandleEnterClick;
            // Passing null detaches the fragment as the listener.
            sendMessageButton.SetOnClickListener(null);
            closeButton.SetOnClickListener(null);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            
            if (disposing)
            {
                // Only on an explicit dispose are the held Java wrappers released, including the
                // attached context.
                chatAdapter?.Dispose();
                chatRecyclerView?.Dispose();
                closeButton?.Dispose();
                sendMessageButton?.Dispose();
                inputTextBox?.Dispose();
                currentContext?.Dispose();
                welvalinLoadingSpinner?.Dispose();
                contentView?.Dispose();
            }
        }

        /// <summary>
        /// Connected stops the timing action and hides the spinner; Connecting and Reconnecting
        /// show it. Other states leave the spinner unchanged. The show and hide methods do their
        /// view work through RunOnUiThread.
        /// </summary>
        public void ChatStatusChange(StateChange state)
        {
            switch (state.NewState)
            {
                case ConnectionState.Connected:
                    MPulseBase.SharedInstance().StopAction();
                    HideLoadingSpinner();
                    break;
                case ConnectionState.Connecting:
                case ConnectionState.Reconnecting:
                    ShowLoadingSpinner();
                    break;
                default:
                    break;
            }
        }

        private void ShowLoadingSpinner()
        {
            // A fresh spinner is built from contentView's context on each call; without a context,
            // the current reference is kept.
            if(contentView?.Context != null)
            {
                welvalinLoadingSpinner = new NorviVio.Platform.Controls.WelvalinLoadingSpinner(contentView?.Context);
            }

            Activity?.RunOnUiThread(() =>
            {
                if(contentView != null && welvalinLoadingSpinner != null)
                {
                    // Visibility is set before and after ForceAnimation.
                    contentView.Visibility = ViewStates.Visible;
                    (welvalinLoadingSpinner as NorviVio.Platform.Controls.WelvalinLoadingSpinner)?.ForceAnimation();
                    contentView.Visibility = ViewStates.Visible;
                    var layoutParams = new LinearLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.MatchParent);
                    // AddView throws if the spinner already has a parent; the error is logged and
                    // tracked, and the method continues.
                    try
                    {
                        contentView?.AddView(welvalinLoadingSpinner, layoutParams);
                    }
                    catch(Java.Lang.Exception e)
                    {
                        Console.WriteLine(e);
                        Analytics.TrackEvent("Error: ChatFragment - ShowLoadingSpinner()", new Dictionary<string, string>
                        {
                            { "Error Message: ", e.Message },
                        });
                    }

                    // Raises contentView above its siblings so the spinner covers the chat.
                    contentView?.BringToFront();
                }
            });
        }

        private void HideLoadingSpinner()
        {
            // The reference is cleared inside the UI-thread block, so a hide that is already
            // queued still runs before the null takes effect.
            if (welvalinLoadingSpinner != null)
            {
                // Activity is null-checked here, as in ShowLoadingSpinner.
                Activity?.RunOnUiThread(() =>
                {
                    if (contentView != null)
                    {
                        // The spinner is removed, the animation is cleared, the reference is
                        // dropped and the host is set to Gone.
                        contentView.RemoveView(welvalinLoadingSpinner);
                        contentView.ClearAnimation();
                        welvalinLoadingSpinner = null;
                        contentView.Visibility = ViewStates.Gone;
                    }
                });
            }
        }

        private async void SendMessage()
        {
            // The text is captured and the box cleared before awaiting, so the box is free for the
            // next message while the submit runs.
            var messageText = inputTextBox.Text;
            inputTextBox.Text = string.Empty;
            await ChatDataContext.SubmitTextMessageAsync(messageText);
        }

        public void ShowCloseAlert()
        {
            DismissKeyboard();
            // Uses the context saved in OnAttach, so the alert can only be built while the
            // fragment is attached.
            var alertBuild = new AlertDialog.Builder(currentContext);
            alertBuild.SetMessage("Close Chat");
            // End Chat marks the chat as not minimised, awaits CloseViewAsync, and then pops the
            // back stack.
            alertBuild.SetNegativeButton("End Chat", async delegate (object senderAlert, DialogClickEventArgs args)
            {
                ChatDataContext.IsMinimised = false;
                await ChatDataContext.CloseViewAsync();
                FragmentManager?.BeginTransaction()?.Remove(this);
                FragmentManager?.PopBackStack();
            });
            // Minimise keeps the chat session and only flags and minimises the view before leaving
            // the screen.
            alertBuild.SetPositiveButton("Minimise", delegate (object senderAlert, DialogClickEventArgs args)
            {
                ChatDataContext.IsMinimised = true;
                ChatDataContext.MinimizeView();
                FragmentManager?.PopBackStack();
            });
            alertBuild.Create().Show();
        }

        public void OnClick(View v)
        {
            // Views are routed by id; clicks from any other view are ignored.
            if (v.Id == Resource.Id.closeButton)
            {
                ShowCloseAlert();
            }
            else if (v.Id == Resource.Id.chatSendBackground)
            {
                SendMessage();
            }
        }
    }
}
