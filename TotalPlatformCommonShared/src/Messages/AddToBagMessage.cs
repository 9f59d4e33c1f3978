using System.Collections.Generic;
using TelmeZo.Enumerations;
using TelmeZo.Models.Personalisation;
using TinyMessenger;
using TotalPlatformCommon.Shared.Models;

namespace TotalPlatformCommon.Shared.Messages
{
    /// <summary>
    /// Asks the app to add items to the shopping bag.
    /// </summary>
    public class AddToBagMessage : ITinyMessage
    {
        public object Sender { get; private set; }

        /// <summary>
        /// Adds one item and option; LinkedItemNo/LinkedOptionNo name an item that goes with it.
        /// </summary>
        public AddToBagMessage(string itemNumber, string optionNumber, bool openShoppingBag, int quantity, string linkedItemNo, string linkedOptionNo, SourceContextType source, IDictionary<string, string> localyticsAttributes, string originUrl)
            : this(new BagItem { ItemNumber = itemNumber, OptionNumber = optionNumber, Quantity = quantity, LinkedItemNo = linkedItemNo, LinkedOptionNo = linkedOptionNo, OriginUrl = originUrl }, openShoppingBag, source, localyticsAttributes)
        {
        }

        public AddToBagMessage(BagItem bagItem, bool openShoppingBag, SourceContextType source, IDictionary<string, string> localyticsAttributes = null)
            : this(new List<BagItem> { bagItem }, openShoppingBag, source, localyticsAttributes)
        {
        }

        public AddToBagMessage(IEnumerable<BagItem> bagItems, bool openShoppingBag, SourceContextType source, IDictionary<string, string> localyticsAttributes = null)
        {
            BagItems = bagItems;
            OpenShoppingBag = openShoppingBag;
            Source = source;
            LocalyticsAttributes = localyticsAttributes;
        }

        /// <summary>
        /// A custom (personalised) item for the bag view model to add with AddCustomItem.
        /// </summary>
        public AddToBagMessage(CustomItemModel customItemModel)
        {
            CustomItemModel = customItemModel;
        }

        /// <summary>
        /// Tells the listeners that a personalised item was added and the bag is now the one given.
        /// </summary>
        public AddToBagMessage(bool openShoppingBag, SessionBag sessionBag)
        {
            OpenShoppingBag = openShoppingBag;
            SessionBag = sessionBag;
            IsPersonalisedItem = true;
        }

        public IEnumerable<BagItem> BagItems { get; }
        public bool OpenShoppingBag { get; }
        public SourceContextType Source { get; }
        public IDictionary<string, string> LocalyticsAttributes { get; }
        public CustomItemModel CustomItemModel { get; }
        public bool IsPersonalisedItem { get; }
        public SessionBag SessionBag { get; }
        public string Collection { get; set; }
        public string Department { get; set; }
    }
}
