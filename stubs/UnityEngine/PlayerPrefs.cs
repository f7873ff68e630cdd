// Stand-in for the Unity engine's PlayerPrefs, which can't be had here. Kept as key=value lines
// in the file that the environment variable PLAYERPREFS names, else PlayerPrefs.txt in the
// working folder, so that progress survives a restart as on a phone.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        static string path;
        static Dictionary<string, string> prefs;

        static Dictionary<string, string> Prefs
        {
            get
            {
                if (prefs == null)
                {
                    path = Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "PlayerPrefs.txt";
                    prefs = File.Exists(path) ? File.ReadAllLines(path).Select(l => l.Split('=', 2)).ToDictionary(p => p[0], p => p[1]) : new Dictionary<string, string>();
                }
                return prefs;
            }
        }

        static string Get(string key) => Prefs.TryGetValue(key, out string value) ? value : string.Empty;

        static void Set(string key, IConvertible value)
        {
            Prefs[key] = value.ToString(CultureInfo.InvariantCulture);
            Save();
        }

        static void Save() => File.WriteAllLines(path, prefs.Select(p => p.Key + "=" + p.Value));

        public static int GetInt(string key) => int.TryParse(Get(key), out int value) ? value : 0;
        public static float GetFloat(string key) => float.TryParse(Get(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0f;
        public static string GetString(string key) => Get(key);
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }
    }
}
