/*
 * Kinds of pending action a chat indicator can wait on.
 */
namespace Chat.Models
{
    public enum AwaitingIndicatorFor
    {
        None,
        OrderDetails,
        CustomerVerification,
        StockCheck,
        NearestStore,
        GNRAction
    }
}
