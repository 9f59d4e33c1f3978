/*
 * A secondary navigation item that also carries a CMS page ID.
 */
namespace TelmeZo.Models
{
    public class SecondaryNavigationCMSStorefront:SecondaryNavigationItem
    {
        public string PageId { get; set; }       
    }
}
