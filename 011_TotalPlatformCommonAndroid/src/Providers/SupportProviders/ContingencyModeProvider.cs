/*
 * The Android contingency mode provider: initialization completes at once, show and hide do
 * nothing, and the view is never reported as in the hierarchy. Connectivity, session and messenger
 * still go to the base class.
 */
using Plugin.Connectivity.Abstractions;
using System.Threading.Tasks;
using TinyMessenger;
using TotalPlatformCommon.Shared;
using TotalPlatformCommon.Shared.Providers;
using TotalPlatformCommon.Shared.Providers.SupportProviders;

namespace TotalPlatformCommon.Android.Providers.SupportProviders
{
    public class ContingencyModeProvider : BaseContingencyModeProvider
    {
        public ContingencyModeProvider(IConnectivity connectivity, IClientSession clientSession, ITinyMessengerHub messenger) : base(connectivity, clientSession, messenger)
        {
        }

        protected override Task AttemptInitAsync() => Task.CompletedTask;

        protected override void ShowIfNeeded()
        {
        }

        protected override void HideIfNeeded()
        {
        }

        public override bool IsViewInHierarchy() => false;
    }
}
