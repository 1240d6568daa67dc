// Stand-in for Unity's static services that the game's scripts call: PlayerPrefs, Time, Input,
// Application, Debug, Mathf, Random, Handheld, and the WaitForSeconds yield instruction.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    // Kept between runs, as Unity's player keeps them, in a plain key=value file in the working
    // folder.
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, int>();
                    if (File.Exists(FileName))
                        foreach (var line in File.ReadAllLines(FileName))
                        {
                            var pair = line.Split('=', 2);
                            if (pair.Length == 2 && int.TryParse(pair[1].Trim(), out int v)) values[pair[0].Trim()] = v;
                        }
                }
                return values;
            }
        }

        public static int GetInt(string key) => GetInt(key, 0);

        public static int GetInt(string key, int defaultValue) => Values.TryGetValue(key, out int v) ? v : defaultValue;

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Every SetInt rewrites the file at once, where Unity writes its prefs on
            // PlayerPrefs.Save or when the application quits.
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save() => File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
    }

    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; internal set; }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name) => Engine.pendingScene = name;

        public static void LoadLevel(int index) => Engine.pendingScene = Engine.scenes[index];

        /// <summary>
        /// Only logs the address, where Unity opens it in the system browser.
        /// </summary>
        public static void OpenURL(string url) => Engine.Log("URL opened: " + url);
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Log(message?.ToString());
    }

    public static class Mathf
    {
        public static float Floor(float f) => (float)System.Math.Floor(f);

        public static float Abs(float f) => System.Math.Abs(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Handheld
    {
        /// <summary>
        /// Only logs a line, where Unity vibrates the device.
        /// </summary>
        public static void Vibrate() => Engine.Log("vibrate");
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
