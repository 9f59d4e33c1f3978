/*
 * Delivers published messages to the subscribers registered for their type. Every Subscribe
 * overload goes through AddSubscription, which pairs a typed subscription with a proxy and returns
 * a token. The subscription holds the delivery action (strongly or weakly) and a filter, and
 * Unsubscribe later removes it by that token. Publish copies the matching subscriptions under the
 * one lock that guards the list, then hands each to its proxy after the lock is released, so a
 * handler may itself subscribe or unsubscribe.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TinyMessenger
{
	/// <summary>
	/// Messenger hub: keeps the subscriptions and delivers each published message to every
	/// subscription of a compatible message type whose filter accepts it, through its proxy.
	/// </summary>
	public sealed class TinyMessengerHub : ITinyMessengerHub
	{
		private readonly object _SubscriptionsPadlock = new object();
		/// <summary>
		/// Kept in the order subscriptions were added, which is the order Publish hands messages to
		/// their proxies; every read and write takes _SubscriptionsPadlock.
		/// </summary>
		private readonly List<SubscriptionItem> _Subscriptions = new List<SubscriptionItem>();

		/// <summary>
		/// Pairs a subscription with the proxy that carries out its delivery; both are set once in
		/// the constructor.
		/// </summary>
		private sealed class SubscriptionItem
		{
			public ITinyMessageProxy Proxy { get; }
			public ITinyMessageSubscription Subscription { get; }

			public SubscriptionItem(ITinyMessageProxy proxy, ITinyMessageSubscription subscription)
			{
				Proxy = proxy;
				Subscription = subscription;
			}
		}

		/// <summary>
		/// Holds the delivery action strongly, or only weakly so the subscriber can be collected.
		/// </summary>
		private sealed class TinyMessageSubscription<TMessage> : ITinyMessageSubscription where TMessage : class, ITinyMessage
		{
			private readonly Action<TMessage> _StrongDeliveryAction;
			/// <summary>
			/// Exactly one of the two delivery fields is set, chosen by useStrongReferences in the
			/// constructor.
			/// </summary>
			private readonly WeakReference _WeakDeliveryAction;
			private readonly Func<TMessage, bool> _MessageFilter;

			public TinyMessageSubscriptionToken SubscriptionToken { get; }

			public TinyMessageSubscription(TinyMessageSubscriptionToken subscriptionToken, Action<TMessage> deliveryAction, Func<TMessage, bool> messageFilter, bool useStrongReferences)
			{
				SubscriptionToken = subscriptionToken ?? throw new ArgumentNullException("subscriptionToken");
				if (deliveryAction == null) throw new ArgumentNullException("deliveryAction");
				_MessageFilter = messageFilter ?? throw new ArgumentNullException("messageFilter");
				if (useStrongReferences)
					_StrongDeliveryAction = deliveryAction;
				else
					_WeakDeliveryAction = new WeakReference(deliveryAction);
			}

			/// <summary>
			/// A strong subscription is always alive; a weak one stays alive only while its
			/// delegate has not been collected.
			/// </summary>
			public bool IsAlive => _StrongDeliveryAction != null || _WeakDeliveryAction.IsAlive;

			public bool ShouldAttemptDelivery(ITinyMessage message)
			{
				// The type test comes first, so the filter only ever sees messages of its own
				// type; a message of a derived type passes too. Publish calls this while holding
				// the hub's lock, so the filter runs under that lock.
				return message is TMessage typedMessage && IsAlive && _MessageFilter(typedMessage);
			}

			public void Deliver(ITinyMessage message)
			{
				if (!(message is TMessage typedMessage))
					throw new ArgumentException("Message is not the correct type");
				// A weak delegate can be collected between ShouldAttemptDelivery and this line;
				// Target is then null and delivery does nothing.
				var action = _StrongDeliveryAction ?? _WeakDeliveryAction.Target as Action<TMessage>;
				action?.Invoke(typedMessage);
			}
		}

		/// <summary>
		/// Overloads without useStrongReferences hold the action strongly, and overloads without a
		/// filter accept every message of the type.
		/// </summary>
		public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction) where TMessage : class, ITinyMessage
		{
			return AddSubscription(deliveryAction, m => true, true, DefaultTinyMessageProxy.Instance);
		}

		public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, ITinyMessageProxy proxy) where TMessage : class, ITinyMessage
		{
			return AddSubscription(deliveryAction, m => true, true, proxy);
		}

		public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, bool useStrongReferences) where TMessage : class, ITinyMessage
		{
			return AddSubscription(deliveryAction, m => true, useStrongReferences, DefaultTinyMessageProxy.Instance);
		}

		public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, bool useStrongReferences, ITinyMessageProxy proxy) where TMessage : class, ITinyMessage
		{
			return AddSubscription(deliveryAction, m => true, useStrongReferences, proxy);
		}

		public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, Func<TMessage, bool> messageFilter) where TMessage : class, ITinyMessage
		{
			return AddSubscription(deliveryAction, messageFilter, true, DefaultTinyMessageProxy.Instance);
		}

		public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, Func<TMessage, bool> messageFilter, ITinyMessageProxy proxy) where TMessage : class, ITinyMessage
		{
			return AddSubscription(deliveryAction, messageFilter, true, proxy);
		}

		public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, Func<TMessage, bool> messageFilter, bool useStrongReferences) where TMessage : class, ITinyMessage
		{
			return AddSubscription(deliveryAction, messageFilter, useStrongReferences, DefaultTinyMessageProxy.Instance);
		}

		public TinyMessageSubscriptionToken Subscribe<TMessage>(Action<TMessage> deliveryAction, Func<TMessage, bool> messageFilter, bool useStrongReferences, ITinyMessageProxy proxy) where TMessage : class, ITinyMessage
		{
			return AddSubscription(deliveryAction, messageFilter, useStrongReferences, proxy);
		}

		public void Unsubscribe<TMessage>(TinyMessageSubscriptionToken subscriptionToken) where TMessage : class, ITinyMessage
		{
			if (subscriptionToken == null) throw new ArgumentNullException("subscriptionToken");
			lock (_SubscriptionsPadlock)
			{
				// Tokens are compared by reference, so only the token object returned by Subscribe
				// removes its subscription; an unknown token removes nothing.
				_Subscriptions.RemoveAll(s => ReferenceEquals(s.Subscription.SubscriptionToken, subscriptionToken));
			}
		}

		public void Publish<TMessage>(TMessage message) where TMessage : class, ITinyMessage
		{
			if (message == null) throw new ArgumentNullException("message");
			List<SubscriptionItem> currentSubscriptions;
			lock (_SubscriptionsPadlock)
			{
				// ToList takes a snapshot so delivery below runs outside the lock, and
				// subscriptions added or removed during delivery do not change this round.
				currentSubscriptions = _Subscriptions.Where(s => s.Subscription.ShouldAttemptDelivery(message)).ToList();
			}
			foreach (var item in currentSubscriptions)
			{
				try
				{
					item.Proxy.Deliver(message, item.Subscription);
				}
				catch (Exception)
				{
					// A failing subscriber must not stop delivery to the others.
				}
			}
		}

		/// <summary>
		/// Delivers on a thread-pool thread; the caller does not wait.
		/// </summary>
		public void PublishAsync<TMessage>(TMessage message) where TMessage : class, ITinyMessage
		{
			// The null check in Publish runs on the pool thread, so a null message faults the task
			// instead of throwing to the caller.
			Task.Run(() => Publish(message));
		}

		private TinyMessageSubscriptionToken AddSubscription<TMessage>(Action<TMessage> deliveryAction, Func<TMessage, bool> messageFilter, bool strongReference, ITinyMessageProxy proxy) where TMessage : class, ITinyMessage
		{
			if (proxy == null) throw new ArgumentNullException("proxy");
			lock (_SubscriptionsPadlock)
			{
				var subscriptionToken = new TinyMessageSubscriptionToken(this, typeof(TMessage));
				// A null action or filter throws from the subscription constructor before Add, so
				// a failed call leaves the list unchanged.
				var subscription = new TinyMessageSubscription<TMessage>(subscriptionToken, deliveryAction, messageFilter, strongReference);
				_Subscriptions.Add(new SubscriptionItem(proxy, subscription));
				return subscriptionToken;
			}
		}
	}
}
