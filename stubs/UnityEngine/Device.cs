// Stand-in for the Unity engine: the clock, the scene manager and the phone: its language (from
// LANG), its browser (the address is printed), PlayerPrefs (kept in a file), the gyroscope (the
// host sets its attitude) and Java (none here).
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine.StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float time { get { return Engine.frame * Engine.FrameTime; } }
        public static float timeSinceLevelLoad { get { return Engine.levelFrame * Engine.FrameTime; } }
    }

    public enum SystemLanguage
    {
        Chinese,
        English,
        Japanese,
        Korean,
        ChineseSimplified,
        ChineseTraditional,
        Unknown
    }

    public static class Application
    {
        /// <summary>
        /// The language of the machine's LANG setting, read at each call: ja, ko, en, zh (zh_TW
        /// and zh_HK traditional, zh_CN and zh_SG simplified); Unknown for any other.
        /// </summary>
        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = (Environment.GetEnvironmentVariable("LANG") ?? "").Split('.')[0];
                string[] parts = lang.Split('_', '-');
                switch (parts[0])
                {
                    case "ja": return SystemLanguage.Japanese;
                    case "ko": return SystemLanguage.Korean;
                    case "en": return SystemLanguage.English;
                    case "zh":
                        if (parts.Length == 1) return SystemLanguage.Chinese;
                        return parts[1] == "TW" || parts[1] == "HK" ? SystemLanguage.ChineseTraditional : SystemLanguage.ChineseSimplified;
                    default: return SystemLanguage.Unknown;
                }
            }
        }

        /// <summary>
        /// No browser here: the address is printed.
        /// </summary>
        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL " + url);
        }
    }

    /// <summary>
    /// Kept in the file that PLAYERPREFS_FILE names, playerprefs.txt in the working folder when
    /// unset: one key a line, read and written at each call.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string FilePath
        {
            get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"; }
        }

        private static Dictionary<string, string> Load()
        {
            var values = new Dictionary<string, string>();
            if (File.Exists(FilePath))
            {
                foreach (string line in File.ReadAllLines(FilePath))
                {
                    int tab = line.IndexOf('\t');
                    if (tab > 0)
                    {
                        values[line.Substring(0, tab)] = line.Substring(tab + 1);
                    }
                }
            }
            return values;
        }

        private static void Set(string key, string value)
        {
            Dictionary<string, string> values = Load();
            values[key] = value;
            var lines = new List<string>();
            foreach (var pair in values)
            {
                lines.Add(pair.Key + "\t" + pair.Value);
            }
            File.WriteAllLines(FilePath, lines);
        }

        private static string Get(string key)
        {
            return Load().TryGetValue(key, out string value) ? value : null;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, "i" + value);
        }

        public static int GetInt(string key, int defaultValue)
        {
            string value = Get(key);
            return value != null && value.StartsWith("i") ? int.Parse(value.Substring(1)) : defaultValue;
        }

        public static void SetString(string key, string value)
        {
            Set(key, "s" + value.Replace("\\", "\\\\").Replace("\n", "\\n"));
        }

        public static string GetString(string key, string defaultValue)
        {
            string value = Get(key);
            return value != null && value.StartsWith("s") ? value.Substring(1).Replace("\\n", "\n").Replace("\\\\", "\\") : defaultValue;
        }

        public static string GetString(string key)
        {
            return GetString(key, "");
        }
    }

    public sealed class Gyroscope
    {
        public bool enabled;

        /// <summary>
        /// The phone's attitude; the host sets it.
        /// </summary>
        public Quaternion attitude = Quaternion.identity;
    }

    public static class Input
    {
        public static readonly Gyroscope gyro = new Gyroscope();
    }

    /// <summary>
    /// No Java here: the pointer is zero.
    /// </summary>
    public class AndroidJavaObject
    {
        public IntPtr GetRawObject()
        {
            return IntPtr.Zero;
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public IntPtr GetRawClass()
        {
            return IntPtr.Zero;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    /// <summary>
    /// A load takes effect at the end of the frame.
    /// </summary>
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.LoadScene(sceneBuildIndex);
        }

        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
    /// <summary>
    /// Empty: no Game Center on Android.
    /// </summary>
    public class GameCenterPlatform
    {
    }
}
