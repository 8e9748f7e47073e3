// Stand-in for the Unity engine's value types (an engine is not rebuilt): the members that the project calls.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero => new Vector2(0f, 0f);
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		/// <summary>
		/// Exact float comparison here, unlike Unity, whose Vector2 equality is true for vectors
		/// that are only approximately equal.
		/// </summary>
		public static bool operator ==(Vector2 a, Vector2 b) { return a.x == b.x && a.y == b.y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector2 v && this == v; }
		public override int GetHashCode() { return HashCode.Combine(x, y); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }
	}

	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	public struct Rect {
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public struct Color {
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1f, 1f, 1f, 1f);
		public static Color Lerp(Color from, Color to, float t) {
			t = Math.Clamp(t, 0f, 1f);
			return new Color(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t, from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}
		public static bool operator ==(Color x, Color y) { return x.r == y.r && x.g == y.g && x.b == y.b && x.a == y.a; }
		public static bool operator !=(Color x, Color y) { return !(x == y); }
		public override bool Equals(object other) { return other is Color c && this == c; }
		public override int GetHashCode() { return HashCode.Combine(r, g, b, a); }
	}

	public static class ColorUtility {
		/// <summary>
		/// Only the six-digit form #RRGGBB parses in this stub; Unity also accepts #RGB, #RGBA,
		/// #RRGGBBAA and color names such as red.
		/// </summary>
		public static bool TryParseHtmlString(string html, out Color color) {
			int rgb = 0;
			bool ok = html.Length == 7 && html[0] == '#' && int.TryParse(html.Substring(1), NumberStyles.HexNumber, null, out rgb);
			color = ok ? new Color((rgb >> 16 & 255) / 255f, (rgb >> 8 & 255) / 255f, (rgb & 255) / 255f, 1f) : default;
			return ok;
		}

		public static string ToHtmlStringRGB(Color color) {
			return ((int)Math.Round(color.r * 255)).ToString("X2") + ((int)Math.Round(color.g * 255)).ToString("X2") + ((int)Math.Round(color.b * 255)).ToString("X2");
		}
	}

	public static class Mathf {
		public static int Abs(int value) { return Math.Abs(value); }
	}
}
