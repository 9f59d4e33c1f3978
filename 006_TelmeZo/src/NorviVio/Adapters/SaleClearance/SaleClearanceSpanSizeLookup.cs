/*
 * Gives positions after TotalSize two spans and all others one. With TotalSize 10, position 10
 * gets 1 and position 11 gets 2, while TotalSize 0 keeps every position at 1.
 */
using AndroidX.RecyclerView.Widget;

namespace NorviVio.Adapters.SaleClearance
{
    public class SaleClearanceSpanSizeLookup : GridLayoutManager.SpanSizeLookup
    {
        public int TotalSize { get; set; }

        public SaleClearanceSpanSizeLookup(int totalSize) { TotalSize = totalSize; }
        public override int GetSpanSize(int position)
        {
            if (position > TotalSize && TotalSize != 0)
            {
                return 2;
            }
            else
            {
                return 1;
            }
        }
    }
}
