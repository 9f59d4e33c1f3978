using System.Collections.Generic;

namespace TelmeZo.Models
{
    /// <summary>
    /// A page of the catalogue book with its shots.
    /// </summary>
    public class Spread
    {
        public string Book { get; set; }
        public string Page { get; set; }
        public string Url { get; set; }
        public List<Shot> Shots { get; set; } = new List<Shot>();
    }
}
