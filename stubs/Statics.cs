// Stand-in for Unity's static services, not Unity itself: the clock, random numbers, the console,
// the back key, the application, scene loading and PlayerPrefs, with only the members that the
// game's scripts and the start program call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime { get; internal set; }
        public static float time => (float)Engine.clock;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>The upper bound is excluded; an empty range gives min.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        /// <summary>Both bounds are included.</summary>
        public static float Range(float min, float max)
        {
            return min + (max - min) * random.Next(0, 1000001) / 1000000f;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Engine.Print(Convert.ToString(message, CultureInfo.InvariantCulture));
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keyDown == key;
        }
    }

    public enum SystemLanguage
    {
        English,
        Japanese,
        Korean,
        Unknown
    }

    public sealed class AsyncOperation
    {
        internal string scene;
        public float progress { get; internal set; }
        public bool allowSceneActivation = true;
    }

    public static class Application
    {
        /// <summary>Read from the process's locale, LANG.</summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                if (lang.StartsWith("ja"))
                {
                    return SystemLanguage.Japanese;
                }
                if (lang.StartsWith("ko"))
                {
                    return SystemLanguage.Korean;
                }
                return lang.StartsWith("en") ? SystemLanguage.English : SystemLanguage.Unknown;
            }
        }

        /// <summary>There is no browser here, so the address is printed.</summary>
        public static void OpenURL(string url)
        {
            Engine.Print("opens " + url);
        }

        public static void Quit()
        {
            Engine.Print("quit");
            Engine.QuitRequested = true;
        }

        /// <summary>Progress rises to 0.9 over three frames and holds there until allowSceneActivation.</summary>
        public static AsyncOperation LoadLevelAsync(string name)
        {
            Engine.loading = new AsyncOperation { scene = name };
            return Engine.loading;
        }
    }

    /// <summary>
    /// Kept in a file, so a second start remembers: PLAYERPREFS_FILE names it, else playerprefs.txt
    /// in the working folder. One line a key: name, tab, i or s for the type, and the value.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly string path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt";
        static readonly Dictionary<string, string> values = Load();

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out string v) && v[0] == 'i' ? int.Parse(v.Substring(1), CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "i" + value.ToString(CultureInfo.InvariantCulture));
        }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out string v) && v[0] == 's' ? v.Substring(1) : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, "s" + value);
        }

        public static void DeleteAll()
        {
            values.Clear();
            File.Delete(path);
        }

        static void Set(string key, string value)
        {
            values[key] = value;
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, string> pair in values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(path, lines);
        }

        static Dictionary<string, string> Load()
        {
            Dictionary<string, string> loaded = new Dictionary<string, string>();
            if (File.Exists(path))
            {
                foreach (string line in File.ReadAllLines(path))
                {
                    string[] parts = line.Split('\t', 2);
                    loaded[parts[0]] = parts[1];
                }
            }
            return loaded;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        string value = "";

        public string text
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    Show("text \"" + value.Replace("\n", "\\n") + "\"");
                }
            }
        }
    }

    public class Image : Component
    {
        Sprite value;

        public Sprite sprite
        {
            get { return value; }
            set
            {
                if (this.value != value)
                {
                    this.value = value;
                    Show("sprite " + value?.name);
                }
            }
        }
    }

    public class Slider : Component
    {
        float current;

        public float value
        {
            get { return current; }
            set
            {
                if (current != value)
                {
                    current = value;
                    Show("value " + Format(value));
                }
            }
        }
    }
}

// Empty marker types: the scripts import these engine namespaces but use nothing from them.
namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    public class GameCenterPlatform
    {
    }
}
