// Stand-in for the Unity engine, which cannot run here: time, screen, input, levels, preferences
// and the log, as the host feeds and reads them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Engine-wide state lives in static members with internal setters, so the host drives time,
    /// screen size, input, levels and preferences from outside. Preferences stay in memory here and
    /// are not saved to disk as Unity saves them.
    /// </summary>
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Screen
    {
        public static int width { get; internal set; }
        public static int height { get; internal set; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    /// <summary>What the host fed before a frame counts from that frame on.</summary>
    public static class Input
    {
        internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        internal static readonly HashSet<string> fedButtons = new HashSet<string>();
        internal static readonly List<Touch> fedTouches = new List<Touch>();
        internal static bool fedMouse;
        static HashSet<string> buttons = new HashSet<string>(), lastButtons = new HashSet<string>();
        static bool mouse, lastMouse;

        public static Vector3 mousePosition { get; internal set; }
        public static Touch[] touches { get; internal set; } = new Touch[0];
        public static int touchCount { get { return touches.Length; } }

        /// <summary>
        /// An axis never fed reads 0 here; Unity throws an ArgumentException for an axis that is
        /// not set up in its input settings.
        /// </summary>
        public static float GetAxis(string axisName)
        {
            float value;
            axes.TryGetValue(axisName, out value);
            return value;
        }

        public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
        public static bool GetButtonDown(string buttonName) { return buttons.Contains(buttonName) && !lastButtons.Contains(buttonName); }
        /// <summary>
        /// Only button 0 is tracked; Unity also reports the right and middle buttons.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && mouse && !lastMouse; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && !mouse && lastMouse; }

        /// <summary>
        /// Begun and moved touches rest after their frame and ended ones leave; then the fed touches
        /// take their fingers' places.
        /// </summary>
        internal static void NextFrame()
        {
            lastButtons = buttons;
            buttons = new HashSet<string>(fedButtons);
            lastMouse = mouse;
            mouse = fedMouse;
            List<Touch> next = new List<Touch>();
            foreach (Touch touch in touches)
            {
                if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled && !fedTouches.Exists(t => t.fingerId == touch.fingerId))
                {
                    next.Add(new Touch { fingerId = touch.fingerId, position = touch.position, phase = TouchPhase.Stationary });
                }
            }
            next.AddRange(fedTouches);
            fedTouches.Clear();
            touches = next.ToArray();
        }
    }

    public enum RuntimePlatform { LinuxPlayer, IPhonePlayer, Android }

    public static class Application
    {
        internal static string pendingLevel;
        internal static AsyncOperation loading;

        public static RuntimePlatform platform { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>Takes effect at the end of the frame, or at once when no frame is running.</summary>
        public static void LoadLevel(string name)
        {
            pendingLevel = name;
            if (!Host.inFrame)
            {
                Host.LoadPendingLevel();
            }
        }

        public static AsyncOperation LoadLevelAsync(string name)
        {
            loading = new AsyncOperation { level = name };
            return loading;
        }

        public static void Quit() { Host.quitting = true; }
    }

    /// <summary>Its progress rises by a quarter each frame; at 1 it is done and its level loads.</summary>
    public class AsyncOperation
    {
        internal string level;
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            int value;
            values.TryGetValue(key, out value);
            return value;
        }

        public static void SetInt(string key, int value) { values[key] = value; }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class HideInInspector : Attribute
    {
    }

    public class ContextMenu : Attribute
    {
        public ContextMenu(string itemName) { }
    }
}
