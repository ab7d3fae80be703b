// Stand-in for UnityEngine.UI.Text and the text layout types (FontStyle, wrap modes, TextGenerator): a simple fixed-advance layout.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum FontStyle { Normal = 0, Bold = 1, Italic = 2, BoldAndItalic = 3 }
	public enum HorizontalWrapMode { Wrap = 0, Overflow = 1 }
	public enum VerticalWrapMode { Overflow = 1 }

	public struct UIVertex
	{
		public Vector3 position;
	}

	public struct TextGenerationSettings
	{
		public Font font;
		public int fontSize;
		public float lineSpacing;
		public FontStyle fontStyle;
		public float scaleFactor;
		public Vector2 generationExtents;
		public Vector2 pivot;
		public HorizontalWrapMode horizontalOverflow;
	}

	// Every character advances half the font size (CJK and other wide characters the full size); lines are 1.15 font sizes high.
	public sealed class TextGenerator
	{
		readonly List<UIVertex> m_Verts;
		public TextGenerator(int initialCapacity) { m_Verts = new List<UIVertex>((initialCapacity + 1) * 4); }
		public IList<UIVertex> verts => m_Verts;

		internal static float Advance(char c, float size) => c >= 0x2E80 ? size : size * 0.5f;
		internal static float LineHeight(float size, float spacing) => size * 1.15f * spacing;

		// Splits into lines at '\n' and, when wrapping, where the next character would pass width (width <= 0: no wrapping).
		internal static List<string> Lines(string text, float size, float width)
		{
			var lines = new List<string>();
			foreach (string para in (text ?? "").Split('\n'))
			{
				int start = 0; float x = 0f;
				for (int i = 0; i < para.Length; i++)
				{
					float a = Advance(para[i], size);
					// A line breaks mid-word at the first character that would pass the width;
					// Unity's generator breaks at spaces where it can.
					if (width > 0f && x + a > width && i > start) { lines.Add(para.Substring(start, i - start)); start = i; x = 0f; }
					x += a;
				}
				lines.Add(para.Substring(start));
			}
			return lines;
		}
		internal static float Width(string line, float size) { float w = 0f; foreach (char c in line) w += Advance(c, size); return w; }

		// Four vertices per character (top-left, top-right, bottom-right, bottom-left), laid out from the top-left of the extents.
		public bool Populate(string str, TextGenerationSettings settings)
		{
			m_Verts.Clear();
			float size = settings.fontSize * settings.scaleFactor, lh = LineHeight(size, settings.lineSpacing);
			Vector2 ext = settings.generationExtents * settings.scaleFactor;
			// Every line starts at the left edge of the extents; Unity places lines by the
			// settings' text anchor, which this struct does not carry.
			float left = -ext.x * settings.pivot.x, top = ext.y * (1f - settings.pivot.y), y = top;
			float wrap = settings.horizontalOverflow == HorizontalWrapMode.Wrap ? ext.x : 0f;
			// Lines past the bottom of the extents are still laid out; Unity drops them when
			// vertical overflow is set to truncate.
			foreach (string line in Lines(str, size, wrap))
			{
				float x = left;
				foreach (char c in line)
				{
					float a = Advance(c, size);
					m_Verts.Add(new UIVertex { position = new Vector3(x, y, 0f) });
					m_Verts.Add(new UIVertex { position = new Vector3(x + a, y, 0f) });
					m_Verts.Add(new UIVertex { position = new Vector3(x + a, y - lh, 0f) });
					m_Verts.Add(new UIVertex { position = new Vector3(x, y - lh, 0f) });
					x += a;
				}
				y -= lh;
			}
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		protected string m_Text = "";
		Font m_Font;
		int m_FontSize = 14;
		FontStyle m_FontStyle;
		HorizontalWrapMode m_HorizontalOverflow;
		VerticalWrapMode m_VerticalOverflow;

		public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
		public Font font { get => m_Font; set => m_Font = value; }
		public int fontSize { get => m_FontSize; set => m_FontSize = value; }
		public FontStyle fontStyle { get => m_FontStyle; set => m_FontStyle = value; }
		public HorizontalWrapMode horizontalOverflow { get => m_HorizontalOverflow; set => m_HorizontalOverflow = value; }
		public VerticalWrapMode verticalOverflow { get => m_VerticalOverflow; set => m_VerticalOverflow = value; }

		// Width of the longest line without wrapping; height of the lines wrapped to the current rect width.
		public virtual float preferredWidth
		{
			get { float w = 0f; foreach (var l in TextGenerator.Lines(m_Text, m_FontSize, 0f)) w = Math.Max(w, TextGenerator.Width(l, m_FontSize)); return w; }
		}
		public virtual float preferredHeight
		{
			get
			{
				float width = m_HorizontalOverflow == HorizontalWrapMode.Wrap && rectTransform != null ? rectTransform.rect.width : 0f;
				return TextGenerator.Lines(m_Text, m_FontSize, width).Count * TextGenerator.LineHeight(m_FontSize, 1f);
			}
		}

		/// <summary>
		/// Line spacing is always 1, and alignment, rich text and best-fit settings are not filled
		/// in; Unity takes these from the text's own settings.
		/// </summary>
		public TextGenerationSettings GetGenerationSettings(Vector2 extents)
		{
			Canvas c = canvas;
			return new TextGenerationSettings
			{
				font = m_Font, fontSize = m_FontSize, lineSpacing = 1f, fontStyle = m_FontStyle,
				scaleFactor = c != null ? c.scaleFactor : 1f, generationExtents = extents,
				pivot = rectTransform != null ? rectTransform.pivot : new Vector2(0.5f, 0.5f), horizontalOverflow = m_HorizontalOverflow,
			};
		}
	}
}
