using System.Collections.Generic;

namespace TelmeZo.Models
{
    /// <summary>
    /// A story of a collection, with its spreads.
    /// </summary>
    public class Story
    {
        public string Name { get; set; }
        public List<Spread> Spreads { get; set; } = new List<Spread>();
    }
}
