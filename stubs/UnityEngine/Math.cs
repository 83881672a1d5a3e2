// Stands in for the Unity engine: vectors, rotations, rectangles, colours and Mathf.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        public static float Distance(Vector3 a, Vector3 b)
        {
            var d = a - b;
            return (float)Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
        }
        public override string ToString() => FormattableString.Invariant($"({x:0.##}, {y:0.##}, {z:0.##})");
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    /// <summary>A rotation kept as Euler angles, applied z, then x, then y, as Unity does.</summary>
    public struct Quaternion
    {
        internal Vector3 euler;
        public static Quaternion Euler(float x, float y, float z) => new Quaternion { euler = new Vector3(x, y, z) };

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            v = Turn(v, q.euler.z, 0, 1);
            v = Turn(v, q.euler.x, 1, 2);
            return Turn(v, q.euler.y, 2, 0);
        }

        internal static Vector3 Inverse(Quaternion q, Vector3 v)
        {
            v = Turn(v, -q.euler.y, 2, 0);
            v = Turn(v, -q.euler.x, 1, 2);
            return Turn(v, -q.euler.z, 0, 1);
        }

        /// <summary>Turns v by the angle in the plane of axes a and b (x 0, y 1, z 2), from a toward b.</summary>
        static Vector3 Turn(Vector3 v, float degrees, int a, int b)
        {
            // Cosine and sine are rounded to six places, so a 90-degree turn gives exact zeros;
            // Unity's quaternions do no such rounding.
            double r = degrees * Math.PI / 180, c = Math.Round(Math.Cos(r), 6), s = Math.Round(Math.Sin(r), 6);
            var p = new[] { (double)v.x, v.y, v.z };
            double pa = p[a], pb = p[b];
            p[a] = pa * c - pb * s;
            p[b] = pa * s + pb * c;
            return new Vector3((float)p[0], (float)p[1], (float)p[2]);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public bool Contains(Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b) { this.r = r; this.g = g; this.b = b; a = 1; }
        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        /// <summary>
        /// Names the four listed colours and otherwise prints (r, g, b) without alpha, unlike
        /// Unity, which prints RGBA with four components.
        /// </summary>
        public override string ToString() =>
            r == 1 && g == 1 && b == 1 ? "white" : r == 0 && g == 0 && b == 0 ? "black"
            : r == 1 && g == 0 && b == 0 ? "red" : r == 0 && g == 1 && b == 0 ? "green" : FormattableString.Invariant($"({r}, {g}, {b})");
    }

    public static class Mathf
    {
        public static int RoundToInt(float f) => (int)Math.Round(f);
        public static float Round(float f) => (float)Math.Round(f);
        public static float Abs(float f) => Math.Abs(f);
    }
}
