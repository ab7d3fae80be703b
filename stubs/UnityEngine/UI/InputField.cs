// Stand-in for UnityEngine.UI.InputField: text with onValueChanged, focus by selection, onEndEdit when focus is lost.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class InputField : Selectable, ISelectHandler, IDeselectHandler
	{
		public enum ContentType { IntegerNumber = 2, DecimalNumber = 3 }

		readonly UnityEvent<string> m_OnValueChanged = new UnityEvent<string>();
		readonly UnityEvent<string> m_OnEndEdit = new UnityEvent<string>();
		string m_Text = "";
		bool m_Focused;

		public Text textComponent;
		public Graphic placeholder;
		public ContentType contentType { get; set; }
		public UnityEvent<string> onValueChanged => m_OnValueChanged;
		public UnityEvent<string> onEndEdit => m_OnEndEdit;
		public bool isFocused => m_Focused;

		// As in Unity: the label shows the text and the placeholder shows only while the text is empty.
		public string text
		{
			get => m_Text;
			set
			{
				value ??= "";
				if (m_Text == value) return;
				m_Text = value;
				if (textComponent != null) textComponent.text = value;
				if (placeholder != null) placeholder.enabled = value.Length == 0;
				m_OnValueChanged.Invoke(value);
			}
		}

		public void ActivateInputField()
		{
			if (!Usable) return;
			if (EventSystem.current != null && EventSystem.current.currentSelectedGameObject != gameObject) EventSystem.current.SetSelectedGameObject(gameObject);
			m_Focused = true;
		}
		public void MoveTextEnd(bool shift) { }
		public virtual void OnSelect(BaseEventData eventData) => ActivateInputField();
		public virtual void OnDeselect(BaseEventData eventData)
		{
			if (!m_Focused) return;
			m_Focused = false;
			m_OnEndEdit.Invoke(m_Text);
		}
	}
}
