/*
 * Builds one size guide row of measurement switches and anchor links from the element at the given
 * position in the view model. The constructor works out button widths first, then fills the switch
 * container and then the link container. Each switch button's background style depends on its
 * position in the row, the selected language's direction and the model's Selected flag. A click
 * clears every Selected flag for this row in the view model, sets the clicked one, restyles all
 * buttons from those flags and then reports the switch to the caller. Tapping an anchor link
 * passes that link to the caller.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.Content.Res;
using Android.Graphics;
using Android.Views;
using Android.Views.InputMethods;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Google.Android.Material.TextField;
using TelmeZo.Infrastructure;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Android.Controls;
using TotalPlatformCommon.Android.Providers;
using TotalPlatformCommon.Android.Providers.SupportProviders;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models.Styles;
using TotalPlatformCommon.Shared.Providers;

using ViewStates = Android.Views.ViewStates;
using AndroidColor = Android.Graphics.Color;
using Switch = TelmeZo.Models.SizeGuide.Switch;
using Android.Util;
using Android.App;
using TelmeZo.Models.SizeGuide;
using Orientation = Android.Widget.Orientation;

namespace NorviVio.Adapters.SizingGuide
{
    public class SizingGuideControlsViewHolder : RecyclerView.ViewHolder
    {

        #region PRIVATE VARIABLES

        private Android.Views.View CurrentView { get; set; }
        private SizingGuideViewModel SizingGuideViewModel;
        /// <summary>
        /// Index of this row in the view model's element list; the switches' Selected flags are
        /// read and written through the view model at this index, not only through DataElement.
        /// </summary>
        private int position;
        private LinearLayout ToggleMeasurementsContainer;
        private LinearLayout AnchorLinkContainer;
        /// <summary>
        /// Element for this row, read once in the constructor; its Switches set the button count,
        /// widths and position-based styles, and its links fill the anchor list.
        /// </summary>
        private SizingGuideTableElement DataElement;
        /// <summary>
        /// Margin in dp, converted to pixels and subtracted from half the screen width when sizing
        /// the switch row.
        /// </summary>
        private int MarginSize = 32;
        private float ToggleMeasurementsContainerWidth { get; set; }
        private float ToggleMeasurementsItemWidth { get; set; }

        private readonly IAndroidLabelStyleApplicator labelStyleApplicator;
        private readonly IAndroidViewStyleApplicator viewStyleApplicator;
        private readonly IAndroidButtonStyleApplicator buttonStyleApplicator;
        private readonly IClientSession clientSession;

        #endregion

        #region PUBLIC VARIABLE

        public Action<SizeGuideLinks> LinkClickedAction { get; set; }
        public Action<Switch> SwitchSelected { get; set; }
        /// <summary>
        /// Buttons in creation order; filled by CreateSwitchButton and cleared of their view-level
        /// Selected state on each click.
        /// </summary>
        public List<Button> SwitchButtons { get; set; }

        #endregion

        #region CONSTRUCTOR


        private DisplayMetrics displayMetrics { get; set; }

        public SizingGuideControlsViewHolder(Android.Views.View currentView, SizingGuideViewModel SizingGuideViewModel, int position, Action<Switch> switchLinkClicked, Action<SizeGuideLinks> anchorLinkClicked) : base(currentView)
        {
            labelStyleApplicator = IoCContainer.Current.Resolve<IAndroidLabelStyleApplicator>();
            viewStyleApplicator = IoCContainer.Current.Resolve<IAndroidViewStyleApplicator>();
            buttonStyleApplicator = IoCContainer.Current.Resolve<IAndroidButtonStyleApplicator>();
            clientSession = IoCContainer.Current.Resolve<IClientSession>();

            this.SizingGuideViewModel = SizingGuideViewModel;
            this.position = position;
            DataElement = SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(position);
            CurrentView = currentView;

            SwitchSelected = switchLinkClicked;
            LinkClickedAction = anchorLinkClicked;

            // The widths must exist before SetUpViews runs, because each switch button takes its
            // width from ToggleMeasurementsItemWidth.
            PrepareSizingMeasurements();
            SetUpViews();
        }

        #endregion

        #region PRIVATE METHODS

        private void PrepareSizingMeasurements()
        {
            displayMetrics = Application.Context.Resources.DisplayMetrics;

            // Half the screen width minus the margin in pixels: for a width of 1080 at density 3,
            // 32dp is 96px, so the container width is 540 - 96 = 444.
            ToggleMeasurementsContainerWidth = ((Convert.ToInt32(DeviceDetail.Current.Device.Screen.Width)) / 2) - (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, MarginSize, displayMetrics);
            // Float division splits the container evenly: 444 over 3 switches gives 148, which is
            // cast to an int when the button's layout parameters are set.
            ToggleMeasurementsItemWidth = ToggleMeasurementsContainerWidth / DataElement.Switches.Count;
        }

        private void SetUpViews()
        {
            ToggleMeasurementsContainer = CurrentView.FindViewById<LinearLayout>(Resource.Id.sizingGuideSwitchContainer);
            // SetMinimumHeight takes pixels, so this minimum does not scale with screen density.
            ToggleMeasurementsContainer.SetMinimumHeight(100);
            AddSwitchButtons();

            AnchorLinkContainer = CurrentView.FindViewById<LinearLayout>(Resource.Id.sizingGuideAnchorLinkContainer);
            AnchorLinkContainer.Orientation = Orientation.Vertical;
            AddAnchorLinks();
        }

        private Button CreateSwitchButton(int itemNumber, Switch switchItem)
        {
            var switchButton = new Button(CurrentView.Context);

            //convert 50dp to pixel
            var height = (int)TypedValue.ApplyDimension(ComplexUnitType.Dip, 50, displayMetrics);
            switchButton.LayoutParameters = new ViewGroup.LayoutParams((int)ToggleMeasurementsItemWidth, height);
            switchButton.Text = switchItem.Value.ToUpper();
            switchButton.SetMaxLines(1);
            switchButton.Ellipsize = Android.Text.TextUtils.TruncateAt.End;

            // Styled from the switch's Selected flag before the selection logic below, so a switch
            // the model already marks as selected gets its selected background here.
            SetButtonBackground(switchButton, itemNumber, switchItem);

            //apply style here
            buttonStyleApplicator.ApplyStyle(switchButton, "SizingGuideSwitchButton");

            if (SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(position)?.Switches?.ElementAtOrDefault(itemNumber)?.Selected == true)
            {
                SetSelectedButton(switchButton);
            }

            else if (!DataElement.Switches.Any(x => x.Selected))
            {
                // When no switch in the row is selected, the first switch becomes the default. Its
                // model flag is set so that later restyling and the click handler see it, and then
                // the button is marked as selected.
                if ((DataElement.Switches.Count == 1) || (DataElement.Switches.Count > 1 && itemNumber == 0))
                {
                    var switches = SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(position)?.Switches?.ElementAtOrDefault(itemNumber)?.Selected;

                    if (switches.HasValue)
                        SizingGuideViewModel.sizeGuideElementList.Elements.ElementAtOrDefault(position).Switches.ElementAtOrDefault(itemNumber).Selected = true;

                    SetSelectedButton(switchButton);
                    // Needed because this button is not yet in the container when
                    // SetSelectedButton restyles the container's children, so its own background
                    // would otherwise keep the unselected style.
                    SetButtonBackground(switchButton, itemNumber, switchItem);
                }
            }

            // Keeps exactly one Selected flag for this row in the model: all flags are cleared,
            // then the clicked index is set, then every button is restyled from those flags.
            switchButton.Click += (object sender, EventArgs e) =>
            {
                var switches = SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(position)?.Switches;

                if (switches != null)
                {
                    for (int j = 0; j < switches.Count; j++)
                    {
                        if (SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(position)?.Switches?.ElementAtOrDefault(j)?.Selected == true)
                            SizingGuideViewModel.sizeGuideElementList.Elements.ElementAtOrDefault(position).Switches.ElementAtOrDefault(j).Selected = false;
                    }

                    var switchItems = SizingGuideViewModel?.sizeGuideElementList?.Elements?.ElementAtOrDefault(position)?.Switches?.ElementAtOrDefault(itemNumber)?.Selected;

                    if (switchItems.HasValue)
                        SizingGuideViewModel.sizeGuideElementList.Elements.ElementAtOrDefault(position).Switches.ElementAtOrDefault(itemNumber).Selected = true;
                }

                //Update UI
                UpdateUIForSwitches(switchButton);

                // The caller receives the switch only after the model and all buttons show the new
                // selection.
                SwitchSelected(switchItem);
            };

            // The list must already exist; AddSwitchButtons creates it before the first call.
            SwitchButtons.Add(switchButton);

            return switchButton;
        }

        /// <summary>
        /// Chooses the style from the button's position and Selected flag. With three switches in
        /// left-to-right order, item 0 gets Start, item 1 gets Mid and item 2 gets End. In
        /// right-to-left order, item 0 gets End and item 2 gets Start.
        /// </summary>
        private void SetButtonBackground(Button button, int ItemNumber, Switch switchItem)
        {
            string buttonStyle = null;

            bool isRightToLeft = clientSession.Country.SelectedLanguage.IsRightToLeft;

            // Both conditions hold only when the row has one switch, which gets the single-switch
            // style.
            if (ItemNumber == 0 && ItemNumber == DataElement.Switches.Count - 1)
            {
                buttonStyle = switchItem.Selected ? "SizingGuideSingleSwitchSelected" : "SizingGuideSingleSwitch";
            }
            else if (ItemNumber == 0)
            {
                buttonStyle = isRightToLeft ? switchItem.Selected ? "SizingGuideEndSwitchSelected" : "SizingGuideEndSwitch" :
                    switchItem.Selected ? "SizingGuideStartSwitchSelected" : "SizingGuideStartSwitch";
            }
            else if (ItemNumber == DataElement.Switches.Count - 1)
            {
                buttonStyle = isRightToLeft ? switchItem.Selected ? "SizingGuideStartSwitchSelected" : "SizingGuideStartSwitch" :
                     switchItem.Selected ? "SizingGuideEndSwitchSelected" : "SizingGuideEndSwitch";
            }
            else
            {
                buttonStyle = switchItem.Selected ? "SizingGuideMidSwitchSelected" : "SizingGuideMidSwitch";
            }

            viewStyleApplicator.ApplyStyle(button, buttonStyle);
        }

        private void AddSwitchButtons()
        {
            int ItemNumber = 0;

            SwitchButtons = new List<Button>();

            foreach (var item in DataElement.Switches)
            {
                ToggleMeasurementsContainer.AddView(CreateSwitchButton(ItemNumber, item));
                ItemNumber += 1;
            }
        }

        /// <summary>
        /// Restyles each child button from the model's Selected flags. It stops at the switch
        /// count, so any extra children in the container are left alone; ItemNumber always equals
        /// i.
        /// </summary>
        private void UpdateSwitchButtonUI()
        {
            int ItemNumber = 0;
            for (int i = 0; i < ToggleMeasurementsContainer.ChildCount; i++)
            {

                if (i >= DataElement.Switches.Count) break;

                var switchView = ToggleMeasurementsContainer.GetChildAt(i) as Button;

                SetButtonBackground(switchView, ItemNumber, DataElement.Switches[i]);
                ItemNumber += 1;
            }
        }

        private void UpdateUIForSwitches(Button switchButton)
        {
            ResetSwitchUI();

            SetSelectedButton(switchButton);
        }

        /// <summary>
        /// Clears the view-level Selected state on every button before restyling, so only the
        /// button that SetSelectedButton marks afterwards stays selected.
        /// </summary>
        private void ResetSwitchUI()
        {
            foreach (var button in SwitchButtons)
            {
                button.Selected = false;
            }

            UpdateSwitchButtonUI();
        }

        private void SetSelectedButton(Button switchButton)
        {
            switchButton.Selected = true;

            UpdateSwitchButtonUI();
        }

        private void AddAnchorLinks()
        {
            var typefaceProvider = IoCContainer.Current.Resolve<ITypefaceProvider>();

            // One tappable text view per link, stacked vertically. Each click hands its own link
            // to LinkClickedAction, because the foreach variable is captured separately on each
            // pass.
            foreach (var link in DataElement.links)
            {
                var button = new TextView(CurrentView.Context);
                button.Text = link.Text;
                button.Click += (object s, EventArgs e) =>
                {
                    LinkClickedAction(link);
                };

                labelStyleApplicator.ApplyStyle(button, "SizingGuideLink");
                AnchorLinkContainer.AddView(button);
            }
        }

        #endregion
    }
}
