/*
 * Exposes whether onboarding has been shown. Each get and set goes straight through to the
 * resolved client session's application settings provider, so no value is cached in the view
 * model.
 */
using TelmeZo.Infrastructure;
using TelmeZo.Models;
using TelmeZo.ViewModels;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Models;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels
{
    public class DirectoryViewModel : BaseViewModel
    {
        public bool OnboardingSeen { get => IoCContainer.Current.Resolve<IClientSession>().ApplicationSettingsProvider.OnboardingShown; 
            set => IoCContainer.Current.Resolve<IClientSession>().ApplicationSettingsProvider.OnboardingShown = value; }

        public DirectoryViewModel() : base()
        {
        }
    }
}
