/*
 * Wraps the storefront part of a search reply.
 */
namespace TelmeZo.Models
{
    public class SearchResponseContent
    {
        public StoreFront StoreFront { get; set; }
    }  
}
