/*
 * Passes a WebView's JSON-encoded string result to Resolver after unwrapping it with JsonConvert;
 * a null Resolver drops the value.
 */
using System;
using Android.Webkit;
using Java.Lang;
using Newtonsoft.Json;

namespace NorviVio.Platform.Models
{
    public class ValueCallback : Java.Lang.Object, IValueCallback
    {
        public Action<string> Resolver;

        public ValueCallback(Action<string> resolver)
        {
            Resolver = resolver;
        }

        public void OnReceiveValue(Java.Lang.Object value)
        {
            // A JSON null result reaches Resolver as null.
            Resolver?.Invoke(JsonConvert.DeserializeObject<string>((string)value));
        }
    }
}
