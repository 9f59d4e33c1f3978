/*
 * Pairs a colour name with an image URL for one choice, both set by the constructor.
 */
namespace TelmeZo.Models
{
    public class ColourPickerOption
    {
        public ColourPickerOption(string colourName, string imageUrl) 
        {
            ColourName = colourName;
            ImageUrl = imageUrl;
        }

        public string ColourName { get; set; }
        public string ImageUrl { get; set; }
    }
}
