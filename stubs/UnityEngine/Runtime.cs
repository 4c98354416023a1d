// Stand-in for the Unity engine (UnityEngine): time, randomness, saved preferences, input, screen,
// resources, GUI events, logging and physics settings, as the game's scripts use them. Unity itself is
// not on these machines and is not rebuilt; Host drives this stand-in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static float frameDelta;
        internal static bool inFixedStep;
        internal const float fixedDeltaTime = 0.02f;

        /// <summary>The frame's scaled time; inside FixedUpdate, the fixed step.</summary>
        public static float deltaTime => inFixedStep ? fixedDeltaTime : frameDelta;
        public static float time { get; internal set; }
        public static float timeScale { get; set; } = 1f;
        public static int frameCount { get; internal set; }
    }

    public static class Random
    {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) => generator = new System.Random(seed);

        /// <summary>Leaves out the maximum.</summary>
        public static int Range(int minInclusive, int maxExclusive) =>
            minInclusive < maxExclusive ? generator.Next(minInclusive, maxExclusive) : minInclusive;

        /// <summary>Takes in the maximum.</summary>
        public static float Range(float minInclusive, float maxInclusive) =>
            minInclusive + (maxInclusive - minInclusive) * generator.Next(int.MaxValue) / (int.MaxValue - 1f);
    }

    /// <summary>Saved in memory only; an unset key reads 0.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        static readonly Dictionary<string, float> floats = new Dictionary<string, float>();

        public static int GetInt(string key) => ints.TryGetValue(key, out var v) ? v : 0;
        public static void SetInt(string key, int value) => ints[key] = value;
        public static float GetFloat(string key) => floats.TryGetValue(key, out var v) ? v : 0f;
        public static void SetFloat(string key, float value) => floats[key] = value;

        public static void DeleteAll()
        {
            ints.Clear();
            floats.Clear();
        }
    }

    public enum TouchPhase { Began, Moved }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
    }

    public static class Input
    {
        internal static bool held;
        internal static int pressedFrame = -1;
        internal static readonly Dictionary<string, int> buttonFrames = new Dictionary<string, int>();
        internal static Touch[] touches = new Touch[0];

        /// <summary>In screen pixels, y growing upward.</summary>
        public static Vector3 mousePosition { get; internal set; }
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && pressedFrame == Time.frameCount;
        public static bool GetButtonDown(string buttonName) => buttonFrames.TryGetValue(buttonName, out var f) && f == Time.frameCount;

        public static Touch GetTouch(int index) =>
            index < touches.Length ? touches[index] : throw new ArgumentException("Index out of bounds.");
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        /// <summary>What the host added under that path, or null, as for a missing asset.</summary>
        public static Object Load(string path) => assets.TryGetValue(path, out var asset) ? asset : null;
    }

    public enum EventType { MouseDown, MouseUp }

    public class Event
    {
        public static Event current { get; set; }
        public EventType type { get; set; }

        /// <summary>In GUI coordinates, y growing downward.</summary>
        public Vector2 mousePosition { get; set; }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);

        /// <summary>How the engine logs a script's exception that it caught: to stderr.</summary>
        internal static void LogException(Exception exception) => Console.Error.WriteLine(exception);
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
    }
}
