using TinyMessenger;

namespace TelmeZo.Messages.Favourites
{
    /// <summary>
    /// Adding an item to, or removing it from, the favourites list failed at the server.
    /// </summary>
    public class UpdatingFavouritesFailedMessage : ITinyMessage
    {
        public enum UpdateFavourtiesType
        {
            AddToFavourites,
            RemoveFromFavourites
        }

        public object Sender { get; private set; }
        public string ItemNumber { get; private set; }
        public string OptionCode { get; private set; }
        public UpdateFavourtiesType UpdateType { get; private set; }

        public UpdatingFavouritesFailedMessage(string itemNumber, string optionCode, UpdateFavourtiesType updateType)
        {
            ItemNumber = itemNumber;
            OptionCode = optionCode;
            UpdateType = updateType;
        }
    }
}
