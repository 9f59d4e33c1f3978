/*
 * The width and height of an advert, as integers.
 */
namespace TelmeZo.Models.OnScreenAdvertising
{
    public class AdSize
    {
        public int Width { get; set; }

        public int Height { get; set; }
    }
}
