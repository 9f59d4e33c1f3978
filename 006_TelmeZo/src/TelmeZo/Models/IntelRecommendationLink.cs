/*
 * Describes one recommendation link: its type, a department category, the link URL and a day
 * count.
 */
using TelmeZo.Enumerations;

namespace TelmeZo.Models
{
    public class IntelRecommendationLink
    {
        public IntelRecType RecType { get; set; }
        public string DepartmentCategory { get; set; }
        public string LinkUrl { get; set; }
        public int AlgorithmicDays { get; set; }
    }
}
