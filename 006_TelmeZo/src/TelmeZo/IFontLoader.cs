/*
 * Produces a string representation of a named font at an integer size.
 */
namespace TelmeZo
{
    public interface IFontLoader
    {
        string GetStringRepresentationOfFontWithSize(string fontName, int size);
    }
}
