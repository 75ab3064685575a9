// Stand-in for the game engine's application services: levels, URLs, quitting, the platform, saved
// preferences, resources and the log. The engine is the host and is not rebuilt: this plain
// replacement writes URLs, quits, logs and sounds to the host's console.
using System;
using System.IO;

namespace UnityEngine
{
    /// <summary>
    /// Application, preference, resource and log calls work on the host's Engine state, and URLs,
    /// quits and log lines are written to its console.
    /// </summary>
    public enum RuntimePlatform
    {
        WindowsPlayer, OSXPlayer, LinuxPlayer, Android, IPhonePlayer
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        public static string loadedLevelName { get; internal set; }

        public static RuntimePlatform platform
        {
            get { return Engine.platform; }
        }

        public static bool isMobilePlatform
        {
            get { return platform == RuntimePlatform.Android || platform == RuntimePlatform.IPhonePlayer; }
        }

        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.levelNames.Length)
            {
                Debug.LogError("Level " + index + " couldn't be loaded because it is not in the build list");
                return;
            }
            Engine.RequestLoad(index);
        }

        public static void LoadLevel(string name)
        {
            LoadLevel(Array.IndexOf(Engine.levelNames, name));
        }

        public static void OpenURL(string url)
        {
            Engine.console.WriteLine("open URL " + url);
        }

        public static void Quit()
        {
            Engine.console.WriteLine("quit");
            Engine.quit = true;
        }
    }

    /// <summary>Kept in memory; the host loads and saves them with a file (Engine.LoadPrefs, SavePrefs).</summary>
    public static class PlayerPrefs
    {
        public static int GetInt(string key)
        {
            return GetInt(key, 0);
        }

        public static int GetInt(string key, int defaultValue)
        {
            object value;
            return Engine.prefs.TryGetValue(key, out value) && value is int ? (int)value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Engine.prefs[key] = value;
        }

        public static string GetString(string key)
        {
            object value;
            return Engine.prefs.TryGetValue(key, out value) && value is string ? (string)value : "";
        }

        public static void SetString(string key, string value)
        {
            Engine.prefs[key] = value;
        }
    }

    public static class Resources
    {
        /// <summary>A Texture2D or AudioClip named path when Resources/ beside the program holds path.*, else null.</summary>
        public static Object Load(string path, Type systemTypeInstance)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            if (!Directory.Exists(folder) || Directory.GetFiles(folder, path + ".*").Length == 0)
            {
                return null;
            }
            // Unlike Unity, which loads the asset's data, this returns a new empty instance of the
            // requested type with only its name set.
            Object asset = (Object)Activator.CreateInstance(systemTypeInstance);
            asset.name = path;
            return asset;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Engine.console.WriteLine("warning: " + message);
        }

        internal static void LogError(object message)
        {
            Engine.console.WriteLine("error: " + message);
        }
    }

    public class WaitForSeconds
    {
        /// <summary>
        /// The seconds are ignored, unlike Unity, where yielding this suspends a coroutine for that
        /// many scaled seconds.
        /// </summary>
        public WaitForSeconds(float seconds)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
