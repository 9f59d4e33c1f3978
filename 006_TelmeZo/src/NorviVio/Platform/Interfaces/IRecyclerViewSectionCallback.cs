/*
 * Lets a list ask whether a position is a section, and that section's header text.
 */
namespace NorviVio.Platform.Interfaces
{
    public interface IRecyclerViewSectionCallback
    {
        bool IsSection(int position);

        string GetSectionHeader(int position);
    }
}
