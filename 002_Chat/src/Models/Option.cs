/*
 * One selectable item inside an OrderList, with item identifiers and delivery state. Most fields
 * mirror ItemDetail, but quantity, order date and the parcel count fields are absent, and a
 * message code field is extra.
 */
namespace Chat.Models
{
    public class Option
    {
        public bool Selected { get; set; }
        public string Description { get; set; }
        public string CatalogueNumber { get; set; }
        public string InvoiceNumber { get; set; }
        public string Size { get; set; }
        public string TrackingStatus { get; set; }
        public string DeliveryPostCode { get; set; }
        public string ExpectedDeliveryDate { get; set; }
        public string WatsonStatus { get; set; }
        public string FriendlyMessage { get; set; }
        public string WatsonStatusColorHex { get; set; }
        public string ParcelInvoiceNumber { get; set; }
        public string WatsonMessageCode { get; set; }
        public string ItemDeliveryMessage { get; set; }
    }
}
