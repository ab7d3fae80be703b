// Stand-in for the immediate-mode GUI (GUI, GUIStyle, TextEditor, GUIUtility): keeps state, draws nothing.
using System;

namespace UnityEngine
{
	public class GUIStyleState
	{
		public Color textColor { get; set; }
	}

	public sealed class GUIStyle
	{
		public GUIStyleState normal { get; set; } = new GUIStyleState();
	}

	public class GUI
	{
		public static void Label(Rect position, string text) { }
	}

	public class GUIUtility
	{
		// The clipboard: kept in the process.
		public static string systemCopyBuffer { get; set; } = "";
	}

	public class TextEditor
	{
		int m_Cursor, m_Select;
		public string text { get; set; } = "";
		// A single-line editor selects all its text on focus.
		public void OnFocus() { m_Cursor = 0; m_Select = text.Length; }
		public void Copy()
		{
			int a = Math.Min(Math.Min(m_Cursor, m_Select), text.Length), b = Math.Min(Math.Max(m_Cursor, m_Select), text.Length);
			if (a != b) GUIUtility.systemCopyBuffer = text.Substring(a, b - a);
		}
	}
}
