/*
 * A store type id with its name.
 */
namespace TelmeZo.Models
{
    public class StoreType
    {
        public int Id { get; set; }
        public string Name { get; set; }
    }
}
