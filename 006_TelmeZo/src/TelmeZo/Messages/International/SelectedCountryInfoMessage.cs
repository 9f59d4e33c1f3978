using TinyMessenger;
using TotalPlatformCommon.Shared;
using TelmeZo.Models.International;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.Messages.International
{
    public class SelectedCountryInfoMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        /// <summary>
        /// Country is looked up from the IClientSession in IoCContainer on every read, so it
        /// reflects the session when read, not when published.
        /// </summary>
        public Country Country { get { return IoCContainer.Current.Resolve<IClientSession>().Country; } }
    }
}
