/*
 * Derives the bar's name text and its sign-out permission from the client session, and
 * re-announces both whenever the session reports a change to AppCookies. Signing out goes to the
 * keychain service, which is resolved at call time. Opening the account screen is done by
 * publishing a message on the hub.
 */
using System.ComponentModel;
using System.Threading.Tasks;
using TelmeZo.Infrastructure;
using TelmeZo.Messages;
using TelmeZo.ViewModels;
using TelmeZo;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace TotalPlatformCommon.Shared.ViewModels
{
    /// <summary>
    /// Greets the recognised shopper and signs out; follows the session's cookies.
    /// </summary>
    public class SignOutBarViewModel : BaseViewModel, ISignOutBarViewModel
    {
        private readonly IClientSession clientSession;

        public SignOutBarViewModel(IClientSession clientSession)
        {
            this.clientSession = clientSession;
            clientSession.PropertyChanged += ClientSession_PropertyChanged;
        }

        /// <summary>
        /// Empty rather than null when there are no cookies or no first name, so a bound label
        /// always gets a string.
        /// </summary>
        public string AccountLabelText => clientSession.AppCookies?.FirstName ?? string.Empty;

        /// <summary>
        /// Anyone the cookies recognise can sign out.
        /// </summary>
        public bool CanSignOut => clientSession.IsLoggedIn || clientSession.IsSoftLoggedIn;

        public Task SignOutAsync()
        {
            return IoCContainer.Current.Resolve<IKeychainService>().HardSignOut();
        }

        public void ShowMyAccount()
        {
            MessageHub.Current.PublishAsync(new MyAccountMessage(MyAccountMessageInstruction.ShowMyAccount));
        }

        private void ClientSession_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only an AppCookies change triggers these notices. A change to IsLoggedIn or
            // IsSoftLoggedIn reaches CanSignOut only when an AppCookies change comes with it.
            if (e.PropertyName == nameof(IClientSession.AppCookies))
            {
                OnPropertyChanged(nameof(AccountLabelText));
                OnPropertyChanged(nameof(CanSignOut));
            }
        }
    }
}
