/*
 * Fixed ID and name pairs for the image search categories, a lookup by ID in string form, and an
 * image quality constant.
 */
using System.Collections.Generic;
using System.Linq;

namespace TelmeZo.Models
{
    public class ImageSearchCategories
    {
        public static KeyValuePair<int, string> SnapTheBookCategory = new KeyValuePair<int, string>(9002, "Snap The Book");
        public static List<KeyValuePair<int , string>> CameraSearchCategories = new List<KeyValuePair<int , string>>()
        {
            new KeyValuePair<int , string>(9003, "All Departments"),
            new KeyValuePair<int , string>(9004, "Men"),
            new KeyValuePair<int , string>(9005, "Women"),
            new KeyValuePair<int , string>(9006, "Boys"),
            new KeyValuePair<int , string>(9007, "Girls"),
            new KeyValuePair<int , string>(9008, "Home")
        };

        /// <summary>
        /// Parses the ID and returns the first camera category with that key, so "9005" gives
        /// (9005, "Women"). Text that is not a whole number makes int.Parse throw. An unknown ID,
        /// including 9002 since SnapTheBookCategory is not in the list, gives the default pair (0,
        /// null).
        /// </summary>
        public static KeyValuePair<int, string> FullKVPFromID(string categoryID)
        {
            return CameraSearchCategories.Where(a => a.Key == int.Parse(categoryID)).FirstOrDefault();
        }

        public const float ImageQuality = 0.5f;
    }
}
