// Stand-in for the Unity engine, which cannot run here: vectors, rotations and the maths helpers.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static float Distance(Vector2 a, Vector2 b)
        {
            return (float)Math.Sqrt((a.x - b.x) * (a.x - b.x) + (a.y - b.y) * (a.y - b.y));
        }

        /// <summary>Unsigned angle between the two, in degrees from 0 to 180.</summary>
        public static float Angle(Vector2 from, Vector2 to)
        {
            double lengths = Math.Sqrt((from.x * from.x + from.y * from.y) * (to.x * to.x + to.y * to.y));
            double cos = lengths == 0 ? 1 : (from.x * to.x + from.y * to.y) / lengths;
            return (float)(Math.Acos(Math.Max(-1, Math.Min(1, cos))) * 180 / Math.PI);
        }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2})", x, y);
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        /// <summary>Turns z degrees about z, then x about x, then y about y, as Unity does.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return Axis(new Vector3(0, 1, 0), y) * Axis(new Vector3(1, 0, 0), x) * Axis(new Vector3(0, 0, 1), z);
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        static Quaternion Axis(Vector3 axis, float degrees)
        {
            double half = degrees * Math.PI / 360;
            Vector3 v = axis * (float)Math.Sin(half);
            return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(half));
        }

        public static Quaternion Inverse(Quaternion q) { return new Quaternion(-q.x, -q.y, -q.z, q.w); }

        /// <summary>The angles that Euler turns back into this rotation, each from 0 up to 360.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                double ex = Math.Asin(Math.Max(-1, Math.Min(1, 2 * (w * x - y * z))));
                double ey = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                double ez = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
            }
        }

        static float Degrees(double radians)
        {
            // This rounds to four decimals before wrapping, so a value just under 360 comes out as
            // 0. Unity does not round here and can return values such as 359.9999.
            return (float)((Math.Round(radians * 180 / Math.PI, 4) % 360 + 360) % 360);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion turned = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
            return new Vector3(turned.x, turned.y, turned.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2}, {3:F2})", x, y, z, w);
        }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;

        public static float Sin(float f) { return (float)Math.Sin(f); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Clamp(float value, float min, float max) { return Math.Max(min, Math.Min(max, value)); }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
        }
    }
}
