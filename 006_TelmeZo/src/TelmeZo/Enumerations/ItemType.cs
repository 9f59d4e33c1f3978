/*
 * Six item kinds, numbered from zero with Storefront the default.
 */
namespace TelmeZo.Enumerations
{
    public enum ItemType
    {
        Storefront,
        Divider,
        Blank,
        EndDepartment,
        Article,
        Spread
    }
}
