// Stand-in for the Unity engine (not Unity): Vector3, Quaternion and Mathf as the scripts use them.
using System;

namespace UnityEngine
{
	/// <summary>
	/// There is no == operator here, while Unity's Vector3 defines == as approximate equality.
	/// </summary>
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float this[int i] { get { return i == 0 ? x : i == 1 ? y : z; } set { if (i == 0) x = value; else if (i == 1) y = value; else z = value; } }
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized { get { float m = magnitude; return m > 1e-5f ? this / m : zero; } }
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static Vector3 operator *(float f, Vector3 a) => a * f;
		public static Vector3 operator /(Vector3 a, float f) => new Vector3(a.x / f, a.y / f, a.z / f);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion eje(float grados, float ex, float ey, float ez)
		{
			double m = grados * Math.PI / 360;
			float s = (float)Math.Sin(m);
			return new Quaternion(ex * s, ey * s, ez * s, (float)Math.Cos(m));
		}

		// como en Unity: primero z, luego x, luego y
		public static Quaternion Euler(float x, float y, float z) => eje(y, 0, 1, 0) * eje(x, 1, 0, 0) * eje(z, 0, 0, 1);
		public static Quaternion Euler(Vector3 v) => Euler(v.x, v.y, v.z);

		public Vector3 eulerAngles
		{
			get
			{
				double sx = 2 * (w * x - y * z), ax, ay, az = 0;
				if (Math.Abs(sx) > 0.99999)
				{
					ax = Math.Sign(sx) * Math.PI / 2;
					ay = 2 * Math.Atan2(y, w);
				}
				else
				{
					ax = Math.Asin(sx);
					ay = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
					az = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				}
				return new Vector3(grados(ax), grados(ay), grados(az));
			}
		}

		static float grados(double radianes)
		{
			// The angle is rounded to four decimals before wrapping, so 359.99999 comes out as 0;
			// Unity does no such rounding.
			double d = Math.Round(radianes * 180 / Math.PI, 4) % 360;
			return (float)(d < 0 ? d + 360 : d);
		}

		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);

		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * Inverse(q);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
		public static int RoundToInt(float f) => (int)Math.Round(f);
		public static int Abs(int i) => Math.Abs(i);
		public static float Abs(float f) => Math.Abs(f);
	}
}
