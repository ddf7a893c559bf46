// Stand-in for the Unity engine's runtime services, not the engine itself: frame time, input that the host
// sets, the log, the screen, quitting and PlayerPrefs kept in a small file in the working folder.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        /// <summary>One fixed frame length, in seconds.</summary>
        public static float deltaTime => 0.02f;
    }

    public enum KeyCode { A, D, G, S, W }

    public static class Input
    {
        /// <summary>The device tilt; the host sets it.</summary>
        public static Vector3 acceleration;
        /// <summary>Keys down in the next frame; the host adds them and the frame releases them.</summary>
        public static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Screen
    {
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static event Action quitting;
        public static void Quit() => quitting?.Invoke();
    }

    public class HideInInspector : Attribute { }

    public static class PlayerPrefs
    {
        const string File = "PlayerPrefs.txt";
        static Dictionary<string, int> prefs;

        static Dictionary<string, int> Prefs => prefs ??= !System.IO.File.Exists(File) ? new Dictionary<string, int>()
            : System.IO.File.ReadAllLines(File).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1]));

        public static int GetInt(string key, int defaultValue) => Prefs.TryGetValue(key, out int value) ? value : defaultValue;

        public static void SetInt(string key, int value)
        {
            Prefs[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Prefs.Clear();
            Save();
        }

        static void Save() => System.IO.File.WriteAllLines(File, Prefs.Select(p => p.Key + "\t" + p.Value));
    }
}
