/*
 * Publishes each message through the shared MessageHub.Current asynchronously, so PublishMessage
 * returns without waiting for subscribers.
 */
using TelmeZo.Infrastructure;
using TinyMessenger;

namespace TelmeZo.Services.MessageHubPublisher
{
    public class MessageHubPublisherService : IMessageHubPublisherService
    {
        public void PublishMessage<T>(T message) where T : class, ITinyMessage
        {
            MessageHub.Current.PublishAsync(message);
        }
    }
}
