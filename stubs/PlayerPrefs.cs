// Stand-in for the Unity engine's PlayerPrefs (UnityEngine): keys kept in a plain file, so a save
// outlives the program. Not Unity's code. FilePath is the host's setting, not Unity's API.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        /// <summary>Where the keys are kept: a line a key, "name TAB i|f TAB value".</summary>
        public static string FilePath = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, object> keys;
        static string keysFile;

        static Dictionary<string, object> Keys
        {
            get
            {
                if (keys == null || keysFile != FilePath)
                {
                    keysFile = FilePath;
                    keys = new Dictionary<string, object>();
                    if (File.Exists(FilePath))
                        foreach (string[] cols in File.ReadAllLines(FilePath).Select(l => l.Split('\t')).Where(c => c.Length == 3))
                            keys[cols[0]] = cols[1] == "i" ? int.Parse(cols[2], CultureInfo.InvariantCulture)
                                : (object)float.Parse(cols[2], CultureInfo.InvariantCulture);
                }
                return keys;
            }
        }

        static void Save()
        {
            File.WriteAllLines(FilePath, Keys.Select(k => k.Key + "\t" + (k.Value is int ? "i" : "f") + "\t"
                + Convert.ToString(k.Value, CultureInfo.InvariantCulture)));
        }

        /// <summary>0 for a missing key or one that holds a float.</summary>
        public static int GetInt(string key)
        {
            return Keys.TryGetValue(key, out object value) && value is int i ? i : 0;
        }

        public static float GetFloat(string key)
        {
            return Keys.TryGetValue(key, out object value) && value is float f ? f : 0;
        }

        public static void SetInt(string key, int value)
        {
            Keys[key] = value;
            Save();
        }

        public static void SetFloat(string key, float value)
        {
            Keys[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Keys.Clear();
            Save();
        }
    }
}
