// Stand-in for Unity's PlayerPrefs: ints and strings by key, written by Save to a file in
// Application.persistentDataPath and read back at the next start.
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly string file = Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        private static Dictionary<string, int> ints = new Dictionary<string, int>();
        private static Dictionary<string, string> strings = new Dictionary<string, string>();

        static PlayerPrefs()
        {
            if (File.Exists(file))
            {
                var saved = JsonConvert.DeserializeAnonymousType(File.ReadAllText(file), new { ints, strings });
                ints = saved.ints;
                strings = saved.strings;
                Debug.Log("PlayerPrefs read " + (ints.Count + strings.Count) + " keys from " + file);
            }
        }

        public static bool HasKey(string key)
        {
            return ints.ContainsKey(key) || strings.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int value;
            return ints.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string value;
            return strings.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            strings[key] = value;
        }

        /// <summary>
        /// Prefs reach the file only when Save is called; Unity also writes them to disk by itself
        /// when the application quits.
        /// </summary>
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(file, JsonConvert.SerializeObject(new { ints, strings }));
            Debug.Log("PlayerPrefs saved " + (ints.Count + strings.Count) + " keys to " + file);
        }

        public static void DeleteAll()
        {
            ints.Clear();
            strings.Clear();
        }
    }
}
