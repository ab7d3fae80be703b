// Stand-in for UnityEngine.UI Shadow, Outline and GridLayoutGroup.
using System;

namespace UnityEngine.UI
{
	public class Shadow : MonoBehaviour
	{
		public Color effectColor { get; set; } = new Color(0f, 0f, 0f, 0.5f);
		public Vector2 effectDistance { get; set; } = new Vector2(1f, -1f);
	}

	public class Outline : Shadow { }

	// Flexible grid without padding or spacing: as many columns as fit the rect's width, preferredHeight from the row count.
	[RequireComponent(typeof(RectTransform))]
	public class GridLayoutGroup : MonoBehaviour
	{
		public Vector2 cellSize { get; set; } = new Vector2(100f, 100f);
		public virtual float preferredHeight
		{
			get
			{
				int n = 0;
				for (int i = 0; i < transform.childCount; i++) if (transform.GetChild(i).gameObject.activeInHierarchy) n++;
				float width = transform is RectTransform rt ? rt.rect.width : 0f;
				int cols = Math.Max(1, (int)Math.Floor((width + 0.001f) / cellSize.x));
				return cellSize.y * (float)Math.Ceiling(n / (float)cols - 0.001f);
			}
		}
	}
}
