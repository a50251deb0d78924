// Stand-in for the Unity engine: vectors, rotations and the small value types, written from the calls in src/.
using System;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 one {
			get { return new Vector3 (1, 1, 1); }
		}

		public static Vector3 forward {
			get { return new Vector3 (0, 0, 1); }
		}

		/// <summary>
		/// This is internal, whereas Unity's Vector3.magnitude is public.
		/// </summary>
		internal float magnitude {
			get { return (float)Math.Sqrt (this.x * this.x + this.y * this.y + this.z * this.z); }
		}

		public Vector3 normalized {
			get { return this.magnitude > 1e-5f ? this * (1 / this.magnitude) : new Vector3 (0, 0, 0); }
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) {
			return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b) {
			return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator * (Vector3 a, float d) {
			return new Vector3 (a.x * d, a.y * d, a.z * d);
		}
	}

	public struct Vector4 {
		public float x, y, z, w;

		public Vector4 (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w) {
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity {
			get { return new Quaternion (0, 0, 0, 1); }
		}

		/// <summary>
		/// Degrees about z, then x, then y.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) {
			return Axis (y, new Vector3 (0, 1, 0)) * Axis (x, new Vector3 (1, 0, 0)) * Axis (z, new Vector3 (0, 0, 1));
		}

		/// <summary>
		/// Faces forward with y up and no roll; identity for a zero vector.
		/// </summary>
		public static Quaternion LookRotation (Vector3 forward) {
			Vector3 f = forward.normalized;
			if (f.magnitude == 0)
				return identity;
			return Euler (-(float)(Math.Asin (f.y) * 180 / Math.PI), (float)(Math.Atan2 (f.x, f.z) * 180 / Math.PI), 0);
		}

		private static Quaternion Axis (float degrees, Vector3 axis) {
			double half = degrees * Math.PI / 360;
			float s = (float)Math.Sin (half);
			return new Quaternion (axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos (half));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b) {
			return new Quaternion (
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator * (Quaternion q, Vector3 v) {
			// v + 2w(u x v) + 2u x (u x v), u the vector part
			Vector3 t = new Vector3 (2 * (q.y * v.z - q.z * v.y), 2 * (q.z * v.x - q.x * v.z), 2 * (q.x * v.y - q.y * v.x));
			return v + t * q.w + new Vector3 (q.y * t.z - q.z * t.y, q.z * t.x - q.x * t.z, q.x * t.y - q.y * t.x);
		}
	}

	public static class Mathf {
		public static float Cos (float f) {
			return (float)Math.Cos (f);
		}

		public static float Sin (float f) {
			return (float)Math.Sin (f);
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	/// <summary>
	/// Only World exists here; Unity also has Space.Self.
	/// </summary>
	public enum Space {
		World
	}

	/// <summary>
	/// Only UpperLeft exists here; Unity's TextAnchor has nine alignments.
	/// </summary>
	public enum TextAnchor {
		UpperLeft
	}
}
