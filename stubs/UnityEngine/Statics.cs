// Stand-in for the game engine's static services: Time, Application, Input, Random, Debug,
// Resources, PlayerPrefs, Screen and GUI.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1f;
        public static float deltaTime;
        public static float time;
    }

    public static class Application
    {
        public static int loadedLevel = -1;
        public static string loadedLevelName = "";

        // As in the engine, the level changes at the end of the frame.
        public static void LoadLevel(int index) { Engine.levelToLoad = index; }
        public static void LoadLevel(string name) { Engine.levelToLoad = name; }
        public static void OpenURL(string url) { Debug.Log("[browser] opens " + url); }
        public static void Quit() { Debug.Log("[application] quits"); Host.quit = true; }
    }

    public enum KeyCode { None, Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector3 position;
    }

    // The host sets what the device gives: keys and mouse buttons held, pointer, tilt and touches.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static Vector3 acceleration;
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode>(), keysPressed = new HashSet<KeyCode>();
        public static readonly bool[] buttonsHeld = new bool[3];
        static readonly bool[] heldLastFrame = new bool[3], pressed = new bool[3];

        internal static void BeginFrame()
        {
            for (int i = 0; i < 3; i++)
            {
                pressed[i] = buttonsHeld[i] && !heldLastFrame[i];
                heldLastFrame[i] = buttonsHeld[i];
            }
            keysPressed.Clear();
            keysPressed.UnionWith(keysHeld);
            keysPressed.ExceptWith(keysLastFrame);
            keysLastFrame.Clear();
            keysLastFrame.UnionWith(keysHeld);
        }

        internal static void Reset()
        {
            mousePosition = acceleration = Vector3.zero;
            touches = new Touch[0];
            keysHeld.Clear();
            keysLastFrame.Clear();
            keysPressed.Clear();
            Array.Clear(buttonsHeld, 0, 3);
            Array.Clear(heldLastFrame, 0, 3);
            Array.Clear(pressed, 0, 3);
        }

        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKeyDown(KeyCode key) { return keysPressed.Contains(key); }
        public static bool GetMouseButton(int button) { return buttonsHeld[button]; }
        public static bool GetMouseButtonDown(int button) { return pressed[button]; }
    }

    public static class Random
    {
        /// <summary>
        /// The fixed seed of 1 repeats the same draws each run, unlike Unity, which starts from a
        /// varying seed.
        /// </summary>
        internal static System.Random generator = new System.Random(1);

        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
        public static float Range(float min, float max) { return min + (float)generator.NextDouble() * (max - min); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> assets = new Dictionary<string, GameObject>();

        public static Object Load(string path) { return assets.TryGetValue(path, out GameObject prefab) ? prefab : null; }
        /// <summary>
        /// The stub unloads nothing and returns nothing. Unity unloads unreferenced assets and
        /// returns an AsyncOperation.
        /// </summary>
        public static void UnloadUnusedAssets() { }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live only in memory for the process, whereas Unity saves PlayerPrefs to storage.
        /// </summary>
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static bool HasKey(string key) { return values.ContainsKey(key); }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }

    public static class GUI
    {
        internal static string shown;

        public static void Label(Rect position, string text)
        {
            // A line is logged only when the text differs from the last label, whatever the
            // position. Unity draws the label on every OnGUI call.
            if (text != shown) Debug.Log("[screen] " + text);
            shown = text;
        }
    }
}
