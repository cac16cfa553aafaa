// Stand-in for the Unity engine's value types (UnityEngine.Vector2, Vector3 and Color), with the
// operators and conversions that the game's scripts use.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0f);

		public override string ToString() => "(" + Text.F(x) + ", " + Text.F(y) + ")";
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public Vector3(float x, float y) : this(x, y, 0f) { }

		public static Vector3 one => new Vector3(1f, 1f, 1f);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);

		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);

		/// <summary>
		/// t is not clamped here, unlike Unity's Vector3.Lerp, which clamps it to 0..1.
		/// </summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * t;

		public override string ToString() => "(" + Text.F(x) + ", " + Text.F(y) + ", " + Text.F(z) + ")";
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color white => new Color(1f, 1f, 1f, 1f);

		public override string ToString() => "(" + Text.F(r) + ", " + Text.F(g) + ", " + Text.F(b) + ", " + Text.F(a) + ")";
	}

	static class Text
	{
		public static string F(float v) => v.ToString("0.###", CultureInfo.InvariantCulture);
	}
}
