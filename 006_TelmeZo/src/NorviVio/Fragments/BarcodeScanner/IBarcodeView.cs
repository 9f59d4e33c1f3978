namespace NorviVio.Fragments.BarcodeScanner
{
    /// <summary>
    /// Marks the screens reached from the barcode scanner (manual entry, not found, recent scans),
    /// which Back returns to the scanner.
    /// </summary>
    public interface IBarcodeView
    {
    }
}
