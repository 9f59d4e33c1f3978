/*
 * Message naming a selected collection by its department URL and spread item. Only the refresh
 * flag can change after construction, and it defaults to false.
 */
using TelmeZo.Models;
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class CollectionSelectedMessage : ITinyMessage
    {
        public object Sender { get; private set; }
        public string DepartmentUrl { get; private set; }

        public SpreadCarouselItem SpreadItem { get; private set; }
        public bool RefreshedRequired { get; set; }

        public CollectionSelectedMessage(string departmentUrl, SpreadCarouselItem spreadItem, bool refreshRequired = false)
        {
            DepartmentUrl = departmentUrl;
            SpreadItem = spreadItem;
            RefreshedRequired = refreshRequired;
        }
    }
}
