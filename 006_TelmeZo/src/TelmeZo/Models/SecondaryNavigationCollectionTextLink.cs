/*
 * Text collection link with its own URL and a storefront flag.
 */
namespace TelmeZo.Models
{
    public class SecondaryNavigationCollectionTextLink : SecondaryNavigationCollectionLink
    {
        public bool IsStorefront { get; set; }
        public string Url { get; set; }
    }
}
