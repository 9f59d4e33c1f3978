using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelmeZo.Enumerations;
using TelmeZo.Models;
using TelmeZo.Models.CustomisedItem;
namespace TelmeZo.Extensions
{
    using System.Collections.Generic;

    public static class DictionaryExtensions
    {
        /// <summary>
        /// Returns value of given key or <param name="defaultValue"/> if dictionary or passed key is null or dictionary doesn't contain given key
        /// </summary>
        public static TValue GetValueOrDefault<TKey, TValue>(this IDictionary<TKey, TValue> dic, TKey key, TValue defaultValue = default(TValue))
        {
            // A null key returns the default here, where TryGetValue would throw.
            if (dic == null || key == null)
            {
                return defaultValue;
            }

            TValue result;
            return dic.TryGetValue(key, out result) ? result : defaultValue;
        }

        /// <summary>
        /// Keeps the first list stored under a key; a duplicate key is ignored, not merged. A null
        /// key throws from ContainsKey.
        /// </summary>
        public static void AddSafe<T>(this Dictionary<string, List<T>> dictionary, string key, List<T> value)
        {
            if (!dictionary.ContainsKey(key))
            {
                dictionary.Add(key, value);
            }
        }

        /// <summary>
        /// A deserialised JSON model with plain values: nested JSON objects and arrays, which arrive
        /// as JSON.NET tokens, become their compact JSON text; other values stay as they are.
        /// </summary>
        public static Dictionary<object, object> Convert(this Dictionary<object, object> dictionary)
        {
            var converted = new Dictionary<object, object>();
            foreach (var pair in dictionary)
            {
                var token = pair.Value as JToken;
                converted.Add(pair.Key, token == null ? pair.Value : token is JValue value ? value.Value : token.ToString(Formatting.None));
            }
            return converted;
        }
    }
}
