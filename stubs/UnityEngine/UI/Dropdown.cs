// Stand-in for UnityEngine.UI.Dropdown: options list, value clamped to it and fired on a change, caption text shown.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Dropdown : Selectable
	{
		[Serializable]
		public class OptionData
		{
			[SerializeField] string m_Text;
			public OptionData() { }
			public OptionData(string text) { m_Text = text; }
			public string text { get => m_Text; set => m_Text = value; }
		}

		readonly UnityEvent<int> m_OnValueChanged = new UnityEvent<int>();
		List<OptionData> m_Options = new List<OptionData>();
		int m_Value;

		public Text captionText;
		public UnityEvent<int> onValueChanged => m_OnValueChanged;

		public List<OptionData> options { get => m_Options; set { m_Options = value; RefreshShownValue(); } }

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

		/// <summary>
		/// Only the caption text is set here; Unity's Dropdown also puts the chosen option's image
		/// into its caption image.
		/// </summary>
		public void RefreshShownValue()
		{
			if (captionText == null) return;
			captionText.text = options.Count > 0 ? options[Mathf.Clamp(m_Value, 0, options.Count - 1)].text : "";
		}
	}
}
