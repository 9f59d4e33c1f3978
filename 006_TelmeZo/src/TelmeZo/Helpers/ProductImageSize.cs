/*
 * Image sizes by use. StyleWith and BagNotifier both equal 91, so the number 91 cannot tell the
 * two apart.
 */
namespace TelmeZo.Helpers
{
    public enum ProductImageSize
    {
        StyleWith = 91,
        Outfit = 360,
        BagNotifier = 91
    }
}
