// Plain stand-in for the Unity engine: PlayerPrefs, kept in a text file (one "key<TAB>type<TAB>value"
// a line) so that the values survive a restart. File is the stand-in's own setting.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> values;

        /// <summary>The file the values are kept in; setting it reads that file next.</summary>
        public static string File
        {
            get => file;
            set
            {
                file = value;
                values = null;
            }
        }

        static Dictionary<string, object> Values => values ??= Read();

        static Dictionary<string, object> Read()
        {
            var read = new Dictionary<string, object>();
            if (System.IO.File.Exists(file))
                foreach (string[] p in System.IO.File.ReadAllLines(file).Select(l => l.Split('\t', 3)).Where(p => p.Length == 3))
                    read[p[0]] = p[1] == "int" ? int.Parse(p[2], CultureInfo.InvariantCulture)
                        : p[1] == "float" ? float.Parse(p[2], CultureInfo.InvariantCulture) : (object)p[2];
            return read;
        }

        /// <summary>
        /// Each change of value rewrites the whole file at once, unlike Unity, which writes to disk
        /// on PlayerPrefs.Save or when the application quits.
        /// </summary>
        static void Set(string key, object value)
        {
            if (Values.TryGetValue(key, out object old) && old.Equals(value))
                return;
            Values[key] = value;
            System.IO.File.WriteAllLines(file, Values.Select(kv => kv.Key + "\t" + (kv.Value is int ? "int" : kv.Value is float ? "float" : "string")
                + "\t" + Convert.ToString(kv.Value, CultureInfo.InvariantCulture)));
        }

        static T Get<T>(string key, T defaultValue) => Values.TryGetValue(key, out object v) && v is T t ? t : defaultValue;

        public static int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public static float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue) => Get(key, defaultValue);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
    }
}
