// Stand-in for the Unity engine (UnityEngine): the value types and maths helpers that the game's
// scripts call. Not Unity's code. A Quaternion here just holds Euler angles.
using System.Globalization;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0, 0, 0); }
        }

        public float magnitude
        {
            get { return (float)System.Math.Sqrt(x * x + y * y + z * z); }
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static float Dot(Vector3 a, Vector3 b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z;
        }

        /// <summary>Moves current toward target by at most maxDistanceDelta.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 step = target - current;
            float distance = step.magnitude;
            return distance <= maxDistanceDelta || distance == 0 ? target : current + step * (maxDistanceDelta / distance);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
        }
    }

    public struct Quaternion
    {
        Vector3 angles;

        public Vector3 eulerAngles
        {
            get { return angles; }
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { angles = Normalize(new Vector3(x, y, z)) };
        }

        internal static Vector3 Normalize(Vector3 a)
        {
            return new Vector3(Degrees(a.x), Degrees(a.y), Degrees(a.z));
        }

        static float Degrees(float angle)
        {
            angle %= 360;
            return angle < 0 ? angle + 360 : angle;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1, 1, 1, 1); } }
        public static Color green { get { return new Color(0, 1, 0, 1); } }
        public static Color red { get { return new Color(1, 0, 0, 1); } }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public static class Mathf
    {
        public static float Floor(float f)
        {
            return (float)System.Math.Floor(f);
        }

        /// <summary>Halves go to the even number, as in Unity.</summary>
        public static float Round(float f)
        {
            return (float)System.Math.Round(f);
        }
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        public static float Range(float minInclusive, float maxInclusive)
        {
            // NextDouble stays below 1, so the result never reaches maxInclusive when min and max
            // differ. Unity's float Range can return either bound.
            return minInclusive + (float)generator.NextDouble() * (maxInclusive - minInclusive);
        }
    }
}
