// Stand-in for Unity's static engine services: Application, Time, Screen, Debug, PlayerPrefs,
// Resources, QualitySettings, SystemInfo, RenderSettings, Random and their enums. The host sets
// the machine facts (paths, language, network) through the settable members of Application.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsEditor = 7, IPhonePlayer = 8, WindowsPlayer = 2, Android = 11 }
    public enum SystemLanguage { English = 10, German = 15 }
    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork = 2 }
    public enum UserAuthorization { WebCam = 1 }
    public enum ScreenOrientation { LandscapeLeft = 3, AutoRotation = 5 }
    public enum AnisotropicFiltering { Disable, Enable, ForceEnable }

    public static class Application
    {
        /// <summary>The folder holding StreamingAssets; the host points it at the repository's Assets.</summary>
        public static string dataPath = Path.GetFullPath("Assets");
        public static string persistentDataPath = Path.Combine(Path.GetTempPath(), "zoo-" + Guid.NewGuid().ToString("N"));
        public static SystemLanguage systemLanguage = SystemLanguage.English;
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        /// <summary>
        /// The platform is always Android here, unlike Unity, which reports the platform the player
        /// actually runs on.
        /// </summary>
        public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }
        public static string streamingAssetsPath { get { return "jar:file://" + dataPath + "!/assets"; } }
        public static int targetFrameRate = -1;
        [Obsolete] public static string loadedLevelName { get { return Engine.sceneName; } }
        [Obsolete] public static void LoadLevel(string name) { Engine.RequestLoad(name); }
        /// <summary>
        /// Only prints the address, unlike Unity, which opens it in the system's browser or
        /// handler.
        /// </summary>
        public static void OpenURL(string url) { Engine.Print("url " + url); }
        public static void Quit()
        {
            if (Engine.quitting) return;
            Engine.SendToAll("OnApplicationQuit", false);
            Engine.Print("quit");
            Engine.quitting = true;
        }
        public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { return new AsyncOperation { isDone = true }; }
    }

    public static class Time
    {
        public static float time { get { return Engine.time; } }
        public static float deltaTime { get { return Engine.FrameTime; } }
        /// <summary>
        /// Returns the same clock as time, whereas Unity's realtimeSinceStartup counts real seconds
        /// regardless of time scale or pauses.
        /// </summary>
        public static float realtimeSinceStartup { get { return Engine.time; } }
        public static int frameCount { get { return Engine.frameCount; } }
    }

    public static class Screen
    {
        /// <summary>
        /// The width and height are fixed at 1280 by 720, unlike Unity, which reports the current
        /// screen resolution.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
        public static ScreenOrientation orientation = ScreenOrientation.LandscapeLeft;
        public static bool autorotateToLandscapeLeft = true, autorotateToLandscapeRight = true;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown;
    }

    /// <summary>The phone itself: nothing vibrates here.</summary>
    public static class Handheld
    {
        public static void Vibrate() { }
    }

    public static class QualitySettings
    {
        public static AnisotropicFiltering anisotropicFiltering = AnisotropicFiltering.Enable;
        public static int antiAliasing;
    }

    public static class SystemInfo
    {
        /// <summary>
        /// Always 2048 megabytes, unlike Unity, which reports the device's memory.
        /// </summary>
        public static int systemMemorySize { get { return 2048; } }
    }

    public static class RenderSettings
    {
        public static Color ambientLight = Color.gray;
        public static bool fog;
        public static Color fogColor = Color.gray;
    }

    public static class Debug
    {
        public static void Log(object message) { Engine.Print("log " + message); }
        public static void LogWarning(object message) { Engine.Print("log warning: " + message); }
        public static void LogError(object message) { Engine.Print("log error: " + message); }
    }

    public static class Random
    {
        /// <summary>
        /// The fixed seed gives the same sequence on every run, unlike Unity, whose generator gets
        /// a different seed at startup.
        /// </summary>
        static System.Random generator = new System.Random(1);
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Resources
    {
        /// <summary>
        /// Always gives null, unlike Unity, which loads the asset from a Resources folder.
        /// </summary>
        public static T Load<T>(string path) where T : Object { return null; }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }
    }

    /// <summary>Kept in a file under persistentDataPath, so the values last between runs.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, string> values;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "playerprefs.txt"); } }

        static Dictionary<string, string> Values
        {
            get
            {
                if (values != null && loadedFrom == FilePath) return values;
                values = new Dictionary<string, string>();
                loadedFrom = FilePath;
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath))
                    {
                        int tab = line.IndexOf('\t');
                        if (tab > 0) values[line.Substring(0, tab)] = Unescape(line.Substring(tab + 1));
                    }
                return values;
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            var lines = new List<string>();
            foreach (var kv in Values) lines.Add(kv.Key + "\t" + kv.Value.Replace("\\", "\\\\").Replace("\n", "\\n"));
            File.WriteAllLines(FilePath, lines);
        }

        static string Unescape(string s) { return s.Replace("\\n", "\n").Replace("\\\\", "\\"); }

        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue)
        {
            return Values.TryGetValue(key, out string v) && v.StartsWith("i:") ? int.Parse(v.Substring(2), CultureInfo.InvariantCulture) : defaultValue;
        }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue)
        {
            return Values.TryGetValue(key, out string v) && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
        }
        /// <summary>
        /// Each set writes the file at once, unlike Unity, which keeps changes in memory until
        /// PlayerPrefs.Save or quitting.
        /// </summary>
        public static void SetInt(string key, int value) { Values[key] = "i:" + value.ToString(CultureInfo.InvariantCulture); Save(); }
        public static void SetString(string key, string value) { Values[key] = "s:" + value; Save(); }
        /// <summary>Every key with its value, for the host's `prefs` command.</summary>
        public static IEnumerable<KeyValuePair<string, string>> All() { return Values; }
    }
}
