using TelmeZo.Enumerations;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces
{
    /// <summary>
    /// Whether the app must fall back to its contingency screen, and showing it.
    /// </summary>
    public interface IContingencyModeProvider
    {
        /// <summary>
        /// The forced state if there is one, else the state the connection and the content
        /// configuration give.
        /// </summary>
        ContingencyState State { get; }

        void ForceState(ContingencyState state);

        void RemoveForcedState();

        /// <summary>
        /// Shows the contingency screen unless the state is Normal, else hides it.
        /// </summary>
        void ShowOrHideIfNeeded();
    }
}
