/*
 * Wraps a list of SofaCategory entries.
 */
using System.Collections.Generic;

namespace TelmeZo.Models.SBChairs
{
    public class SofaStylesResponse
    {
        public List<SofaCategory> Categories { get; set; }
    }
}
