// Stands in for the Unity engine's Debug, Time, PlayerPrefs, SceneManager and the Android activity calls.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    // Kept in the file PlayerPrefs.txt in the working folder, one key=value a line.
    public static class PlayerPrefs
    {
        private const string Path = "PlayerPrefs.txt";

        private static Dictionary<string, string> Read() => File.Exists(Path)
            ? File.ReadAllLines(Path).Select(l => l.Split('=', 2)).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();
        public static int GetInt(string key, int defaultValue) => Read().TryGetValue(key, out string v) ? int.Parse(v) : defaultValue;
        public static string GetString(string key, string defaultValue) => Read().TryGetValue(key, out string v) ? v : defaultValue;
        public static void SetInt(string key, int value) => SetString(key, value.ToString());
        public static void SetString(string key, string value)
        {
            Dictionary<string, string> prefs = Read();
            prefs[key] = value;
            File.WriteAllLines(Path, prefs.Select(p => p.Key + "=" + p.Value));
        }
    }

    // The Android activity: a call prints the method and its arguments and does nothing more (no ads here).
    public class AndroidJavaObject
    {
        public T Call<T>(string methodName, params object[] args)
        {
            Console.WriteLine($"Android {methodName}({string.Join(", ", args)})");
            return default;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject, new() => new T();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    // The host carries out a pending load at the end of the frame.
    public static class SceneManager
    {
        public static string current = "GameStart", pending;
        public static void LoadScene(string sceneName) => pending = sceneName;
        public static Scene GetActiveScene() => new Scene { name = current };
    }
}
