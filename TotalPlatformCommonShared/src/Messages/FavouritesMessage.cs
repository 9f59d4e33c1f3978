using TinyMessenger;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Asks the app to show the favourites list.
    /// </summary>
    public class FavouritesMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        public FavouritesMessage(bool fromNavigation = false)
        {
            FromNavigation = fromNavigation;
        }

        public bool FromNavigation { get; }
    }
}
