/*
 * Image variants. The first nine have explicit values 0 to 8, and Custom onward continue from 8,
 * so Custom is 9 and Zoom is 20.
 */
namespace TelmeZo
{
    public enum ValidImageType
    {
        MiniShot = 0,
        ShotView = 1,
        ShotZoom = 2,
        Sale = 3,
        SaleZoom = 4,
        iPhoneZoom = 5,
        AltItemThumb = 6,
        AltItemShot = 7,
        AltItemZoom = 8,
        Custom,
        Custom2,
        Image,
        ImageProductPage,
        Large,
        Main,
        Small,
        Thumb,
        ThumbNail,
        XL,
        XXL,
        Zoom
    }
}
