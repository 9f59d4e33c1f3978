/*
 * Defines what every screen's view model offers: property change notices plus named watchers, a
 * busy flag and its inverse, UI-thread dispatch, set-up from navigation data or asynchronously,
 * recycle and reuse hooks, and ad positions with screen names.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System;

namespace TotalPlatformCommon.Shared.ViewModels.Interfaces
{
    /// <summary>
    /// What every view model offers its screen: busy state, property watchers, initialisation and ad positions.
    /// </summary>
    public interface IBaseViewModel : INotifyPropertyChanged
    {
        List<string> SupportedAdPositions { get; }

        string CurrentAdLoadPosition { get; set; }

        string ScreenName { get; set; }

        string PixelScreenName { get; set; }

        string GoogleAddUnitID { get; }

        bool IsBusy { get; set; }

        bool IsNotBusy { get; }

        void RunOnUIThread(Action action);

        void WatchProperty(string propertyName, Action action);

        void UnwatchProperty(string propertyName, Action action);

        void ClearWatchers();

        Task InitAsync();

        Task PrepareForRecycle();

        Task PrepareForReUse();

        string GetWelvalinAdLoadPosition();

        void Init(IDictionary<string, string> navData);

        /// <summary>
        /// CallerMemberName fills propertyName with the caller's member name when it is omitted, so
        /// a property setter can call OnPropertyChanged() bare.
        /// </summary>
        void OnPropertyChanged([CallerMemberName] string propertyName = "");
    }
}
