// Stand-in for part of the Unity engine: Time, Debug, Input, Screen, Application, Cursor, QualitySettings and input events.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Time
    {
        private static float s_TimeScale = 1f;

        /// <summary>Scaled length of the current frame, set by EngineLoop.RunFrame.</summary>
        public static float deltaTime { get; internal set; }

        public static float unscaledDeltaTime { get; internal set; }

        public static int frameCount { get; internal set; }

        public static float timeScale
        {
            get { return s_TimeScale; }
            set { s_TimeScale = Math.Max(0f, value); }
        }

        internal static void ResetState()
        {
            s_TimeScale = 1f;
            deltaTime = 0f;
            unscaledDeltaTime = 0f;
            frameCount = 0;
        }
    }

    /// <summary>
    /// Logs to the console (Console.Out; warnings and errors to Console.Error with a
    /// "Warning: " / "Error: " prefix) and raises MessageLogged(level, message) with level
    /// "Log", "Warning" or "Error".
    /// </summary>
    public static class Debug
    {
        public static event Action<string, string> MessageLogged;

        public static void Log(object message) => Write("Log", ToText(message));
        public static void LogFormat(string format, params object[] args) => Write("Log", string.Format(format, args));
        public static void LogWarning(object message) => Write("Warning", ToText(message));
        public static void LogWarningFormat(string format, params object[] args) => Write("Warning", string.Format(format, args));
        public static void LogError(object message) => Write("Error", ToText(message));

        private static string ToText(object message)
        {
            return message == null ? "Null" : message.ToString();
        }

        private static void Write(string level, string message)
        {
            switch (level)
            {
                case "Log":
                    Console.Out.WriteLine(message);
                    break;
                case "Warning":
                    Console.Error.WriteLine("Warning: " + message);
                    break;
                default:
                    Console.Error.WriteLine("Error: " + message);
                    break;
            }
            MessageLogged?.Invoke(level, message);
        }
    }

    /// <summary>No keyboard: no key is ever pressed. The mouse is where the program puts it, its left button held while it holds it.</summary>
    public static class Input
    {
        public static bool anyKey => false;
        public static Vector3 mousePosition { get; set; }
        public static bool LeftButtonHeld { get; set; }
        public static bool GetKeyDown(KeyCode key) => false;
        public static bool GetKeyDown(string name) => false;
        public static bool GetMouseButton(int button) => button == 0 && LeftButtonHeld;
        public static bool GetMouseButtonDown(int button) => false;
    }

    public struct Resolution
    {
        public int width { get; set; }
        public int height { get; set; }
    }

    /// <summary>A fixed 1920x1080 display; SetResolution stores the size asked for.</summary>
    public static class Screen
    {
        private const int DisplayWidth = 1920;
        private const int DisplayHeight = 1080;

        public static int width { get; private set; } = DisplayWidth;
        public static int height { get; private set; } = DisplayHeight;
        private const string FullScreenKey = "Screenmanager Fullscreen mode";

        /// <summary>Kept between runs with the PlayerPrefs, as Unity keeps the screen mode.</summary>
        public static bool fullScreen
        {
            get { return PlayerPrefs.GetInt(FullScreenKey, 0) == 1; }
            set { PlayerPrefs.SetInt(FullScreenKey, value ? 1 : 0); }
        }

        public static Resolution currentResolution => new Resolution { width = DisplayWidth, height = DisplayHeight };

        public static void SetResolution(int width, int height, bool fullscreen)
        {
            Screen.width = width;
            Screen.height = height;
            fullScreen = fullscreen;
        }

        internal static void ResetState()
        {
            width = DisplayWidth;
            height = DisplayHeight;
        }
    }

    public static class Application
    {
        /// <summary>
        /// The folder named by the environment variable STREAMGAME_DATA_PATH if set, else
        /// StreamGame under the user's local application data; created when asked for.
        /// </summary>
        public static string persistentDataPath
        {
            get
            {
                var path = Environment.GetEnvironmentVariable("STREAMGAME_DATA_PATH");
                if (string.IsNullOrEmpty(path))
                    path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "StreamGame");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static bool isPlaying => true;
        public static bool isEditor => false;

        /// <summary>Sets EngineLoop.QuitRequested; the program decides when to stop.</summary>
        public static void Quit()
        {
            EngineLoop.QuitRequested = true;
        }
    }

    public static class Cursor
    {
        public static bool visible { get; set; } = true;
    }

    public static class QualitySettings
    {
        public static int vSyncCount { get; set; } = 1;
    }

    public enum EventType
    {
        KeyDown = 4,
    }

    /// <summary>An input event; no events ever arrive, so PopEvent returns false.</summary>
    public class Event
    {
        public EventType rawType { get; private set; }

        public static bool PopEvent(Event outEvent) => false;
    }

    public enum KeyCode
    {
        None = 0,
        Return = 13,
        Escape = 27,
        Space = 32,
        Alpha1 = 49,
        Alpha2 = 50,
        Alpha3 = 51,
        KeypadEnter = 271,
    }
}
