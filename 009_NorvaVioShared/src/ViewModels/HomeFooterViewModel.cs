/*
 * Supplies the home screen footer's customer service text and a command that opens the phone
 * dialer. The texts and the command's can-execute check read the session's app config on each
 * access, so they go blank or disabled when no number is set.
 */
using System.Windows.Input;
using Xamarin.Essentials;
using Xamarin.Forms;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.Interfaces;
using TotalPlatformCommon.Shared.ViewModels;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared.ViewModels.Interfaces;

namespace NorvaVio.Shared.ViewModels
{
    public class HomeFooterViewModel : BaseViewModel, IHomeFooterViewModel
  {
    readonly IClientSession clientSession;
    readonly ITranslationProvider translationProvider;
    readonly IAnalyticsService analytics;

        public HomeFooterViewModel(IClientSession clientSession, ITranslationProvider translationProvider, IAnalyticsService analytics)
    {
      this.clientSession = clientSession;
      this.translationProvider = translationProvider;
      this.analytics = analytics;
    }

    public string PhoneNumber => clientSession.AppConfig.CustomerServiceTel;

    /// <summary>
    /// Returns false when AppConfig is null as well as when the number is null or empty.
    /// </summary>
    bool HasPhoneNumber() => !string.IsNullOrEmpty(clientSession.AppConfig?.CustomerServiceTel);

    public string SupportText => HasPhoneNumber() ?
      translationProvider.Translate("Customer Services") + " - " + PhoneNumber : string.Empty;

    public string CallChargeText => HasPhoneNumber() ?
      "For call charges contact your service provider." : string.Empty;

    void OpenDialer()
    {
            try
            {
                PhoneDialer.Open(PhoneNumber);
            }
            catch (FeatureNotSupportedException)
            {
                //just ignore as we cannot run phone dialer so cannot do anything here
            }
            // Runs after the dialer attempt, so the event is tracked even where no dialer is
            // supported.
            analytics.TrackEvent("Home Screen", "Select", "home-screen-customer-services-tel-no-selected");
    }

    Command openDialerCommand;
    /// <summary>
    /// Created on first access and then reused, with HasPhoneNumber as its can-execute check.
    /// </summary>
    public ICommand OpenDialerCommand => openDialerCommand ?? (openDialerCommand = new Command(OpenDialer, HasPhoneNumber));
    }
}
