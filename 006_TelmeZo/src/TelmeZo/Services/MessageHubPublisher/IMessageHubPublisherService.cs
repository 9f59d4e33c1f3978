/*
 * Publishes any class message implementing ITinyMessage through one generic method.
 */
using TinyMessenger;

namespace TelmeZo.Services.MessageHubPublisher
{
    public interface IMessageHubPublisherService
    {
        void PublishMessage<T>(T message) where T : class, ITinyMessage;
    }
}
