// Stand-in for the Unity engine's value types and static services (vectors, colours, Mathf, Random, Time, Screen, PlayerPrefs, Debug, Application).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.###}, {1:0.###}, {2:0.###})", x, y, z); }
    }

    public struct Quaternion
    {
        /// <summary>
        /// This Quaternion has no fields, so identity is an empty value, unlike Unity's, which is
        /// (0, 0, 0, 1).
        /// </summary>
        public static Quaternion identity { get { return new Quaternion(); } }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "(x:{0}, y:{1}, width:{2}, height:{3})", x, y, width, height); }
    }

    public static class Mathf
    {
        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Floor(float f) { return (float)Math.Floor(f); }
        public static int FloorToInt(float f) { return (int)Math.Floor(f); }
        public static float PingPong(float t, float length)
        {
            float m = t % (length * 2);
            return m <= length ? m : length * 2 - m;
        }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static void InitState(int seed) { random = new System.Random(seed); }
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }

    public static class Time
    {
        /// <summary>
        /// A constant here, unlike Unity, where deltaTime is measured anew each frame.
        /// </summary>
        public const float deltaTime = 1f / 60f;
        public static float time { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>Settable in the stand-in only (the host's "screen W H").</summary>
        public static int width { get; set; } = 750;
        public static int height { get; set; } = 1334;
        /// <summary>
        /// The safe area is always the whole screen here, unlike Unity, where a notch or rounded
        /// corners can make it smaller.
        /// </summary>
        public static Rect safeArea { get { return new Rect(0, 0, width, height); } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Application
    {
        /// <summary>
        /// Only prints the address, unlike Unity, which opens it.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("[open] " + url); }
    }

    /// <summary>Kept in playerprefs.txt (key=value lines) in the working folder.</summary>
    public static class PlayerPrefs
    {
        const string file = "playerprefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> load()
        {
            if (values == null) {
                values = new Dictionary<string, int>();
                if (File.Exists(file)) {
                    foreach (string line in File.ReadAllLines(file)) {
                        int eq = line.IndexOf('=');
                        if (eq > 0 && int.TryParse(line.Substring(eq + 1), out int v)) { values[line.Substring(0, eq)] = v; }
                    }
                }
            }
            return values;
        }

        static void save()
        {
            var lines = new List<string>();
            foreach (var pair in values) { lines.Add(pair.Key + "=" + pair.Value); }
            File.WriteAllLines(file, lines);
        }

        public static int GetInt(string key, int defaultValue)
        {
            return load().TryGetValue(key, out int v) ? v : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            load()[key] = value;
            // Every SetInt writes the file at once, unlike Unity, which writes prefs to disk only
            // on PlayerPrefs.Save or on quit.
            save();
        }

        public static void DeleteAll()
        {
            load().Clear();
            save();
        }
    }
}
