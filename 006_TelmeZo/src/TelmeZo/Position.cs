/*
 * Holds a latitude and longitude pair as two double values.
 */
namespace TelmeZo
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }
}
