/*
 * Binds a UI slider to one of two switch values on a lab object, chosen by strType. Start copies
 * the stored value into the slider, and value changes write it back. Any other strType is ignored.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PanelSliderBar_S : MonoBehaviour
{
	public Vector2 relativePosition;

	public LabObject labObject;

	public GameObject gmeRelative;

	public GameObject gmeSlider;

	public string strType;

	private void Start()
	{
		if (labObject != null)
		{
			switch (strType)
			{
			case "fSwitch1":
				gmeSlider.GetComponent<Slider>().value = labObject.fSwitch1;
				break;
			case "fSwitch2":
				gmeSlider.GetComponent<Slider>().value = labObject.fSwitch2;
				break;
			}
		}
	}

	private void Update()
	{
		if (gmeRelative != null)
		{
			Vector3 screenPos = Camera.main.WorldToScreenPoint(gmeRelative.transform.position);
			// Pins the panel to the target's screen point plus a pixel offset, with z flattened to
			// 0.
			base.transform.position = new Vector3(screenPos.x + relativePosition.x, screenPos.y + relativePosition.y, 0f);
		}
	}

	public void OnSliderDown()
	{
		Lab3D.isMouseCtrlButton = true;
	}

	public void OnSliderValueChange()
	{
		if (labObject == null)
		{
			return;
		}
		switch (strType)
		{
		case "fSwitch1":
			labObject.fSwitch1 = gmeSlider.GetComponent<Slider>().value;
			break;
		case "fSwitch2":
			labObject.fSwitch2 = gmeSlider.GetComponent<Slider>().value;
			break;
		}
	}
}
