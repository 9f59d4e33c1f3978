/*
 * One ordered item, as held in a Parcel or in ChatUser's items list: identifiers, description,
 * size and delivery state. Quantity, OrderDate and ExpectedDeliveryDate are strings, so no numeric
 * or date parsing happens here.
 */
namespace Chat.Models
{
    public class ItemDetail
    {
        public string ParcelInvoiceNumber { get; set; }
        public string InvoiceNumber { get; set; }
        public string CatalogueNumber { get; set; }
        public string Description { get; set; }
        public string Size { get; set; }
        public string Quantity { get; set; }
        public string OrderDate { get; set; }
        public string Status { get; set; }
        public string WPEN_Status { get; set; }
        /// <summary>
        /// IsOnlyItemInParcel and ItemCountInParcel are set independently, and nothing in this type
        /// keeps them consistent.
        /// </summary>
        public bool IsOnlyItemInParcel { get; set; }
        public int ItemCountInParcel { get; set; }
        public bool IsParcelActionRequired { get; set; }
        public bool IsItemActioned { get; set; }
        public string TrackingStatus { get; set; }
        public string ExpectedDeliveryDate { get; set; }
        public string DeliveryPostCode { get; set; }
        public string WatsonStatus { get; set; }
        public string FriendlyMessage { get; set; }
        public string WatsonStatusColorHex { get; set; }
        public string ItemDeliveryMessage { get; set; }

    }
}
