/*
 * An empty class with only a public constructor, holding no state and implementing no interface.
 */
using TelmeZo.Exceptions;
using TelmeZo.Models;
using TelmeZo.Services.Interfaces;
using Android.Content;
using TelmeZo.Diagnostics.Logging;
using Android.App;
using TotalPlatformCommon.Shared;

namespace NorviVio.Platform.Services
{
    public class KeychainService
    {
        public KeychainService()
        {
        }
    }
}
