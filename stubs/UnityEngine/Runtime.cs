// Stand-in for UnityEngine: Time, Application, PlayerPrefs, Screen and SystemInfo.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        private static double s_Time;
        private static double s_Realtime;

        public static float time
        {
            get { return (float)s_Time; }
        }

        public static float deltaTime { get; private set; }

        public static float unscaledDeltaTime { get; private set; }

        public static float realtimeSinceStartup
        {
            get { return (float)s_Realtime; }
        }

        public static int frameCount { get; private set; }

        public static float timeScale { get; set; } = 1f;

        internal static void Advance(double step)
        {
            frameCount++;
            unscaledDeltaTime = (float)step;
            deltaTime = (float)step * timeScale;
            s_Time += step * timeScale;
            s_Realtime += step;
        }

        internal static void Reset()
        {
            s_Time = s_Realtime = 0.0;
            deltaTime = unscaledDeltaTime = 0f;
            frameCount = 0;
            timeScale = 1f;
        }
    }

    public enum RuntimePlatform
    {
        LinuxPlayer = 13,
        IPhonePlayer = 8,
        Android = 11,
    }

    public enum ThreadPriority
    {
        BelowNormal = 1,
        Normal = 2,
        High = 4,
    }

    public static class Application
    {
        private static string Dir(string sub)
        {
            return Path.Combine(AppContext.BaseDirectory, sub);
        }

        public static RuntimePlatform platform
        {
            // Always reports LinuxPlayer, while Unity reports the platform actually running.
            get { return RuntimePlatform.LinuxPlayer; }
        }

        public static string dataPath
        {
            get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); }
        }

        public static string streamingAssetsPath
        {
            get { return Dir("StreamingAssets"); }
        }

        public static string version
        {
            get { return "1.0.0"; }
        }

        public static string unityVersion
        {
            get { return "2019.4.40f1"; }
        }

        public static ThreadPriority backgroundLoadingPriority { get; set; } = ThreadPriority.Normal;

        public static void OpenURL(string url)
        {
            // Only logs the URL here; Unity opens it.
            Debug.Log("Application.OpenURL " + url);
        }

        public static void Quit()
        {
            // Unity closes the application; this stub only logs and sets a flag on Player.
            Debug.Log("Application.Quit");
            Player.QuitRequested = true;
        }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for this process, while Unity's PlayerPrefs persist between
        /// runs.
        /// </summary>
        private static readonly Dictionary<string, object> s_Values = new Dictionary<string, object>();


        public static int GetInt(string key, int defaultValue = 0)
        {
            return s_Values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static float GetFloat(string key, float defaultValue = 0f)
        {
            return s_Values.TryGetValue(key, out object v) && v is float f ? f : defaultValue;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            return s_Values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            s_Values[key] = value;
        }

        public static void SetFloat(string key, float value)
        {
            s_Values[key] = value;
        }

        public static void SetString(string key, string value)
        {
            s_Values[key] = value;
        }
    }

    public static class Screen
    {
        public static int width
        {
            // Fixed at 1280 by 720, unlike Unity's real screen size.
            get { return 1280; }
        }

        public static int height
        {
            get { return 720; }
        }
    }

    public static class SystemInfo
    {
        public static string deviceModel
        {
            get { return "Host"; }
        }

        public static int systemMemorySize
        {
            get { return 8192; }
        }
    }
}
