using System.Collections.Generic;

namespace TelmeZo.Models
{
    /// <summary>
    /// A collection of a department in the catalogue, with its stories.
    /// </summary>
    public class Collection
    {
        public string Name { get; set; }
        public List<Story> Stories { get; set; } = new List<Story>();
    }
}
