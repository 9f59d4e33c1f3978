/*
 * Extension helpers: two obsolete emptiness checks that wrap LINQ Any and string.IsNullOrEmpty,
 * and a deep copy made by round-tripping an object through Json.NET, so it copies only what
 * Json.NET serializes and reads back.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeZo
{
    public static class ListExtensions
    {
        [Obsolete("Use enumerable?.Any() != true, or pattern matching")]
        public static bool IsNullOrEmpty<T>(this IEnumerable<T> enumerable) =>
            enumerable?.Any() != true;

        [Obsolete("Use string.IsNullOrEmpty")]
        public static bool IsNullOrEmpty(this string value) => string.IsNullOrEmpty(value);

        public static T Clone<T>(this T source)
        {
            // Only a null reference stops early here. A boxed value type never equals null, so
            // value types are always serialized.
            if (ReferenceEquals(source, default))
                return default;

            // Replace makes deserialization build new collections instead of adding to ones a
            // constructor has already filled.
            var jsonSerializerSeSettings = new JsonSerializerSettings { ObjectCreationHandling = ObjectCreationHandling.Replace };
            return JsonConvert.DeserializeObject<T>(JsonConvert.SerializeObject(source), jsonSerializerSeSettings);
        }
    }
}
