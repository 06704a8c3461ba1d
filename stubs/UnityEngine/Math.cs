// A stand-in for the Unity engine: vectors, rotations and the math helpers, in its left-handed axes.
using System;

namespace UnityEngine {

	public struct Vector3 {
		public float x;
		public float y;
		public float z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }

		public static float Dot (Vector3 a, Vector3 b) {
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static float Distance (Vector3 a, Vector3 b) {
			Vector3 d = a - b;
			return (float)Math.Sqrt(Dot(d, d));
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Mathf.Clamp(t, 0, 1);
		}

		public override string ToString () {
			return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Vector2 {
		public float x;
		public float y;

		public Vector2 (float x, float y) {
			this.x = x;
			this.y = y;
		}

		/// <summary>
		/// Subtraction is the only Vector2 operator here, whereas Unity's Vector2 also adds, scales
		/// and compares.
		/// </summary>
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
	}

	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		static Quaternion AngleAxis (double degrees, float ax, float ay, float az) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin(half);
			return new Quaternion(ax * s, ay * s, az * s, (float)Math.Cos(half));
		}

		// z about Z first, then x about X, then y about Y.
		public static Quaternion Euler (float x, float y, float z) {
			return AngleAxis(y, 0, 1, 0) * AngleAxis(x, 1, 0, 0) * AngleAxis(z, 0, 0, 1);
		}

		public static Quaternion Inverse (Quaternion q) {
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}

		// The three angles of Euler read back, each in 0..360.
		internal Vector3 eulerAngles {
			get {
				double sinX = Math.Max(-1, Math.Min(1, -2.0 * (y * z - w * x)));
				return new Vector3(
					Wrap(Math.Asin(sinX)),
					Wrap(Math.Atan2(2.0 * (x * z + w * y), 1 - 2.0 * (x * x + y * y))),
					Wrap(Math.Atan2(2.0 * (x * y + w * z), 1 - 2.0 * (x * x + z * z))));
			}
		}

		static float Wrap (double radians) {
			float degrees = (float)(radians * 180 / Math.PI) % 360;
			return degrees < 0 ? degrees + 360 : degrees;
		}
	}

	public struct Matrix4x4 {
		/// <summary>
		/// A default Matrix4x4 has a null array here, so indexing it throws, whereas in Unity it is
		/// the all-zero matrix.
		/// </summary>
		private float[] m;

		internal Matrix4x4 (float[] rows) {
			m = rows;
		}

		public static Matrix4x4 identity {
			get { return new Matrix4x4(new float[] { 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 }); }
		}

		/// <summary>
		/// Read-only here, whereas Unity's indexer can also set elements.
		/// </summary>
		public float this[int row, int column] { get { return m[row * 4 + column]; } }

		public static Matrix4x4 operator * (Matrix4x4 a, Matrix4x4 b) {
			float[] r = new float[16];
			for(int i = 0; i < 16; i++){
				for(int k = 0; k < 4; k++){
					r[i] += a[i / 4, k] * b[k, i % 4];
				}
			}
			return new Matrix4x4(r);
		}
	}

	public struct Rect {
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains (Vector2 point) {
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}

	public static class Mathf {
		public const float Rad2Deg = (float)(180 / Math.PI);

		public static float Clamp (float value, float min, float max) {
			return value < min ? min : (value > max ? max : value);
		}

		public static float Lerp (float a, float b, float t) {
			return a + (b - a) * Clamp(t, 0, 1);
		}

		public static float MoveTowards (float current, float target, float maxDelta) {
			return Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
		}

		public static float Atan2 (float y, float x) {
			return (float)Math.Atan2(y, x);
		}

		public static float Abs (float f) {
			return Math.Abs(f);
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		/// <summary>
		/// NextDouble is below 1, so max is never returned, whereas Unity's float Range includes
		/// max.
		/// </summary>
		public static float Range (float min, float max) {
			return min + (float)generator.NextDouble() * (max - min);
		}
	}
}
