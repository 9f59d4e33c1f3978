/*
 * Builds the filter panel for search results as an expandable list. Each group header shows a
 * filter's name and its current selections or price range; stock-related and sale filters show an
 * inline switch instead of a chevron. Each child row shows either a price range slider or a
 * two-column grid of option buttons. GetGroupView forces every group's expanded state from
 * ViewModel.ExpandedPanels. GetChildView must call SetExpandableOptions before its grid loop,
 * because that call fills the shared filterOptions field the loop reads. Any switch, option or
 * slider change sets isLoading and dims the visible controls before asking the view model to
 * refilter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;
using Android.Graphics;
using Android.Text;
using Android.Text.Style;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.Widget;
using AndroidX.Core.Content;
using NorviVio.Fragments.SearchResults;
using NorviVio.Platform.Controls;
using TelmeZo.Extensions;
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using NGraphics;
using Color = Android.Graphics.Color;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace NorviVio.Adapters.SearchResults
{
	/// <summary>
	/// Group and child views are built only from ViewModel.SearchFilters by position; the adapter
	/// holds no item objects of its own.
	/// </summary>
	public class SearchResultsFilterAdapter : BaseExpandableListAdapter
    {
		private Context context;
		private readonly LayoutInflater inflator;
        private readonly SearchResultsFilterFragment filterFragment;
        private SearchFilterViewModel viewModel;
        private string newInApiUrl;
        /// <summary>
        /// Set when a filter request starts and cleared only when a new ViewModel is assigned;
        /// while set, GetChildView draws new option cells dimmed and disabled.
        /// </summary>
        private bool isLoading;
        /// <summary>
        /// The options the next grid build iterates: either the group's full list or its first
        /// eight, as chosen by SetExpandableOptions.
        /// </summary>
        private List<TotalPlatformCommon.Shared.Models.FilterOption> filterOptions;

        public SearchFilterViewModel ViewModel
        {
            get => viewModel;
            // Assigning the refreshed view model ends the loading state, so rows rebuilt
            // afterwards are enabled again.
            set
            {
                isLoading = false;
                viewModel = value;
            }
        }

        /// <summary>
        /// Chevron bitmaps are rendered once per adapter from SVG at size 16 and reused by every
        /// header.
        /// </summary>
        private Bitmap chevronDown = ((BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>()
            .GetSvgImage("ChevronDown", 16)).Bitmap;

        private Bitmap chevronUp = ((BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>()
            .GetSvgImage("ChevronUp", 16)).Bitmap;

        /// <summary>
        /// cellHeight is in dips and converted per cell; the two weights feed the GridLayout specs
        /// so cells share their row and column space.
        /// </summary>
        private int cellHeight = 64;
        private float cellWidthWeight = 0.5f;
        private float cellHeightWeight = 0.25f;
        private readonly IPixelDIPConverterProvider pixelDIPConverter = IoCContainer.Current.Resolve<IPixelDIPConverterProvider>();

        /// <summary>
        /// The fragment supplies the first view model and is kept so DisableButtons can find the
        /// list view and GetChildView can close the panel on failure.
        /// </summary>
        public SearchResultsFilterAdapter(Context context, SearchResultsFilterFragment filterFragment)
		{
			this.context = context;
			inflator = context.GetSystemService(Context.LayoutInflaterService) as LayoutInflater;
			this.filterFragment = filterFragment;
			this.viewModel = filterFragment.ViewModel;
		}

		public override int GroupCount => ViewModel.SearchFilters.Count;

		public override bool HasStableIds => false;

		/// <summary>
		/// Null children and groups are fine here because every view method reads the filter
		/// straight from the view model by index.
		/// </summary>
		public override Java.Lang.Object GetChild(int groupPosition, int childPosition) => null;
		public override long GetChildId(int groupPosition, int childPosition) => childPosition;

		/// <summary>
		/// Every group has exactly one child (its option grid or slider) except a filter whose name
		/// is "feat" in any case, which has none; a missing view model, missing filter list or
		/// out-of-range position also gives 1. Example: a filter named "Feat" gives 0, and "Size"
		/// gives 1.
		/// </summary>
		public override int GetChildrenCount(int groupPosition) => ViewModel == null || ViewModel.SearchFilters == null || ViewModel.SearchFilters.Count <= groupPosition || ViewModel.SearchFilters[groupPosition].Name.ToLower() != "feat" ? 1 : 0;
		public override Java.Lang.Object GetGroup(int groupPosition) => null;
		public override long GetGroupId(int groupPosition) => groupPosition;
		public override bool IsChildSelectable(int groupPosition, int childPosition) => false;

		public override View GetGroupView(int groupPosition, bool isExpanded, View convertView, ViewGroup parent)
		{
			ExpandableListView expandableListView = (ExpandableListView)parent;
			var theItem = ViewModel?.SearchFilters?.ElementAtOrDefault(groupPosition);
			var searchFilterName = theItem?.Name.ToLower();

			// Expansion follows ExpandedPanels (matched case-insensitively), not the isExpanded
			// argument, and stock-related filters always collapse because they are toggled by a
			// switch; isExpanded is overwritten so the chevron logic below matches the state just
			// forced.
			if (theItem != null && ViewModel.ExpandedPanels.Any(name => name.ToLower() == searchFilterName) && !theItem.IsStockRelatedFilter)
			{
				expandableListView.ExpandGroup(groupPosition);
				isExpanded = true;
			}
			else
			{
				expandableListView.CollapseGroup(groupPosition);
				isExpanded = false;
			}

			// A fresh header is inflated on each call rather than reusing convertView.
			var convert = (RelativeLayout)inflator.Inflate(Resource.Layout.search_result_group_filter_item, parent,
				false);

			#region Header

			var filterListItemHeaderName =
				convert.FindViewById<TextViewWithCustomFont>(Resource.Id
					.SearchResultFilterListItemHeader);
			var filterListItemResult =
				convert.FindViewById<TextViewWithCustomFont>(Resource.Id.SearchResultFilterListItemResult);
			var filterListItemClearFilter =
				convert.FindViewById<TextViewWithCustomFont>(Resource.Id.SearchResultFilterListItemClearFilter);
			var filterListItemHeaderDivider =
				convert.FindViewById<View>(Resource.Id.filterListItemHeaderDivider);

			if (theItem != null)
			{
                // The filter name is a first tag; switch rows overwrite it below with a fixed key
                // that DisableButtons matches.
                convert.Tag = theItem.Name;
			}
			
			// Resets to the collapsed look (normal background, divider shown, summary and clear
			// text hidden); the expanded branch below overrides these.
			convert.SetBackgroundColor(new Color(ContextCompat.GetColor(context,
				Resource.Color.appwidget_list_item_normal_background)));
			filterListItemHeaderDivider.Visibility = ViewStates.Visible;
			filterListItemResult.Visibility = ViewStates.Gone;
			filterListItemClearFilter.Visibility = ViewStates.Gone;

			var filterListItemChevron = convert.FindViewById<ImageView>(Resource.Id.SearchResultFilterListItemChevron);
			// Groups with no child ("feat") show no chevron. Expanded groups get the up chevron
			// and the block background, and their divider turns invisible, which hides it but
			// keeps its space.
			if (GetChildrenCount(groupPosition) == 0)
			{
				filterListItemChevron.Visibility = ViewStates.Gone;
			}
			else
			{
				filterListItemChevron.Visibility = ViewStates.Visible;
				if (isExpanded)
				{
					filterListItemChevron.SetImageBitmap(chevronUp);
					convert.SetBackgroundColor(new Color(ContextCompat.GetColor(context,
						Resource.Color.block_background)));
					filterListItemHeaderDivider.Visibility = ViewStates.Invisible;
				}
				else
				{
					filterListItemChevron.SetImageBitmap(chevronDown);
				}
			}

			if (theItem != null && theItem.FilterOptions != null)
			{
				// Selected is a string, so an option counts as chosen only when it reads "true" in
				// any case.
				var filteredOptions = theItem.FilterOptions.Where(o => o.Selected != null && o.Selected.ToLower() == "true");

				// A summary is built when a non-stock filter has selections, and it is always
				// attempted for price and sale.
				if ((filteredOptions.Count() > 0 && !theItem.IsStockRelatedFilter)
				    || (searchFilterName == "price" || searchFilterName == "sale"))
				{
					var selectedFilterValues = new StringBuilder();
					if (searchFilterName == "price")
					{

                        // The price summary appears only when the range is narrower than the full
                        // min–max. Example: with min 0, max 200, from 20 and to 150, it shows the
                        // formatted 20 and 150 joined by " - "; the lower bound is rounded down
                        // and the upper rounded up, as on the slider.
                        if (ViewModel.PriceFilterFromValue > ViewModel.PriceFilterMinValue ||
							ViewModel.PriceFilterToValue < ViewModel.PriceFilterMaxValue)
						{
							if (ViewModel.PriceFilterFromValue > 0)
							{
								selectedFilterValues.Append(TelmeZo.Models.ClientSession.Current.ContentConfig.Currency
									.FormattedPrice(SearchFilterViewModel.PriceFilterShedPenceRoundDown(ViewModel.PriceFilterFromValue)) 
									?? string.Empty);
							}

							// The dash is added only when both bounds are positive; a zero bound
							// drops its side of the text.
							if (ViewModel.PriceFilterFromValue > 0 && ViewModel.PriceFilterToValue > 0)
							{
								selectedFilterValues.Append(" - ");
							}

							if (ViewModel.PriceFilterToValue > 0)
							{
								selectedFilterValues.Append(TelmeZo.Models.ClientSession.Current.ContentConfig.Currency
									.FormattedPrice(SearchFilterViewModel.PriceFilterShedPenceRoundUp(ViewModel.PriceFilterToValue)) 
									?? string.Empty);
							}
						}
					}
					else
					{
						// Other filters list the chosen option names joined by commas, e.g. "Red,
						// Blue".
						foreach (var o in filteredOptions)
						{
							if (selectedFilterValues.Length > 0)
							{
								selectedFilterValues.Append(", ");
							}

							selectedFilterValues.Append((o.Name ?? ""));
						}
					}

					// If nothing was appended, such as a price range left at its full width, the
					// summary stays hidden.
					if (selectedFilterValues.Length > 0)
					{
						filterListItemResult.Text = selectedFilterValues.ToString();
						filterListItemResult.Visibility = ViewStates.Visible;
					}
				}
			}

			// In Urban app mode the upper-cased display name is written back into the view model's
			// filter, so it persists for later calls.
			if (DeviceDetail.Current.Client.AppMode.ToString() == AppType.Urban.ToString() && theItem != null)
			{
				viewModel.SearchFilters[groupPosition].DisplayName = theItem.DisplayName.ToUpper();
			}

			// Switch rows are used for stock-related filters and for sale. The chevron is cleared,
			// and the first filter option supplies the toggle's state, count and API URL.
			if ((theItem != null && theItem.IsStockRelatedFilter) || searchFilterName == "sale")
			{
				filterListItemChevron.SetImageBitmap(null);
				var newInOption = ViewModel?.SearchFilters[groupPosition]?.FilterOptions[0] ??
				                  new TotalPlatformCommon.Shared.Models.FilterOption();
				var span = new SpannableString(ViewModel.SearchFilters[groupPosition].DisplayName.ToTitleCase() +
				                               " (" + (newInOption?.Count ?? string.Empty) + ")");
				// Both spans run from the last '(' to the end, so only the count is drawn lighter
				// and at 80% size. Example: for "Sale (42)" the styled part is "(42)".
				span.SetSpan(
					new TypefaceSpanWithCustomFont("Fonts/AzoSans-Light.otf",
						parent.Context.Assets),
					span.ToString().LastIndexOf('('), span.Length(), SpanTypes.ExclusiveExclusive);
                span.SetSpan(new RelativeSizeSpan(.8f), span.ToString().LastIndexOf('('), span.Length(),
					SpanTypes.ExclusiveExclusive);
				filterListItemHeaderName.SetText(span, TextView.BufferType.Spannable);

				// The header row is not clickable, so taps reach only the switch.
				convert.Clickable = false;

				SwitchCompat newInSwitch;
				// The tag becomes a fixed key that DisableButtons compares in lower case ("newin",
				// "sale", "backinstock", "instock"). Any other stock-related filter name falls
				// through to InStock.
				if (searchFilterName == "new in")
				{
					convert.Tag = "NewIn";
                    newInSwitch = (SwitchCompat)convert.FindViewWithTag("NewInSwitch");
				}
				else if (searchFilterName == "sale")
				{
					convert.Tag = "Sale";
                    newInSwitch = (SwitchCompat)convert.FindViewWithTag("SaleSwitch");
				}
				else if (searchFilterName == "back in stock")
				{
					convert.Tag = "BackInStock";
					newInSwitch = (SwitchCompat)convert.FindViewWithTag("BackInStockSwitch");
				}
				else
				{
					convert.Tag = "InStock";
					newInSwitch = (SwitchCompat)convert.FindViewWithTag("InStockSwitch");
				}

				// A switch is created only when the header holds none with the matching tag, and
				// its tag is set to the value DisableButtons and the lookup above search for.
				if (newInSwitch == null)
				{
    				newInSwitch = new SwitchCompat(new ContextThemeWrapper(context, Resource.Style.AppTheme_Switch));
					switch (searchFilterName)
					{
						case "new in":
							newInSwitch.Tag = "NewInSwitch";
							break;
						case "sale":
							newInSwitch.Tag = "SaleSwitch";
							break;
						case "back in stock":
							newInSwitch.Tag = "BackInStockSwitch";
							break;
						default:
							newInSwitch.Tag = "InStockSwitch";
							break;
					}

                    // A filter the view model says should not be shown keeps its switch, but the
                    // switch is greyed and disabled.
                    DisableSwitchUIIfNeeded(!ViewModel.ShouldShowFilter(ViewModel.SearchFilters.ElementAtOrDefault(groupPosition)), newInSwitch, filterListItemHeaderName);
					// Acts only when the finger lifts, and Handled stays false so the switch still
					// toggles itself. The handler marks loading, dims every visible control, then
					// requests the URL for the toggle's option.
					newInSwitch.Touch += async (sender, e) => {
						e.Handled = false;
						if (e.Event.Action != MotionEventActions.Up)
						{
							return;
						}
						isLoading = true;
						DisableButtons();
                        await ViewModel.FilterSelected(ViewModel.GetApiUrlForFilterOption(newInOption));
					};
					convert.AddView(newInSwitch);
				}

                newInApiUrl = ViewModel.GetApiUrlForFilterOption(newInOption);

				// A missing Selected value is treated as "false"; otherwise the text is parsed as
				// a boolean.
				newInSwitch.Checked = Convert.ToBoolean(newInOption?.Selected ?? "false");

				// The switch is pinned to the row's end edge at full height with a 5-dip end
				// margin and centred vertically.
				var layoutParams =
					new RelativeLayout.LayoutParams(ViewGroup.LayoutParams.WrapContent,
						ViewGroup.LayoutParams.MatchParent);
				layoutParams.SetMargins(0, 0, pixelDIPConverter.GetPixelFromDips(5), 0);
				layoutParams.AddRule(LayoutRules.AlignParentEnd);
                newInSwitch.LayoutParameters = layoutParams;
				newInSwitch.Gravity = GravityFlags.CenterVertical;
			}
			else if (filterListItemHeaderName != null)
			{
                // Non-switch filters show only their title-cased display name, or an empty string
                // when the filter is missing.
                filterListItemHeaderName.Text = theItem?.DisplayName?.ToTitleCase() ?? string.Empty;
            }
            
			#endregion

			return convert;
		}

		public override View GetChildView(int groupPosition, int childPosition, bool isLastChild, View convertView, ViewGroup parent)
		{
		    // Any exception while building the child closes the filter panel through the
		    // fragment's close handler, and an empty View is returned in place of the row.
		    try
			{
				var searchFilterName = ViewModel.SearchFilters[groupPosition].Name.ToLower();
				var optionCount = ViewModel.SearchFilters[groupPosition].FilterOptions.Count;

				// A recycled row is reused when the list passes one; otherwise the options layout
				// is inflated.
				var convert = (RelativeLayout)convertView ?? (RelativeLayout)inflator.Inflate(Resource.Layout.search_filter_list_item_options, parent, false);
				var filterListItemOptions =
					convert.FindViewById<GridLayout>(Resource.Id.SearchFilterListItemOptions);
				// The group position is stored on the row, because ViewMoreLessButton_Click reads
				// it back from the tapped button's grandparent.
				convert.Tag = groupPosition;

				#region View More and Less Buttons

				var viewMoreButton =
					convert.FindViewById<TextViewWithCustomFont>(Resource.Id.searchResultFilterViewMoreButton);
				var viewLessButton =
					convert.FindViewById<TextViewWithCustomFont>(Resource.Id.searchResultFilterViewLessButton);

				viewMoreButton.Text = "View More".Translate() ?? "";
				viewLessButton.Text = "View Less".Translate() ?? "";

				// Removing before adding keeps a recycled row from gaining one extra handler per
				// bind.
				viewMoreButton.Click -= ViewMoreLessButton_Click;
				viewMoreButton.Click += ViewMoreLessButton_Click;
				viewLessButton.Click -= ViewMoreLessButton_Click;
				viewLessButton.Click += ViewMoreLessButton_Click;

				// A null expandOptions only reads the saved expanded state without changing it;
				// this call also sets filterOptions for the loop below.
				SetExpandableOptions(null, searchFilterName, groupPosition, optionCount, filterListItemOptions, viewMoreButton, viewLessButton);

				#endregion
				
				// Clears the cells left from the row's previous group before the new ones are
				// added.
				if (filterListItemOptions.ChildCount > 0) {
					filterListItemOptions.RemoveAllViews();
				}

				// The price filter gets a range slider in place of option buttons.
				if (ViewModel.SearchFilters[groupPosition].Name.ToLower() == "price")
                {
                    AddPriceRangeSlider(filterListItemOptions);
				}
				else
				{
					//FIX RIGHT TO LEFT LAYOUT
					convert.LayoutDirection = LayoutDirection.Ltr;
					//FIX
					convert.RequestLayout();
					
					//Number of options count for this group
					var numberOfItemsInList = ViewModel.SearchFilters[groupPosition].FilterOptions.Count;

					//this divides numberOfItemsInList in half, ensuring it goes up by 1 in case of an odd number
					var columnCount = (numberOfItemsInList + numberOfItemsInList % 2) / 2;

					// The grid always has two columns; rows come from the full option count.
					// Example: 7 options give (7 + 1) / 2 = 4 rows.
					filterListItemOptions.ColumnCount = 2;
					filterListItemOptions.RowCount = columnCount;

					// Iterates filterOptions, which may hold only the first eight options when the
					// list is collapsed.
					for (var i = 0; i < filterOptions.Count; i++)
					{
						var option = filterOptions.ElementAtOrDefault(i);

						var filterListItemOptionsLayout = new SearchFilterOptionButton(context);
						filterListItemOptionsLayout.Button.SetCustomFont("Fonts/AzoSans-Medium.otf");
						filterListItemOptionsLayout.Button.SetAllCaps(false);
						filterListItemOptionsLayout.Button.TextSize = 12f;
                        // The label is HTML: the option name followed by its count in small grey
                        // text; right-to-left languages put the count first.
                        var htmlText = option.Name + " <small><font color='#999999'>(" + option.Count + ")</font></small>";
                        if (ClientSession.Current.Country.SelectedLanguage.IsRightToLeft)
                        {
                            htmlText = "<small><font color='#999999'>(" + option.Count + ")</font></small>" + option.Name + " ";
                        }
                        filterListItemOptionsLayout.Button.SetText(Html.FromHtml(htmlText), TextView.BufferType.Spannable);

                        // Four looks come from the Selected and Disabled strings; disabled
                        // options, whether selected or not, also get a disabled button.
                        if (option.Selected != null && option.Selected.ToLower() == "true")
						{
							if (option.Disabled != null && option.Disabled.ToLower() == "true")
							{
								filterListItemOptionsLayout.Button.Background = ContextCompat.GetDrawable(context, Resource.Drawable.search_filter_selected_disabled_background);
								filterListItemOptionsLayout.Button.Enabled = false;
							}
							else
							{
								filterListItemOptionsLayout.Button.Background = ContextCompat.GetDrawable(context, Resource.Drawable.search_filter_selected_background);
							}
						}
						else
						{
							if (option.Disabled != null && option.Disabled.ToLower() == "true")
							{
								filterListItemOptionsLayout.Button.Background = ContextCompat.GetDrawable(context, Resource.Drawable.search_filter_disabled_background);
								filterListItemOptionsLayout.Button.Enabled = false;
							}
							else
							{
								filterListItemOptionsLayout.Button.Background = ContextCompat.GetDrawable(context, Resource.Drawable.search_filter_default_background);
							}
						}

						// The column spec uses fill alignment with weight 0.5 and width 0, so the
						// weight sets each of the two columns' widths. Height is 64 dips converted
						// to pixels; the side margins are raw pixels.
						var layoutParams =
							new GridLayout.LayoutParams(
								GridLayout.InvokeSpec(GridLayout.Undefined, GridLayout.Fill, cellWidthWeight),
								GridLayout.InvokeSpec(GridLayout.Undefined, cellHeightWeight));
						layoutParams.Width = 0;
						layoutParams.Height = pixelDIPConverter.GetPixelFromDips(cellHeight);
						layoutParams.SetMargins(20, 0, 20, 0);

						var textViewLayoutParams = new RelativeLayout.LayoutParams(GridLayout.LayoutParams.MatchParent,
							pixelDIPConverter.GetPixelFromDips(cellHeight));
						textViewLayoutParams.SetMargins(0, 0, 0, 0);

						filterListItemOptionsLayout.LayoutParameters = layoutParams;
						filterListItemOptionsLayout.Button.LayoutParameters = textViewLayoutParams;

						filterListItemOptionsLayout.SetMinimumWidth(0);
						filterListItemOptionsLayout.Button.SetMinimumWidth(0);
						filterListItemOptionsLayout.Button.SetMinWidth(0);

						// Both the wrapper and its button get a 40-dip minimum height, through
						// View's minimum and TextView's minimum alike.
						filterListItemOptionsLayout.SetMinimumHeight(pixelDIPConverter.GetPixelFromDips(40));
						filterListItemOptionsLayout.Button.SetMinimumHeight(pixelDIPConverter.GetPixelFromDips(40));
						filterListItemOptionsLayout.Button.SetMinHeight(pixelDIPConverter.GetPixelFromDips(40));

						filterListItemOptionsLayout.SetPadding(0, 20, 0, 20);
						filterListItemOptionsLayout.Button.SetPadding(20, 0, 20, 0);

						// The sender's parent is the wrapping SearchFilterOptionButton. Marking it
						// InProgress makes DisableButtons skip it, so its spinner stays fully
						// visible while the others dim.
						filterListItemOptionsLayout.Button.Click += async (sender, e) =>
						{
							//spinner
							var searchFilterOptionButton = (SearchFilterOptionButton)((ButtonWithCustomFont)sender).Parent;
							searchFilterOptionButton.InProgress = true;
							isLoading = true;
							DisableButtons();
							searchFilterOptionButton.ShowLoadingSpinner();
							ViewModel.FilterSelected(option);
						};

						filterListItemOptions.AddView(filterListItemOptionsLayout, i);

						// Cells built while a request is running are drawn dimmed and untappable.
						if (isLoading)
						{
							filterListItemOptionsLayout.Alpha = 0.5f;
							filterListItemOptionsLayout.Enabled = false;
							filterListItemOptionsLayout.Clickable = false;
							filterListItemOptionsLayout.Button.Enabled = false;
							filterListItemOptionsLayout.Button.Clickable = false;
						}
					}
				}

				return convert;
			}
			catch (Exception e)
			{
				filterFragment.CloseButton_Click(null, null);
			}
			
			return new View(Application.Context);
		}

		/// <summary>
		/// Adds a price slider that reports only on release, because NotifyWhileDragging is off.
		/// Both bound events share one handler. The range is set after the slider is added; its
		/// bounds and selection are rounded outward, with lower values rounded down and upper
		/// values rounded up.
		/// </summary>
		private void AddPriceRangeSlider(GridLayout filterListItemOptions)
		{
			var sliderThumbBitmap =
				((BitmapImage)IoCContainer.Current.Resolve<ISvgProvider>()
					.GetSvgImage("SliderHandle", 16, 30)).Bitmap;

			RangeSliderControl rangeSlider = new RangeSliderControl(context);
			rangeSlider.Tag = "PriceSlider";
			rangeSlider.CurrencySymbol = ClientSession.Current?.ContentConfig?.Currency?.Symbol;
			rangeSlider.NotifyWhileDragging = false;
			rangeSlider.ActivateOnDefaultValues = true;
			rangeSlider.AlwaysActive = true;
			rangeSlider.ShowTextAboveThumbs = true;
			rangeSlider.ThumbImage = sliderThumbBitmap;
			rangeSlider.ThumbPressedImage = sliderThumbBitmap;
			rangeSlider.ThumbDisabledImage = sliderThumbBitmap;
			rangeSlider.DefaultColor = new Color(ContextCompat.GetColor(context, Resource.Color.grey9));
			rangeSlider.ActiveColor = new Color(ContextCompat.GetColor(context, Resource.Color.black));
			rangeSlider.SetTextAboveThumbsColorResource(Resource.Color.grey64);
			rangeSlider.LowerValueChanged += PriceSliderValueChangedEventHandler;
			rangeSlider.UpperValueChanged += PriceSliderValueChangedEventHandler;
			filterListItemOptions.AddView(rangeSlider);
            rangeSlider.SetRangeValues(SearchFilterViewModel.PriceFilterShedPenceRoundDown(ViewModel.PriceFilterMinValue), SearchFilterViewModel.PriceFilterShedPenceRoundUp(ViewModel.PriceFilterMaxValue));
			rangeSlider.SetSelectedMinValue(SearchFilterViewModel.PriceFilterShedPenceRoundDown(ViewModel.PriceFilterFromValue));
			rangeSlider.SetSelectedMaxValue(SearchFilterViewModel.PriceFilterShedPenceRoundUp(ViewModel.PriceFilterToValue));
		}

		/// <summary>
		/// The tapped button's grandparent is the child row, whose Tag holds the group position.
		/// FilterButtonIsShowMore tells which button was tapped, and the other one is looked up in
		/// the same row. The call asks for a redraw.
		/// </summary>
		private void ViewMoreLessButton_Click(object sender, EventArgs e)
		{
			ViewGroup convert = (ViewGroup)(sender as View).Parent.Parent;
            var filterListItemOptions =
					convert.FindViewById<GridLayout>(Resource.Id.SearchFilterListItemOptions);
			TextViewWithCustomFont viewMoreButton;
			TextViewWithCustomFont viewLessButton;

			if ((sender as TextViewWithCustomFont).FilterButtonIsShowMore)
			{
				viewMoreButton = (sender as TextViewWithCustomFont);
				viewLessButton = convert.FindViewById<TextViewWithCustomFont>(Resource.Id.searchResultFilterViewLessButton);
			}
			else
			{
				viewLessButton = (sender as TextViewWithCustomFont);
				viewMoreButton = convert.FindViewById<TextViewWithCustomFont>(Resource.Id.searchResultFilterViewMoreButton);
			}

			var groupPosition = (int)convert.Tag;

			var filterName = ViewModel.SearchFilters[groupPosition].Name;
			var optionCount = ViewModel.SearchFilters[groupPosition].FilterOptions.Count;

			SetExpandableOptions((sender as TextViewWithCustomFont).FilterButtonIsShowMore, filterName, groupPosition, optionCount, filterListItemOptions, viewMoreButton, viewLessButton, true);
		}

		/// <summary>
		/// True adds the filter name to ExpandedOptions, false removes it, and null leaves the set
		/// unchanged; either way both buttons are then hidden and re-chosen from the saved state.
		/// </summary>
		private void SetExpandableOptions(bool? expandOptions, string filterName, int groupPosition, int optionCount, GridLayout filterListItemOptions, TextViewWithCustomFont viewMoreButton, TextViewWithCustomFont viewLessButton, bool redrawList = false)
		{
			if (expandOptions != null && expandOptions == true)
			{
				//Add brand to expanded list
                if (!ViewModel.ExpandedOptions.Contains(filterName))
                {
					ViewModel.ExpandedOptions.Add(filterName);
				}
			}
			else if (expandOptions != null)
			{
				//Remove brand from expanded list
				if (ViewModel.ExpandedOptions.Contains(filterName))
				{
					ViewModel.ExpandedOptions.Remove(filterName);
				}
			}

			viewMoreButton.Visibility = ViewStates.Gone;
			viewLessButton.Visibility = ViewStates.Gone;

			//Show all the options if: this filter has been expanded before OR this filter does not have enough options to required buttons
			if (ViewModel.ExpandedOptions.Contains(filterName) || optionCount < 9)
			{
                filterOptions = ViewModel.SearchFilters[groupPosition].FilterOptions;

				if (optionCount > 7)
				{
					viewLessButton.Visibility = ViewStates.Visible;
				}
			}
			else
			{
                filterOptions = ViewModel.SearchFilters[groupPosition].FilterOptions.GetRange(0, 8);
                viewMoreButton.Visibility = ViewStates.Visible;
			}

			// Only button taps ask for a redraw; NotifyDataSetChanged rebuilds the children so the
			// grid picks up the new filterOptions.
			if (redrawList)
			{
				NotifyDataSetChanged();
			}
		}

		/// <summary>
		/// Greys the header text and half-fades and disables the switch when disable is true;
		/// otherwise restores the gray text, full opacity and enabled state.
		/// </summary>
		private void DisableSwitchUIIfNeeded(bool disable, SwitchCompat toggleButton, TextViewWithCustomFont groupHeaderText)
		{
			//Fire off UI methods to disable things properly
			groupHeaderText.SetTextColor(disable ? Color.LightGray : Color.Gray);
			toggleButton.Alpha = disable ? .5f : 1;
			toggleButton.Enabled = !disable;
        }

		/// <summary>
		/// Rounds the slider's selected values to integers and sends them to the view model, after
		/// marking loading and dimming the other controls.
		/// </summary>
		private void PriceSliderValueChangedEventHandler(object sender, EventArgs e)
		{
			isLoading = true;
			DisableButtons();
			RangeSliderControl slider = (sender as RangeSliderControl);
            ViewModel.PriceRangeChange((int)slider.GetSelectedMinValue(), (int)slider.GetSelectedMaxValue(), true);
		}

		/// <summary>
		/// Walks only the rows currently attached to the list view. Switch headers are found by the
		/// tag keys set in GetGroupView. Option rows are matched by their layout id; buttons
		/// already in progress or disabled are left as they are, and a price slider is faded and
		/// disabled.
		/// </summary>
		private void DisableButtons()
		{ 
			//Expandable List view
			var elv = (ExpandableListView)filterFragment.View.FindViewById(Resource.Id.searchResultFilterListView);
			for (var i = 0; i < elv.ChildCount; i++)
			{
				var group = elv.GetChildAt(i);
				var searchFilterName = (string)group.Tag ?? "";

				if (searchFilterName.ToLower() == "newin")
				{
                    var newInSwitch = (SwitchCompat)group.FindViewWithTag("NewInSwitch");
					newInSwitch.Alpha = .5f;
					newInSwitch.Enabled = false;
					newInSwitch.Clickable = false;
				}
				else if (searchFilterName.ToLower() == "instock")
				{
					var inStockSwitch = (SwitchCompat)group.FindViewWithTag("InStockSwitch");
					inStockSwitch.Alpha = .5f;
					inStockSwitch.Enabled = false;
					inStockSwitch.Clickable = false;
				}
				else if (searchFilterName.ToLower() == "backinstock")
				{
					var backInStockSwitch = (SwitchCompat)group.FindViewWithTag("BackInStockSwitch");
					backInStockSwitch.Alpha = .5f;
					backInStockSwitch.Enabled = false;
					backInStockSwitch.Clickable = false;
				}
				else if (searchFilterName.ToLower() == "sale")
				{
					var saleSwitch = (SwitchCompat)group.FindViewWithTag("SaleSwitch");
					saleSwitch.Alpha = .5f;
					saleSwitch.Enabled = false;
					saleSwitch.Clickable = false;
				}
				else if (group.Id == Resource.Id.expandableFilterListItem)
				{
					//Set Options
					var tableLayout = (ViewGroup)group.FindViewById(Resource.Id.SearchFilterListItemOptions);
					if (tableLayout != null)
					{
						for (var k = 0; k < tableLayout.ChildCount; k++)
						{
							var item = tableLayout.GetChildAt(k);
							if (item is SearchFilterOptionButton)
							{
								SearchFilterOptionButton option = (SearchFilterOptionButton)item;
								if (!option.InProgress && option.Enabled)
								{
									option.Alpha = .5f;
									option.Enabled = false;
									option.Clickable = false;
									option.Button.Enabled = false;
									option.Button.Clickable = false;
								}
							}else if (item is RangeSliderControl)
							{
								RangeSliderControl option = (RangeSliderControl)item;
								option.Alpha = .5f;
								option.Enabled = false;
								option.Clickable = false;
							}
						}
					}
				}
			}
		}
	}
}
