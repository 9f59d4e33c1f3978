using System.Threading.Tasks;
using Plugin.Connectivity.Abstractions;
using TelmeZo.Enumerations;
using TinyMessenger;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Providers.SupportProviders.Interfaces;

namespace TotalPlatformCommon.Shared.Providers.SupportProviders
{
    /// <summary>
    /// Works out the contingency state; the platform shows and hides the screen.
    /// </summary>
    public abstract class BaseContingencyModeProvider : IContingencyModeProvider
    {
        protected readonly IConnectivity connectivity;
        protected readonly IClientSession clientSession;
        protected readonly ITinyMessengerHub messenger;

        private ContingencyState? forcedState;

        protected BaseContingencyModeProvider(IConnectivity connectivity, IClientSession clientSession, ITinyMessengerHub messenger)
        {
            this.connectivity = connectivity;
            this.clientSession = clientSession;
            this.messenger = messenger;
            connectivity.ConnectivityChanged += Connectivity_ConnectivityChanged;
            AttemptInitAsync();
        }

        public ContingencyState State
        {
            get
            {
                if (!connectivity.IsConnected)
                {
                    return ContingencyState.NetworkUnavailable;
                }
                var config = clientSession.ContentConfig;
                if (!forcedState.HasValue && config?.ContingencyMode != true)
                {
                    return ContingencyState.Normal;
                }
                // In the screen's terms: a configured contingency with a redirect is an update to
                // open; a forced state (the API unavailable, a server error) or none asks for time.
                return config?.ContingencyMode == true && !string.IsNullOrEmpty(config.ContingencyRedirect) ? ContingencyState.Upgrade : ContingencyState.MoreTime;
            }
        }

        public void ForceState(ContingencyState state)
        {
            forcedState = state;
            ShowOrHideIfNeeded();
        }

        public void RemoveForcedState()
        {
            forcedState = null;
            ShowOrHideIfNeeded();
        }

        public void ShowOrHideIfNeeded()
        {
            if (State == ContingencyState.Normal)
            {
                HideIfNeeded();
            }
            else
            {
                ShowIfNeeded();
            }
        }

        /// <summary>
        /// Announces the change, then shows or hides the contingency screen for the new state.
        /// </summary>
        private void Connectivity_ConnectivityChanged(object sender, ConnectivityChangedEventArgs e)
        {
            messenger.Publish(new ConnectionChangedMessage(e.IsConnected));
            ShowOrHideIfNeeded();
        }

        protected abstract Task AttemptInitAsync();

        protected abstract void ShowIfNeeded();

        protected abstract void HideIfNeeded();

        public abstract bool IsViewInHierarchy();
    }
}
