// Stand-in for UnityEngine's Screen, SystemInfo, Handheld and QualitySettings: values a host or test sets; calls recorded.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum ScreenOrientation { Unknown = 0, Portrait = 1, PortraitUpsideDown = 2, LandscapeLeft = 3, LandscapeRight = 4, AutoRotation = 5, Landscape = 3 }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    public static class Screen
    {
        /// <summary>
        /// Unlike Unity, where the size is read-only and comes from the device or window, these
        /// values are settable and start at a fixed portrait size.
        /// </summary>
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
        public static ScreenOrientation orientation { get; set; } = ScreenOrientation.Portrait;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    // No UnityEngine.DeviceType here: the game has its own global DeviceType, and deviceType is only printed.
    public static class SystemInfo
    {
        public static string deviceModel { get; set; } = "StandIn Device";
        public static string deviceName { get; set; } = Environment.MachineName;
        public static string deviceType { get; set; } = "Desktop";
        public static int systemMemorySize { get; set; } = 4096;
        public static bool supportsGyroscope { get; set; }
    }

    public static class Handheld
    {
        public static int StandInVibrateCount { get; set; }
        public static readonly List<string> StandInMoviesPlayed = new List<string>();
        public static void Vibrate() { StandInVibrateCount++; }
        public static bool PlayFullScreenMovie(string path) { StandInMoviesPlayed.Add(path); return true; }
    }

    public static class QualitySettings
    {
        static int level = 2;
        public static string[] names { get; set; } = { "Low", "Medium", "High" };
        public static int GetQualityLevel() => level;
        public static void SetQualityLevel(int index) => SetQualityLevel(index, true);
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Math.Max(0, Math.Min(index, names.Length - 1)); }
    }
}
