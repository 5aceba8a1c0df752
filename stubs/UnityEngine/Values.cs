// Stand-in of the Unity engine (not Unity itself): the value types and maths that the scripts use.
// A Quaternion here only carries its euler angles.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z = 0)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3 (0, 0, 0); } }
		public static Vector3 one { get { return new Vector3 (1, 1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt (x * x + y * y + z * z); } }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator / (Vector3 a, float d) { return new Vector3 (a.x / d, a.y / d, a.z / d); }

		// Equal when closer than 1e-5, as in Unity.
		public static bool operator == (Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator != (Vector3 a, Vector3 b) { return !(a == b); }

		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }

		public static Vector3 Scale (Vector3 a, Vector3 b) { return new Vector3 (a.x * b.x, a.y * b.y, a.z * b.z); }
		internal static Vector3 Abs (Vector3 v) { return new Vector3 (Math.Abs (v.x), Math.Abs (v.y), Math.Abs (v.z)); }

		public override bool Equals (object other) { return other is Vector3 v && this == v; }
		/// <summary>
		/// Every vector hashes to 0 here, unlike Unity's hash of the components. Hashed lookups
		/// still work but fall back to comparing with ==.
		/// </summary>
		public override int GetHashCode () { return 0; }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static Vector2 zero { get { return new Vector2 (0, 0); } }

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static bool operator == (Vector2 a, Vector2 b) { return ((Vector3)a - (Vector3)b).magnitude < 1e-5f; }
		public static bool operator != (Vector2 a, Vector2 b) { return !(a == b); }

		public static Vector2 Lerp (Vector2 a, Vector2 b, float t)
		{
			return a + (b - a) * Mathf.Clamp01 (t);
		}

		public override bool Equals (object other) { return other is Vector2 v && this == v; }
		public override int GetHashCode () { return 0; }
		public override string ToString () { return string.Format ("({0:F1}, {1:F1})", x, y); }
	}

	public struct Quaternion
	{
		Vector3 euler;

		public Vector3 eulerAngles { get { return euler; } set { euler = value; } }

		public static Quaternion Euler (Vector3 euler)
		{
			return new Quaternion { euler = euler };
		}

		public static Quaternion Euler (float x, float y, float z)
		{
			return Euler (new Vector3 (x, y, z));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white { get { return new Color (1, 1, 1, 1); } }
		public override string ToString () { return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a); }
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;

		public static float Clamp01 (float value) { return Clamp (value, 0, 1); }
		public static float Clamp (float value, float min, float max) { return Math.Max (min, Math.Min (max, value)); }
		public static int Clamp (int value, int min, int max) { return Math.Max (min, Math.Min (max, value)); }
		public static int Max (int a, int b) { return Math.Max (a, b); }
		public static int Min (int a, int b) { return Math.Min (a, b); }
		public static float Sin (float f) { return (float)Math.Sin (f); }
		public static float Pow (float f, float p) { return (float)Math.Pow (f, p); }
		public static float Repeat (float t, float length) { return t - (float)Math.Floor (t / length) * length; }

		// The shortest turn from one angle to another, from -180 to 180.
		public static float DeltaAngle (float current, float target)
		{
			float delta = Repeat (target - current, 360);
			return delta > 180 ? delta - 360 : delta;
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		// The maximum is excluded.
		public static int Range (int min, int max)
		{
			return min < max ? random.Next (min, max) : min;
		}

		public static float Range (float min, float max)
		{
			// Unity's float Range can return max itself, but NextDouble stays below 1, so this one
			// never does.
			return min + (float)random.NextDouble () * (max - min);
		}
	}
}
