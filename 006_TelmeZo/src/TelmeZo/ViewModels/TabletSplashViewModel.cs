/*
 * Initialises the resolved client session, cast to ClientSession, before running the base splash
 * initialisation. This ordering lets the base step see the session's loaded state.
 */
using System.Threading.Tasks;
using Newtonsoft.Json;
using TelmeZo.Enumerations;
using TelmeZo.Helpers;
using TelmeZo.Models;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;

namespace TelmeZo.ViewModels
{
    public class TabletSplashViewModel : SplashViewModel
    {
        public TabletSplashViewModel() : base() { }

        public override async Task InitAsync()
        {
            await ((ClientSession)IoCContainer.Current.Resolve<IClientSession>()).InitAsync();
            await base.InitAsync();
        }
    }
}
