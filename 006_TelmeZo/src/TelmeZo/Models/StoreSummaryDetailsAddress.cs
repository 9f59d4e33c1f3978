/*
 * Store address parts with a method that lays them out one per line.
 */
namespace TelmeZo.Models
{
    public class StoreSummaryDetailsAddress
    {
        public string AddressLine { get; set; }
        public string Centre { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
        public string County { get; set; }
        public string PostalCode { get; set; }
        public string Street { get; set; }
        public string Town { get; set; }

        /// <summary>
        /// Always gives six lines joined by "\n", with empty text for nulls, and leaves out Centre
        /// and County. For example, if only Town "X" is set the result is two newlines, X, then
        /// three newlines.
        /// </summary>
        public string GetFormattedAddress()
        {
            var separator = "\n";

            return (AddressLine ?? string.Empty) + separator +
                   (Street ?? string.Empty) + separator +
                   (Town ?? string.Empty) + separator +
                   (City ?? string.Empty) + separator +
                   (PostalCode ?? string.Empty) + separator +
                   (Country ?? string.Empty);
        }
    }
}
