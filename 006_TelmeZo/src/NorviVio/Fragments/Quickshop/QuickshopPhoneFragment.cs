/*
 * A phone screen for quick shopping by item code. The user types a code, which is forced to upper
 * case and given dashes as it is typed; pressing Done, Enter or the search icon passes it to the
 * view model for lookup. The view model's property changes, watched from OnStart, drive the
 * found-items list, the add-to-bag bar and a set of warning messages. Each message moves the list
 * so it sits just below whichever message is visible. Click and text handlers are attached in
 * OnResume and detached in OnPause, so input only reaches the view model while the screen is in
 * the foreground.
 */
using System;
using Android.Text;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using System.Collections.Generic;
using System.Threading.Tasks;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TelmeZo;
using TelmeZo.Extensions;
using TotalPlatformCommon.Shared.Models.Styles;
using TelmeZo.Models;
using NorviVio.Helpers;

namespace NorviVio.Fragments.Quickshop
{
    public class QuickshopPhoneFragment : QuickshopBaseFragment
    {
        private Adapters.Quickshop.QuickshopPhoneStyleItemAdapter quickshopStylePhoneItemAdapter;
        /// <summary>
        /// Null when the host activity is not a StartPhoneActivity, so every use goes through the
        /// null-conditional operator; it is set again in OnStart and cleared in OnStop.
        /// </summary>
        private Activities.Start.StartPhoneActivity startPhoneActivity;
        /// <summary>
        /// Re-entrancy guard for ItemCodeEditText_TextChanged: while true, the handler ignores the
        /// TextChanged events that its own edits of the editable text raise.
        /// </summary>
        private bool itemCodeEditing = false;
        /// <summary>
        /// Resolved in OnStart and used again in OnStop to send the matching close event.
        /// </summary>
        private IAnalyticsService _analytics;
        private TextView personalisedItemTextView;
        public ImageView SearchImageView { get; set; }
        public EditText ItemCodeEditText { get; set; }
        public TextView NoSizeSelectedTextView { get; set; }
        public TextView MaximumReachedTextView { get; set; }
        public TextView SoldOutMessageTextView { get; set; }
        public TextView ShoppingBagFullTextView { get; set; }
        public TextView HintTextView { get; set; }
        public ImageView ClearItemCodeImageView { get; set; }
        public TextView AddToBagTextView { get; set; }
        public LinearLayout FindingProductLinearLayout { get; set; }
        public TextView FindingProductTextView { get; set; }
        public RelativeLayout AddToBagRelativeLayout { get; set; }
        public RelativeLayout AddToBagInnerRelativeLayout { get; set; }
        public RelativeLayout SearchIconContainer { get; set; }
        public RelativeLayout ClearItemContainer { get; set; }

        /// <summary>
        /// Layout that supplies every view id looked up in SetupView.
        /// </summary>
        protected override int LayoutResource => Resource.Layout.sheet_quickshop;

        protected override void SetupView(View view)
        {
            // The adapter gets three callbacks, HideMessages, DisplayMessages and
            // DisplayMessageAfterItemUpdate, so per-item size or stock changes can update the
            // message area owned by this fragment.
            quickshopStylePhoneItemAdapter = new Adapters.Quickshop.QuickshopPhoneStyleItemAdapter(Context, ViewModel, HideMessages, DisplayMessages, DisplayMessageAfterItemUpdate);

            HintTextView = view.FindViewById<TextView>(Resource.Id.hintTextView);
            FindingProductLinearLayout = view.FindViewById<LinearLayout>(Resource.Id.findingProductLinearLayout);
            // Runs as soon as HintTextView has been found, since it writes straight into that
            // view.
            InitHintViewText();
            FindingProductTextView = view.FindViewById<TextView>(Resource.Id.findingProductTextView);
            ItemCodeEditText = view.FindViewById<EditText>(Resource.Id.itemCodeEditText);
            // For right-to-left languages the typed code is aligned to the right edge while
            // staying vertically centred.
            if (ClientSession.Current.Country.SelectedLanguage.IsRightToLeft)
            {
                ((TextView)ItemCodeEditText).Gravity = GravityFlags.Right | GravityFlags.CenterVertical;
            }
            ClearItemCodeImageView = view.FindViewById<ImageView>(Resource.Id.clearItemCodeImageView);
            SearchImageView = view.FindViewById<ImageView>(Resource.Id.searchImageView);
            SearchIconContainer = view.FindViewById<RelativeLayout>(Resource.Id.searchIconContainer);
            // Both icon containers copy the edit text's height so the tap targets line up with the
            // input box.
            SearchIconContainer.LayoutParameters.Height = ItemCodeEditText.LayoutParameters.Height;
            ClearItemContainer = view.FindViewById<RelativeLayout>(Resource.Id.clearItemContainer);
            ClearItemContainer.LayoutParameters.Height = ItemCodeEditText.LayoutParameters.Height;
            NoSizeSelectedTextView = view.FindViewById<TextView>(Resource.Id.noSizeMessage);
            MaximumReachedTextView = view.FindViewById<TextView>(Resource.Id.maximumReachedTextView);
            SoldOutMessageTextView = view.FindViewById<TextView>(Resource.Id.soldOutMessageTextView);
            ShoppingBagFullTextView = view.FindViewById<TextView>(Resource.Id.shoppingBagFullTextView);
            personalisedItemTextView = view.FindViewById<TextView>(Resource.Id.quickshopPersonalisedWarningTitle);
            // The personalised warning text is fixed here once; only its visibility changes later,
            // through the IsPersonalisedItem watcher.
            personalisedItemTextView.Text = "Sorry, custom made items cannot be purchased through quickshop. Please navigate to the product page, to customise your item and add to bag.".Translate();
            NoSizeSelectedTextView.Translate();
            MaximumReachedTextView.Translate();
            SoldOutMessageTextView.Translate();
            ShoppingBagFullTextView.Translate();
            AddToBagInnerRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.addToBagInnerRelativeLayout);
            AddToBagRelativeLayout = view.FindViewById<RelativeLayout>(Resource.Id.addToBagRelativeLayout);
            AddToBagButton = view.FindViewById<Button>(Resource.Id.addToBagButton);
            AddToBagTextView = view.FindViewById<TextView>(Resource.Id.addToBagTextView);
            ((TextView)AddToBagButton).Translate();

            // Found items are shown in this list, and its Below rule is rewritten whenever a
            // message appears or disappears.
            FoundContentRecyclerView = view.FindViewById<AndroidX.RecyclerView.Widget.RecyclerView>(Resource.Id.foundContentRecyclerView);
            FoundContentRecyclerView.SetAdapter(quickshopStylePhoneItemAdapter);
            // Reverse layout together with stacking from the end fills the list from the bottom
            // edge, with adapter position 0 nearest that edge.
            var foundLayoutManager = new AndroidX.RecyclerView.Widget.LinearLayoutManager(Context, AndroidX.RecyclerView.Widget.RecyclerView.Vertical, true)
            {
                StackFromEnd = true,
                ReverseLayout = true
            };
            FoundContentRecyclerView.SetLayoutManager(foundLayoutManager);

            // Reads the display size so the inner add-to-bag layout spans the full screen width.
            Android.Graphics.Point size = new Android.Graphics.Point();
            (Activity as Android.App.Activity).WindowManager.DefaultDisplay.GetSize(size);
            AddToBagInnerRelativeLayout.LayoutParameters.Width = size.X;

            (Activity as Android.App.Activity).RequestedOrientation = Android.Content.PM.ScreenOrientation.FullUser;
            // Copies the filters already on the field and appends an all-caps filter, so any
            // existing filters such as a length limit stay in force.
            var currentFilters = new List<IInputFilter>(((TextView)ItemCodeEditText).GetFilters());
            currentFilters.Add(new InputFilterAllCaps());
            ((TextView)ItemCodeEditText).SetFilters(currentFilters.ToArray());

            // Both icons are assumed to be NGraphics.BitmapImage instances; the cast is needed to
            // reach the Android bitmap.
            SearchImageView.SetImageBitmap((ViewModel.SearchIconGrey as NGraphics.BitmapImage).Bitmap);
            ClearItemCodeImageView.SetImageBitmap((ViewModel.CloseIconImage as NGraphics.BitmapImage).Bitmap);

            startPhoneActivity = this.Activity as Activities.Start.StartPhoneActivity;

            ApplyGELToView();
        }

        /// <summary>
        /// Resolves the label and button style applicators from the IoC container and applies the
        /// named styles "InfoLabel" and "PrimaryPushButton".
        /// </summary>
        private void ApplyGELToView()
        {
            IoCContainer.Current.Resolve<IAndroidLabelStyleApplicator>().ApplyStyle(HintTextView, "InfoLabel");
            IoCContainer.Current.Resolve<IAndroidButtonStyleApplicator>().ApplyStyle(AddToBagButton, "PrimaryPushButton");
        }

        public override void OnStart()
        {
            HidePrimaryNavigation = true;
            // Watchers are registered on every start, before the base start runs.
            InitWatchers();
            startPhoneActivity = this.Activity as Activities.Start.StartPhoneActivity;
            startPhoneActivity?.ToggleToolbarScrolling(true);
            _analytics = IoCContainer.Current.Resolve<IAnalyticsService>();
            // Paired with the "closed" event sent in OnStop.
            _analytics.SendEventToFirebase("quick_shop", "quick_shop", "open");
            base.OnStart();
        }

        private void InitWatchers()
        {
            // When the total count changes, the list is re-anchored and refreshed, then scrolled
            // to the last adapter position; the greater-than-zero check keeps an empty list from
            // scrolling to -1.
            ViewModel.WatchProperty(nameof(ViewModel.TotalItemCount), () =>
            {
                Activity.RunOnUiThread(() =>
                {
                    AdjustRecyclerViewLayoutParameters();
                    quickshopStylePhoneItemAdapter.NotifyItemListChanged();
                    if (ViewModel.TotalItemCount > 0)
                    {
                        FoundContentRecyclerView.SmoothScrollToPosition(ViewModel.TotalItemCount - 1);
                    }
                });
            });

            // Uses the plural word only above one, so 3 gives "3 items" while 1 and 0 give "1
            // item" and "0 item".
            ViewModel.WatchProperty(nameof(ViewModel.FoundItemCount), () =>
            {
                Activity.RunOnUiThread(() =>
                {
                    AddToBagTextView.Text = ViewModel.FoundItemCount > 1
                        ? $"{ViewModel.FoundItemCount} {"items".Translate()}"
                        : $"{ViewModel.FoundItemCount} {"item".Translate()}";
                });
            });

            // The list and the hint are shown in turn: the hint is visible only while there are no
            // items.
            ViewModel.WatchProperty(nameof(ViewModel.HasItems), () =>
            {
                Activity.RunOnUiThread(() =>
                {
                    FoundContentRecyclerView.Visibility = ViewModel.HasItems ? ViewStates.Visible : ViewStates.Gone;
                    HintTextView.Visibility = ViewModel.HasItems ? ViewStates.Gone : ViewStates.Visible;
                });
            });

            ViewModel.WatchProperty(nameof(ViewModel.HasFoundItems), () =>
            {
                Activity.RunOnUiThread(() =>
                {
                    // Invalidate forces the count label to redraw once its bar becomes visible.
                    AddToBagRelativeLayout.Visibility = ViewModel.HasFoundItems ? ViewStates.Visible : ViewStates.Gone;
                    AddToBagTextView.Invalidate();
                });
            });

            // All messages are cleared first, then the list is anchored below the maximum-reached
            // text when the limit is hit, or below the container otherwise.
            ViewModel.WatchProperty(nameof(ViewModel.MaximumReached), () =>
            {
                Activity.RunOnUiThread(() =>
                {
                    RelativeLayout.LayoutParams foundLayoutParams = (RelativeLayout.LayoutParams)FoundContentRecyclerView.LayoutParameters;
                    HideMessages();
                    if (ViewModel.MaximumReached)
                    {
                        // AddRule with Below replaces any earlier Below anchor, so only the newest
                        // anchor applies.
                        foundLayoutParams.AddRule(LayoutRules.Below, Resource.Id.maximumReachedTextView);
                        MaximumReachedTextView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        foundLayoutParams.AddRule(LayoutRules.Below, Resource.Id.container);
                    }
                    // Assigning the params back makes the new anchor take effect.
                    FoundContentRecyclerView.LayoutParameters = foundLayoutParams;
                });
            });

            ViewModel.WatchProperty(nameof(ViewModel.MatchingItemOptionInfo), () =>
            {
                // These view model calls run on the watcher's thread before the UI hop. They read
                // the edit text while it still holds the looked-up code, because the UI block
                // clears the text afterwards.
                ViewModel.RemoveInvalidProductItem();
                ViewModel.UpdateMatchingItemOptionInfo(ItemCodeEditText.Text, false);
                Activity.RunOnUiThread(() =>
                {
                    quickshopStylePhoneItemAdapter.NotifyItemListChanged();
                    HideKeyboard();
                    ItemCodeEditText.Text = string.Empty;
                });
            });

            // Shows or hides the "Finding Product" strip while a lookup is running.
            ViewModel.WatchProperty(nameof(ViewModel.FindingProduct), () =>
            {
                Activity.RunOnUiThread(() =>
                {
                    if (ViewModel.FindingProduct)
                    {
                        ShowFindingItemLayout();
                    }
                    else
                    {
                        HideFindingItemLayout();
                    }
                });
            });

            // Puts a code back into the field for another try, with the caret at the end, and
            // forces the soft keyboard open.
            ViewModel.WatchProperty(nameof(ViewModel.RetryItemCode), () =>
            {
                Activity.RunOnUiThread(() =>
                {
                    ItemCodeEditText.Text = ViewModel.RetryItemCode;
                    ItemCodeEditText.RequestFocus();
                    ItemCodeEditText.SetSelection(ViewModel.RetryItemCode.Length);
                    inputMethodManager.ShowSoftInput(ItemCodeEditText, ShowFlags.Forced);
                });
            });

            // Works like the MaximumReached watcher, but also hides the bag-full text explicitly
            // in the else branch.
            ViewModel.WatchProperty(nameof(ViewModel.ShoppingBagFull), () =>
            {
                Activity.RunOnUiThread(() =>
                {
                    RelativeLayout.LayoutParams foundLayoutParams = (RelativeLayout.LayoutParams)FoundContentRecyclerView.LayoutParameters;
                    HideMessages();
                    if (ViewModel.ShoppingBagFull)
                    {
                        foundLayoutParams.AddRule(LayoutRules.Below, Resource.Id.shoppingBagFullTextView);
                        ShoppingBagFullTextView.Visibility = ViewStates.Visible;
                    }
                    else
                    {
                        foundLayoutParams.AddRule(LayoutRules.Below, Resource.Id.container);
                        ShoppingBagFullTextView.Visibility = ViewStates.Gone;
                    }
                    FoundContentRecyclerView.LayoutParameters = foundLayoutParams;
                });
            });

            // Any other message is cleared before the personalised warning's visibility is set
            // from the flag.
            ViewModel.WatchProperty(nameof(ViewModel.IsPersonalisedItem), () =>
            {
                Activity.RunOnUiThread(() =>
                {
                    HideMessages();
                    personalisedItemTextView.Visibility = ViewModel.IsPersonalisedItem ? ViewStates.Visible : ViewStates.Gone;
                });
            });
        }

        /// <summary>
        /// Formats the code as it is typed. A trailing dash in an invalid code is stripped:
        /// deleting "D" from "ABC-D" leaves "ABC-", which becomes "ABC", and a lone "-" becomes
        /// empty. A dash is added at length 4 ("ABCD" becomes "ABC-D") and at length 8 ("ABC-DEFG"
        /// becomes "ABC-DEF-G").
        /// </summary>
        private void ItemCodeEditText_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (itemCodeEditing)
                return;

            // Any edit resets the personalised flag, which drives whether the warning is shown.
            ViewModel.IsPersonalisedItem = false;

            var newText = ItemCodeEditText.Text;
            if (!newText.IsValidItemCodeFormat() && newText.EndsWith("-", StringComparison.InvariantCulture))
            {
                // The flag is raised before Clear and Append because each of those raises
                // TextChanged again.
                itemCodeEditing = true;
                ((TextView)ItemCodeEditText).EditableText.Clear();
                // Append is skipped when the only character was the dash, leaving the field empty.
                if (newText.Length > 1)
                    (((TextView)ItemCodeEditText).EditableText).Append(newText.Substring(0, newText.Length - 1));
                itemCodeEditing = false;
            }
            else
            {
                // These checks use the length before reformatting. Turning "ABCD" into "ABC-D"
                // gives length 5, so the length-8 check below cannot fire in the same call.
                if (newText.Length == 4)
                {
                    itemCodeEditing = true;
                    ((TextView)ItemCodeEditText).EditableText.Clear();
                    ((TextView)ItemCodeEditText).EditableText.Append(newText.Substring(0, 3) + "-" + newText.Substring(3, 1));
                    itemCodeEditing = false;
                }

                if (newText.Length == 8)
                {
                    itemCodeEditing = true;
                    ((TextView)ItemCodeEditText).EditableText.Clear();
                    ((TextView)ItemCodeEditText).EditableText.Append(newText.Substring(0, 7) + "-" + newText.Substring(7, 1));
                    itemCodeEditing = false;
                }
            }

            // The caret is moved to the end after every change, including the reformatted ones.
            ItemCodeEditText.SetSelection(((TextView)ItemCodeEditText).Text.Length);
        }

        public override void OnResume()
        {
            base.OnResume();
            // Handlers are attached here and removed in OnPause, so each resume and pause pair
            // adds and removes them once.
            AddEventHandlers();

            quickshopStylePhoneItemAdapter.NotifyDataSetChanged();

            // Watchers only react to changes, so the visibilities and the count label are
            // re-synced from current view model state when the screen returns.
            Activity.RunOnUiThread(() =>
            {
                AddToBagRelativeLayout.Visibility = ViewModel.HasFoundItems ? ViewStates.Visible : ViewStates.Gone;
                FoundContentRecyclerView.Visibility = ViewModel.HasItems ? ViewStates.Visible : ViewStates.Gone;
                HintTextView.Visibility = ViewModel.HasItems ? ViewStates.Gone : ViewStates.Visible;
                AddToBagTextView.Text = ViewModel.FoundItemCount > 1 ? $"{ViewModel.FoundItemCount} items" : $"{ViewModel.FoundItemCount} item";

                // The keyboard is requested only when the field really takes focus.
                if (ItemCodeEditText.RequestFocus())
                {
                    inputMethodManager.ShowSoftInput(ItemCodeEditText, ShowFlags.Implicit);
                }

                // OnResume runs on the UI thread, where RunOnUiThread runs its block at once, so
                // the toolbar title is set within this call.
                Activity.RunOnUiThread(() =>
                {
                    startPhoneActivity?.AddToolbarTitleText("Quickshop");
                });
            });
        }

        public override void OnPause()
        {
            // Open adapter dialogs are dismissed and the toolbar title added in OnResume is
            // removed before handlers are detached.
            Activity.RunOnUiThread(() =>
            {
                quickshopStylePhoneItemAdapter.DismissDialogs();
                (this.Activity as Activities.Start.StartPhoneActivity)?.RemoveToolbarTitleText();
            });
            RemoveEventHandlers();
            base.OnPause();
        }

        protected override void Dispose(bool disposing)
        {
            // The adapter is disposed only on explicit disposal, not from a finalizer.
            if (disposing)
            {
                quickshopStylePhoneItemAdapter?.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void OnStop()
        {
            _analytics.SendEventToFirebase("quick_shop", "quick_shop", "closed");
            startPhoneActivity?.ToggleToolbarScrolling(false);
            // Dropped so the stopped fragment holds no reference to the activity; OnStart looks it
            // up again.
            startPhoneActivity = null;
            base.OnStop();
        }

        private void AddEventHandlers()
        {
            ItemCodeEditText.EditorAction += ItemCodeEditText_EditorAction;
            ClearItemContainer.Click += ClearItemCodeImageView_Click;
            AddToBagButton.Click += AddToBagButton_Click;
            SearchIconContainer.Click += SearchImageView_Click;
            ItemCodeEditText.TextChanged += ItemCodeEditText_TextChanged;
        }

        private void RemoveEventHandlers()
        {
            ItemCodeEditText.EditorAction -= ItemCodeEditText_EditorAction;
            ClearItemContainer.Click -= ClearItemCodeImageView_Click;
            AddToBagButton.Click -= AddToBagButton_Click;
            SearchIconContainer.Click -= SearchImageView_Click;
            ItemCodeEditText.TextChanged -= ItemCodeEditText_TextChanged;
        }

        /// <summary>
        /// Reads the hint from string resources and translates it before display.
        /// </summary>
        private void InitHintViewText()
        {
            string text = Context.GetString(Resource.String.hintTextView).Translate();
            HintTextView.SetText(text, TextView.BufferType.Normal);
        }

        protected override void AddToBagButton_Click(object sender, EventArgs e)
        {
            // DisplayMessages both shows any size or sold-out warning and decides whether adding
            // may go ahead.
            if (DisplayMessages())
            {
                // Invalid product entries are removed before the bag add starts, and the adapter
                // is reset so its size selections start over.
                ViewModel.RemoveInvalidProductItem();
                ViewModel.AddItemsToShoppingBagTask();
                quickshopStylePhoneItemAdapter.Reset();
                TelmeZo.Analytics.TrackEvent("Quickshop", "Add to Bag", "quickshop-add-to-bag");
            }
        }

        /// <summary>
        /// Only the text is cleared; TextChanged then runs with an empty string, which fits neither
        /// the dash nor the length cases.
        /// </summary>
        private void ClearItemCodeImageView_Click(object sender, EventArgs e)
        {
            ItemCodeEditText.Text = string.Empty;
            TelmeZo.Analytics.TrackEvent("Quickshop", "Select", "quickshop-item-number-cleared");
        }

        /// <summary>
        /// Acts on the IME Done action or on the key-up of Enter. Handled starts false so other key
        /// events pass through unchanged.
        /// </summary>
        private async void ItemCodeEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            e.Handled = false;
            if (e.ActionId == ImeAction.Done || (e.Event != null && e.Event.KeyCode == Android.Views.Keycode.Enter
                && e.Event.Action == Android.Views.KeyEventActions.Up))
            {
                string itemCode = ((EditText)sender).Text;
                // Empty input is ignored; otherwise the hint is hidden before the lookup starts.
                if (!string.IsNullOrEmpty(itemCode))
                {
                    HintTextView.Visibility = ViewStates.Gone;
                    // ConfigureAwait(true) resumes on the captured context, so ClearFocus runs
                    // back on the UI thread.
                    await ViewModel.GetContentFromItemCodeAsync(itemCode)
                            .ConfigureAwait(true);
                    ItemCodeEditText.ClearFocus();

                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Same lookup as the editor action, but it leaves the hint and the focus unchanged.
        /// </summary>
        private async void SearchImageView_Click(object sender, System.EventArgs e)
        {
            string itemCode = ItemCodeEditText.Text;
            if (!string.IsNullOrEmpty(itemCode))
            {
                await ViewModel.GetContentFromItemCodeAsync(itemCode)
                        .ConfigureAwait(true);
            }
        }

        private void ShowFindingItemLayout()
        {
            // The list is anchored below the finding strip, which is shown after its text is set.
            RelativeLayout.LayoutParams foundLayoutParams = (RelativeLayout.LayoutParams)FoundContentRecyclerView.LayoutParameters;
            foundLayoutParams.AddRule(LayoutRules.Below, Resource.Id.findingProductLinearLayout);
            FoundContentRecyclerView.LayoutParameters = foundLayoutParams;
            // Shows the code being looked up welvalin to the translated status.
            FindingProductTextView.Text = "Finding Product".Translate() + " (" + ItemCodeEditText.Text + ")";
            FindingProductLinearLayout.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Clears all messages as it hides the strip; the list anchor is left to later
        /// re-anchoring.
        /// </summary>
        private void HideFindingItemLayout()
        {
            HideMessages();
            FindingProductLinearLayout.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Shows at most one message. The no-size text wins when sizes are invalid and fewer
        /// sold-out sizes are selected than invalid sizes: 2 invalid with 1 sold out shows no-size,
        /// 1 invalid with 1 sold out shows the single sold-out text. Returns true only when sizes
        /// are valid and none is sold out.
        /// </summary>
        private bool DisplayMessages()
        {
            bool sizesValid = quickshopStylePhoneItemAdapter.AreSizesValid();
            bool soldOutSizes = quickshopStylePhoneItemAdapter.IsSoldOutSizeSelected;

            HideMessages();
            if (!sizesValid && quickshopStylePhoneItemAdapter.SoldOutItemsSelectedCount < quickshopStylePhoneItemAdapter.InvalidSizesCount)
            {
                NoSizeSelectedTextView.Visibility = ViewStates.Visible;
            }
            else if (soldOutSizes)
            {
                // Picks the singular or plural sold-out string from the selected sold-out count.
                if (quickshopStylePhoneItemAdapter.SoldOutItemsSelectedCount == 1)
                {
                    SoldOutMessageTextView.Text = Context.GetString(Resource.String.soldOutCountTextSingle).Translate();
                }
                else
                {
                    SoldOutMessageTextView.Text = Context.GetString(Resource.String.soldOutCountTextMultiple).Translate();
                }
                SoldOutMessageTextView.Visibility = ViewStates.Visible;
            }
            else
            {
                // With no message to show, the adapter's flags are reset; this branch can still
                // return false when sizes are invalid.
                NoSizeSelectedTextView.Visibility = ViewStates.Gone;
                quickshopStylePhoneItemAdapter.ResetFlags();
            }
            AdjustRecyclerViewLayoutParameters();
            return sizesValid && !soldOutSizes;
        }

        /// <summary>
        /// Adapter callback after a single item changes. It does not hide earlier messages, and
        /// no-size takes precedence over out-of-stock.
        /// </summary>
        private void DisplayMessageAfterItemUpdate(bool outOfStockItem, bool noSizeSelected)
        {
            if (noSizeSelected)
            {
                NoSizeSelectedTextView.Visibility = ViewStates.Visible;
            }
            else if (outOfStockItem)
            {
                SoldOutMessageTextView.Text = Context.GetString(Resource.String.soldOutCountTextSingle).Translate();
                SoldOutMessageTextView.Visibility = ViewStates.Visible;
            }
            AdjustRecyclerViewLayoutParameters();
        }

        /// <summary>
        /// Hides the four message views only; the personalised warning and the finding strip keep
        /// their state.
        /// </summary>
        private void HideMessages()
        {
            NoSizeSelectedTextView.Visibility = ViewStates.Gone;
            MaximumReachedTextView.Visibility = ViewStates.Gone;
            SoldOutMessageTextView.Visibility = ViewStates.Gone;
            ShoppingBagFullTextView.Visibility = ViewStates.Gone;
        }

        /// <summary>
        /// Anchors the list below the sold-out text first, then the no-size text, and otherwise the
        /// container; maximum-reached and bag-full are not checked here.
        /// </summary>
        private void AdjustRecyclerViewLayoutParameters()
        {
            RelativeLayout.LayoutParams foundLayoutParams = (RelativeLayout.LayoutParams)FoundContentRecyclerView.LayoutParameters;

            if (SoldOutMessageTextView.Visibility == ViewStates.Visible)
            {
                foundLayoutParams.AddRule(LayoutRules.Below, Resource.Id.soldOutMessageTextView);
            }
            else if (NoSizeSelectedTextView.Visibility == ViewStates.Visible)
            {
                foundLayoutParams.AddRule(LayoutRules.Below, Resource.Id.noSizeMessage);
            }
            else
            {
                foundLayoutParams.AddRule(LayoutRules.Below, Resource.Id.container);
            }

            FoundContentRecyclerView.LayoutParameters = foundLayoutParams;
        }
    }
}
