/*
 * Declares a storefront tap handler taking a point, a rectangle and the storefront content.
 */
using System.Drawing;
using TotalPlatformCommon.Shared.Models;

namespace TelmeZo.Services.Storefront
{
    public interface IStorefrontService
    {
        void StorefrontTapped(Point point, Rectangle rect, StorefrontContent storefrontContent);
    }
}
