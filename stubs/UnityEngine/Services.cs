// Stand-in for the Unity engine's services: log, saved preferences, the application, input, time,
// screen, JSON and resources.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    /// <summary>
    /// Kept in memory; with a file named by the host, loaded from it and written on each change.
    /// </summary>
    public static class PlayerPrefs
    {
        class Store
        {
            public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
            public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
        }

        static Store store = new Store();
        static string file;

        internal static void Load(string path)
        {
            file = path;
            store = path != null && File.Exists(path) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(path)) : new Store();
        }

        static void Save()
        {
            if (file != null)
            {
                File.WriteAllText(file, JsonSerializer.Serialize(store));
            }
        }

        public static bool HasKey(string key)
        {
            return store.ints.ContainsKey(key) || store.strings.ContainsKey(key);
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            return store.ints.TryGetValue(key, out int value) ? value : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return store.strings.TryGetValue(key, out string value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            store.strings.Remove(key);
            store.ints[key] = value;
            Save();
        }

        public static void SetString(string key, string value)
        {
            store.ints.Remove(key);
            store.strings[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            store = new Store();
            Save();
        }
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public enum SystemLanguage { English, Spanish, French, Portuguese, Russian, Chinese, ChineseSimplified, ChineseTraditional, Japanese, Italian, German, Unknown }

    public static class Application
    {
        /// <summary>
        /// Settable so tests can choose it; Unity's Application.platform is read-only and reports
        /// the running platform.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;

        /// <summary>
        /// Settable and taken from LANG, whereas Unity's systemLanguage is read-only and comes from
        /// the operating system.
        /// </summary>
        public static SystemLanguage systemLanguage { get; set; } = LanguageOf(Environment.GetEnvironmentVariable("LANG"));

        /// <summary>
        /// Reads a locale such as es_ES.UTF-8; zh_TW is Traditional Chinese, other zh Simplified.
        /// </summary>
        static SystemLanguage LanguageOf(string locale)
        {
            string code = (locale ?? "").Split('.')[0];
            var languages = new Dictionary<string, SystemLanguage>
            {
                { "en", SystemLanguage.English }, { "es", SystemLanguage.Spanish }, { "fr", SystemLanguage.French },
                { "pt", SystemLanguage.Portuguese }, { "ru", SystemLanguage.Russian }, { "zh", SystemLanguage.ChineseSimplified },
                { "ja", SystemLanguage.Japanese }, { "it", SystemLanguage.Italian }, { "de", SystemLanguage.German },
            };
            if (code == "zh_TW" || code == "zh_HK")
            {
                return SystemLanguage.ChineseTraditional;
            }
            return languages.TryGetValue(code.Split('_')[0], out SystemLanguage language) ? language : SystemLanguage.Unknown;
        }

        public static void OpenURL(string url)
        {
            // Only prints and records the URL, while Unity opens it with the system's handler.
            Console.WriteLine("Open URL: " + url);
            EngineHost.OpenedURLs.Add(url);
        }

        public static void Quit()
        {
            // Only prints and sets a flag; Unity's Quit ends the player.
            Console.WriteLine("Application.Quit");
            EngineHost.QuitCalled = true;
        }
    }

    public enum KeyCode { None, Escape, X, Z }

    public static class Input
    {
        public static bool GetKey(KeyCode key) { return EngineHost.held.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return EngineHost.down.Contains(key); }
        public static bool GetKeyUp(KeyCode key) { return EngineHost.up.Contains(key); }
        public static bool GetKey(string name) { return GetKey(KeyOf(name)); }
        public static bool GetKeyDown(string name) { return GetKeyDown(KeyOf(name)); }
        public static bool GetKeyUp(string name) { return GetKeyUp(KeyOf(name)); }

        static KeyCode KeyOf(string name)
        {
            return Enum.TryParse(name, true, out KeyCode key) ? key : KeyCode.None;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Settable with a fixed default, while Unity's Screen.width and height are read-only and
        /// give the actual screen size.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    public static class JsonUtility
    {
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        /// <summary>
        /// Fills the public fields; a field the JSON lacks keeps its default.
        /// </summary>
        public static T FromJson<T>(string json)
        {
            try
            {
                return JsonSerializer.Deserialize<T>(json, options);
            }
            catch (JsonException e)
            {
                throw new ArgumentException("JSON parse error: " + e.Message, e);
            }
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The game ships no resources here, so nothing is found.
        /// </summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            // Unity would return the asset stored at that path under a Resources folder.
            return null;
        }
    }
}
