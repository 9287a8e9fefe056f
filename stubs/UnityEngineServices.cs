// Stand-in for Unity's engine services: Time, Random, Debug, Screen, Input, Application,
// PlayerPrefs (kept in a file whose path the host or a test sets), Resources (text files for real,
// art and sound as blank placeholders), assets and sound. What prints writes to standard output.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// An int from min up to but not including max; min when max is not above min.
        /// </summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : random.Next(min, max);
        }

        /// <summary>
        /// A float from min to max, both included; min when max is not above min.
        /// </summary>
        public static float Range(float min, float max)
        {
            return max <= min ? min : min + (float)random.NextDouble() * (max - min);
        }

        public static float value
        {
            get { return (float)random.NextDouble(); }
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine("[log] " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("[error] " + message);
        }
    }

    public static class Screen
    {
        public static int width = 1080;
        public static int height = 1920;
    }

    public enum KeyCode
    {
        F,
        R
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        /// <summary>
        /// Holds the key down for the next frame; the host's part.
        /// </summary>
        public static void PressKey(KeyCode key)
        {
            keysDown.Add(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keysDown.Contains(key);
        }
    }

    public enum RuntimePlatform
    {
        WindowsEditor,
        Android
    }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string identifier = "com.example.braintrainer";

        public static void OpenURL(string url)
        {
            Console.WriteLine("[open] " + url);
        }
    }

    public static class PlayerPrefs
    {
        static string file;
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        /// <summary>
        /// The file that keeps the values, one "key<TAB>value" a line; setting it loads the file.
        /// </summary>
        public static string path
        {
            get { return file; }
            set
            {
                file = value;
                values.Clear();
                if (File.Exists(file))
                {
                    foreach (string[] kv in File.ReadAllLines(file).Select(l => l.Split('\t')).Where(kv => kv.Length == 2))
                    {
                        values[kv[0]] = kv[1];
                    }
                }
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            int result;
            return values.ContainsKey(key) && int.TryParse(values[key], out result) ? result : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            SetString(key, value.ToString());
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string result;
            return values.TryGetValue(key, out result) ? result : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            values[key] = value;
            if (file != null)
            {
                File.WriteAllLines(file, values.Select(kv => kv.Key + "\t" + kv.Value));
            }
        }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    /// <summary>
    /// A blank placeholder for missing art: a name and a native size.
    /// </summary>
    public class Sprite : Object
    {
        public Vector2 size = new Vector2(100, 100);
    }

    public class AudioClip : Object
    {
    }

    public static class Resources
    {
        /// <summary>
        /// The prefabs that the host's scene provides, by path.
        /// </summary>
        public static readonly Dictionary<string, Object> prefabs = new Dictionary<string, Object>();

        /// <summary>
        /// Prefabs come from the host; text files are read from the Resources folder beside the
        /// program; sprites and clips are blank placeholders named by their path.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            if (prefabs.TryGetValue(path, out asset))
            {
                return (T)asset;
            }
            if (typeof(T) == typeof(TextAsset))
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
                asset = File.Exists(file) ? new TextAsset { text = File.ReadAllText(file) } : null;
            }
            else
            {
                asset = (Object)Activator.CreateInstance(typeof(T));
            }
            if (asset != null)
            {
                asset.name = path.Split('/').Last();
            }
            return (T)asset;
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public float volume = 1;

        public void Play()
        {
            Console.WriteLine("[sound] " + clip.name);
        }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }
}
