// Stand-in for part of the Unity engine: PlayerPrefs, kept in a JSON file in Application.persistentDataPath.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.Json;

namespace UnityEngine
{
    /// <summary>
    /// Int, float and string values by key. Read from playerprefs.json at first use; Save()
    /// writes them back. A key holds one type; asking for another type gives the default.
    /// </summary>
    public static class PlayerPrefs
    {
        private const string FileName = "playerprefs.json";
        private static Dictionary<string, object> s_Values;

        private static Dictionary<string, object> Values
        {
            get
            {
                if (s_Values == null)
                    s_Values = Load();
                return s_Values;
            }
        }

        public static void SetInt(string key, int value) => Values[key] = value;
        public static int GetInt(string key) => GetInt(key, 0);
        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out var v) && v is int i ? i : defaultValue;

        public static void SetFloat(string key, float value) => Values[key] = value;
        public static float GetFloat(string key) => GetFloat(key, 0f);
        public static float GetFloat(string key, float defaultValue) => Values.TryGetValue(key, out var v) && v is float f ? f : defaultValue;

        public static void SetString(string key, string value) => Values[key] = value ?? string.Empty;
        public static string GetString(string key) => GetString(key, string.Empty);
        public static string GetString(string key, string defaultValue) => Values.TryGetValue(key, out var v) && v is string s ? s : defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void DeleteAll() => Values.Clear();

        /// <summary>Writes every value to playerprefs.json in Application.persistentDataPath.</summary>
        public static void Save()
        {
            // Only Save writes the file, so values that are set but never saved are lost when the
            // process ends. Unity also writes its preferences by itself when the application
            // quits.
            var stream = new MemoryStream();
            using (var writer = new Utf8JsonWriter(stream, new JsonWriterOptions { Indented = true }))
            {
                writer.WriteStartObject();
                foreach (var pair in Values)
                {
                    writer.WriteStartObject(pair.Key);
                    switch (pair.Value)
                    {
                        case int i:
                            writer.WriteString("type", "int");
                            writer.WriteNumber("value", i);
                            break;
                        case float f:
                            writer.WriteString("type", "float");
                            writer.WriteString("value", f.ToString("R", CultureInfo.InvariantCulture));
                            break;
                        default:
                            writer.WriteString("type", "string");
                            writer.WriteString("value", (string) pair.Value);
                            break;
                    }
                    writer.WriteEndObject();
                }
                writer.WriteEndObject();
            }
            var path = Path.Combine(Application.persistentDataPath, FileName);
            var temp = path + ".tmp";
            File.WriteAllBytes(temp, stream.ToArray());
            File.Move(temp, path, true);
        }

        /// <summary>Forgets the in-memory values; they are read from disk again on next use.</summary>
        internal static void ResetState()
        {
            s_Values = null;
        }

        private static Dictionary<string, object> Load()
        {
            var values = new Dictionary<string, object>();
            var path = Path.Combine(Application.persistentDataPath, FileName);
            if (!File.Exists(path))
                return values;
            try
            {
                using (var document = JsonDocument.Parse(File.ReadAllText(path, Encoding.UTF8)))
                {
                    foreach (var property in document.RootElement.EnumerateObject())
                    {
                        var entry = property.Value;
                        var type = entry.GetProperty("type").GetString();
                        var value = entry.GetProperty("value");
                        switch (type)
                        {
                            case "int":
                                values[property.Name] = value.GetInt32();
                                break;
                            case "float":
                                values[property.Name] = float.Parse(value.GetString(), CultureInfo.InvariantCulture);
                                break;
                            default:
                                values[property.Name] = value.GetString();
                                break;
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                Debug.LogWarning("Failed to read player prefs from " + path + ": " + e.Message);
            }
            return values;
        }
    }
}
