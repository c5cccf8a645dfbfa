/*
 * Converts data between objects, JSON and XML. DeepCopy and Clone round-trip through
 * Newtonsoft.Json, so only what the serializer writes and reads survives the copy. FillValueTo
 * copies same-named properties by reflection and relies on CastTo for enum conversions. CastTo in
 * turn uses GetTypeNotNullable to unwrap Nullable<T> before calling Enum.Parse or
 * Convert.ChangeType. The string parsers return null instead of throwing when the input is blank
 * or does not match.
 */
using Newtonsoft.Json;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Serialization;

namespace ClassHelper
{
    public static class ConvertHelper
    {
        /// <summary>
        /// Using JSON
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="obj"></param>
        /// <returns></returns>
        public static T DeepCopy<T>(this object obj)
        {
            if (obj == null)
                return default;

            // T need not be the source's type: any type whose JSON shape fits receives the fields
            // whose names match.
            string json = obj.ToJson();
            return json.FromJson<T>();
        }

        public static T Clone<T>(this T obj) where T : class => obj.DeepCopy<T>();

        public static T FillValueTo<T>(this object obj, T instance
            , Func<object, bool> ignoreOnValue = null
            , Func<System.Reflection.PropertyInfo, bool> ignoreOnProperty = null) where T : class
        {
            // A null source returns null rather than the instance, and the caller's instance is
            // left as it was.
            if (obj == null)
                return default(T);

            // Names are matched exactly and case-sensitively, since the dictionary uses the
            // default string comparer.
            var propSourceByName = obj.GetType().GetProperties().ToDictionary(q => q.Name);
            var prop = instance.GetType().GetProperties();
            foreach (var p in prop)
            {
                // A property that the predicate rejects keeps whatever value instance already had.
                if (ignoreOnProperty?.Invoke(p) ?? false)
                {
                    continue;
                }
                if (p.CanWrite)
                {
                    if (propSourceByName.TryGetValue(p.Name, out var propSource))
                    {
                        // Both types are unwrapped, so int and int? count as the same type and are
                        // copied directly.
                        var typeDestination = GetTypeNotNullable(p.PropertyType);
                        var typeSource = GetTypeNotNullable(propSource.PropertyType);
                        object value = null;
                        if (typeSource == typeDestination)
                        {
                            value = propSource.GetValue(obj);
                        }
                        else if (typeSource.IsEnum || typeDestination.IsEnum)
                        {
                            // With an enum on either side, the value goes through CastTo. An enum
                            // target parses the source's text, so a numeric source 2 becomes the
                            // value 2, and an enum source is converted to a numeric target through
                            // Convert.ChangeType.
                            value = propSource.GetValue(obj);
                            value = value.CastTo(p.PropertyType);
                        }
                        else
                        {
                            // Any other mismatch, such as string to int, is skipped rather than
                            // converted.
                            continue;
                        }

                        // The predicate sees the converted value; for example, v => v == null
                        // keeps the existing values wherever the source is null.
                        if (ignoreOnValue?.Invoke(value) ?? false)
                        {
                            continue;
                        }

                        p.SetValue(instance, value);
                    }
                }
            }
            return instance;
        }

        /// <summary>
        /// SERIALIZE OBJECT TO JSON
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="beautiful"></param>
        /// <returns></returns>

        public static string ToJson(this object obj, bool beautiful = false)
        {
            if (obj == null)
                return null;

            // Only the layout changes: other serializer settings stay at their defaults, so null
            // properties are still written.
            Formatting formatting = beautiful ? Formatting.Indented : Formatting.None;
            return JsonConvert.SerializeObject(obj, formatting);
        }

        public static T FromJson<T>(this string json)
        {
            if (json == null)
                return default(T);
            return JsonConvert.DeserializeObject<T>(json);
        }

        public static object FromJson(this string json, Type type)
        {
            if (json == null)
                return null;
            return JsonConvert.DeserializeObject(json, type);
        }

        public static int CastToInt(this object value, int defaultValue = 0) => value.CastTo<int>(defaultValue);

        public static byte CastToByte(this object value, byte defaultValue = 0) => value.CastTo<byte>(defaultValue);

        public static DateTime? ParseToDateTime(this string value, string format = "dd.MM.yyyy HH:mm:ss")
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;

            // The input must match the format exactly under the invariant culture; a value without
            // its seconds part, for instance, gives null.
            if (DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime dtValue))
            {
                return dtValue;
            }
            return null;
        }

        public static TimeSpan? ToTimeSpan(this string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            // TimeSpan.TryParse follows the current culture; "1:30:00" gives one hour and thirty
            // minutes.
            if (TimeSpan.TryParse(value, out TimeSpan tsValue))
            {
                return tsValue;
            }
            return null;
        }

        public static T CastTo<T>(this object value, T defaultValue = default)
        {
            // A null input or a result of another type falls back to defaultValue. Conversion
            // exceptions are not caught, so "abc".CastToInt() throws rather than returning 0.
            var obj = value.CastTo(typeof(T));
            if (obj is T r) return r;
            return defaultValue;
        }

        public static object CastTo(this object value, Type type)
        {
            if (value == null)
                return null;
            var t = GetTypeNotNullable(type);
            // Enum.Parse matches names case-sensitively and accepts numeric text even when no
            // member has that value.
            if (t.IsEnum)
                return Enum.Parse(t, value.ToString());
            // Convert.ChangeType uses the current culture and needs the value to implement
            // IConvertible.
            return Convert.ChangeType(value, t);
        }

        public static Type GetTypeNotNullable(this Type type)
        {
            // int? becomes int, and any other type comes back unchanged.
            if (type.IsGenericType
                && type.GetGenericTypeDefinition() == typeof(Nullable<>))
            {
                return type.GetGenericArguments()[0];
            }
            return type;
        }

        public static string SerializeToXmlString<T>(this T value, string rootName = "root"
           , bool removeNull = true, bool isEmptyNameSpace = true) where T : class
        {
            // Create an XmlSerializer for the type.
            XmlSerializer serializer = string.IsNullOrWhiteSpace(rootName) ? new XmlSerializer(typeof(T)) : new XmlSerializer(typeof(T), new XmlRootAttribute(rootName));
            // When isEmptyNameSpace is true, the XML declaration is also left out.
            var xmlWriterSettings = new System.Xml.XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = isEmptyNameSpace
            };
            using (StringWriter textWriter = new StringWriter())
            {
                using (var xmlWriter = System.Xml.XmlWriter.Create(textWriter, xmlWriterSettings))
                {
                    // Passing only the empty qualified name keeps the serializer from adding the
                    // xsi and xsd declarations to the root; null keeps those defaults.
                    var namespaces = isEmptyNameSpace ? new System.Xml.Serialization.XmlSerializerNamespaces(new System.Xml.XmlQualifiedName[] { System.Xml.XmlQualifiedName.Empty }) : null;
                    serializer.Serialize(xmlWriter, value, namespaces);
                    var xml = textWriter.ToString();
                    if (!removeNull)
                        return xml;
                    // Drops nil elements together with their leading whitespace. The pattern
                    // matches the generated prefix (p2, p3, ...), which appears when xsi is not
                    // declared on the root, i.e. when isEmptyNameSpace is true.
                    var clear = Regex.Replace(xml, "\\s+<\\w+ p\\d+:nil=\"true\" .+/>", "");
                    return clear;
                }
            }
        }

        /// <summary>
        /// rootName must match the name used when serializing, for example the default "root" on
        /// both sides.
        /// </summary>
        public static T DeserializeFromXmlString<T>(this string xml, string rootName = "root") where T : class
        {
            // Create an XmlSerializer for the type.
            XmlSerializer deserializer = string.IsNullOrWhiteSpace(rootName) ? new XmlSerializer(typeof(T)) : new XmlSerializer(typeof(T), new XmlRootAttribute(rootName));
            TextReader reader = new StringReader(xml);
            object obj = deserializer.Deserialize(reader);
            // as T yields null instead of throwing when the result is not a T.
            return obj as T;
        }
    }
}
