// Stand-in for UnityEngine.UI Slider and Scrollbar: values clamped, onValueChanged fired on a change.
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		readonly UnityEvent<float> m_OnValueChanged = new UnityEvent<float>();
		float m_MinValue, m_MaxValue = 1f, m_Value;
		bool m_WholeNumbers;

		public UnityEvent<float> onValueChanged => m_OnValueChanged;
		public float minValue { get => m_MinValue; set { if (m_MinValue == value) return; m_MinValue = value; Set(m_Value); } }
		public float maxValue { get => m_MaxValue; set { if (m_MaxValue == value) return; m_MaxValue = value; Set(m_Value); } }
		public bool wholeNumbers { get => m_WholeNumbers; set { if (m_WholeNumbers == value) return; m_WholeNumbers = value; Set(m_Value); } }
		public virtual float value { get => m_WholeNumbers ? Mathf.Round(m_Value) : m_Value; set => Set(value); }

		void Set(float input)
		{
			float v = Mathf.Clamp(input, m_MinValue, m_MaxValue);
			if (m_WholeNumbers) v = Mathf.Round(v);
			if (m_Value == v) return;
			m_Value = v;
			m_OnValueChanged.Invoke(v);
		}
	}

	public class Scrollbar : Selectable
	{
		readonly UnityEvent<float> m_OnValueChanged = new UnityEvent<float>();
		float m_Value, m_Size = 0.2f;

		public UnityEvent<float> onValueChanged => m_OnValueChanged;
		public float size { get => m_Size; set => m_Size = Mathf.Clamp01(value); }
		/// <summary>
		/// No step count is kept, so the value stays continuous, as a Unity scrollbar's does while
		/// numberOfSteps is 0.
		/// </summary>
		public float value
		{
			get => m_Value;
			set { float v = Mathf.Clamp01(value); if (m_Value == v) return; m_Value = v; m_OnValueChanged.Invoke(v); }
		}
	}
}
