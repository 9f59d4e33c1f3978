/*
 * Describes a tapped cell button by row and section, whether it is expanding, and how many rows
 * are required; all four come from the constructor and remain settable.
 */
using TinyMessenger;

namespace TelmeZo.Messages
{
    public class SearchResultsCollectionViewCellButtonTappedMessage : ITinyMessage
    {
        public object Sender { get; set; }
        public int Row { get; set; }
        public int Section { get; set; }
        public bool Expanding { get; set; }
        public int RowsRequired { get; set; }
        public SearchResultsCollectionViewCellButtonTappedMessage(int row, int section, bool expanding, int rowsRequired)
        {
            Row = row;
            Section = section;
            Expanding = expanding;
            RowsRequired = rowsRequired;
        }
    }
}
