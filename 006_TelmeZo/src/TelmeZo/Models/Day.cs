/*
 * Opening times for one named day, with a flag marking whether it is today.
 */
namespace TelmeZo.Models
{
    public class Day
    {
        public string DayName { get; set; }
        public string OpenTime { get; set; }
        public string CloseTime { get; set; }
        public bool IsToday { get; set; }
    }
}
