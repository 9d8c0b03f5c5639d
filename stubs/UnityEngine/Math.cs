// Stand-in for Unity's vector and rotation math; quaternions are handed to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ")"; }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		internal N.Vector3 N { get { return new N.Vector3(x, y, z); } }
		internal static Vector3 From(N.Vector3 v) { return new Vector3(v.X, v.Y, v.Z); }
		public override string ToString() { return "(" + x.ToString("0.0") + ", " + y.ToString("0.0") + ", " + z.ToString("0.0") + ")"; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		const float Rad = (float)Math.PI / 180f;
		Quaternion(N.Quaternion q) { x = q.X; y = q.Y; z = q.Z; w = q.W; }
		N.Quaternion N { get { return new N.Quaternion(x, y, z, w); } }

		public static Quaternion identity { get { return new Quaternion(System.Numerics.Quaternion.Identity); } }
		public static Quaternion operator *(Quaternion a, Quaternion b) { return new Quaternion(a.N * b.N); }
		public static Vector3 operator *(Quaternion q, Vector3 v) { return Vector3.From(System.Numerics.Vector3.Transform(v.N, q.N)); }
		public static Quaternion Inverse(Quaternion q) { return new Quaternion(System.Numerics.Quaternion.Inverse(q.N)); }
		public static Quaternion AngleAxis(float angle, Vector3 axis) { return new Quaternion(System.Numerics.Quaternion.CreateFromAxisAngle(System.Numerics.Vector3.Normalize(axis.N), angle * Rad)); }

		/// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z) { return new Quaternion(System.Numerics.Quaternion.CreateFromYawPitchRoll(y * Rad, x * Rad, z * Rad)); }

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return new Quaternion(System.Numerics.Quaternion.Slerp(a.N, b.N, Mathf.Clamp(t, 0f, 1f))); }

		public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
		{
			// A zero forward gives NaN components here, where Unity logs that the viewing vector
			// is zero and returns identity.
			N.Vector3 f = System.Numerics.Vector3.Normalize(forward.N);
			N.Vector3 r = System.Numerics.Vector3.Cross(upwards.N, f);
			r = r.LengthSquared() < 1e-8f ? System.Numerics.Vector3.UnitX : System.Numerics.Vector3.Normalize(r);
			N.Vector3 u = System.Numerics.Vector3.Cross(f, r);
			var m = new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
			return new Quaternion(System.Numerics.Quaternion.CreateFromRotationMatrix(m));
		}

		/// <summary>The angles that Euler turns by, each in 0..360.</summary>
		public Vector3 eulerAngles
		{
			get
			{
				float ex = (float)Math.Asin(Math.Clamp(2 * (w * x - y * z), -1f, 1f));
				float ey = (float)Math.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y));
				float ez = (float)Math.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z));
				return new Vector3(Wrap(ex / Rad), Wrap(ey / Rad), Wrap(ez / Rad));
			}
		}

		static float Wrap(float a) { a %= 360f; return a < 0 ? a + 360f : a; }
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		/// <summary>
		/// NextDouble stays below 1, so max itself never comes back here, while Unity's float Range
		/// can return max.
		/// </summary>
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}
}
