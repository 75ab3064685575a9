// Stand-in for the game engine's maths types (vectors, rotations, rects, colours, Mathf, Random).
// The engine is the host and is not rebuilt: this plain replacement only lets the game's scripts run.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

        public float magnitude
        {
            get { return (float)Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator *(float d, Vector3 a) { return a * d; }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

        public static float Distance(Vector3 a, Vector3 b)
        {
            return (a - b).magnitude;
        }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 gap = target - current;
            float length = gap.magnitude;
            if (length <= maxDistanceDelta || length == 0)
            {
                return target;
            }
            return current + gap / length * maxDistanceDelta;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    /// <summary>A rotation; Euler angles in degrees apply z, then x, then y, as in the engine.</summary>
    public struct Quaternion
    {
        public float x;
        public float y;
        public float z;
        public float w;

        public static Quaternion Euler(Vector3 euler)
        {
            double rad = Math.PI / 360;
            double cx = Math.Cos(euler.x * rad), sx = Math.Sin(euler.x * rad);
            double cy = Math.Cos(euler.y * rad), sy = Math.Sin(euler.y * rad);
            double cz = Math.Cos(euler.z * rad), sz = Math.Sin(euler.z * rad);
            return new Quaternion
            {
                x = (float)(cy * sx * cz + sy * cx * sz),
                y = (float)(sy * cx * cz - cy * sx * sz),
                z = (float)(cy * cx * sz - sy * sx * cz),
                w = (float)(cy * cx * cz + sy * sx * sz)
            };
        }

        public Vector3 eulerAngles
        {
            get
            {
                double m12 = 2 * (y * z - w * x);
                double pitch = Math.Asin(Math.Max(-1, Math.Min(1, -m12)));
                double yaw = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                double roll = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(pitch), Degrees(yaw), Degrees(roll));
            }
        }

        static float Degrees(double radians)
        {
            double degrees = radians * 180 / Math.PI;
            return (float)(degrees < 0 ? degrees + 360 : degrees);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + 2w(u x v) + 2u x (u x v), with u the vector part.
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Cross(u, v) * 2;
            return v + t * q.w + Cross(u, t);
        }

        static Vector3 Cross(Vector3 a, Vector3 b)
        {
            return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public bool Contains(Vector2 point)
        {
            return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
        }

        /// <summary>
        /// Prints bare numbers such as (1024, 396, 162, 162); Unity's Rect.ToString labels each
        /// field as x:, y:, width: and height:.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:0.#}, {1:0.#}, {2:0.#}, {3:0.#})", x, y, width, height);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t)
        {
            return a + (b - a) * Math.Max(0, Math.Min(1, t));
        }

        public static float LerpAngle(float a, float b, float t)
        {
            float delta = (b - a) % 360;
            if (delta < 0) delta += 360;
            if (delta > 180) delta -= 360;
            return Lerp(a, a + delta, t);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Random
    {
        internal static System.Random source = new System.Random();

        /// <summary>From min up to but not including max.</summary>
        public static int Range(int min, int max)
        {
            return max <= min ? min : source.Next(min, max);
        }

        /// <summary>From min to max, both included.</summary>
        public static float Range(float min, float max)
        {
            const int steps = 1 << 24;
            return min + (max - min) * source.Next(0, steps + 1) / steps;
        }
    }
}
