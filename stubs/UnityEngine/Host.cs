// Stand-in for the Unity player (not Unity's code). Host is this stand-in's own class, not Unity API:
// it steps frames and holds what the host feeds in.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Host
    {
        public static Vector3 MousePosition;
        public static readonly HashSet<KeyCode> HeldKeys = new HashSet<KeyCode>();
        public static int ScreenWidth = 1920, ScreenHeight = 1080;
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly Dictionary<string, Shader> Shaders = new Dictionary<string, Shader>();
        internal static Vector2 GazePoint;
        internal static float GazeTime = float.NegativeInfinity;

        public static void LoadShader(string name) => Shaders[name] = new Shader { name = name };

        // A sample from an eye tracker, stamped with the current game time.
        public static void FeedGaze(Vector2 screenPoint)
        {
            GazePoint = screenPoint;
            GazeTime = Time.time;
        }

        // One frame: Start once before a script's first update, then FixedUpdate, then Update.
        public static void Step(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            var behaviours = Objects.ToArray().SelectMany(o => o.components.OfType<Behaviour>().ToArray()).ToArray();
            foreach (string method in new[] { "Start", "FixedUpdate", "Update" })
            {
                foreach (var behaviour in behaviours.Where(b => !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && b.started == (method != "Start")))
                {
                    behaviour.started = true;
                    behaviour.Call(method);
                }
            }
        }

        // A fresh scene: every object destroyed, time, input and shaders forgotten.
        public static void Reset()
        {
            foreach (var gameObject in Objects.ToArray())
                Object.Destroy(gameObject);
            Time.time = Time.deltaTime = 0f;
            MousePosition = Vector3.zero;
            HeldKeys.Clear();
            Shaders.Clear();
            GazeTime = float.NegativeInfinity;
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        public static int width => Host.ScreenWidth;
        public static int height => Host.ScreenHeight;
    }

    public enum KeyCode { UpArrow, DownArrow }

    public static class Input
    {
        public static Vector3 mousePosition => Host.MousePosition;
        public static bool GetKey(KeyCode key) => Host.HeldKeys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);

        // Nothing is drawn: there is no renderer.
        public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration)
        {
        }
    }
}
