/*
 * Exposes a Java style interface to C#; each member's Register attribute names the Java method and
 * its JNI signature, and the named invoker type handles calls from .NET to Java.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Geojson
{
    [Register("com/google/maps/android/geojson/GeoJsonStyle", "", "Com.Google.Maps.Android.Geojson.IGeoJsonStyleInvoker")]
    public interface IGeoJsonStyle : IJavaObject, IDisposable
    {
        bool Visible
        {
            [Register("isVisible", "()Z", "GetIsVisibleHandler:Com.Google.Maps.Android.Geojson.IGeoJsonStyleInvoker, GoogleMapsUtilityBinding")]
            get;
            [Register("setVisible", "(Z)V", "GetSetVisible_ZHandler:Com.Google.Maps.Android.Geojson.IGeoJsonStyleInvoker, GoogleMapsUtilityBinding")]
            set;
        }

        /// <summary>
        /// The JNI return type [Ljava/lang/String; is a Java String array, surfaced here as a
        /// managed string array.
        /// </summary>
        [Register("getGeometryType", "()[Ljava/lang/String;", "GetGetGeometryTypeHandler:Com.Google.Maps.Android.Geojson.IGeoJsonStyleInvoker, GoogleMapsUtilityBinding")]
        string[] GetGeometryType();
    }
}
