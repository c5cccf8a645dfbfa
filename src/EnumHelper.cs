/*
 * Maps enum values to and from text: by name through Enum.TryParse, by DescriptionAttribute text
 * (falling back to the member name), and in reverse through GetDescription. Description lookups
 * are cached per enum type and input string, and misses are cached as well.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace ClassHelper
{
    public static class EnumHelper
    {
        /// <summary>
        /// The key is the enum's full type name plus the description, and the value is the boxed T?
        /// result, null for no match. Entries are never removed.
        /// </summary>
        private static readonly ConcurrentDictionary<string, object> DictionaryTryParseEnumByDescription = new ConcurrentDictionary<string, object>();

        /// <summary>
        /// Get value T? for enum by value description! Return null if not found!
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="description"></param>
        /// <returns></returns>
        public static T? TryParseEnumByDescription<T>(this string description) where T : struct
        {
            if (description == null)
                return null;
            // The key keeps the input's case, so "Red" and "red" are cached separately even though
            // both match the same member.
            var key = typeof(T).FullName + " - " + description;
            if (DictionaryTryParseEnumByDescription.TryGetValue(key, out var value))
                return (T?)value;
            var values = Enum.GetValues(typeof(T))
                .Cast<T>()
                .Select(v =>
                {
                    var text = typeof(T).GetField(v.ToString())
                                  .GetCustomAttributes(typeof(DescriptionAttribute), true)
                                  .Cast<DescriptionAttribute>().FirstOrDefault()?.Description;
                    if (text == null)
                        text = v.ToString();
                    return new { Value = v, Description = text };
                })
                .Select(d => new KeyValuePair<string, T>(d.Description, d.Value));
            T? result = null;
            foreach (var item in values)
            {
                // The comparison ignores case. When two members share a description, the first in
                // Enum.GetValues order wins.
                if (description.Equals(item.Key, StringComparison.OrdinalIgnoreCase))
                {
                    result = item.Value;
                    break;
                }
            }
            // Racing threads compute the same result, and TryAdd keeps the first one stored.
            DictionaryTryParseEnumByDescription.TryAdd(key, result);
            return result;
        }

        public static T? TryParseEnum<T>(this string enumString) where T : struct
        {
            if (Enum.TryParse(enumString, true, out T result))
            {
                // Enum.TryParse also accepts numeric text such as "99". IsDefined then rejects any
                // value without a named member, including flag combinations.
                if (Enum.IsDefined(typeof(T), result))
                {
                    return result;
                }
            }
            return null;
        }

        public static string GetDescription<T>(this T obj)
        {
            // For a nullable enum the underlying enum type is used, and obj.ToString() supplies
            // the member name to look up.
            var type = typeof(T).GetTypeNotNullable();
            FieldInfo fi = type.GetField(obj.ToString());
            var attribute = fi.GetCustomAttributes(typeof(DescriptionAttribute), true)
                .FirstOrDefault() as DescriptionAttribute;
            var description = attribute?.Description;
            if (description == null)
            {
                description = obj.ToString();
            }
            return description;
        }
    }
}
