/*
 * Holds the display text for two card-unavailable states, one for an insufficient hold and one for
 * insufficient credit, and exposes the card account details that the current client session holds.
 */
using TelmeZo.Models;
using TelmeZo.Models.Braritra;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels.Braritra
{
    public class BrariTraCardViewModel : BaseViewModel
    {
        public const string InsufficientHoldNavTitle = "Card Unavailable";
        public const string InsufficientHoldStateCardTitle = "CARD UNAVAILABLE";
        public const string InsufficientHoldStateCardMessage = "Sorry we can’t show your card right now. Please call our Customer Services team on 01632 960 000* for more information.\n\n*For call charges contact your service provider.";

        public const string InsufficientCreditNavTitle = "Insufficient Credit";
        public const string InsufficientCreditStateCardTitle = "INSUFFICIENT CREDIT AVAILABLE";
        public const string InsufficientCreditStateCardMessage = "You have insufficient credit available on your account. Please make a payment towards your braritra balance.";

        /// <summary>
        /// Each read resolves the session from the container again, so it always returns the
        /// session's current value. The cast to the concrete ClientSession throws
        /// InvalidCastException if the registered IClientSession is another type.
        /// </summary>
        public BrariTraAccountDetailsResponse BrariTraDetails => ((ClientSession)IoCContainer.Current.Resolve<IClientSession>()).BrariTraAccountDetails;
    }
}
