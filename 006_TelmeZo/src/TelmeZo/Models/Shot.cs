using System.Collections.Generic;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Models
{
    /// <summary>
    /// A photograph on a spread and the styles shown in it.
    /// </summary>
    public class Shot
    {
        /// <summary>
        /// The shot's place on its page, used in the page reference (e.g. "3" in "A12s3").
        /// </summary>
        public string Sequence { get; set; }
        public ShotMedia Media { get; set; }
        public ShotMedia AltMedia { get; set; }
        public List<Style> Styles { get; set; } = new List<Style>();
    }
}
