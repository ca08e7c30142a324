// Stand-in for the Unity engine's static services (not the engine): time, the application and
// device values that the host sets, input, logging to standard output, PlayerPrefs kept in a file,
// Resources read from the Resources folder beside the program, and scene loading.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public enum RuntimePlatform
    {
        OSXEditor,
        WindowsEditor,
        Android,
        IPhonePlayer
    }

    public static class Application
    {
        public static int targetFrameRate { get; set; } = -1;
        public static RuntimePlatform platform { get; set; }
        public static string dataPath { get; set; }
        public static string persistentDataPath { get; set; }
    }

    public static class SystemInfo
    {
        public static string deviceModel { get; set; }
    }

    public static class Screen
    {
        public static int width { get; set; }
        public static int height { get; set; }
        public static Rect safeArea { get; set; }
    }

    public static class Input
    {
        public static int touchCount { get; set; }
    }

    public class Logger
    {
        public void Log(string tag, object message)
        {
            Console.WriteLine(tag + ": " + message);
        }
    }

    public static class Debug
    {
        public static readonly Logger unityLogger = new Logger();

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
    /// Values live in a file under Application.persistentDataPath, so they last between runs.
    /// </summary>
    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in a tab-separated text file named PlayerPrefs.txt, and every get and
        /// set re-reads the whole file, unlike Unity, which keeps them in the platform's own
        /// preference store and writes them out on Save or quit.
        /// </summary>
        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt"); } }

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(FilePath))
            {
                return new Dictionary<string, string>();
            }
            return File.ReadAllLines(FilePath).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => p[1]);
        }

        static void Write(string key, string value)
        {
            Dictionary<string, string> values = Read();
            values[key] = value;
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllLines(FilePath, values.Select(kv => kv.Key + "\t" + kv.Value));
        }

        static string Get(string key, string kind)
        {
            return Read().TryGetValue(key, out string value) && value.StartsWith(kind) ? value.Substring(kind.Length) : null;
        }

        public static bool HasKey(string key)
        {
            return Read().ContainsKey(key);
        }

        public static int GetInt(string key)
        {
            string value = Get(key, "int:");
            return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetInt(string key, int value)
        {
            Write(key, "int:" + value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key)
        {
            string value = Get(key, "float:");
            return value == null ? 0 : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetFloat(string key, float value)
        {
            Write(key, "float:" + value.ToString(CultureInfo.InvariantCulture));
        }
    }

    public static class Resources
    {
        /// <summary>
        /// Only a .wav file, which gives an AudioClip with just its name, or a .mixer file produces
        /// an object, and any other asset type gives null, unlike Unity, which loads textures,
        /// prefabs, text and the other asset types.
        /// </summary>
        public static Object Load(string path)
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            string file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            switch (Path.GetExtension(file))
            {
                case ".mixer":
                    return Audio.AudioMixer.Read(file);
                case ".wav":
                    return new AudioClip { name = Path.GetFileNameWithoutExtension(file) };
                default:
                    return null;
            }
        }
    }

    /// <summary>
    /// Has no isDone, progress or completed event, unlike Unity's AsyncOperation.
    /// </summary>
    public class AsyncOperation
    {
    }

    public enum RuntimeInitializeLoadType
    {
        AfterSceneLoad,
        BeforeSceneLoad
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType)
        {
            this.loadType = loadType;
        }

        public RuntimeInitializeLoadType loadType { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        /// <summary>
        /// The header text is dropped, unlike Unity, which keeps it in the attribute's header
        /// field.
        /// </summary>
        public HeaderAttribute(string header)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName)
        {
            menuItem = itemName;
        }

        public string menuItem { get; }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>
        /// The load completes at the next frame.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            if (!EngineHost.SceneExists(sceneBuildIndex))
            {
                Debug.LogError("Scene with build index: " + sceneBuildIndex + " couldn't be loaded because it has not been added to the build settings.");
                return null;
            }
            EngineHost.pendingScene = sceneBuildIndex;
            return new AsyncOperation();
        }
    }
}
