// Stand-in for UnityEngine.UI.Dropdown: options list, value clamped to it and fired on a change, caption text shown.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public OptionData() { }
			public OptionData(string text) { this.text = text; }
			public string text { get; set; }
		}

		readonly UnityEvent<int> m_OnValueChanged = new UnityEvent<int>();
		List<OptionData> m_Options = new List<OptionData>();
		int m_OptionsOf, m_Value;

		public Text captionText;
		public UnityEvent<int> onValueChanged => m_OnValueChanged;

		// A copy (Instantiate) takes its own list on first use rather than sharing the original's.
		public List<OptionData> options
		{
			get { if (m_OptionsOf != GetInstanceID()) { m_Options = new List<OptionData>(m_Options); m_OptionsOf = GetInstanceID(); } return m_Options; }
			set { m_Options = value; m_OptionsOf = GetInstanceID(); RefreshShownValue(); }
		}

		public int value
		{
			get => m_Value;
			set
			{
				if (value == m_Value || options.Count == 0) return;
				m_Value = Mathf.Clamp(value, 0, options.Count - 1);
				RefreshShownValue();
				m_OnValueChanged.Invoke(m_Value);
			}
		}

		public void RefreshShownValue()
		{
			if (captionText == null) return;
			captionText.text = options.Count > 0 ? options[Mathf.Clamp(m_Value, 0, options.Count - 1)].text : "";
		}
	}
}
