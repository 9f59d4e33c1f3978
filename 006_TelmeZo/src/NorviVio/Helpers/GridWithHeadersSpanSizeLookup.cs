using System;
using Android.Support.V7.Widget;

namespace NorviVio.Helpers
{
    /// <summary>
    /// Span size lookup that asks the page for each position's span, so header and divider rows can
    /// fill a whole grid row while other items take one column.
    /// </summary>
    public class GridWithHeadersSpanSizeLookup : GridLayoutManager.SpanSizeLookup
    {
        private readonly Func<int, int> getSpanSize;

        public GridWithHeadersSpanSizeLookup(Func<int, int> getSpanSize)
        {
            this.getSpanSize = getSpanSize;
        }

        public override int GetSpanSize(int position)
        {
            return getSpanSize(position);
        }
    }
}
