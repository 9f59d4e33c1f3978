/*
 * A single named string value, used in DynamicContent's property list.
 */
namespace TelmeZo.Models
{
    public class Property
    {
        public string PropertyName { get; set; }
        public string Value { get; set; }
    }
}
