/*
 * Location access: an async lookup that reports a Position through a callback, distance between
 * two positions, and a UI-test switch.
 */
using System.Threading.Tasks;

namespace TelmeZo
{
    public interface ILocation
    {
        Task TryGetLocationAsync(System.Action<Position> foundLocationAction);
        float CalculateDistanceFromPosition(Position location1, Position location2);
        bool UseLocationDuringUITest();
    }
}
