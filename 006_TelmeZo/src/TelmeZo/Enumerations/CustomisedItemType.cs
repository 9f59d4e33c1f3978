/*
 * Two customised item kinds, M and CG, with implicit values zero and one.
 */
namespace TelmeZo.Enumerations
{
    public enum CustomisedItemType
    {
        M,
        CG
    }
}
