/*
 * Carries one MPFilterMatchEvent to event subscribers, set at construction and exposed read-only
 * through P0.
 */
namespace Com.Lorvetec.Mpulse.Core.Filter
{
    public class MPFilterEventEventArgs : global::System.EventArgs
    {
        private MPFilterMatchEvent p0;

        public MPFilterEventEventArgs(MPFilterMatchEvent p0)
        {
            this.p0 = p0;
        }

        public MPFilterMatchEvent P0
        {
            get { return p0; }
        }
    }
}
