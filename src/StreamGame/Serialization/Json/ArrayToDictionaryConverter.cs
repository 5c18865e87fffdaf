/*
 * Converts between string-keyed dictionaries and JSON arrays of objects that carry their key in an
 * "id" field. Writing serializes each value as an object and adds the key as id. Reading
 * deserializes each element and adds it under its id. CanConvert accepts only IDictionary or
 * Dictionary with string keys whose value type has a string property named id, compared without
 * regard to case.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
 using Newtonsoft.Json.Linq;

namespace StreamGame.Serialization.Json
{
    // конвертирует скрипт вида "array", "id_key" в IDictionary<string, value>
    // пример:
    // [
    //   { id = "first", age = 20 },
    //   { id = "second", age = 13}
    // ]
    public class ArrayToDictionaryConverter : JsonConverter
    {
        private const string ID = "id";

        public override bool CanWrite => true;

        public override void WriteJson(JsonWriter writer, object value, JsonSerializer serializer)
        {
            writer.WriteStartArray();

            var dict = (IDictionary) value;
            foreach (string key in dict.Keys)
            {
                // The "id" entry is set after serializing the value, so the dictionary key
                // replaces any "id" the value itself produced.
                var j = JObject.FromObject(dict[key], serializer);
                j[ID] = key;
                j.WriteTo(writer);
            }

            writer.WriteEndArray();
        }

        public override object ReadJson(JsonReader reader, Type objectType, object existingValue, JsonSerializer serializer)
        {
            // objectType == Dictionary<string, T>
            // valueType == T
            var valueType = objectType.GetGenericArguments()[1];

            // A concrete Dictionary is built even when objectType is IDictionary<string, T>.
            var dictType = typeof(Dictionary<,>);

            var constructedDictType = dictType.MakeGenericType(typeof(string), valueType);

            var addMethod = constructedDictType.GetMethod("Add");

            // e.g: var instance = new Dictionary<string, Psychotype>();
            var instance = Activator.CreateInstance(constructedDictType);

            // загружаем в жсон
            var jToken = JToken.Load(reader);
            // Any token other than an array deserializes to null instead of throwing.
            var jArray = jToken as JArray;
            if (jArray == null)
                return null;

            // Elements that deserialize to null, or that have a missing or empty id, are skipped.
            // A repeated id makes Add throw, which surfaces as TargetInvocationException through
            // Invoke.
            foreach (JToken jValue in jArray)
            {
                var value = jValue.ToObject(valueType, serializer);
                if (value == null)
                    continue;

                var key = jValue[ID]?.ToString();
                if (string.IsNullOrEmpty(key))
                    continue;

                // вызываем Dictionary<string, valueType>.Add(key, jValue.ToObject(valueType, serializer))
                // e.g: instance.Add("id", new Psychotype...);
                addMethod.Invoke(instance, new object[] {key, value});
            }

            return instance;
        }

        public override bool CanConvert(Type objectType)
        {
            if (!objectType.IsGenericType)
                return false;

            // && binds tighter than ||, so the check fails when the type is neither generic
            // dictionary form, or when the key type is not string.
            if (objectType.GetGenericTypeDefinition() != typeof(IDictionary<,>) &&
                objectType.GetGenericTypeDefinition() != typeof(Dictionary<,>) ||
                objectType.GetGenericArguments()[0] != typeof(string))
                return false;

            // objectType == Dictionary<string, T>
            // valueType == T
            var valueType = objectType.GetGenericArguments()[1];

            // Only a public property named id of type string qualifies; "Id" or "ID" also match.
            var idProp = valueType.GetProperties().FirstOrDefault(p => string.Equals(p.Name, ID, StringComparison.InvariantCultureIgnoreCase));
            if (idProp == null || idProp.PropertyType != typeof(string))
                return false;

            return true;
        }
    }
}
