using AndroidX.Fragment.App;

namespace NorviVio.Fragments.StoreLocator
{
    /// <summary>
    /// Base of the store view accordion sections (details, opening times, services); a section
    /// built as hidden is inflated but its view is gone.
    /// </summary>
    public abstract class StoreViewBaseFragment : Fragment
    {
        protected bool hidden;

        protected StoreViewBaseFragment(bool hidden = false)
        {
            this.hidden = hidden;
        }
    }
}
