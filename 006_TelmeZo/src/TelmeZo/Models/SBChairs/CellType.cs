/*
 * Eight list cell kinds: dimension, fabric, feet and option rows, several headers, and separators.
 */
namespace TelmeZo.Models.SBChairs
{
    public enum CellType
    {
        Dimensions,
        Fabric,
        Feet,
        SectionHeader,
        FabricSectionHeader,
        HeadboardHeader,
        Option,
        SectionSeparator
    }
}
