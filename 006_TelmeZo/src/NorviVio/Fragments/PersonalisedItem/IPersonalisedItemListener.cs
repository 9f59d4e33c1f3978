/*
 * One parameterless callback, AddedToBag, that implementers receive after an item is added.
 */
namespace NorviVio.Fragments.PersonalisedItem
{
    public interface IPersonalisedItemListener
    {
        void AddedToBag();
    }
}
