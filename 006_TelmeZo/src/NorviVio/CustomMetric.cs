namespace NorviVio
{
    /// <summary>
    /// Google Analytics custom metric slots set on a product: the quantity added to or removed from the bag.
    /// </summary>
    public enum CustomMetric
    {
        BagAdd = 1,
        BagRemove = 2,
    }
}
