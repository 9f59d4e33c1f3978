/*
 * Data holder for a swatch band: identifier, sequence number, text and its SwatchGroup list.
 */
using System.Collections.Generic;

namespace TelmeZo.Models.SBChairs
{
    public class SwatchBand
    {
        public int ID { get; set; }
        public int Sequence { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public List<SwatchGroup> SwatchGroups { get; set; }
    }
}
