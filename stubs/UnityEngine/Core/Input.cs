// Stand-in for UnityEngine.Input, KeyCode, Touch and Cursor: state set by the host or a test, read as in Unity (Down/Up for one frame).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Tab = 9, Escape = 27, Minus = 45, Slash = 47, Equals = 61, A = 97, C = 99, D = 100, E = 101, I = 105, J = 106, K = 107, L = 108, M = 109,
		O = 111, P = 112, Q = 113, S = 115, W = 119, Y = 121, Delete = 127, UpArrow = 273, DownArrow = 274, RightArrow = 275, LeftArrow = 276,
		RightControl = 305, LeftControl = 306, RightAlt = 307, LeftAlt = 308, Mouse0 = 323
	}

	public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }
	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public TouchPhase phase { get; set; }
	}

	public static class Input
	{
		class State { public bool held; public int down = -10, up = -10; }
		static readonly Dictionary<KeyCode, State> s_Keys = new Dictionary<KeyCode, State>();
		static readonly Dictionary<string, float> s_Axes = new Dictionary<string, float>();
		static Vector3 s_Mouse, s_LastMouse;
		static Vector2 s_MouseDelta;

		// A change made between frames counts for the next frame; one made inside a frame for that frame.
		static int ChangeFrame => PlayerLoop.s_InFrame ? Time.frameCount : Time.frameCount + 1;
		static bool InWindow(int f) => f == Time.frameCount || (!PlayerLoop.s_InFrame && f == Time.frameCount + 1);
		static State Get(KeyCode k) { if (!s_Keys.TryGetValue(k, out var s)) s_Keys[k] = s = new State(); return s; }

		public static void SetKey(KeyCode key, bool down)
		{
			var s = Get(key);
			if (s.held == down) return;
			s.held = down;
			if (down) s.down = ChangeFrame; else s.up = ChangeFrame;
		}
		public static void SetMouseButton(int button, bool down) => SetKey(KeyCode.Mouse0 + button, down);
		public static void SetMousePosition(Vector3 position) => s_Mouse = position;
		public static void SetAxis(string axisName, float value) => s_Axes[axisName] = value;

		internal static void BeginFrame()
		{
			s_MouseDelta = new Vector2(s_Mouse.x - s_LastMouse.x, s_Mouse.y - s_LastMouse.y);
			s_LastMouse = s_Mouse;
		}
		internal static void Reset()
		{
			s_Keys.Clear(); s_Axes.Clear(); Cursor.visible = true;
			s_Mouse = s_LastMouse = Vector3.zero; s_MouseDelta = Vector2.zero;
		}

		public static bool GetKey(KeyCode key) => s_Keys.TryGetValue(key, out var s) && s.held;
		public static bool GetKeyDown(KeyCode key) => s_Keys.TryGetValue(key, out var s) && InWindow(s.down);
		public static bool GetKeyUp(KeyCode key) => s_Keys.TryGetValue(key, out var s) && InWindow(s.up);
		public static bool GetMouseButton(int button) => GetKey(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonDown(int button) => GetKeyDown(KeyCode.Mouse0 + button);
		public static bool GetMouseButtonUp(int button) => GetKeyUp(KeyCode.Mouse0 + button);
		public static Vector3 mousePosition => s_Mouse;
		/// <summary>
		/// No touch is ever reported in this stub, so touchCount stays 0, unlike Unity, which
		/// reports the current touches on touchscreen devices.
		/// </summary>
		public static int touchCount => 0;
		public static Touch GetTouch(int index) => throw new ArgumentException("Index out of bounds.");

		public static float GetAxis(string axisName)
		{
			if (s_Axes.TryGetValue(axisName, out var v)) return v;
			switch (axisName)
			{
				// Held keys give -1, 0 or 1 at once here, while Unity's default Horizontal and
				// Vertical axes move toward these values over several frames.
				case "Horizontal": return (GetKey(KeyCode.RightArrow) || GetKey(KeyCode.D) ? 1f : 0f) - (GetKey(KeyCode.LeftArrow) || GetKey(KeyCode.A) ? 1f : 0f);
				case "Vertical": return (GetKey(KeyCode.UpArrow) || GetKey(KeyCode.W) ? 1f : 0f) - (GetKey(KeyCode.DownArrow) || GetKey(KeyCode.S) ? 1f : 0f);
				case "Mouse X": return s_MouseDelta.x * 0.1f;
				case "Mouse Y": return s_MouseDelta.y * 0.1f;
				default: return 0f;
			}
		}

	}

	public enum CursorMode { Auto = 0 }
	public static class Cursor
	{
		public static bool visible { get; set; } = true;
		/// <summary>
		/// The body is empty, so the cursor never changes in this stub, unlike Unity, which sets
		/// the cursor texture.
		/// </summary>
		public static void SetCursor(Texture2D texture, Vector2 hotspot, CursorMode cursorMode) { }
	}
}
