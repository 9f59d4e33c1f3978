/*
 * Publishes TinyMessenger messages; T must be a class that implements ITinyMessage.
 */
using TinyMessenger;

namespace TelmeZo.Services.Interfaces
{
    public interface IMessageService
    {
        void Publish<T>(T message) where T : class, ITinyMessage;
    }
}
