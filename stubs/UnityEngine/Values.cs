// Stand-in for the Unity engine, which can't be had here: the value types and enums the scripts use.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 operator *(Vector3 v, float d) { return new Vector3(v.x * d, v.y * d, v.z * d); }
		public override string ToString() { return string.Format("({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	// Holds Euler angles only: the scripts just hand a rotation on.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains(Vector3 p) { return p.x >= x && p.x < x + width && p.y >= y && p.y < y + height; }
		public override string ToString() { return string.Format("({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", x, y, width, height); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public static Color black = new Color(0, 0, 0, 1);
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) { return new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f); }
		/// <summary>
		/// Prints RGB as rounded 0–255 values without alpha, e.g. (255,112,0). Unity's Color prints
		/// RGBA as fractions.
		/// </summary>
		public override string ToString() { return string.Format("({0},{1},{2})", Math.Round(r * 255), Math.Round(g * 255), Math.Round(b * 255)); }
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public enum WrapMode { Default, Loop }

	public enum CameraClearFlags { Skybox, Color }

	/// <summary>
	/// The members number from 0 in this order, unlike Unity's KeyCode values, so a numeric value
	/// names different keys here.
	/// </summary>
	public enum KeyCode
	{
		A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
		Alpha0, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		UpArrow, DownArrow, LeftArrow, RightArrow, Return, Space, Escape,
		LeftControl, RightControl, LeftCommand, RightCommand, LeftShift, RightShift, LeftAlt, RightAlt,
		Comma, Period, Slash, Semicolon, Quote, Tab, LeftBracket, RightBracket, Backslash, BackQuote,
		Minus, Equals, Backspace, Delete, Clear,
		JoystickButton0, JoystickButton1, JoystickButton2, JoystickButton3, JoystickButton4,
		JoystickButton5, JoystickButton6, JoystickButton7, JoystickButton8, JoystickButton9,
		JoystickButton10, JoystickButton11, JoystickButton12, JoystickButton13, JoystickButton14,
		JoystickButton15, JoystickButton16, JoystickButton17, JoystickButton18, JoystickButton19
	}
}
