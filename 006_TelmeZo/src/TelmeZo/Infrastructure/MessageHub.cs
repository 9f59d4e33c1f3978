/*
 * Gives static access to the container's messenger hub, which is resolved again on every read.
 */
using TinyMessenger;
using TotalPlatformCommon.Shared;

namespace TelmeZo.Infrastructure
{
    public class MessageHub
    {
        public static ITinyMessengerHub Current
        {
            get
            {
                return IoCContainer.Current.Resolve<ITinyMessengerHub>();
            }
        }
    }
}
