/*
 * Resolves ILocation from the TinyIoC container and calls it on a thread-pool task. The position
 * reaches the caller only through the callback.
 */
namespace TelmeZo
{
    using System;
    using System.Threading.Tasks;

    using Microsoft.AppCenter.Analytics;

    using Plugin.Geolocator;

    using TinyIoC;

    public class Location
    {
        public static async Task GetLocation(Action<Position> foundLocationAction)
        {
            await Task.Run(() =>
            {
                TinyIoCContainer.Current.Resolve<ILocation>().TryGetLocationAsync(foundLocationAction);
            });
        }
    }
}
