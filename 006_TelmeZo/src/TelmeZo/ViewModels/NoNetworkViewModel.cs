/*
 * A view model with no state or behaviour of its own; everything it offers comes from its base
 * class.
 */
using TelmeZo.Infrastructure;
using TelmeZo.Messages;

using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Messages;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.ViewModels;

namespace TelmeZo.ViewModels
{
    public class NoNetworkViewModel : BaseViewModel
    {
        public NoNetworkViewModel()
        {
        }
    }
}
