/*
 * Sets the screen names the base view model reports, and holds nullable positions for the current
 * availability and sort choices. These stay null until a caller sets them.
 */
using TelmeZo.Messages;
using TelmeZo.Models.SBChairs;
using TinyMessenger;
using TotalPlatformCommon.Shared.Messages;

namespace TelmeZo.ViewModels
{
    public class SBCProductOptionsViewModel : BaseViewModel
    {
        public int? CurrentSBCAvailabilityPosition { get; set; }
        public int? CurrentSBCSortPosition { get; set; }

        public SBCProductOptionsViewModel() : base()
        {
            ScreenName = "SBC Options";
            PixelScreenName = "furnitureoptions";
        }
    }
}
