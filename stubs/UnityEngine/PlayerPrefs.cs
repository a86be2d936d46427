// Stand-in for the Unity engine: PlayerPrefs, kept in memory and in persistentDataPath/playerprefs.txt.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// No setters or Save exist here, so values come only from the file; Unity's PlayerPrefs also
    /// writes keys.
    /// </summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> s_data;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, string> Data
        {
            get
            {
                if (s_data == null) Load();
                return s_data;
            }
        }

        public static bool HasKey(string key) { return Data.ContainsKey(key); }

        public static int GetInt(string key, int defaultValue)
        {
            string s;
            int v;
            return Data.TryGetValue(key, out s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out v) ? v : defaultValue;
        }

        public static void DeleteAll()
        {
            Data.Clear();
            File.WriteAllText(FilePath, "");
        }

        // The file has one "key<TAB>value" line per key.
        static void Load()
        {
            s_data = new Dictionary<string, string>();
            string path = FilePath;
            if (!File.Exists(path)) return;
            foreach (string line in File.ReadAllLines(path))
            {
                int tab = line.IndexOf('\t');
                if (tab < 0) continue;
                s_data[line.Substring(0, tab)] = line.Substring(tab + 1);
            }
        }
    }
}
