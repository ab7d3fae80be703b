// Stand-in for UnityEngine.UI Selectable, ColorBlock, Button and Toggle: state and events, no transitions drawn.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public struct ColorBlock
	{
		public Color normalColor { get; set; }
		public Color highlightedColor { get; set; }
		public Color pressedColor { get; set; }
		internal static ColorBlock defaultColorBlock => new ColorBlock
		{
			normalColor = new Color32(255, 255, 255, 255), highlightedColor = new Color32(245, 245, 245, 255), pressedColor = new Color32(200, 200, 200, 255),
		};
	}

	public class Selectable : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
	{
		ColorBlock m_Colors = ColorBlock.defaultColorBlock;
		bool m_Interactable = true;
		public ColorBlock colors { get => m_Colors; set => m_Colors = value; }
		/// <summary>
		/// Switching this off leaves the object selected in this stub; Unity clears the selection
		/// when this object is the current one.
		/// </summary>
		public bool interactable { get => m_Interactable; set => m_Interactable = value; }
		public virtual void Select() { if (EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject); }
		internal bool Usable => isActiveAndEnabled && m_Interactable;
		// A press selects the object, as in Unity; the pressed look is not drawn.
		public virtual void OnPointerDown(PointerEventData eventData) { if (Usable && EventSystem.current != null) EventSystem.current.SetSelectedGameObject(gameObject, eventData); }
		public virtual void OnPointerUp(PointerEventData eventData) { }
	}

	public class Button : Selectable, IPointerClickHandler
	{
		readonly UnityEvent m_OnClick = new UnityEvent();
		public UnityEvent onClick => m_OnClick;
		/// <summary>
		/// Any pointer button clicks it in this stub; Unity's Button responds only to the left
		/// button.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData) { if (Usable) m_OnClick.Invoke(); }
	}

	public class Toggle : Selectable, IPointerClickHandler
	{
		readonly UnityEvent<bool> m_OnValueChanged = new UnityEvent<bool>();
		bool m_IsOn;
		public UnityEvent<bool> onValueChanged => m_OnValueChanged;
		public bool isOn
		{
			get => m_IsOn;
			set { if (m_IsOn == value) return; m_IsOn = value; m_OnValueChanged.Invoke(value); }
		}
		/// <summary>
		/// Any pointer button flips it and no toggle group is consulted; Unity's Toggle reacts only
		/// to the left button.
		/// </summary>
		public virtual void OnPointerClick(PointerEventData eventData) { if (Usable) isOn = !isOn; }
	}
}
