/*
 * Shows the options screen for one sofa, bed or chair item: a header with product image, style,
 * subtitle, price and delivery text, and a RecyclerView of options, all read from
 * SBCDataContext.Current. Each resume subscribes to that context's PropertyChanged, builds a fresh
 * adapter and fades out the loading spinner; each pause undoes the subscription, the adapter
 * observer and the click listeners. The sort and availability buttons open a single-choice dialog.
 * Picking an entry stores its index on the view model and asks the shared context to reload from
 * its current URL. The reload's Content change then refreshes the header and the list through
 * SBCContentUpdated.
 */
using System.Collections.Generic;
using System.Linq;
using Android.OS;
using Android.Views;
using System.ComponentModel;
using Android.Views.Animations;
using Android.Widget;
using NorviVio.Activities.Start;
using NorviVio.Adapters.SofasBedsChairs;
using NorviVio.Fragments;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo.Enumerations;
using TelmeZo.Extensions;
using TelmeZo.Models;
using TelmeZo.Models.SBChairs;
using TelmeZo.ViewModels;
using SingleChoiceDialog = TotalPlatformCommon.Android.Controls.SingleChoiceDialogFragment;
using TotalPlatformCommon.Shared.Models;
using AndroidX.RecyclerView.Widget;
using Glide = Bumptech.Glide.Glide;
using AndroidX.ConstraintLayout.Widget;
using RecyclerView = AndroidX.RecyclerView.Widget.RecyclerView;

namespace NorviVio.Fragments.SofaBedChairs
{
    /// <summary>
    /// Implements the animation listener so it learns when the spinner fade ends, and the click
    /// listener for its three buttons.
    /// </summary>
    public class SBCOptionsFragment : BaseViewModelFragment<SBCProductOptionsViewModel>, Animation.IAnimationListener, View.IOnClickListener
    {
        protected override int LayoutResource => Resource.Layout.sbc_options_fragment;
        public override bool ShouldReattachOnRotate => true;
        public RecyclerView OptionsRecyclerView;
        protected ButtonWithCustomFont availabilityButton;
        protected ButtonWithCustomFont sortButton;
        protected SingleChoiceDialog optionsSingleChoiceDialog;
        protected WelvalinLoadingSpinnerViewGrey loadingSpinner;
        protected RecyclerView.Adapter adapter;
        protected OptionFragmentDataSetObserver optionFragmentDataSetObserver;
        protected ConstraintLayout sBCOptionsFragmentConstraintLayout;
        /// <summary>
        /// Set on the first OnPause and never cleared. After any pause, OnStart hides the spinner
        /// directly and OnAnimationEnd stops hiding it.
        /// </summary>
        protected bool fromPause;
        protected TextViewWithCustomFont styleTextView;
        protected TextViewWithCustomFont subtitleTextView;
        protected TextViewWithCustomFont priceAndTimeTextView;
        protected PrimaryButtonWithCustomFont selectOptionButton;
        protected ImageView productImageView;
        /// <summary>
        /// Stays null until the sort or availability button is tapped. Code that checks only for
        /// Availability treats null the same as Sort.
        /// </summary>
        protected SBCOptionsType? currentOptionsType;
        private Group filterAndSortOptionsGroup;
        private StartPhoneActivity parentAc;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            
            // This is null when another activity hosts the fragment, and then the toolbar
            // scrolling toggle is skipped.
            parentAc = Activity as StartPhoneActivity;
            
            if(parentAc != null)
            {
                parentAc.ToggleToolbarScrolling(true);
            }
            
            // The view fields must be bound here, before OnResume, because LoadUIComponents and
            // UpdateHeaderUI use them without null checks.
            SetViewReferencees(view);
            
            return view;
        }

        public SBCOptionsFragment()
        {
            InitFragment();
        }

        /// <summary>
        /// selectedItemIndex is not used, so this constructor behaves the same as the parameterless
        /// one.
        /// </summary>
        public SBCOptionsFragment(int selectedItemIndex)
        {
            InitFragment();
        }

        private void InitFragment()
        {
            HidePrimaryNavigation = true;
            AnimationResource = NorviVio.Resource.Animation.slide_in_right;
            ExitAnimationResource = NorviVio.Resource.Animation.slide_out_left;
        }

        public override void OnStart()
        {
            base.OnStart();

            if (fromPause)
            {
                loadingSpinner.Visibility = ViewStates.Gone;
            }
        }

        public override void OnResume()
        {
            base.OnResume();


            // Subscribing here and unsubscribing in OnPause keeps exactly one handler attached
            // while the fragment is visible.
            SBCDataContext.Current.PropertyChanged += SBCContentUpdated;
            // LoadUIComponents replaces the adapter on every resume, so the list is rebuilt after
            // each pause.
            LoadUIComponents();

            availabilityButton?.SetOnClickListener(this);
            sortButton?.SetOnClickListener(this);
            selectOptionButton?.SetOnClickListener(this);
        }

        public override void OnPause()
        {
            base.OnPause();

            fromPause = true;
            SBCDataContext.Current.PropertyChanged -= SBCContentUpdated;

            // The observer is nulled so the next LoadUIComponents registers a new one on the new
            // adapter it creates.
            if (optionFragmentDataSetObserver != null && adapter.HasObservers)
            {
                adapter.UnregisterAdapterDataObserver(optionFragmentDataSetObserver);
                optionFragmentDataSetObserver = null;
            }

            availabilityButton?.SetOnClickListener(null);
            sortButton?.SetOnClickListener(null);
            selectOptionButton?.SetOnClickListener(null);
        }

        public void SBCContentUpdated(object sender, PropertyChangedEventArgs e)
        {
            // nameof gives just "Content", so only that property change triggers a refresh.
            if (e.PropertyName == nameof(SBCDataContext.Current.Content))
            {
                UpdateUIComponents();
            }
        }

        protected void LoadUIComponents()
        {
            try
            {
                UpdateHeaderUI();

                OptionsRecyclerView.SetLayoutManager(new LinearLayoutManager(Context));

                adapter = new OptionsFragmentRecyclerAdapter();
                OptionsRecyclerView.SetAdapter(adapter);

                // The observer is null on the first load and after every pause, so in practice it
                // is registered on each new adapter.
                if (optionFragmentDataSetObserver == null)
                {
                    optionFragmentDataSetObserver = new OptionFragmentDataSetObserver(OptionsRecyclerView);

                    adapter.RegisterAdapterDataObserver(optionFragmentDataSetObserver);
                }

                // The spinner fades from alpha 1 to 0 over the loadingDuration integer resource.
                // The fill is not kept after the animation, so OnAnimationEnd must set Visibility
                // to Gone to keep it hidden.
                var anim = new AlphaAnimation(1, 0);
                anim.SetAnimationListener(this);
                anim.Interpolator = new AccelerateInterpolator();
                anim.Duration = Resources.GetInteger(NorviVio.Resource.Integer.loadingDuration);
                anim.RepeatCount = 0;

                loadingSpinner.StartAnimation(anim);
            }
            catch (System.ArgumentException)
            {
                // If loading throws ArgumentException, the screen backs out instead of showing a
                // partial view.
                Activity?.OnBackPressed();
            }
        }

        public void UpdateUIComponents()
        {
            UpdateHeaderUI();
            // Fetches the adapter attached to the RecyclerView rather than reading the adapter
            // field.
            OptionsRecyclerView.GetAdapter().NotifyDataSetChanged();
        }

        private void UpdateHeaderUI()
        {
            // With a DisplayTitle of "Fabric", the text passed to Translate is "SELECT FABRIC". A
            // null title gives "SELECT ".
            selectOptionButton.Text = ("SELECT " + SBCDataContext.Current.SelectedOptionData?.DisplayTitle?.ToUpper()).Translate();

            // Only the first primary image is used. When there is none, the Glide load is skipped
            // and the ImageView keeps whatever it showed before.
            string image = SBCDataContext.Current.Content.PrimaryImagery?.FirstOrDefault()?.Image ?? "";

            if (!string.IsNullOrEmpty(image))
            {
                // Glide is bound to the activity reported by CrossCurrentActivity, not to the
                // fragment's own Context.
                var context = Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity;
                _ = Glide.With(context).Load(image).Into(productImageView);
            }

            styleTextView.Text = SBCDataContext.Current.Content?.SelectedItem?.Style ?? "";

            string subTitle = null;

            // SelectedOptionData is dereferenced here without the null check used on the button
            // text above.
            switch (SBCDataContext.Current.SelectedOptionData.CellType)
            {
                case CellType.Fabric:
                    // Fabric "Linen" and Colour "Grey" give "Linen - Grey". Null parts become
                    // empty strings, leaving " - ".
                    subTitle = SBCDataContext.Current.Content?.SelectedItem?.Fabric + " - " + SBCDataContext.Current.Content?.SelectedItem?.Colour;
                    break;
                case CellType.Feet:
                    subTitle = SBCDataContext.Current.Content?.SelectedItem?.Feet ?? "";
                    // Only the Feet case touches the group, hiding sort and availability. Nothing
                    // in this class makes the group visible again.
                    filterAndSortOptionsGroup.Visibility = ViewStates.Gone;
                    break;
                default:
                    subTitle = SBCDataContext.Current.Content?.SelectedItem?.Size ?? "";
                    break;
            }

            subtitleTextView.Text = subTitle;

            // A missing price formats as 0, and a missing delivery description shows "N/A". The
            // result looks like "<formatted price> in N/A", with "in" passed through Translate.
            var priceAndTime = ClientSession.Current.ContentConfig.Currency.FormattedPrice(SBCDataContext.Current?.Content?.SelectedItem?.Price ?? 0) + " " + "in".Translate() + " " +
                               (SBCDataContext.Current?.Content?.SelectedItem?.DeliveryDesc ?? "N/A");

            priceAndTimeTextView.Text = priceAndTime;
        }

        public void OnAnimationEnd(Animation animation)
        {
            // After a pause, the spinner is already hidden in OnStart, so the fade end leaves
            // visibility alone.
            if (!fromPause)
            {
                loadingSpinner.Visibility = ViewStates.Gone;
            }
        }

        public void OnAnimationRepeat(Animation animation)
        {
        }

        public void OnAnimationStart(Animation animation)
        {
        }

        private void SetViewReferencees(View view)
        {
            sBCOptionsFragmentConstraintLayout = view.FindViewById<ConstraintLayout>(Resource.Id.SBCOptionsFragmentConstraintLayout);
            loadingSpinner = view.FindViewById<WelvalinLoadingSpinnerViewGrey>(Resource.Id.LoadingSpinnerView);
            OptionsRecyclerView = view.FindViewById<RecyclerView>(NorviVio.Resource.Id.optionsRecyclerView);
            styleTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.SBCStyleTextView);
            subtitleTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.SBSubtitleTextView);
            priceAndTimeTextView = view.FindViewById<TextViewWithCustomFont>(Resource.Id.SBCPriceAndDeliveryTextView);
            productImageView = view.FindViewById<ImageView>(Resource.Id.SBCItemImageView);
            selectOptionButton = view.FindViewById<PrimaryButtonWithCustomFont>(Resource.Id.sbcOptionConfirmButton);
            sortButton = view.FindViewById<ButtonWithCustomFont>(NorviVio.Resource.Id.sbCSortButton);
            availabilityButton = view.FindViewById<ButtonWithCustomFont>(NorviVio.Resource.Id.sbCAvailabilityButton);

            // Button labels are translated once, when the views are bound.
            availabilityButton.Translate();
            sortButton.Translate();

            filterAndSortOptionsGroup = view.FindViewById<Group>(Resource.Id.filterAndSortOptionsGroup);
        }

        public void OnClick(View view)
        {
            switch (view.Id)
            {
                case NorviVio.Resource.Id.sbCSortButton:
                    currentOptionsType = SBCOptionsType.Sort;
                    ShowSBCOptions();
                    break;
                case NorviVio.Resource.Id.sbCAvailabilityButton:
                    currentOptionsType = SBCOptionsType.Availability;
                    ShowSBCOptions();
                    break;
                case Resource.Id.sbcOptionConfirmButton:
                    // Confirm only pops the back stack; the chosen sort and filter already live in
                    // SBCDataContext and the view model.
                    Activity.SupportFragmentManager.PopBackStack();
                    break;
            }
        }

        private void ShowSBCOptions()
        {
            // Detaches the handler from the previous dialog before a new one is created, so an old
            // instance does not fire into this fragment.
            RemovePreviousEventHandlers();
            GetDisplayOptionsAndCurrentSelectedChoice(out var options, out var selectedChoice);
            DisplayDialogForOptions(options, selectedChoice);
        }

        private void DisplayDialogForOptions(List<FilterAndSortOptions> options, int selectedChoice)
        {
            // When the content has no options list for the chosen type, no dialog is shown.
            if (options != null)
            {
                // Labels come from the content's display names for these options. selectedChoice
                // is the index the dialog shows as preselected.
                optionsSingleChoiceDialog = new SingleChoiceDialog(
                    SBCDataContext.Current.Content.OptionsDisplayNames(options).ToArray(),
                    Activity,
                    selectedChoice
                );

                optionsSingleChoiceDialog.ChoiceSelected += OptionsSingleChoiceDialog_ChoiceSelected;
                optionsSingleChoiceDialog.Show(base.FragmentManager, "optionsButton");
            }
        }

        private void GetDisplayOptionsAndCurrentSelectedChoice(out List<FilterAndSortOptions> options, out int selectedChoice)
        {
            // Any value other than Availability, including null, reads the sort options and sort
            // position.
            if (currentOptionsType == SBCOptionsType.Availability)
            {
                options = SBCDataContext.Current.Content.FilterOptions;
                // Defaults to the first entry (0) when no availability choice has been made yet.
                selectedChoice = ViewModel.CurrentSBCAvailabilityPosition ?? 0;
            }
            else
            {
                options = SBCDataContext.Current.Content.SortOptions;
                selectedChoice = ViewModel.CurrentSBCSortPosition ?? 0;
            }
        }

        private void RemovePreviousEventHandlers()
        {
            if (optionsSingleChoiceDialog != null)
            {
                optionsSingleChoiceDialog.ChoiceSelected -= OptionsSingleChoiceDialog_ChoiceSelected;
            }
        }

        private void OptionsSingleChoiceDialog_ChoiceSelected(object sender, int index)
        {
            if(currentOptionsType == SBCOptionsType.Availability)
            {
                var selectedItem = SBCDataContext.Current.Content.FilterOptions.ElementAtOrDefault(index);
                // Storing the index means the next time this dialog opens, it preselects the same
                // entry.
                ViewModel.CurrentSBCAvailabilityPosition = index;
                // The filter value goes in the third argument and the sort argument is null. The
                // returned task is not awaited, and the refresh comes back through the Content
                // PropertyChanged event.
                SBCDataContext.Current.UpdateContentWithURL(SBCDataContext.Current.Content.CurrentUrl, null, selectedItem.Value).ConfigureAwait(false);
            }
            else
            {
                var selectedItem = SBCDataContext.Current.Content.SortOptions.ElementAtOrDefault(index);
                ViewModel.CurrentSBCSortPosition = index;
                // The mirror of the availability branch: the sort value goes in the second
                // argument and the filter argument is null.
                SBCDataContext.Current.UpdateContentWithURL(SBCDataContext.Current.Content.CurrentUrl, selectedItem.Value, null).ConfigureAwait(false);
            }
        }
    }
}
