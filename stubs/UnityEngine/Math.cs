// Stand-in for the Unity engine, written for this project from the game's callers. It draws nothing:
// it keeps the objects, runs their messages and answers the calls the game makes.
using System.Globalization;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public float y;

		public Vector2(float _x, float _y) {
			x = _x;
			y = _y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator +(Vector2 _a, Vector2 _b) { return new Vector2(_a.x + _b.x, _a.y + _b.y); }
		public static Vector2 operator -(Vector2 _a, Vector2 _b) { return new Vector2(_a.x - _b.x, _a.y - _b.y); }
		public static Vector2 operator *(Vector2 _a, float _d) { return new Vector2(_a.x * _d, _a.y * _d); }

		/// <summary>
		/// Approximate, like the engine: closer than 1e-9 squared.
		/// </summary>
		public static bool operator ==(Vector2 _a, Vector2 _b) {
			float dx = _a.x - _b.x;
			float dy = _a.y - _b.y;
			// The squared distance is held below 1e-9 here, so vectors up to about 3.2e-5 apart
			// compare equal, while Unity holds it below 1e-10, about 1e-5 apart.
			return dx * dx + dy * dy < 1e-9f;
		}

		public static bool operator !=(Vector2 _a, Vector2 _b) { return !(_a == _b); }

		public static implicit operator Vector3(Vector2 _v) { return new Vector3(_v.x, _v.y, 0); }
		public static implicit operator Vector2(Vector3 _v) { return new Vector2(_v.x, _v.y); }

		public override bool Equals(object _other) {
			if(!(_other is Vector2)) return false;
			Vector2 other = (Vector2)_other;
			return x.Equals(other.x) && y.Equals(other.y);
		}

		public override int GetHashCode() {
			return x.GetHashCode() ^ (y.GetHashCode() << 2);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1})", x, y);
		}
	}

	public struct Vector3
	{
		public float x;
		public float y;
		public float z;

		public Vector3(float _x, float _y, float _z) {
			x = _x;
			y = _y;
			z = _z;
		}

		public Vector3(float _x, float _y) {
			x = _x;
			y = _y;
			z = 0;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator +(Vector3 _a, Vector3 _b) { return new Vector3(_a.x + _b.x, _a.y + _b.y, _a.z + _b.z); }
		public static Vector3 operator -(Vector3 _a, Vector3 _b) { return new Vector3(_a.x - _b.x, _a.y - _b.y, _a.z - _b.z); }
		public static Vector3 operator *(Vector3 _a, float _d) { return new Vector3(_a.x * _d, _a.y * _d, _a.z * _d); }
		public static Vector3 operator /(Vector3 _a, float _d) { return new Vector3(_a.x / _d, _a.y / _d, _a.z / _d); }

		/// <summary>
		/// Approximate, like the engine: closer than 1e-9 squared.
		/// </summary>
		public static bool operator ==(Vector3 _a, Vector3 _b) {
			float dx = _a.x - _b.x;
			float dy = _a.y - _b.y;
			float dz = _a.z - _b.z;
			// As in Vector2, the bound on the squared distance is 1e-9 here against 1e-10 in
			// Unity.
			return dx * dx + dy * dy + dz * dz < 1e-9f;
		}

		public static bool operator !=(Vector3 _a, Vector3 _b) { return !(_a == _b); }

		public override bool Equals(object _other) {
			if(!(_other is Vector3)) return false;
			Vector3 other = (Vector3)_other;
			return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z);
		}

		public override int GetHashCode() {
			return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2);
		}

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
		}
	}

	public struct Rect
	{
		float mX;
		float mY;
		float mWidth;
		float mHeight;

		public Rect(float _x, float _y, float _width, float _height) {
			mX = _x;
			mY = _y;
			mWidth = _width;
			mHeight = _height;
		}

		/// <summary>
		/// These properties have no setters here, while Unity's Rect lets x, y, width and height be
		/// assigned.
		/// </summary>
		public float x { get { return mX; } }
		public float y { get { return mY; } }
		public float width { get { return mWidth; } }
		public float height { get { return mHeight; } }
		public float xMin { get { return mX; } }
		public float yMin { get { return mY; } }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "(x:{0:F2}, y:{1:F2}, width:{2:F2}, height:{3:F2})", mX, mY, mWidth, mHeight);
		}
	}

	public struct Color
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public Color(float _r, float _g, float _b, float _a) {
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}

		public static Color black { get { return new Color(0, 0, 0, 1); } }
		public static Color white { get { return new Color(1, 1, 1, 1); } }

		public override string ToString() {
			return string.Format(CultureInfo.InvariantCulture, "RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Color32
	{
		public byte r;
		public byte g;
		public byte b;
		public byte a;

		public Color32(byte _r, byte _g, byte _b, byte _a) {
			r = _r;
			g = _g;
			b = _b;
			a = _a;
		}

		public static implicit operator Color(Color32 _c) {
			return new Color(_c.r / 255f, _c.g / 255f, _c.b / 255f, _c.a / 255f);
		}
	}

	public static class Mathf
	{
		public static float Sin(float _f) { return (float)System.Math.Sin(_f); }
		public static float Abs(float _f) { return System.Math.Abs(_f); }

		/// <summary>
		/// Rounds half to even, as the engine does.
		/// </summary>
		public static int RoundToInt(float _f) { return (int)System.Math.Round(_f); }
	}
}
