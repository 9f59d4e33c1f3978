/*
 * Exposes a generic Java geometry interface to C#; the Java type parameter T appears only in
 * JavaTypeParameters, so the managed members are not generic.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Google.Maps.Android.Kml
{
    [Register("com/google/maps/android/kml/KmlGeometry", "", "Com.Google.Maps.Android.Kml.IKmlGeometryInvoker")]
    [JavaTypeParameters(new string[] { "T" })]
    public interface IKmlGeometry : IJavaObject, IDisposable
    {
        // Because T is absent on the managed side, the geometry comes back as a plain
        // Java.Lang.Object and needs a cast to a concrete type.
        Java.Lang.Object GeometryObject {
            [Register("getGeometryObject", "()Ljava/lang/Object;", "GetGetGeometryObjectHandler:Com.Google.Maps.Android.Kml.IKmlGeometryInvoker, GoogleMapsUtilityBinding")]
            get;
        }

        string GeometryType {
            [Register("getGeometryType", "()Ljava/lang/String;", "GetGetGeometryTypeHandler:Com.Google.Maps.Android.Kml.IKmlGeometryInvoker, GoogleMapsUtilityBinding")]
            get;
        }
    }
}
