// Stand-in for Unity's maths types: Vector2, Vector3, Quaternion, Matrix4x4, Mathf and Random.
// The rotations are System.Numerics' own; Unity's Euler order (z, then x, then y) is its
// yaw-pitch-roll.
using N = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (); } }

		public static Vector3 forward { get { return new Vector3 (0f, 0f, 1f); } }

		public static Vector3 down { get { return new Vector3 (0f, -1f, 0f); } }

		public float magnitude { get { return Numerics.Length (); } }

		internal N.Vector3 Numerics { get { return new N.Vector3 (x, y, z); } }

		internal static Vector3 From (N.Vector3 v)
		{
			return new Vector3 (v.X, v.Y, v.Z);
		}

		public static Vector3 operator + (Vector3 a, Vector3 b)
		{
			return From (a.Numerics + b.Numerics);
		}

		public static Vector3 operator - (Vector3 a, Vector3 b)
		{
			return From (a.Numerics - b.Numerics);
		}

		public static Vector3 operator * (Vector3 a, float d)
		{
			return From (a.Numerics * d);
		}

		public static Vector3 Lerp (Vector3 a, Vector3 b, float t)
		{
			return From (N.Vector3.Lerp (a.Numerics, b.Numerics, Mathf.Clamp (t, 0f, 1f)));
		}

		public override string ToString ()
		{
			return string.Format ("({0:F2}, {1:F2}, {2:F2})", x, y, z);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity { get { return new Quaternion (0f, 0f, 0f, 1f); } }

		N.Quaternion Numerics { get { return new N.Quaternion (x, y, z, w); } }

		static Quaternion From (N.Quaternion q)
		{
			return new Quaternion (q.X, q.Y, q.Z, q.W);
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return From (N.Quaternion.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad));
		}

		public static Quaternion AngleAxis (float angle, Vector3 axis)
		{
			return axis.magnitude == 0f ? identity : From (N.Quaternion.CreateFromAxisAngle (N.Vector3.Normalize (axis.Numerics), angle * Mathf.Deg2Rad));
		}

		public static Quaternion Inverse (Quaternion rotation)
		{
			return From (N.Quaternion.Inverse (rotation.Numerics));
		}

		public static Quaternion FromToRotation (Vector3 fromDirection, Vector3 toDirection)
		{
			N.Vector3 a = N.Vector3.Normalize (fromDirection.Numerics), b = toDirection.Numerics;
			b = b.Length () == 0f ? a : N.Vector3.Normalize (b);
			N.Vector3 axis = N.Vector3.Cross (a, b);
			if (axis.Length () < 1e-6f) {
				axis = N.Vector3.Dot (a, b) > 0f ? N.Vector3.Zero : N.Vector3.Cross (a, System.Math.Abs (a.X) < 0.9f ? N.Vector3.UnitX : N.Vector3.UnitY);
			}
			float angle = (float)System.Math.Acos (System.Math.Clamp (N.Vector3.Dot (a, b), -1f, 1f));
			return AngleAxis (angle * Mathf.Rad2Deg, Vector3.From (axis));
		}

		public static Quaternion operator * (Quaternion a, Quaternion b)
		{
			return From (a.Numerics * b.Numerics);
		}

		public static Vector3 operator * (Quaternion rotation, Vector3 point)
		{
			return Vector3.From (N.Vector3.Transform (point.Numerics, rotation.Numerics));
		}
	}

	public struct Matrix4x4
	{
		N.Matrix4x4 m;

		public void SetTRS (Vector3 pos, Quaternion q, Vector3 s)
		{
			m = N.Matrix4x4.CreateScale (s.Numerics) * N.Matrix4x4.CreateFromQuaternion (new N.Quaternion (q.x, q.y, q.z, q.w)) * N.Matrix4x4.CreateTranslation (pos.Numerics);
		}

		public float this [int row, int column] { get { return m [column, row]; } }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(System.Math.PI / 180.0);
		public const float Rad2Deg = (float)(180.0 / System.Math.PI);

		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Clamp (t, 0f, 1f);
		}

		public static float Clamp (float value, float min, float max)
		{
			return value < min ? min : value > max ? max : value;
		}

		public static float Max (float a, float b)
		{
			return a > b ? a : b;
		}

		public static float Repeat (float t, float length)
		{
			return Clamp (t - (float)System.Math.Floor (t / length) * length, 0f, length);
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random ();

		/// <summary>
		/// A seed here starts System.Random's own sequence, so the numbers that Range and
		/// insideUnitSphere give after InitState differ from the ones Unity gives for the same
		/// seed.
		/// </summary>
		public static void InitState (int seed)
		{
			random = new System.Random (seed);
		}

		public static int Range (int min, int max)
		{
			return min < max ? random.Next (min, max) : min;
		}

		public static float Range (float min, float max)
		{
			return min + (max - min) * random.Next (0x1000001) / 0x1000000;
		}

		public static Vector3 insideUnitSphere {
			get {
				Vector3 v;
				do {
					v = new Vector3 (Range (-1f, 1f), Range (-1f, 1f), Range (-1f, 1f));
				} while (v.magnitude > 1f);
				return v;
			}
		}
	}
}
