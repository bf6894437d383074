// Stand-in for the Unity engine's value types and maths.
namespace UnityEngine {
    public struct Vector2 {
        public float x;
        public float y;
        public static readonly Vector2 zero = new Vector2(0f, 0f);

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }

        public static Vector2 Max(Vector2 a, Vector2 b) {
            return new Vector2(Mathf.Max(a.x, b.x), Mathf.Max(a.y, b.y));
        }

        public static Vector2 operator -(Vector2 a) {
            return new Vector2(-a.x, -a.y);
        }

        public static Vector2 operator /(Vector2 a, float d) {
            return new Vector2(a.x / d, a.y / d);
        }

        public static implicit operator Vector3(Vector2 v) {
            return new Vector3(v.x, v.y, 0f);
        }

        public static implicit operator Vector2(Vector3 v) {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3 {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    /// <summary>
    /// Keeps the Euler angles it was made from.
    /// </summary>
    public struct Quaternion {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 angles) {
            return new Quaternion { eulerAngles = angles };
        }
    }

    public struct Color {
        public float r;
        public float g;
        public float b;
        public float a;
        public static readonly Color white = new Color(1f, 1f, 1f, 1f);
        public static readonly Color black = new Color(0f, 0f, 0f, 1f);

        public Color(float r, float g, float b, float a) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Rect {
        public float width;
        public float height;

        public Vector2 size {
            get { return new Vector2(width, height); }
        }
    }

    public struct Bounds {
        public Vector3 size;
    }

    public static class Mathf {
        public static float Max(float a, float b) {
            return a > b ? a : b;
        }
    }

    public static class Random {
        private static readonly System.Random _random = new System.Random();

        /// <summary>
        /// The maximum is excluded; equal bounds give the minimum.
        /// </summary>
        public static int Range(int min, int max) {
            return max <= min ? min : _random.Next(min, max);
        }
    }
}
