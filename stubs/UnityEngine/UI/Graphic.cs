// Stand-in for UnityEngine.UI Graphic, MaskableGraphic, Image and RawImage: they keep their state and draw nothing.
namespace UnityEngine.UI
{
	/// <summary>
	/// No CanvasRenderer is required alongside the RectTransform, unlike Unity's Graphic, which
	/// adds one.
	/// </summary>
	[RequireComponent(typeof(RectTransform))]
	public abstract class Graphic : MonoBehaviour
	{
		static Material s_DefaultMaterial;
		protected Material m_Material;
		Color m_Color = Color.white;
		bool m_RaycastTarget = true;

		public virtual Color color { get => m_Color; set => m_Color = value; }
		public virtual bool raycastTarget { get => m_RaycastTarget; set => m_RaycastTarget = value; }
		public virtual Material material
		{
			get => m_Material != null ? m_Material : s_DefaultMaterial ??= new Material(Shader.Find("UI/Default")) { name = "Default UI Material" };
			set => m_Material = value;
		}
		public RectTransform rectTransform => transform as RectTransform;
		public Canvas canvas => GetComponentInParent<Canvas>();
		public virtual void SetNativeSize() { }
	}

	public abstract class MaskableGraphic : Graphic { }

	public class Image : MaskableGraphic
	{
		Sprite m_Sprite;
		Sprite m_OverrideSprite;
		public Sprite sprite { get => m_Sprite; set => m_Sprite = value; }
		public Sprite overrideSprite { get => m_OverrideSprite != null ? m_OverrideSprite : m_Sprite; set => m_OverrideSprite = value; }

		// The sprite's pixel size at the default 100 pixels per unit on both sprite and canvas.
		public override void SetNativeSize()
		{
			Sprite s = overrideSprite;
			if (s == null || rectTransform == null) return;
			rectTransform.anchorMax = rectTransform.anchorMin;
			rectTransform.sizeDelta = new Vector2(s.rect.width, s.rect.height);
		}
	}

	public class RawImage : MaskableGraphic
	{
		Texture m_Texture;
		public Texture texture { get => m_Texture; set => m_Texture = value; }
	}
}
