/*
 * Holds contingency settings: a redirect, an image URL, a mode flag and a ContingencyState, of
 * which only State raises change notices. EffectiveState turns Contingency into Unavailable when
 * there is no redirect and passes any other state through unchanged.
 */
using TelmeZo.Services;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared.Enumerations;
using TelmeZo.Enumerations;

namespace TelmeZo.ViewModels
{
    public class ContingencyViewModel : BaseViewModel
    {        
        private ContingencyState _state;

        public string ContingencyRedirect
        {
            get;
            set;
        }

        public string ContingencyImageUrl
        {
            get;
            set;
        }

        public bool ContingencyMode
        {
            get;
            set;
        }

        public ContingencyState State
        {
            get => _state;
            set => RaiseAndUpdate(ref _state, value);
        }

        /// <summary>
        /// Worked out on each read and never raised on its own, so a change to ContingencyRedirect
        /// alone sends no notice.
        /// </summary>
        public ContingencyState EffectiveState => State == ContingencyState.Contingency && string.IsNullOrEmpty(ContingencyRedirect) ? ContingencyState.Unavailable : State;

        public ContingencyViewModel() 
        {
        }
    }
}
