// Stand-in for the Anti-Cheat Toolkit's ObscuredPrefs and ObscuredInt: the values are kept in
// PlayerPrefs under the same keys; the obscuring itself is the library's and is not rebuilt.
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        public static int GetInt(string key) { return PlayerPrefs.GetInt(key, 0); }
        public static float GetFloat(string key) { return PlayerPrefs.GetFloat(key, 0f); }
        public static string GetString(string key) { return PlayerPrefs.GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return PlayerPrefs.GetString(key, defaultValue); }
        public static void SetInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
        public static void SetFloat(string key, float value) { PlayerPrefs.SetFloat(key, value); }
        public static void SetString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static void DeleteAll() { PlayerPrefs.DeleteAll(); }
    }

    public struct ObscuredInt
    {
        readonly int value;

        ObscuredInt(int value) { this.value = value; }

        public static implicit operator ObscuredInt(int value) { return new ObscuredInt(value); }
        public static implicit operator int(ObscuredInt value) { return value.value; }
        public override string ToString() { return value.ToString(); }
    }
}
