// Stand-in for UnityEngine's PlayerPrefs: a JSON file PlayerPrefs.json under Application.persistentDataPath, written on every change.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static Dictionary<string, object> values;
        static string loadedFrom;
        static PlayerPrefs() { StandIn.EngineLoop.Resetting += StandInResetCache; }

        static string FilePath => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");

        static Dictionary<string, object> Values
        {
            get
            {
                string path = FilePath;
                if (values != null && loadedFrom == path) return values;
                values = new Dictionary<string, object>();
                loadedFrom = path;
                if (File.Exists(path))
                    foreach (var p in JObject.Parse(File.ReadAllText(path)).Properties())
                        values[p.Name] = p.Value.Type == JTokenType.Integer ? (object)p.Value.Value<int>()
                            : p.Value.Type == JTokenType.Float ? p.Value.Value<float>() : (object)p.Value.Value<string>();
                return values;
            }
        }

        // Stand-in hook: drop the in-memory copy so the next access reads the file again (EngineLoop.Reset calls it).
        public static void StandInResetCache() { values = null; loadedFrom = null; }

        /// <summary>
        /// Unlike Unity, which keeps changes in memory until Save or application quit, this stub
        /// saves the whole file on each Set.
        /// </summary>
        static void Set(string key, object v) { Values[key] = v; Save(); }
        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static bool HasKey(string key) => Values.ContainsKey(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value ?? "");
        public static int GetInt(string key) => Get(key, 0);
        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static string GetString(string key) => Get(key, "");
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void DeleteAll() { Values.Clear(); Save(); }
        public static void Save() => File.WriteAllText(FilePath, JsonConvert.SerializeObject(Values, Formatting.Indented));
    }
}
