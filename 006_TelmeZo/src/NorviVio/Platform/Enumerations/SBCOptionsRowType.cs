/*
 * Row types for an options list; Option is the only value.
 */
namespace NorviVio.Platform.Enumerations
{
    public enum SBCOptionsRowType
    {
        Option
    }
}
