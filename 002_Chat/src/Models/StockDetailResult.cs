/*
 * A stock check for one item number and size. It holds a message, an availability flag, and two
 * balances, each stored as a sign string beside a value string.
 */
namespace Chat.Models
{
    public class StockDetailResult
    {
        public string ItemNumber { get; set; }
        public string ItemSize { get; set; }
        public string AvailabilityMessage { get; set; }
        public bool IsStockAvailable { get; set; }
        public string WarehouseFwdBalSign { get; set; }
        public string WarehouseFwdBal { get; set; }
        public string WarehouseReserveBalSign { get; set; }
        public string WarehouseReserveBal { get; set; }
    }
}
