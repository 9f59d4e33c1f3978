namespace TinyMessenger
{
    #region TinyMessenger
    /// <summary>
    /// Every message names the object that sent it.
    /// </summary>
    public interface ITinyMessage
    {
        object Sender { get; }
    }

    /// <summary>
    /// Stands between a subscription and its delivery, so delivery can be done differently, such as
    /// in a certain context.
    /// </summary>
    public interface ITinyMessageProxy
    {
        void Deliver(ITinyMessage message, ITinyMessageSubscription subscription);
    }
    /// <summary>
    /// Represents an active subscription to a message
    /// </summary>
    public interface ITinyMessageSubscription
    {
        /// <summary>
        /// Gets the unique identifier for this subscription.
        /// </summary>
        TinyMessageSubscriptionToken SubscriptionToken { get; }

        /// <summary>
        /// Determines if the subscription is can run against the specified message.
        /// </summary>
        /// <remarks>
        /// This implementation returns <c>true</c> if <paramref name="message"/> is compatible with TMessage,
        /// otherwise <c>false</c>.
        /// </remarks>
        /// <param name="message">Message that might be delivered.</param>
        /// <returns><c>true</c> if the message should be delivered, otherwise <c>false</c>.</returns>
        bool ShouldAttemptDelivery(ITinyMessage message);

        /// <summary>
        /// Deliver the specified message to the proxy.
        /// </summary>
        /// <param name="message">Message to deliver.</param>
        void Deliver(ITinyMessage message);
    }
#endregion
}
