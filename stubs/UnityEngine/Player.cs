// Stand-in for UnityEngine's player services: PlayerPrefs (saved to a file in the working
// directory), JsonUtility, Debug, Application (language from LANG; OpenURL prints) and the
// SystemLanguage values the scripts read.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        public static string FilePath = "PlayerPrefs.json";

        static Dictionary<string, int> s_Ints;

        static Dictionary<string, int> Ints => s_Ints ??= File.Exists(FilePath)
            ? JsonSerializer.Deserialize<Dictionary<string, int>>(File.ReadAllText(FilePath))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => Ints.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Ints[key] = value;
            // Writes the file on every set, where Unity keeps changes in memory until
            // PlayerPrefs.Save is called or the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Ints.Clear();
            Save();
        }

        /// <summary>Forgets what was read, so the next read loads the file again (a new start).</summary>
        public static void Reload() => s_Ints = null;

        static void Save() => File.WriteAllText(FilePath, JsonSerializer.Serialize(Ints));
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions s_Options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, s_Options);
    }

    public static class Debug
    {
        /// <summary>
        /// Messages go to standard output here, not to Unity's console or log file.
        /// </summary>
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.WriteLine("Exception: " + exception);
    }

    public enum SystemLanguage
    {
        /// <summary>
        /// Only some of Unity's languages, numbered from zero in this order, so their int values
        /// differ from Unity's.
        /// </summary>
        Chinese, English, French, German, Japanese, Korean, Russian, ChineseSimplified, ChineseTraditional
    }

    public static class Application
    {
        /// <summary>From the LANG setting, e.g. "de_DE.UTF-8"; English when it names no other language.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("zh_TW") || lang.StartsWith("zh_HK")) return SystemLanguage.ChineseTraditional;
                var languages = new Dictionary<string, SystemLanguage>
                {
                    { "zh", SystemLanguage.ChineseSimplified }, { "de", SystemLanguage.German }, { "ru", SystemLanguage.Russian },
                    { "fr", SystemLanguage.French }, { "ja", SystemLanguage.Japanese }, { "ko", SystemLanguage.Korean },
                };
                return lang.Length >= 2 && languages.TryGetValue(lang.Substring(0, 2), out var found) ? found : SystemLanguage.English;
            }
        }

        public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
    }
}
