/*
 * Holds the name and description of one filter option.
 */
namespace TelmeZo.Models
{
    public class FilterOptions
     {
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
