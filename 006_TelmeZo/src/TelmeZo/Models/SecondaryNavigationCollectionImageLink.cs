/*
 * Image variant of a collection link, adding nothing to the department URL it inherits.
 */
namespace TelmeZo.Models
{
    public class SecondaryNavigationCollectionImageLink : SecondaryNavigationCollectionLink
    {
    }
}
