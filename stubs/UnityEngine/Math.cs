// Stand-in for the Unity engine (not the engine itself): vectors, rotations and random numbers.
// Rotations use System.Numerics; Unity's Euler order is z, then x, then y.
using System;
using System.Globalization;
using N = System.Numerics;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }

		/// <summary>Too short a vector becomes zero, as in Unity.</summary>
		public void Normalize() {
			float m = (float)Math.Sqrt(sqrMagnitude);
			this = m > 1e-5f ? this * (1 / m) : zero;
		}

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).sqrMagnitude < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Quaternion {
		const float Deg = (float)(Math.PI / 180);
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) {
			this.x = x; this.y = y; this.z = z; this.w = w;
		}

		static Quaternion From(N.Quaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }
		N.Quaternion Numerics { get { return new N.Quaternion(x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		public static Quaternion Euler(float x, float y, float z) {
			return From(N.Quaternion.CreateFromYawPitchRoll(y * Deg, x * Deg, z * Deg));
		}

		/// <summary>Faces forward with world up kept up.</summary>
		public static Quaternion LookRotation(Vector3 forward) {
			// A zero vector normalizes to zero here and gives the identity rotation, as in Unity,
			// which also logs a message that this stub does not.
			forward.Normalize();
			return Euler(-(float)Math.Asin(forward.y) / Deg, (float)Math.Atan2(forward.x, forward.z) / Deg, 0);
		}

		public static Quaternion Lerp(Quaternion a, Quaternion b, float t) {
			return From(N.Quaternion.Lerp(a.Numerics, b.Numerics, Math.Clamp(t, 0f, 1f)));
		}

		public static Quaternion Inverse(Quaternion q) { return From(N.Quaternion.Inverse(q.Numerics)); }

		/// <summary>Degrees in 0..360, the inverse of Euler.</summary>
		public Vector3 eulerAngles {
			get {
				float ex = (float)Math.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f));
				float ey = (float)Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float ez = (float)Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(ex), Degrees(ey), Degrees(ez));
			}
		}

		static float Degrees(float radians) { return (radians / Deg + 360) % 360; }

		public static Quaternion operator *(Quaternion a, Quaternion b) { return From(a.Numerics * b.Numerics); }

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), q.Numerics);
			return new Vector3(r.X, r.Y, r.Z);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x; this.y = y; this.width = width; this.height = height;
		}
	}

	public static class Random {
		static System.Random generator = new System.Random();

		/// <summary>The int maximum is exclusive.</summary>
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}
}
