/*
 * Debug screens expose a read-only tab title through this contract.
 */
namespace NorviVio.Platform.Interfaces
{
    public interface IDebugFragment
    {
        string TabTitle { get; }
    }
}
