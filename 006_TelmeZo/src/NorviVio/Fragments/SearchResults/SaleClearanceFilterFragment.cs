/*
 * Android fragment that drives a sale or clearance filter panel. A collapsed summary row expands
 * into keyword, department, category, size and price filters. Each filter row opens a
 * single-choice dialog whose pick is written to the view model, and watched view-model properties
 * push changes back into the rows. OnCreateView binds the views and chooses which results callback
 * the view model will invoke: GetResults or GetResultsTablet when stand-alone, ApplyFilter
 * otherwise. OnStart must then register the watchers before the first department refresh. On
 * tablets, a Glide-loaded store-front image carries a map of hotspots, and a tapped hotspot sets
 * the department label and requests results for its link.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.OS;
using Android.App;
using Android.Views;
using Android.Widget;
using AndroidX.Fragment.App;
using NorviVio.Helpers;
using NorviVio.Platform.Controls;
using TelmeZo;
using TelmeZo.ViewModels;
using System;
using System.Collections.Generic;
using System.Linq;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Enumerations;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers.SupportProviders;
using TelmeZo.Enumerations;
using TelmeZo.Messages;
using TelmeZo.Infrastructure;
using TelmeZo.Extensions;

namespace NorviVio.Fragments.SearchResults
{
    /// <summary>
    /// Binds SaleClearanceFilterViewModel through the base class; ViewModel must be non-null by
    /// OnCreateView, because that method assigns the view model's callbacks.
    /// </summary>
    public class SaleClearanceFilterFragment : BaseViewModelFragment<SaleClearanceFilterViewModel>
    {
        private Context context;
        /// <summary>
        /// Chooses the results callback in OnCreateView and makes the panel open already expanded;
        /// the constructors also copy it into hideCancelBtn.
        /// </summary>
        bool isStandAlone;
        private bool hideCancelBtn;

        // Images
        private BitmapDrawable searchIcon;
        private BitmapDrawable clearTextIcon;
        private BitmapDrawable downIcon;

        private ResizableImageView storeFrontImageView;

        /// <summary>
        /// Hotspots of the store-front image, copied from the view model only after Glide reports a
        /// successful load; while null, taps on the image are ignored.
        /// </summary>
        List<Map> imageMap;
        /// <summary>
        /// Coordinate basis passed to every hotspot test in StoreFrontImageView_Touch, set together
        /// with imageMap.
        /// </summary>
        int imageMapCoordsRelativeTo;
        /// <summary>
        /// Tablet-only spinner shown by ClearFiltersTablet while the store-front image is not yet
        /// loaded, and hidden again when results are requested.
        /// </summary>
        WelvalinLoadingSpinnerView saleClearanceFilterLoadingView;

        // Views
        private RelativeLayout searchSummaryView;
        private ImageView searchSummarySearchIcon;
        private ImageView searchSummaryDownIcon;
        private TextViewWithCustomFont searchSummaryText;

        /// <summary>
        /// Container of the full filter panel; ExpandFilters and CollapseFilters swap it with the
        /// summary text.
        /// </summary>
        private RelativeLayout expandedFilterView;

        /// <summary>
        /// Second level of filters, shown or hidden by the more-options toggle.
        /// </summary>
        private RelativeLayout expandedFilterLevel2View;

        // Filters
        private RelativeLayout searchKeywordView;
        private ImageView searchKeywordSearchIcon;
        private ImageView searchKeywordClearTextIcon;
        public EditText searchKeywordEditText;
        private RelativeLayout departmentFilterView;
        private TextViewWithCustomFont departmentFilterText;
        private ImageView departmentFilterDownIcon;
        private RelativeLayout categoryFilterView;
        private TextViewWithCustomFont categoryFilterText;
        private RelativeLayout sizeFilterView;
        private TextViewWithCustomFont sizeFilterText;
        private RelativeLayout priceFilterView;
        private TextViewWithCustomFont priceFilterText;

        // Buttons
        private ButtonWithCustomFont searchDepartmentButton;
        private ButtonWithCustomFont searchKeywordButton;
        private TextViewWithCustomFont clearBtn;
        private TextViewWithCustomFont moreOptionsBtn;
        private TextViewWithCustomFont cancelBtn;
        private ButtonWithCustomFont searchBtn;

        /// <summary>
        /// Each dialog field holds the most recently opened dialog of its kind, so OnPause and
        /// DismissActiveDialogue can close it later.
        /// </summary>
        private SingleChoiceDialogFragment departmentFilterDialog;
        private SingleChoiceDialogFragment categoryFilterDialog;
        private SingleChoiceDialogFragment sizeFilterDialog;
        private SingleChoiceDialogFragment priceFilterDialog;

        /// <summary>
        /// Tracks whether the second filter level is showing; it starts false and is flipped on
        /// every more-options tap.
        /// </summary>
        private bool moreOptionsExpanded;

        ButtonWithCustomFont clearAllButtonTablet;
        RelativeLayout storeFrontImageLayout;

        /// <summary>
        /// Set only by the Glide success callback; ClearFiltersTablet uses it to decide between
        /// showing the spinner and keeping the store front.
        /// </summary>
        bool storeFrontLoaded = false;
        bool allDepartmentsAdded = false;
        /// <summary>
        /// Reset to false when filters are cleared or a specific category is picked.
        /// </summary>
        bool allCategoriesAdded = false;
        bool allSizesAdded = false;
        bool allPricesAdded = false;
        string lastKeywordTerm;
        bool blockStoreFrontShow = false;

        /// <summary>
        /// Labels of the catch-all entries, compared with DisplayName or Name to tell "no specific
        /// choice" from a real selection.
        /// </summary>
        private const string allDepartmentsString = "All Departments";
        private const string allCategoriesString = "All Categories";
        private const string allSizesString = "All Sizes";
        private const string allPricesString = "All Prices";

        /// <summary>
        /// With this constructor isStandAlone and hideCancelBtn stay false, so the cancel button
        /// shows and ApplyFilter becomes the results callback.
        /// </summary>
        public SaleClearanceFilterFragment() : base()
        {
        }

        public SaleClearanceFilterFragment(Context context) : base()
        {
            this.context = context;
        }

        public SaleClearanceFilterFragment(Context context, bool isStandAlone) : base()
        {
            this.context = context;
            this.isStandAlone = isStandAlone;

            // A stand-alone panel has no collapsed state to return to, so its cancel button is
            // hidden.
            hideCancelBtn = isStandAlone;
        }

        public SaleClearanceFilterFragment(Context context, bool isStandAlone, SaleClearanceFilterViewModel viewModel) : base()
        {
            // Sets the view model before the view is created, so the callbacks assigned in
            // OnCreateView land on this instance.
            ViewModel = viewModel;
            this.context = context;
            this.isStandAlone = isStandAlone;

            hideCancelBtn = isStandAlone;
        }

        protected override int LayoutResource => Resource.Layout.fragment_sale_clearance_filter;

        protected override bool ShouldRetainInstance => true;

        /// <summary>
        /// Resolved from the container when the fragment is constructed; used only for hotspot hit
        /// tests.
        /// </summary>
        private readonly IImageMapProvider imageMapProvider = IoCContainer.Current.Resolve<IImageMapProvider>();

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // AdjustPan makes the window pan to keep the focused field visible, rather than
            // resizing, when the soft keyboard opens.
            Activity.Window.SetSoftInputMode(SoftInput.AdjustPan);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {           
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            var svgProvider = IoCContainer.Current.Resolve<ISvgProvider>();

            //Load Images
            searchIcon = new BitmapDrawable(Resources, (svgProvider.GetSvgImage("SearchIconGrey", new int?(18), new int?(18), UnitType.Dp) as NGraphics.BitmapImage).Bitmap);
            downIcon = new BitmapDrawable(Resources, (svgProvider.GetSvgImage("ChevronDownIcon", new int?(16), new int?(9), UnitType.Dp) as NGraphics.BitmapImage).Bitmap);
            clearTextIcon = new BitmapDrawable(Resources, (svgProvider.GetSvgImage("CloseIconGrey", new int?(14), new int?(14), UnitType.Dp) as NGraphics.BitmapImage).Bitmap);

            // Summary Search
            searchSummaryView = view.FindViewById<RelativeLayout>(Resource.Id.search_summary_view);
            searchSummarySearchIcon = view.FindViewById<ImageView>(Resource.Id.search_summary_search_icon);
            searchSummaryDownIcon = view.FindViewById<ImageView>(Resource.Id.search_summary_down_icon);
            searchSummaryText = view.FindViewById<TextViewWithCustomFont>(Resource.Id.search_summary_text);

            // Set Image Icon
            searchSummarySearchIcon.SetImageDrawable(searchIcon);
            searchSummaryDownIcon.SetImageDrawable(downIcon);

            // Set View Click Event (Expands The Filters)
            searchSummaryView.Click += SummaryView_Click;

            // Expanded Search Filter
            expandedFilterView = view.FindViewById<RelativeLayout>(Resource.Id.expanded_filter_view);
            expandedFilterLevel2View = view.FindViewById<RelativeLayout>(Resource.Id.expanded_filter_level2_view);

            // Keyword Search
            searchKeywordView = view.FindViewById<RelativeLayout>(Resource.Id.search_keyword_view);
            searchKeywordSearchIcon = view.FindViewById<ImageView>(Resource.Id.search_summary_search_icon);
            searchKeywordClearTextIcon = view.FindViewById<ImageView>(Resource.Id.clear_text_icon);
            searchKeywordEditText = view.FindViewById<EditText>(Resource.Id.search_keyword_editext);

            // Set Image Icon
            searchKeywordSearchIcon.SetImageDrawable(searchIcon);
            searchKeywordClearTextIcon.SetImageDrawable(clearTextIcon);

            // Set Edit Text Callbacks
            searchKeywordEditText.TextChanged += KeywordEditText_Changed;
            searchKeywordEditText.EditorAction += KeywordEditText_EditorAction;

            // Set Image Click Events
            searchKeywordClearTextIcon.Click += KeywordClearTextIcon_Click;

            // The layout's hint is replaced with its translated form.
            searchKeywordEditText.Hint = searchKeywordEditText.Hint.Translate();

            // Department Filter
            departmentFilterView = view.FindViewById<RelativeLayout>(Resource.Id.department_filter_view);
            departmentFilterDownIcon = view.FindViewById<ImageView>(Resource.Id.down_icon);
            departmentFilterText = view.FindViewById<TextViewWithCustomFont>(Resource.Id.department_filter_text);

            // Set Image Icon
            departmentFilterDownIcon.SetImageDrawable(downIcon);

            // Set View Click Event (Opens Department Filter Modal)
            departmentFilterView.Click += DepartmentFilter_Click;

            // Category Filter
            categoryFilterView = view.FindViewById<RelativeLayout>(Resource.Id.category_filter_view);
            // Category, size and price rows start hidden on every device.
            categoryFilterView.Visibility = ViewStates.Gone;

            // Size Filter
            sizeFilterView = view.FindViewById<RelativeLayout>(Resource.Id.size_filter_view);
            sizeFilterView.Visibility = ViewStates.Gone;

            // Price Filter
            priceFilterView = view.FindViewById<RelativeLayout>(Resource.Id.price_filter_view);
            priceFilterView.Visibility = ViewStates.Gone;

            // Tablet-only views are bound here and stay null on phones, so any path that uses them
            // must run only when AppMode is Tablet.
            if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
            {
                clearAllButtonTablet = view.FindViewById<ButtonWithCustomFont>(Resource.Id.clear_button_tablet);
                clearAllButtonTablet.Click += ClearBtn_Click;

                storeFrontImageLayout = view.FindViewById<RelativeLayout>(Resource.Id.main_store_front_layout);
                storeFrontImageView = view.FindViewById<ResizableImageView>(Resource.Id.store_front_image_view);
                storeFrontImageView.Touch += StoreFrontImageView_Touch;

                saleClearanceFilterLoadingView = view.FindViewById<WelvalinLoadingSpinnerView>(Resource.Id.search_clearnance_filter_loading);
            }

            // Control Buttons
            clearBtn = view.FindViewById<TextViewWithCustomFont>(Resource.Id.clear_btn);
            clearBtn.Translate();
            clearBtn.Click += ClearBtn_Click;

            moreOptionsBtn = view.FindViewById<TextViewWithCustomFont>(Resource.Id.more_options_btn);
            moreOptionsBtn.Translate();
            moreOptionsBtn.Click += MoreOptionsBtn_Click;
            // The more-options link starts hidden whatever the mode.
            moreOptionsBtn.Visibility = ViewStates.Gone;

            cancelBtn = view.FindViewById<TextViewWithCustomFont>(Resource.Id.cancel_btn);
            cancelBtn.Translate();
            cancelBtn.Click += CancelBtn_Click;
            if (hideCancelBtn)
            {
                cancelBtn.Visibility = ViewStates.Gone;
            }

            searchBtn = view.FindViewById<ButtonWithCustomFont>(Resource.Id.search_btn);
            searchBtn.Translate();
            searchBtn.Click += SearchBtn_Click;

            // Stand-alone panels publish or show their own results; an embedded panel instead
            // reloads the results fragment already on screen through ApplyFilter.
            if (isStandAlone)
            {
                if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
                {
                    ViewModel.GetResults = GetResultsTablet;
                }
                else
                {
                    ViewModel.GetResults = GetResults;
                }
                ExpandFilters();
            }
            else
            {
                ViewModel.GetResults = ApplyFilter;
            }

            // Lets the view model ask for a return to the sale or clearance home screen.
            ViewModel.RedirectToSaleClearanceHome = RedirectToSaleClearanceHome;

            return view;
        }

        /// <summary>
        /// Closes any visible filter dialog before pausing, allowing state loss because the
        /// instance state may already be saved. Any exception is swallowed so base.OnPause still
        /// runs.
        /// </summary>
        public override void OnPause()
        {
            try
            {
                if (departmentFilterDialog?.IsVisible ?? false)
                    departmentFilterDialog?.DismissAllowingStateLoss();

                if (categoryFilterDialog?.IsVisible ?? false)
                    categoryFilterDialog?.DismissAllowingStateLoss();

                if (sizeFilterDialog?.IsVisible ?? false)
                    sizeFilterDialog?.DismissAllowingStateLoss();

                if (priceFilterDialog?.IsVisible ?? false)
                    priceFilterDialog?.DismissAllowingStateLoss();
            }
            catch(Exception e)
            {
            }
            
            base.OnPause();
        }

        /// <summary>
        /// Detaches the handlers from the views of the destroyed layout; with instance retention,
        /// the fragment outlives these views and OnCreateView reattaches new handlers.
        /// </summary>
        public override void OnDestroyView()
        {
            base.OnDestroyView();

            // Summary Search
            searchSummaryView.Click -= SummaryView_Click;

            // Keyword
            searchKeywordEditText.TextChanged -= KeywordEditText_Changed;
            searchKeywordEditText.EditorAction -= KeywordEditText_EditorAction;
            searchKeywordClearTextIcon.Click -= KeywordClearTextIcon_Click;

            // Filters
            departmentFilterView.Click -= DepartmentFilter_Click;
            categoryFilterView.Click -= CategoryFilter_Click;
            sizeFilterView.Click -= SizeFilter_Click;
            priceFilterView.Click -= PriceFilter_Click;

            // Buttons
            clearBtn.Click -= ClearBtn_Click;
            moreOptionsBtn.Click -= MoreOptionsBtn_Click;
            cancelBtn.Click -= CancelBtn_Click;
            searchBtn.Click -= SearchBtn_Click;
        }

        /// <summary>
        /// Watchers are registered before InitUI, so a department load started by
        /// UpdateDepartmentFilterState can report back through the Departments watcher.
        /// </summary>
        public override void OnStart()
        {
            base.OnStart();

            InitWatchers();
            InitUI();
        }

        public void InitUI()
        {
            UpdateDepartmentFilterState();
        }

        /// <summary>
        /// Each property name string must match a view-model property; when that property is
        /// raised, the paired action refreshes the matching row or text.
        /// </summary>
        public virtual void InitWatchers()
        {
            ViewModel.WatchProperty("SearchSummaryText", () => searchSummaryText.Text = ViewModel.SearchSummaryText);
            // Pushes the view model's keyword into the edit text, which is also how clearing
            // KeywordTerm empties the box.
            ViewModel.WatchProperty("KeywordTerm", () => searchKeywordEditText.Text = ViewModel.KeywordTerm);
            ViewModel.WatchProperty("Departments", () => UpdateDepartmentFilterState());
            ViewModel.WatchProperty("Categories", () => UpdateCategoryFilterState());
            ViewModel.WatchProperty("Sizes", () => UpdateSizeFilterState());
            ViewModel.WatchProperty("PriceRanges", () => UpdatePriceFilterState());
            ViewModel.WatchProperty("SelectedDepartment", () => UpdateDepartmentFilterState());
            ViewModel.WatchProperty("SelectedCategory", () => UpdateCategoryFilterState());
            ViewModel.WatchProperty("SelectedSize", () => UpdateSizeFilterState());
            ViewModel.WatchProperty("SelectedPrice", () => UpdatePriceFilterState());

            ViewModel.WatchProperty("LandscapeStoreFrontContent", UpdateStoreFrontImages);

            if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
            {
                // The clear-all button exists only on tablets, so its watcher is registered only
                // there.
                ViewModel.WatchProperty("FiltersCleared", () => SetClearButtonState());
            }
        }

        /// <summary>
        /// Tablet layout for browsing by department: it selects the department toggle, clears the
        /// keyword and swaps the keyword row for the category row.
        /// </summary>
        private void UpdateDepartmentTabletFilterState()
        {
            Activity.RunOnUiThread(() =>
            {
                searchKeywordButton.Selected = false;
                searchDepartmentButton.Selected = true;
                ViewModel.KeywordTerm = string.Empty;

                categoryFilterView.Visibility = ViewStates.Visible;
                searchKeywordView.Visibility = ViewStates.Gone;

                // A null name or the "All Departments" label counts as no department, so category,
                // size and price stay disabled in grey until a real department is chosen.
                if (ViewModel.SelectedDepartment?.DisplayName == null || ViewModel.SelectedDepartment?.DisplayName == allDepartmentsString)
                {
                    departmentFilterView.Enabled = true;
                    SetViewAndTextState(categoryFilterView, categoryFilterText, false);
                    SetViewAndTextState(sizeFilterView, sizeFilterText, false);
                    SetViewAndTextState(priceFilterView, priceFilterText, false);
                }
                else
                {
                    departmentFilterView.Enabled = true;
                    SetViewAndTextState(categoryFilterView, categoryFilterText, true);
                    SetViewAndTextState(sizeFilterView, sizeFilterText, true);
                    SetViewAndTextState(priceFilterView, priceFilterText, true);

                    ResetViewAndTextState();

                    // A real department is a filter, so the clear-all button is shown.
                    SetVisiblityForClearAllButton(ViewStates.Visible);
                }
            });
        }

        /// <summary>
        /// Tablet layout for keyword search: it shows the keyword row and hides the category row;
        /// size stays disabled in both branches, and price is enabled only once a department is
        /// set.
        /// </summary>
        private void UpdateSearchTabletFilterState()
        {
            Activity.RunOnUiThread(() =>
            {
                searchDepartmentButton.Selected = false;
                searchKeywordButton.Selected = true;
                searchKeywordView.Visibility = ViewStates.Visible;
                categoryFilterView.Visibility = ViewStates.Gone;

                if (ViewModel.SelectedDepartment?.DisplayName == null)
                {
                    departmentFilterView.Enabled = true;
                    SetViewAndTextState(categoryFilterView, categoryFilterText, true);
                    SetViewAndTextState(sizeFilterView, sizeFilterText, false);
                    SetViewAndTextState(priceFilterView, priceFilterText, false);
                }
                else
                {
                    departmentFilterView.Enabled = true;
                    SetViewAndTextState(categoryFilterView, categoryFilterText, true);
                    SetViewAndTextState(sizeFilterView, sizeFilterText, false);
                    SetViewAndTextState(priceFilterView, priceFilterText, true);

                    ResetViewAndTextState();
                }
            });
        }

        /// <summary>
        /// Enabled rows get black text and disabled rows light grey, so on tablets the text colour
        /// is the only visual cue of state.
        /// </summary>
        private void SetViewAndTextState(View view, TextView textView, bool enabled)
        {
            if (enabled)
            {
                view.Enabled = true;
                textView.SetTextColor(Color.Black);
            }
            else
            {
                view.Enabled = false;
                textView.SetTextColor(Color.LightGray);
            }
        }

        /// <summary>
        /// Restores the keyword row's hint, its grey hint colour and its background, and resets the
        /// department text to black.
        /// </summary>
        private void ResetViewAndTextState()
        {
            searchKeywordEditText.SetHintTextColor(Color.Gray);
            searchKeywordEditText.Hint = "Item Description";
            searchKeywordView.SetBackgroundResource(Resource.Drawable.filter_background);
            departmentFilterText.SetTextColor(Color.Black);
        }

        /// <summary>
        /// Enables the department row once the list exists, showing the selection or the
        /// "Department" placeholder. Otherwise it disables the row and starts LoadData without
        /// awaiting it; if loading raises Departments, the watcher calls this method again and
        /// takes the first branch.
        /// </summary>
        private void UpdateDepartmentFilterState()
        {
            if (ViewModel.Departments != null)
            {
                Activity.RunOnUiThread(() =>
                {
                    UpdateFilterState(departmentFilterView, true);
                    departmentFilterText?.SetTextColor(Color.Black);
                    departmentFilterText.Text = ViewModel.SelectedDepartment?.DisplayName ?? "Department";
                });
            }
            else
            {
                Activity.RunOnUiThread(() =>
                {
                    UpdateFilterState(departmentFilterView, false);
                    departmentFilterText.Text = "Department";
                });
                ViewModel.LoadData(ViewModel.SearchType).ConfigureAwait(false);
            }
        }

        /// <summary>
        /// Shows the selected category or the "Category" placeholder once the list exists, and
        /// disables the row while it is null; unlike departments, this method starts no load.
        /// </summary>
        private void UpdateCategoryFilterState()
        {
            Activity.RunOnUiThread(() =>
            {
                if (ViewModel.Categories != null)
                {
                    categoryFilterText?.SetText(ViewModel.SelectedCategory?.DisplayName ?? "Category", TextView.BufferType.Normal);
                    UpdateFilterState(categoryFilterView, true);
                }
                else
                {
                    UpdateFilterState(categoryFilterView, false);
                }
            });
        }

        /// <summary>
        /// Same pattern for sizes, showing the size's Description or the "Size" placeholder.
        /// </summary>
        private void UpdateSizeFilterState()
        {
            Activity.RunOnUiThread(() =>
            {
                if (ViewModel.Sizes != null)
                {
                    sizeFilterText?.SetText(ViewModel.SelectedSize?.Description ?? "Size", TextView.BufferType.Normal);
                    UpdateFilterState(sizeFilterView, true);
                }
                else
                {
                    UpdateFilterState(sizeFilterView, false);
                }
            });
        }

        /// <summary>
        /// Same pattern for price ranges, showing Description or the "Price" placeholder.
        /// </summary>
        private void UpdatePriceFilterState()
        {
            Activity.RunOnUiThread(() =>
            {
                if (ViewModel.PriceRanges != null)
                {
                    priceFilterText?.SetText(ViewModel.SelectedPrice?.Description ?? "Price", TextView.BufferType.Normal);
                    UpdateFilterState(priceFilterView, true);
                }
                else
                {
                    UpdateFilterState(priceFilterView, false);
                }
            });
        }

        /// <summary>
        /// Greys out a row on phones only: a disabled row drops to 0.4 alpha and gets a white
        /// multiply filter on its background. On tablets this method changes nothing, and
        /// SetViewAndTextState sets the state instead.
        /// </summary>
        private void UpdateFilterState(RelativeLayout filterView, bool enabled)
        {
            Activity.RunOnUiThread(() =>
            {
                if (DeviceDetail.Current.Client.AppMode != AppMode.Tablet)
                {
                    if (enabled)
                    {
                        filterView.Alpha = 1.0f;
                        // Passing null removes the multiply filter set in the disabled branch.
                        filterView.Background.SetColorFilter(null);
                        filterView.Enabled = true;
                    }
                    else
                    {
                        filterView.Alpha = 0.4f;
                        filterView.Background.SetColorFilter(Color.White, PorterDuff.Mode.Multiply);
                        filterView.Enabled = false;
                    }
                }
            });
        }

        /// <summary>
        /// The backup has to be taken before the panel opens, because CancelBtn_Click restores
        /// exactly this state.
        /// </summary>
        private void SummaryView_Click(object sender, EventArgs e) {

            ViewModel.BackupFilterState();
            ExpandFilters();
        }

        /// <summary>
        /// Acts only on transitions. Typing the first character into an empty box shows the clear
        /// icon and turns the text black, and deleting back to zero characters hides the icon
        /// again.
        /// </summary>
        private void KeywordEditText_Changed(object sender, EventArgs e)
        {
            if (searchKeywordEditText.Text.Length > 0 && searchKeywordClearTextIcon.Visibility != ViewStates.Visible)
            {
                searchKeywordClearTextIcon.Visibility = ViewStates.Visible;
                searchKeywordEditText.SetTextColor(Color.Black);
            }
            else if (searchKeywordEditText.Text.Length < 1 && searchKeywordClearTextIcon.Visibility == ViewStates.Visible)
            {
                searchKeywordClearTextIcon.Visibility = ViewStates.Gone;
            }
        }

        private void KeywordEditText_EditorAction(object sender, TextView.EditorActionEventArgs e)
        {
            // Marked unhandled first, so IME actions other than Search keep their default
            // handling.
            e.Handled = false;
            
            if (e.ActionId == Android.Views.InputMethods.ImeAction.Search)
            {
                HideKeyboard();

                // The typed text is copied into the view model before ApplySelection, so the
                // search uses it.
                ViewModel.KeywordTerm = searchKeywordEditText.Text;
                ViewModel.ApplySelection();

                e.Handled = true;
            }
        }

        private void SearchDepartmentButton_Click(object sender, EventArgs e)
        {
            ResetViewAndTextState();
        }

        private void SearchKeywordButton_Click(object sender, EventArgs e)
        {
            ResetViewAndTextState();
        }

        private void KeywordClearTextIcon_Click(object sender, EventArgs e) {

            // Only the view model is cleared here; the KeywordTerm watcher then empties the edit
            // text, which in turn hides the clear icon.
            ViewModel.KeywordTerm = null;
        }

        /// <summary>
        /// Opens only when departments exist and are non-empty. The dialog lists display names in
        /// list order, with the current selection's index as the preset, so the reported choice
        /// indexes the same list.
        /// </summary>
        private void DepartmentFilter_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            if (ViewModel.Departments != null && ViewModel.Departments.Count() > 0)
            {
                departmentFilterDialog = new SingleChoiceDialogFragment(ViewModel.Departments?.Select(x => x.DisplayName).ToArray(), Activity, ViewModel.Departments?.IndexOf(ViewModel.SelectedDepartment), "Filter by Department".Translate());
                departmentFilterDialog.ChoiceSelected += SelectDepartmentFilter;
                departmentFilterDialog.Show(FragmentManager, "departmentFilter");
            }
        }

        /// <summary>
        /// Unsubscribes first so a dialog reports to this handler once. SelectDepartment is awaited
        /// before tagging, so the analytics event carries the new name. Unlike the other filters,
        /// this handler does not filter out a choice of -1.
        /// </summary>
        private async void SelectDepartmentFilter(object sender, int choice)
        {
            departmentFilterDialog.ChoiceSelected -= SelectDepartmentFilter;
            await ViewModel.SelectDepartment(choice);

            IDictionary<string, string> departmentTagProps = new Dictionary<string, string>();
            departmentTagProps.Add("Department Choice", ViewModel.SelectedDepartment?.DisplayName);
            Analytics.TagEvent($"{ViewModel.SearchType.ToString()} Results", "Accessed Filter by Department Dialog", departmentTagProps);
        }

        private void CategoryFilter_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            if (ViewModel.Categories != null && ViewModel.Categories.Count() > 0)
            {
                categoryFilterDialog = new SingleChoiceDialogFragment(ViewModel.Categories?.Select(x => x.DisplayName).ToArray(), Activity, ViewModel.Categories?.IndexOf(ViewModel.SelectedCategory), "Filter by Category".Translate());
                categoryFilterDialog.ChoiceSelected += SelectCategoryFilter;
                categoryFilterDialog.Show(FragmentManager, "categoryFilter");
            }
        }

        /// <summary>
        /// A choice of -1 is ignored, so nothing changes or gets tagged when the dialog returns no
        /// item.
        /// </summary>
        private async void SelectCategoryFilter(object sender, int choice)
        {
            categoryFilterDialog.ChoiceSelected -= SelectCategoryFilter;
            
            if (choice != -1)
            {
                await ViewModel.SelectCategory(choice);

                IDictionary<string, string> categoryTagProps = new Dictionary<string, string>();
                categoryTagProps.Add("Category Choice", ViewModel.SelectedCategory?.DisplayName);
                Analytics.TagEvent($"{ViewModel.SearchType.ToString()} Results", "Accessed Filter by Category Dialog", categoryTagProps);

                // Picking a specific category resets the "all" flags for sizes and prices;
                // choosing "All Categories" leaves them as they were.
                if (ViewModel.SelectedCategory.DisplayName != allCategoriesString)
                {
                    allSizesAdded = false;
                    allPricesAdded = false;
                }
            }
        }

        /// <summary>
        /// Same dialog pattern for sizes, listing each size's Description.
        /// </summary>
        private void SizeFilter_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            if (ViewModel.Sizes != null && ViewModel.Sizes.Count() > 0)
            {
                sizeFilterDialog = new SingleChoiceDialogFragment(ViewModel.Sizes?.Select(x => x.Description).ToArray(), Activity, ViewModel.Sizes?.IndexOf(ViewModel.SelectedSize), "Filter by Size".Translate());
                sizeFilterDialog.ChoiceSelected += SelectSizeFilter;
                sizeFilterDialog.Show(FragmentManager, "sizeFilter");
            }
        }

        /// <summary>
        /// SelectSize is called without awaiting its result, and the tag records the size's Name
        /// rather than the Description shown in the dialog.
        /// </summary>
        private void SelectSizeFilter(object sender, int choice)
        {
            sizeFilterDialog.ChoiceSelected -= SelectSizeFilter;
            
            if (choice != -1)
            {
                ViewModel.SelectSize(choice);
                
                IDictionary<string, string> sizeTagProps = new Dictionary<string, string>();
                sizeTagProps.Add("Size Choice", ViewModel.SelectedSize?.Name);
                Analytics.TagEvent($"{ViewModel.SearchType.ToString()} Results", "Accessed Filter by Size Dialog", sizeTagProps);
            }
        }

        /// <summary>
        /// Same dialog pattern for price ranges, listing Description values.
        /// </summary>
        private void PriceFilter_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            if (ViewModel.PriceRanges != null && ViewModel.PriceRanges.Count() > 0)
            {
                priceFilterDialog = new SingleChoiceDialogFragment(ViewModel.PriceRanges?.Select(x => x.Description).ToArray(), Activity, ViewModel.PriceRanges?.IndexOf(ViewModel.SelectedPrice), "Filter by Price Range".Translate());
                priceFilterDialog.ChoiceSelected += SelectPriceFilter;
                priceFilterDialog.Show(FragmentManager, "priceFilter");
            }
        }

        /// <summary>
        /// Ignores -1 like the size handler and tags the range's Name.
        /// </summary>
        private void SelectPriceFilter(object sender, int choice)
        {
            priceFilterDialog.ChoiceSelected -= SelectPriceFilter;
            
            if (choice != -1)
            {
                ViewModel.SelectPrice(choice);
                
                IDictionary<string, string> priceTagProps = new Dictionary<string, string>();
                priceTagProps.Add("Price Range Choice", ViewModel.SelectedPrice?.Name);
                Analytics.TagEvent($"{ViewModel.SearchType.ToString()} Results", "Accessed Filter by Price Range Dialog", priceTagProps);
            }
        }

        /// <summary>
        /// The tablet branch needs the AppMode check because storeFrontImageView exists only there:
        /// it clears the filters and shows the store front again. Phones only clear the view-model
        /// filters.
        /// </summary>
        private void ClearBtn_Click(object sender, EventArgs e)
        {
            if (DeviceDetail.Current.Client.AppMode == AppMode.Tablet)
            {
                ClearFiltersTablet();

                storeFrontImageView.Visibility = ViewStates.Visible;

                HideKeyboard();
            }
            else
            {
                HideKeyboard();
                ViewModel.ClearFilters();
            }
        }

        /// <summary>
        /// Toggles the second filter level and swaps the link label, underlined through an HTML u
        /// tag. From the starting false state, a tap shows level two with the less-options text and
        /// leaves the flag true.
        /// </summary>
        private void MoreOptionsBtn_Click(object sender, EventArgs e) {

            HideKeyboard();

            if (moreOptionsExpanded)
            {
                expandedFilterLevel2View.Visibility = ViewStates.Gone;
                string moreOptionsText = "<u>" + Resources.GetString(Resource.String.MoreOptionsText) + "</u>";
                moreOptionsBtn.TextFormatted = Android.Text.Html.FromHtml(moreOptionsText);
            }
            else
            {
                expandedFilterLevel2View.Visibility = ViewStates.Visible;
                string lessOptionsText = "<u>" + Resources.GetString(Resource.String.LessOptionsText) + "</u>";
                moreOptionsBtn.TextFormatted = Android.Text.Html.FromHtml(lessOptionsText);
            }

            moreOptionsExpanded = !moreOptionsExpanded;
        }

        private void SearchBtn_Click(object sender, EventArgs e)
        {
            HideKeyboard();

            // An empty or null box sends "*" as the term, so a search still runs without a typed
            // keyword.
            ViewModel.KeywordTerm = string.IsNullOrEmpty(searchKeywordEditText.Text) ? "*" : searchKeywordEditText.Text;

            ViewModel.ApplySelection();
        }

        /// <summary>
        /// Undoes edits made since the panel was opened by restoring the state backed up in
        /// SummaryView_Click, then collapses the panel.
        /// </summary>
        private void CancelBtn_Click(object sender, EventArgs e)
        {
            HideKeyboard();
            ViewModel.RestoreFilterState();
            CollapseFilters();
        }

        /// <summary>
        /// Turns a selected catch-all entry into a blank one: the department Name becomes null,
        /// category and size Names become empty, and the price selection itself becomes null.
        /// </summary>
        private void setBlankSelectionForAllOptions()
        {
            if (ViewModel.SelectedDepartment?.Name == allDepartmentsString)
            {
                ViewModel.SelectedDepartment.Name = null;
            }

            if (ViewModel.SelectedCategory?.Name == allCategoriesString)
            {
                ViewModel.SelectedCategory.Name = string.Empty;
            }

            if (ViewModel.SelectedSize?.Name == allSizesString)
            {
                ViewModel.SelectedSize.Name = string.Empty;
            }

            if (ViewModel.SelectedPrice?.Name == allPricesString)
            {
                ViewModel.SelectedPrice = null;
            }
        }

        /// <summary>
        /// Tablet hotspot path: it records the hotspot URL, marks the filters as not cleared so the
        /// clear-all button shows, runs the view model's results callback, and then calls
        /// GetResultsTablet to hide the store front.
        /// </summary>
        private void ApplyDepartmentLink(string apiUrl)
        {
            HideKeyboard();

            ViewModel.CurrentApiUrl = apiUrl;

            // The spinner field is bound only on tablets, which is the only device where this path
            // is reached from a store-front tap.
            saleClearanceFilterLoadingView.Visibility = ViewStates.Gone;

            ViewModel.FiltersCleared = false;
            SetClearButtonState();
            ViewModel.GetResults(ViewModel.CurrentApiUrl, true, ViewModel.SearchType);
            
            GetResultsTablet(apiUrl);
        }

        /// <summary>
        /// Publishes a category-selected message rather than loading results here. For
        /// SearchType.Sale, IsSale picks "Sale" as the department name, otherwise "Clearance".
        /// excludeFilters does not affect the message, and PublishAsync is not awaited.
        /// </summary>
        private async void GetResults(string apiUrl, bool excludeFilters = false, SearchType searchType = SearchType.Sale)
        {
            string departmentName = searchType.IsSale() ? "Sale" : "Clearance";

            MessageHub.Current.PublishAsync(new CategorySelectedMessage(apiUrl, null, new Department() { DisplayName = departmentName }, searchType));
        }

        /// <summary>
        /// Hides the store-front image and the spinner to make room for results, then commits a
        /// transaction on the activity's support fragment manager.
        /// </summary>
        private void GetResultsTablet(string apiUrl, bool excludeFilters = false, SearchType searchType = SearchType.Sale)
        {
            storeFrontImageView.Visibility = ViewStates.Gone;
            saleClearanceFilterLoadingView.Visibility = ViewStates.Gone;

            Activity.SupportFragmentManager.BeginTransaction().Commit();
        }

        /// <summary>
        /// Embedded mode: it collapses the panel, then clears and reloads the results fragment
        /// tagged "SaleClearanceResultsFragment". If no such fragment is found, the
        /// null-conditional chain leaves the task null and nothing is awaited.
        /// </summary>
        private async void ApplyFilter (string apiUrl, bool excludeFilters = false, SearchType searchType = SearchType.Sale)
        {
            CollapseFilters();

            var results = Activity.SupportFragmentManager.FindFragmentByTag("SaleClearanceResultsFragment") as SearchResultsBaseFragment;
            
            results?.ViewModel?.ClearResults();

            // Passes false for excludeFilters whatever the caller supplied.
            var getResultsTask = results?.ViewModel?.GetResultsAsync(apiUrl, false, searchType);
            if (getResultsTask != null)
                await getResultsTask;
        }

        private void RedirectToSaleClearanceHome()
        {
            // A sale search maps to SaleHome; every other search type maps to ClearanceHome.
            MessageHub.Current.PublishAsync(new SaleClearanceStoreFrontMessage(ViewModel.SearchType.IsSale() ? SearchType.SaleHome : SearchType.ClearanceHome));
        }

        /// <summary>
        /// Opening the panel hides the summary text and shows the expanded filters; CollapseFilters
        /// is the exact reverse.
        /// </summary>
        private void ExpandFilters() {
            searchSummaryText.Visibility = ViewStates.Gone;
            expandedFilterView.Visibility = ViewStates.Visible;
        }

        private void CollapseFilters() {
            expandedFilterView.Visibility = ViewStates.Gone;
            searchSummaryText.Visibility = ViewStates.Visible;
        }

        /// <summary>
        /// Unlike OnPause, it dismisses every dialog field without checking visibility, and it
        /// swallows any failure.
        /// </summary>
        public override void DismissActiveDialogue()
        {
            try
            {
                departmentFilterDialog?.DismissAllowingStateLoss();
                categoryFilterDialog?.DismissAllowingStateLoss();
                sizeFilterDialog?.DismissAllowingStateLoss();
                priceFilterDialog?.DismissAllowingStateLoss();
            }
            catch (Exception e)
            {
            }
        }

        /// <summary>
        /// Does nothing until the view model has landscape content. The Glide load is started
        /// through the view model's UI-thread helper, and the hotspot map is copied only in the
        /// success callback, so it always matches an image that actually loaded.
        /// </summary>
        private void UpdateStoreFrontImages()
        {
            if(ViewModel.LandscapeStoreFrontContent != null)
            {
                ViewModel.RunOnUIThread(() => 
                {
                    var requestListener = new GenericGlideRequestListener();

                    requestListener.SuccesAction = () =>
                    {
                        Activity.RunOnUiThread(() =>
                        {
                            imageMap = ViewModel?.LandscapeStoreFrontContent.Map;
                            // This fixed basis is handed to the image-map provider together with
                            // each hotspot's coordinates.
                            imageMapCoordsRelativeTo = 2048;
                            storeFrontLoaded = true;
                        });
                    };


                    // Glide is bound to the platform's current activity rather than to this
                    // fragment, and it renders straight into the tablet image view.
                    Bumptech.Glide.Glide.With(Plugin.CurrentActivity.CrossCurrentActivity.Current.Activity)
                        .Load(ViewModel.LandscapeStoreFrontContent.Img)
                        .Listener(requestListener)
                        .Into(storeFrontImageView);
                });
            }
        }

        /// <summary>
        /// Acts only when the finger lifts. Each hotspot is tested with the touch point from GetX
        /// and GetY and with the image view's left, top, width and height. The first hit that has
        /// an ApiUrl wins; hits without one are skipped and the loop continues.
        /// </summary>
        private void StoreFrontImageView_Touch(object sender, View.TouchEventArgs e)
        {
            if (e.Event.Action == MotionEventActions.Up)
            {
                if (imageMap != null)
                {
                    foreach (var map in imageMap)
                    {
                        if (imageMapProvider.WasHotspotTapped(new System.Drawing.Point((int)e.Event.GetX(), (int)e.Event.GetY()), new System.Drawing.Rectangle(storeFrontImageView.Left, storeFrontImageView.Top, storeFrontImageView.Width, storeFrontImageView.Height), new Tuple<string, string>(map.Shape, map.Coords), imageMapCoordsRelativeTo))
                        {
                            if (map.ApiUrl != null)
                            {
                                // Shows the hotspot's alt text mapped to a department label before
                                // results are requested.
                                departmentFilterText.Text = FixIncorrectStoreFrontApiDataAltNames(map.Alt.ToString());

                                ApplyDepartmentLink(FixIncorrectStoreFrontApiVersionLinks(map.ApiUrl));
                                
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Rewrites version segments in a hotspot URL, so "/api/v1/items" becomes "/api/v2/items";
        /// a URL with neither "/v0/" nor "/v1/" passes through unchanged.
        /// </summary>
        private string FixIncorrectStoreFrontApiVersionLinks(string link)
        {
            return link.Replace("/v0/", "/v2/").Replace("/v1/", "/v2/");
        }

        /// <summary>
        /// Maps hotspot alt text to the department label shown in the filter row; "Mens" becomes
        /// "Menswear", for example. Some values are returned unchanged, and any value not listed
        /// yields an empty string, which blanks the label.
        /// </summary>
        private string FixIncorrectStoreFrontApiDataAltNames(string altName)
        {
            if (altName == "Womens")
            {
                return "Womenswear";
            }
            else if (altName == "Mens")
            {
                return "Menswear";
            }
            else if (altName == "Homeware")
            {
                return altName;
            }
            else if (altName == "Girls")
            {
                return "Girlswear";
            }
            else if (altName == "Boys")
            {
                return "Boyswear";
            }
            else if (altName == "Lipsy")
            {
                return altName;
            }

            return string.Empty;
        }

        /// <summary>
        /// Valid only on tablets, where clearAllButtonTablet is bound in OnCreateView.
        /// </summary>
        private void SetVisiblityForClearAllButton(ViewStates state)
        {
            clearAllButtonTablet.Visibility = state;
        }

        /// <summary>
        /// Clears the view-model filters. If the store front has not loaded yet, it hides that
        /// layout and shows the spinner in its place; otherwise it resets blockStoreFrontShow. The
        /// "all" flags for categories, sizes and prices are reset in both cases.
        /// </summary>
        private void ClearFiltersTablet()
        {
            ViewModel.ClearFilters();

            if (storeFrontLoaded == false)
            {
                storeFrontImageLayout.Visibility = ViewStates.Gone;
                saleClearanceFilterLoadingView.Visibility = ViewStates.Visible;
            }
            else
            { 
                blockStoreFrontShow = false;
            }

            allCategoriesAdded = false;
            allSizesAdded = false;
            allPricesAdded = false;
        }

        /// <summary>
        /// Invisible rather than Gone keeps the button's space in the layout, so the filter row
        /// does not shift when the button hides.
        /// </summary>
        private void SetClearButtonState()
        {
            if (ViewModel.FiltersCleared)
            {
                SetVisiblityForClearAllButton(ViewStates.Invisible);
            }
            else
            {
                SetVisiblityForClearAllButton(ViewStates.Visible);
            }
        }
    }
}
