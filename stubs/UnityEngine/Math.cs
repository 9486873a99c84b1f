// Stand-in for Unity's math types (UnityEngine): vectors, colour, Mathf and Random, with the
// behaviour the game relies on (approximate vector equality, int Range excluding its upper bound).
// Quaternion keeps Euler angles in 0..360, so an angle set is read back exactly.
using System;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0, 0);
		public static Vector2 one => new Vector2(1, 1);
		public static Vector2 Scale(Vector2 a, Vector2 b) => new Vector2(a.x * b.x, a.y * b.y);
		public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
		public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object obj) => obj is Vector3 v && this == v;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		public override string ToString() => "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")";

		public static Vector3 MoveTowards(Vector3 vctCurrent, Vector3 vctTarget, float fMaxDelta)
		{
			Vector3 vctDiff = vctTarget - vctCurrent;
			float fDist = vctDiff.magnitude;
			if (fDist <= fMaxDelta || fDist == 0f) return vctTarget;
			return vctCurrent + vctDiff * (fMaxDelta / fDist);
		}
	}

	public struct Quaternion
	{
		Vector3 m_vctEuler;
		public static Quaternion identity => new Quaternion();
		public Vector3 eulerAngles => m_vctEuler;

		public static Quaternion Euler(Vector3 v)
		{
			return new Quaternion { m_vctEuler = new Vector3(Wrap(v.x), Wrap(v.y), Wrap(v.z)) };
		}

		static float Wrap(float fAngle)
		{
			fAngle %= 360f;
			return fAngle < 0f ? fAngle + 360f : fAngle;
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1, 1);
		public static Color black => new Color(0, 0, 0, 1);
		public override string ToString() => "RGBA(" + r.ToString("F3") + ", " + g.ToString("F3") + ", " + b.ToString("F3") + ", " + a.ToString("F3") + ")";
	}

	public struct Bounds
	{
		public Vector3 size;
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static int Abs(int n) => Math.Abs(n);
		public static float Clamp(float f, float fMin, float fMax) => f < fMin ? fMin : (f > fMax ? fMax : f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0f, 1f);
	}

	public static class Random
	{
		static System.Random Rng = new System.Random();
		public static void InitState(int nSeed) { Rng = new System.Random(nSeed); }
		public static int Range(int nMin, int nMax) => nMax <= nMin ? nMin : Rng.Next(nMin, nMax);
	}
}
