// Stand-in for the Unity engine (not Unity's code): scene loading, preferences kept in memory for
// the run, scaled time, one frame's input, the log, and coroutine waits.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        /// <summary>Takes effect at the end of the current frame.</summary>
        public static void LoadLevel(int index) => EngineLoop.pendingLevel = index;
        public static void Quit() => EngineLoop.quit = true;
    }

    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue = 0) => ints.TryGetValue(key, out int value) ? value : defaultValue;
        public static void SetInt(string key, int value) => ints[key] = value;
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float timeScale = 1;
    }

    public enum TouchPhase { Moved }

    public enum KeyCode { Escape }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 deltaPosition;
    }

    public static class Input
    {
        internal static Touch[] touches = Array.Empty<Touch>();
        internal static KeyCode? keyDown;

        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        public static bool GetKeyDown(KeyCode key) => keyDown == key;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        /// <summary>
        /// DrawLine draws nothing in this stub, whereas Unity draws the line in the editor's Scene
        /// view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>
    /// The attribute has no effect in this stub, whereas Unity runs a marked script in edit mode
    /// too.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : Attribute { }
}
