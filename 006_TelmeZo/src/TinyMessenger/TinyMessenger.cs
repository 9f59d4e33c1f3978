using System;
using System.Linq;

namespace TinyMessenger
{
	/// <summary>
	/// Simple, light-weight, type-based publish/subscribe message class.
	/// </summary>
	/// <remarks>
	/// Note that this uses a weak reference to the message originator.
	/// If you want to change the signature of <see cref="Sender"/> to an Object then you should remove
	/// the weak reference wrapping or you may get unexpected behaviour (garbage collection).
	/// </remarks>
	public abstract class TinyMessageBase : ITinyMessage
	{
		#region Private fields

		/// <summary>
		/// Weak, so a message kept by a subscriber does not keep its sender alive, and Sender can
		/// become null later.
		/// </summary>
		private WeakReference _Sender;

		#endregion

		#region Public properties

		/// <summary>
		/// Originator of the message.
		/// </summary>
		/// <remarks>
		/// Returns <see langword="null"/> if owner has been garbage
		/// collected / finalized.
		/// </remarks>
		public object Sender { get { return ((_Sender == null) ? null : _Sender.Target); } }

		#endregion

		#region Public constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="sender">Originator of the message</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="sender"/> is <see langword="null"/>.</exception>
		public TinyMessageBase(object sender)
		{
			// Sender cannot be null
			if (sender == null) throw new ArgumentNullException("sender");

			// Store as a weak reference so that we don't prevent the sender from being garbage collected
			_Sender = new WeakReference(sender);
		}

		#endregion
	}

	/// <summary>
	/// Generic message with user specified content.
	/// </summary>
	/// <typeparam name="TContent">Content type to store.</typeparam>
	public class GenericTinyMessage<TContent> : TinyMessageBase
    {
		#region Public properties

		/// <summary>
		/// Contents of the message.
		/// </summary>
		public TContent Content { get; protected set; }

		#endregion

		#region Public constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sender">Originator of the message</param>
		/// <param name="content">Contents of the message</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="sender"/> is <see langword="null"/>.</exception>
		public GenericTinyMessage(object sender, TContent content)
            : base(sender)
        {
            // Content may be null or default; only the sender is checked.
            Content = content;
        }

		#endregion
	}

	/// <summary>
	/// Generic message with user specified content, which may be cancelled before publication.
	/// </summary>
	/// <typeparam name="TContent">Content type to store.</typeparam>
	public class CancellableGenericTinyMessage<TContent> : TinyMessageBase
    {
		#region Public properties

		/// <summary>
		/// Action which can be called to cancel the message.
		/// </summary>
		/// <remarks>
		/// Should only be called by subscribers if they are able to perform the requested operation.
		/// </remarks>
		public Action Cancel { get; protected set; }

		/// <summary>
		/// Contents of the message.
		/// </summary>
		public TContent Content { get; protected set; }

        #endregion

        #region Public constructor

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="sender">Originator of the message</param>
		/// <param name="content">Contents of the message</param>
		/// <param name="cancelAction">Action callback which can be called to cancel the message</param>
		/// <exception cref="System.ArgumentNullException">
		/// <paramref name="sender"/> is <see langword="null"/>.
		/// -or-
		/// <paramref name="cancelAction"/> is <see langword="null"/>.
		/// </exception>
		public CancellableGenericTinyMessage(object sender, TContent content, Action cancelAction)
			: base(sender)
		{
			// This runs after the base constructor, so a null sender is reported before a null
			// cancelAction.
			if (cancelAction == null) throw new ArgumentNullException("cancelAction");

			Content = content;
			Cancel = cancelAction;
		}

		#endregion
	}

	/// <summary>
	/// Subscription token.
	/// </summary>
	/// <remarks>
	/// This class is sealed because IDisposable is not intended
	/// to be used by inherited classes. If you need to perform
	/// cleanup actions inherit from <see cref="TinyMessageSubscription"/>
	/// itself.
	/// </remarks>
	public sealed class TinyMessageSubscriptionToken : IDisposable
	{
		#region Private fields

		/// <summary>
		/// Weak, so an outstanding token does not keep the hub alive.
		/// </summary>
		private WeakReference _Hub;
		private Type _MessageType;

		#endregion

		#region Public constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="hub"><see cref="ITinyMessengerHub"/> the subscription has been made against.</param>
		/// <param name="messageType">Type that the subscription is for.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="hub"/> is <see langword="null"/>.</exception>
		/// <exception cref="System.ArgumentOutOfRangeException">
		/// <paramref name="messageType"/> is not assignable to <see cref="ITinyMessage"/>.
		/// </exception>
		public TinyMessageSubscriptionToken(ITinyMessengerHub hub, Type messageType)
		{
			if (hub == null) throw new ArgumentNullException("hub");
            // A null messageType also fails here, because IsAssignableFrom(null) returns false, so
            // it raises ArgumentOutOfRangeException rather than ArgumentNullException.
            if (!(typeof(ITinyMessage).IsAssignableFrom(messageType))) throw new ArgumentOutOfRangeException("messageType");

			// Store as a weak reference so that we don't prevent the hub from being garbage collected
			// if all other references disappear
			_Hub = new WeakReference(hub);
			_MessageType = messageType;
		}

		#endregion

		#region IDisposable Members

		/// <summary>
		/// Unsubscribes from the message when called.
		/// </summary>
		/// <remarks>
		/// If not called the <see cref="ITinyMessageSubscription"/> will remain in place
		/// as a hanging reference until the garbage collector
		/// gets to run.
		/// </remarks>
		public void Dispose()
		{
			// Check if the hub is still alive (hasn't been collected)
			if (_Hub.IsAlive)
			{
				// The hub can be collected between the IsAlive check and reading Target, so the
				// cast result is checked again.
				ITinyMessengerHub hub = (_Hub.Target as ITinyMessengerHub);

				if (hub != null)
				{
					// Call Unsubscribe(TinyMessageSubscriptionToken) via reflection,
					// because of how it is declared.
					var unsubscribeMethod = typeof(ITinyMessengerHub)
						.GetMethod("Unsubscribe", new[] { typeof(TinyMessageSubscriptionToken) })
						.MakeGenericMethod(_MessageType);

					// The method is closed over the type stored at subscription, so the token is
					// removed under the same message type it was created for.
					unsubscribeMethod.Invoke(hub, new Object[] { this });
				}
			}

			// We've been disposed, so no need to GC
			GC.SuppressFinalize(this);
		}

		#endregion
	}

	/// <summary>
	/// <see cref="ITinyMessengerHub"/> message proxy.
	/// </summary>
	public sealed class DefaultTinyMessageProxy : ITinyMessageProxy
	{
		#region Private fields

		private static readonly DefaultTinyMessageProxy _Instance;

		#endregion

		#region Public static properties

		/// <summary>
		/// Singleton instance.
		/// </summary>
		static DefaultTinyMessageProxy()
		{
			// Runs once, on first use of the type, so every caller of Instance gets the same
			// object.
			_Instance = new DefaultTinyMessageProxy();
		}

		/// <summary>
		/// Default <see cref="DefaultTinyMessageProxy"/> instance.
		/// </summary>
		public static DefaultTinyMessageProxy Instance { get { return _Instance; } }

		#endregion

		#region Private constructors

		/// <summary>
		/// Private, so Instance is the only way to get one.
		/// </summary>
		private DefaultTinyMessageProxy()
		{
		}

		#endregion

		#region ITinyMessageProxy Members

		/// <summary>
		/// Deliver the message using the default <see cref="ITinyMessengerHub"/> strategy.
		/// </summary>
		/// <param name="message">Message to deliver.</param>
		/// <param name="subscription">Subscription to deliver to.</param>
		public void Deliver(ITinyMessage message, ITinyMessageSubscription subscription)
		{
			// Delivers synchronously on the publishing thread, with no marshalling or filtering.
			subscription.Deliver(message);
		}

		#endregion
	}

	/// <summary>
	/// Exception for subscribing to a message type.
	/// </summary>
	/// <remarks>
	/// This gets thrown if you try to subscribe to a message type with a new subscribe
	/// action, but have not unsubscribed the last one.
	/// </remarks>
	public class TinyMessengerSubscriptionException : Exception
    {
		#region Private/protected fields

		/// <summary>
		/// For example, type Foo with reason "bar" gives "Unable to add subscription for Foo :
		/// bar", using the type's full name.
		/// </summary>
		private const String ERROR_TEXT = "Unable to add subscription for {0} : {1}";

		#endregion

		#region Public constructors

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="messageType">Type that the subscription is for.</param>
		public TinyMessengerSubscriptionException(Type messageType, String reason)
			: base(String.Format(ERROR_TEXT, messageType, reason))
        {
        }

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="messageType">Type that the subscription is for.</param>
		public TinyMessengerSubscriptionException(Type messageType, String reason, Exception innerException)
			: base(String.Format(ERROR_TEXT, messageType, reason), innerException)
        {
        }

		#endregion
	}
}
