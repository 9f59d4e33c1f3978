/*
 * Address fields for a store as separate text parts, from the address line and centre through to
 * postal code and town.
 */
namespace TelmeZo.Models
{
    public class StoreDetailsAddress
    {
        public string AddressLine { get; set; }
        public string Centre { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string County { get; set; }
        public string PostalCode { get; set; }
        public string Street { get; set; }
        public string Town { get; set; }
    }
}
