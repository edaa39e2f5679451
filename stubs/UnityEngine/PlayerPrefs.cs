// Stands in for the Unity engine: PlayerPrefs, kept in memory for the run.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> dicInt = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue)
        {
            return dicInt.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            dicInt[key] = value;
        }

        public static void DeleteAll()
        {
            dicInt.Clear();
        }
    }
}
