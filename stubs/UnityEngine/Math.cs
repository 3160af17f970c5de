// Stand-in for the Unity engine's math types: only the operations the game uses.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float a_x, float a_y) { x = a_x; y = a_y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float a_x, float a_y, float a_z) { x = a_x; y = a_y; z = a_z; }

        public static Vector3 zero { get { return new Vector3(0f, 0f, 0f); } }
        public static Vector3 one { get { return new Vector3(1f, 1f, 1f); } }
        public static Vector3 up { get { return new Vector3(0f, 1f, 0f); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            Vector3 d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }

        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return a + (b - a) * Mathf.Clamp01(t);
        }

        public static Vector3 MoveTowards(Vector3 a_current, Vector3 a_target, float a_maxDelta)
        {
            float distance = Distance(a_current, a_target);
            // A negative maxDelta leaves the point in place here, because Lerp clamps t to 0,
            // whereas Unity moves the point away from the target.
            return distance <= a_maxDelta ? a_target : Lerp(a_current, a_target, a_maxDelta / distance);
        }

        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity { get { return new Quaternion(); } }

        public static Quaternion Euler(Vector3 a_euler) { return new Quaternion { eulerAngles = a_euler }; }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float a_r, float a_g, float a_b, float a_a = 1f) { r = a_r; g = a_g; b = a_b; a = a_a; }

        public static Color black { get { return new Color(0f, 0f, 0f); } }
        public static Color white { get { return new Color(1f, 1f, 1f); } }
    }

    public static class Mathf
    {
        public static float Clamp(float a_value, float a_min, float a_max) { return Math.Max(a_min, Math.Min(a_max, a_value)); }
        public static float Clamp01(float a_value) { return Clamp(a_value, 0f, 1f); }
        public static int CeilToInt(float a_value) { return (int)Math.Ceiling(a_value); }

        public static float MoveTowards(float a_current, float a_target, float a_maxDelta)
        {
            return Math.Abs(a_target - a_current) <= a_maxDelta ? a_target : a_current + Math.Sign(a_target - a_current) * a_maxDelta;
        }
    }

    public static class Random
    {
        static readonly System.Random s_random = new System.Random();

        /// <summary>
        /// Never returns a_max, because NextDouble stays below 1, while Unity's float Range can
        /// return its maximum.
        /// </summary>
        public static float Range(float a_min, float a_max) { return a_min + (float)s_random.NextDouble() * (a_max - a_min); }
        public static int Range(int a_min, int a_max) { return s_random.Next(a_min, a_max); }
    }
}
