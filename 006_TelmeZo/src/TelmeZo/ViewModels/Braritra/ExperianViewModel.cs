/*
 * Handles the actions at the end of a screen that holds ExperianRes, a result that may carry a
 * username and password. Confirmation starts PIN creation with those credentials, or with
 * credentials from the keychain, and signs out if neither is available. The shop and return-home
 * actions store the pending credentials in the keychain, replacing any stored ones, and
 * return-home then signs out.
 */
using System.Reactive.Subjects;
using Newtonsoft.Json;
using TelmeZo.Enumerations.Braritra;
using TelmeZo.Infrastructure;
using TelmeZo.Messages.Braritra;
using TelmeZo.Models;
using TelmeZo.Models.Braritra;
using TelmeZo.Services.Interfaces;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels.Braritra
{
    public class ExperianViewModel : AppViewModelBase
    {
        private readonly ClientSession clientSession;
        public ExperianResultMessage ExperianRes { get; set; }

        public ExperianViewModel()
        {
            // The cast to the concrete ClientSession gives access to its keychainService, which
            // the credential methods use.
            clientSession = (ClientSession)IoCContainer.Current.Resolve<IClientSession>();
        }

        public void ConfirmationAction()
        {
            // Both the username and the password must be non-empty; a null ExperianRes counts as
            // missing. The PIN screen is then opened in create mode without animation.
            if (!string.IsNullOrEmpty(ExperianRes?.Username) && !string.IsNullOrEmpty(ExperianRes?.Password))
            {
                MessageHub.Current.PublishAsync(new PinEntryMessage()
                {
                    Username = ExperianRes.Username,
                    Password = ExperianRes.Password,
                    PresentationStyle = PinEntryPresentationStyle.CreateNew,
                    Animate = false
                });
            }
            else
            {
                PopulateAccountDetailsFromKeychain();
            }
        }

        /// <summary>
        /// If the keychain holds credentials but either one is empty, nothing is published. If it
        /// holds none, a sign-out is published with both FromPinReset and FromInvalidCredentials
        /// set.
        /// </summary>
        private void PopulateAccountDetailsFromKeychain()
        {
            var data = IoCContainer.Current.Resolve<IKeychainService>().GetUsernamePasswordFromKeychain();
            if (data != null)
            {
                var userName = data.Item1;
                var pass = data.Item2;

                if (!userName.IsNullOrEmpty() && !pass.IsNullOrEmpty())
                {
                    MessageHub.Current.PublishAsync(new PinEntryMessage()
                    {
                        Username = userName,
                        Password = pass,
                        PresentationStyle = PinEntryPresentationStyle.CreateNew,
                        Animate = false
                    });
                }
            }
            else
            {
                MessageHub.Current.PublishAsync(new SignoutMessage
                {
                    FromPinReset = true,
                    FromInvalidCredentials = true

                });
            }
        }

        public void ShopAction()
        {
            UpdatePendingCredentials();
        }

        public void ReturnHomeAction()
        {
            UpdatePendingCredentials();
            MessageHub.Current.PublishAsync(new SignoutMessage());
        }

        /// <summary>
        /// Existing keychain credentials are cleared only when new, complete credentials are about
        /// to replace them. The save takes no PIN. If the credentials are incomplete, nothing is
        /// stored and a sign-out is published with FromInvalidCredentials set and FromPinReset
        /// cleared.
        /// </summary>
        public void UpdatePendingCredentials()
        {
            if (clientSession.keychainService.GetUsernamePasswordFromKeychain() is not null)
            {
                if (!string.IsNullOrEmpty(ExperianRes?.Username) && !string.IsNullOrEmpty(ExperianRes?.Password))
                {
                    clientSession.keychainService.ClearKeychain(false);
                }
            }
            if (!string.IsNullOrEmpty(ExperianRes?.Username) && !string.IsNullOrEmpty(ExperianRes?.Password))
            {
                clientSession.keychainService.SaveToKeychain(ExperianRes.Username, ExperianRes.Password);
            }
            else
            {
                MessageHub.Current.PublishAsync(new SignoutMessage
                {
                    FromPinReset = false,
                    FromInvalidCredentials = true

                });
            }
        }
    }
}
