// Stand-in for the engine's value types and static services (not the engine): vectors, rotations,
// colours, maths, random numbers, time, input, screen, application and PlayerPrefs, with only the
// members that the scripts of src/ call.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => FormattableString.Invariant($"({x:0.00}, {y:0.00}, {z:0.00})");
    }

    /// <summary>A rotation kept as Euler angles, each reported in 0..360.</summary>
    public struct Quaternion
    {
        Vector3 euler;
        public static Quaternion identity => new Quaternion();
        public Vector3 eulerAngles => euler;

        public static Quaternion Euler(float x, float y, float z) =>
            new Quaternion { euler = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };

        static float Wrap(float angle)
        {
            angle %= 360f;
            if (angle < 0) angle += 360f;
            return angle >= 360f ? 0 : angle;
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color clear => new Color(0, 0, 0, 0);
        public static Color operator *(Color c, float f) => new Color(c.r * f, c.g * f, c.b * f, c.a * f);
        public static Color operator +(Color c, Color d) => new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a);
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public static float Min(float a, float b) => Math.Min(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
        public static float Abs(float f) => Math.Abs(f);
        public static float Clamp(float value, float min, float max) => Math.Max(min, Math.Min(max, value));
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) => random.Next(min, max);
        /// <summary>
        /// NextDouble stays below 1, so max itself is never returned, while Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; } = 1 / 60f;
        public static float timeScale = 1;
    }

    public static class Input
    {
        static bool held, down;
        public static Vector3 mousePosition => Engine.mousePosition;
        /// <summary>
        /// Only button 0 is ever reported; Unity also reports the other mouse buttons.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && down;

        internal static void Next(bool nowHeld)
        {
            down = nowHeld && !held;
            held = nowHeld;
        }
    }

    /// <summary>A portrait screen; the main camera shows about y -5.1..5.1 of it.</summary>
    public static class Screen
    {
        /// <summary>
        /// These are fixed, writable numbers here; Unity reports the real screen size through
        /// read-only properties.
        /// </summary>
        public static int width = 480, height = 800;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static string persistentDataPath = ".";

        /// <summary>
        /// This stub only logs; Unity opens the address.
        /// </summary>
        public static void OpenURL(string url) => Engine.Log("OpenURL " + url);
    }

    /// <summary>Kept in PlayerPrefs.txt of Application.persistentDataPath, read at the engine's start.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, double> values = new Dictionary<string, double>();
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");

        static double Get(string key) => values.TryGetValue(key, out double v) ? v : 0;
        public static int GetInt(string key) => (int)Get(key);
        public static float GetFloat(string key) => (float)Get(key);
        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetFloat(string key, float value) => values[key] = value;

        public static void Save() => System.IO.File.WriteAllLines(File,
            values.Select(p => p.Key + "=" + p.Value.ToString(CultureInfo.InvariantCulture)));

        internal static void Load()
        {
            if (!System.IO.File.Exists(File)) return;
            foreach (string line in System.IO.File.ReadAllLines(File))
            {
                int i = line.LastIndexOf('=');
                values[line.Substring(0, i)] = double.Parse(line.Substring(i + 1), CultureInfo.InvariantCulture);
            }
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// The type is dropped, so nothing can add the named component, while Unity adds it when a
        /// script with this attribute is added to an object.
        /// </summary>
        public RequireComponent(Type requiredComponent) { }
    }
}
