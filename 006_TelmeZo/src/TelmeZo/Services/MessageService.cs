/*
 * Forwards each published message to the shared hub's asynchronous publish without waiting for
 * delivery.
 */
using TelmeZo.Infrastructure;
using TelmeZo.Services.Interfaces;
using TinyMessenger;

namespace TelmeZo.Services
{
	public class MessageService : IMessageService
	{
		public void Publish<T>(T message) where T: class, ITinyMessage
		{
			MessageHub.Current.PublishAsync(message);
		}
	}
}
