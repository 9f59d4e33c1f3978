/*
 * Torch modes with explicit values zero to three; Auto is the default.
 */
namespace TelmeZo.Enumerations
{
    public enum TorchMode
    {
        Auto = 0,
        On = 1,
        Off = 2,
        Unknown = 3
    }
}
