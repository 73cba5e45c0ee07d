// Stand-in for the Unity engine (not Unity's code): vectors, rotations and the maths helpers the
// scripts call. Angles follow Unity: a positive x angle looks down, a positive y angle turns toward
// +x, and Euler angles apply z, then x, then y. System.Numerics does the quaternion work.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 down => new Vector3(0, -1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        /// <summary>
        /// Any index other than 0 or 1 gives z in this stub, whereas Unity's indexer throws for an
        /// index outside 0 to 2.
        /// </summary>
        internal float this[int axis] => axis == 0 ? x : axis == 1 ? y : z;

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Quaternion
    {
        Numerics.Quaternion value;

        Quaternion(Numerics.Quaternion value) { this.value = value; }

        public static Quaternion identity => new Quaternion(Numerics.Quaternion.Identity);

        public static Quaternion Euler(Vector3 degrees) => new Quaternion(Numerics.Quaternion.CreateFromYawPitchRoll(
            degrees.y * Mathf.Deg2Rad, degrees.x * Mathf.Deg2Rad, degrees.z * Mathf.Deg2Rad));

        public static Quaternion LookRotation(Vector3 forward)
        {
            float length = forward.magnitude;
            // A zero vector gives identity, as in Unity, which also logs a message about it.
            if (length == 0) return identity;
            return Euler(new Vector3(-MathF.Asin(forward.y / length) * Mathf.Rad2Deg, MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0));
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) =>
            new Quaternion(Numerics.Quaternion.Slerp(a.value, b.value, Mathf.Clamp01(t)));

        public static Vector3 operator *(Quaternion rotation, Vector3 v)
        {
            var r = Numerics.Vector3.Transform(new Numerics.Vector3(v.x, v.y, v.z), rotation.value);
            return new Vector3(r.X, r.Y, r.Z);
        }

        /// <summary>Degrees from 0 to 360, as Unity reports them.</summary>
        public Vector3 eulerAngles
        {
            get
            {
                Vector3 f = this * new Vector3(0, 0, 1), up = this * new Vector3(0, 1, 0), right = this * new Vector3(1, 0, 0);
                float Degrees(float radians) => (radians * Mathf.Rad2Deg + 360) % 360;
                return new Vector3(Degrees(MathF.Asin(Mathf.Clamp(-f.y, -1, 1))), Degrees(MathF.Atan2(f.x, f.z)), Degrees(MathF.Atan2(right.y, up.y)));
            }
        }
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public const float Deg2Rad = MathF.PI / 180;
        public const float Rad2Deg = 180 / MathF.PI;

        public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;
        public static float Clamp01(float value) => Clamp(value, 0, 1);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

        public static Color magenta => new Color(1, 0, 1);
        public static Color cyan => new Color(0, 1, 1);
    }
}
