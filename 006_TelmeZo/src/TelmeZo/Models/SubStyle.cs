using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    /// <summary>
    /// A fit of a style (e.g. "Regular", "Tall") with its colours.
    /// </summary>
    public class SubStyle
    {
        public string Fit { get; set; }
        public bool IsDefault { get; set; }
        public List<CustomColor> Colours { get; set; } = new List<CustomColor>();
        public List<PriceHistory> PriceHistory { get; set; }
    }
}
