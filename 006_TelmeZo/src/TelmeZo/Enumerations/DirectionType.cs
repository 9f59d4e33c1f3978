/*
 * Three directions, with None as the default value zero.
 */
namespace TelmeZo.Enumerations
{
    public enum DirectionType
    {
        None,
        Forward,
        Reverse
    }
}
