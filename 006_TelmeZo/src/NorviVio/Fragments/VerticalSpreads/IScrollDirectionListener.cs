/*
 * Callback contract that reports whether content scrolled up or down, with no distance passed.
 */
namespace NorviVio.Fragments.VerticalSpreads
{
    public interface IScrollDirectionListener
    {
        void ScrolledUp();
        void ScrolledDown();
    }
}
