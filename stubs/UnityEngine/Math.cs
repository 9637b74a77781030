// Stand-in for the Unity engine's value types and maths (Vector3, Vector2, Quaternion, Rect, Color,
// Mathf, Random): not Unity's code, only what the scripts and the example call.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float lrX, float lrY, float lrZ)
		{
			x = lrX;
			y = lrY;
			z = lrZ;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public float magnitude { get { return Mathf.Sqrt(sqrMagnitude); } }
		public Vector3 normalized { get { return magnitude > 1e-5f ? this / magnitude : zero; } }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float r) { return new Vector3(a.x * r, a.y * r, a.z * r); }
		public static Vector3 operator /(Vector3 a, float r) { return new Vector3(a.x / r, a.y / r, a.z / r); }

		public static float Dot(Vector3 a, Vector3 b)
		{
			return a.x * b.x + a.y * b.y + a.z * b.z;
		}

		public static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float lrX, float lrY)
		{
			x = lrX;
			y = lrY;
		}

		public void Normalize()
		{
			float lrLength = Mathf.Sqrt(x * x + y * y);
			this = lrLength > 1e-5f ? this * (1.0f / lrLength) : new Vector2(0, 0);
		}

		public static Vector2 operator *(Vector2 a, float r) { return new Vector2(a.x * r, a.y * r); }
	}

	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float lrX, float lrY, float lrZ, float lrW)
		{
			x = lrX;
			y = lrY;
			z = lrZ;
			w = lrW;
		}

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		// Unity's order: z first, then x, then y, about the parent's axes.
		public static Quaternion Euler(float lrX, float lrY, float lrZ)
		{
			return AngleAxis(lrY, Vector3.up) * AngleAxis(lrX, Vector3.right) * AngleAxis(lrZ, Vector3.forward);
		}

		static Quaternion AngleAxis(float lrDegrees, Vector3 lAxis)
		{
			float lrHalf = lrDegrees * Mathf.Deg2Rad * 0.5f;
			Vector3 v = lAxis * Mathf.Sin(lrHalf);
			return new Quaternion(v.x, v.y, v.z, (float)Math.Cos(lrHalf));
		}

		public Vector3 eulerAngles
		{
			get
			{
				float lrX = (float)Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				float lrY = Mathf.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				float lrZ = Mathf.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				return new Vector3(Degrees(lrX), Degrees(lrY), Degrees(lrZ));
			}
		}

		static float Degrees(float lrRadians)
		{
			float lrDegrees = lrRadians * Mathf.Rad2Deg;
			return lrDegrees < 0 ? lrDegrees + 360.0f : lrDegrees;
		}

		public static Quaternion Inverse(Quaternion q)
		{
			return new Quaternion(-q.x, -q.y, -q.z, q.w);
		}

		public static Quaternion LookRotation(Vector3 lForward)
		{
			// A zero forward normalizes to zero, and the branches below then return (0, 0, 0.5,
			// 0), which is not a unit rotation; Unity instead logs that the viewing vector is zero
			// and returns identity.
			Vector3 f = lForward.normalized;
			Vector3 r = Vector3.Cross(Vector3.up, f).normalized;
			Vector3 u = Vector3.Cross(f, r);
			float lrTrace = r.x + u.y + f.z;
			if(lrTrace > 0)
			{
				float s = Mathf.Sqrt(lrTrace + 1) * 2;
				return new Quaternion((u.z - f.y) / s, (f.x - r.z) / s, (r.y - u.x) / s, 0.25f * s);
			}
			if(r.x > u.y && r.x > f.z)
			{
				float s = Mathf.Sqrt(1 + r.x - u.y - f.z) * 2;
				return new Quaternion(0.25f * s, (u.x + r.y) / s, (f.x + r.z) / s, (u.z - f.y) / s);
			}
			if(u.y > f.z)
			{
				float s = Mathf.Sqrt(1 + u.y - r.x - f.z) * 2;
				return new Quaternion((u.x + r.y) / s, 0.25f * s, (f.y + u.z) / s, (f.x - r.z) / s);
			}
			float t = Mathf.Sqrt(1 + f.z - r.x - u.y) * 2;
			return new Quaternion((f.x + r.z) / t, (f.y + u.z) / t, 0.25f * t, (r.y - u.x) / t);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}

	public struct Rect
	{
		public float x;
		public float y;
		public float width;
		public float height;

		public Rect(float lrX, float lrY, float lrWidth, float lrHeight)
		{
			x = lrX;
			y = lrY;
			width = lrWidth;
			height = lrHeight;
		}

		public static bool operator ==(Rect a, Rect b) { return a.x == b.x && a.y == b.y && a.width == b.width && a.height == b.height; }
		public static bool operator !=(Rect a, Rect b) { return !(a == b); }
		public override bool Equals(object o) { return o is Rect && this == (Rect)o; }
		public override int GetHashCode() { return (x, y, width, height).GetHashCode(); }
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float lrR, float lrG, float lrB)
		{
			r = lrR;
			g = lrG;
			b = lrB;
			a = 1.0f;
		}

		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color cyan { get { return new Color(0, 1, 1); } }
	}

	public static class Mathf
	{
		public const float Rad2Deg = 57.29578f;
		public const float Deg2Rad = 0.01745329f;

		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Tan(float f) { return (float)Math.Tan(f); }
		public static float Sqrt(float f) { return (float)Math.Sqrt(f); }
		public static float Atan2(float y, float x) { return (float)Math.Atan2(y, x); }
	}

	public static class Random
	{
		static readonly System.Random mRandom = new System.Random();

		// The maximum is left out, as in Unity's int overload.
		public static int Range(int lnMin, int lnMax)
		{
			return mRandom.Next(lnMin, lnMax);
		}

		public static float Range(float lrMin, float lrMax)
		{
			// NextDouble stays below 1, so lrMax is never returned here, while Unity's float
			// overload can return its maximum.
			return lrMin + (float)mRandom.NextDouble() * (lrMax - lrMin);
		}
	}
}
