/*
 * Serializes lists of mixed subtypes to JSON and back by tagging each element with its type's full
 * name. On writing, TypeAddingConverter gives every element an added "type" property. On reading,
 * it resolves that name in the assembly that declares T and converts the element to the resolved
 * type. JsonHelper wraps the converter and also offers a path query over a JSON object.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

public class TypeAddingConverter<T> : JsonConverter
{
    public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
    {
        if (value == null)
        {
            writer.WriteNull();
            return;
        }
        var array = new JArray();
        // Each element must serialize to a JSON object: JObject.FromObject throws on a string or
        // number, and Add throws if the object already has a property named type.
        var list = value as IEnumerable<object>;
        foreach (var item in list)
        {
            var type = item.GetType();
            var jobject = JObject.FromObject(item, serializer);
            jobject.Add("type", type.FullName);
            array.Add(jobject);
        }
        array.WriteTo(writer);
    }

    public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
    {
        if (reader.TokenType == JsonToken.Null)
            return null;

        var collectionObjects = new List<T>();
        var jarray = JArray.Load(reader);
        // Names are resolved only in T's assembly; assembly.GetType returns null for a subtype
        // declared elsewhere.
        Assembly assembly = typeof(T).Assembly;
        foreach (var item in jarray)
        {
            var tokenType = item.SelectToken("type");
            var typeName = tokenType.Value<string>();
            var type = assembly.GetType(typeName);
            var obj = item.ToObject(type, serializer);
            collectionObjects.Add((T)obj);
        }
        return collectionObjects;
    }

    public override bool CanConvert(Type objectType)
    {
        // Matches List<T>, arrays of T and any other IEnumerable<T>, which is how the List<T>
        // requested by DeserializeObjectIncludeType reaches this converter.
        return typeof(IEnumerable<T>).IsAssignableFrom(objectType);
    }
}

namespace ClassHelper
{
    public class JsonHelper
    {
        public static string JsonSelectToken(string jsonSring, string path)
        {
            var jObject = JObject.Parse(jsonSring);
            // path is a JSONPath such as "data.items[0].name", and a missing path gives null.
            // JObject.Parse throws unless the text is a JSON object.
            var jToken = jObject.SelectToken(path);
            return jToken?.ToString();
        }

        public static List<T> DeserializeObjectIncludeType<T>(string json)
        {
            var typeConvert = new TypeAddingConverter<T>();
            return JsonConvert.DeserializeObject<List<T>>(json, new JsonConverter[] { typeConvert });
        }

        public static string SerializeObjectIncludeType<T>(IEnumerable<T> list, Formatting indented = Formatting.Indented)
        {
            var typeConvert = new TypeAddingConverter<T>();
            return JsonConvert.SerializeObject(list, indented, new JsonConverter[] { typeConvert });
        }
    }
}
