/*
 * Two modes: searching, or showing results.
 */
namespace TelmeZo.Enumerations
{
    public enum Behaviour
    {
        Search,
        Results
    }
}
