/*
 * Colours keyboard keys on pointer down, enter and exit, and can turn the keyboard to match the VR
 * head's rotation each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRKeyBoard : MonoBehaviour
{
	public static bool isLookAt = false;

	public static InputField InstanceIputField = null;

	public void KeyBoardBtnDown(Button b)
	{
		// Every child of the key must have a Text component.
		for (int i = 0; i < b.transform.childCount; i++)
		{
			b.transform.GetChild(i).GetComponent<Text>().color = Color.white;
		}
		ShowLine.PassChose(base.gameObject, ShowLine.UIPoint);
	}

	public void KeyBoardBtnExit(Image image)
	{
		for (int i = 0; i < image.transform.childCount; i++)
		{
			// Colour channels run from 0 to 1, so 255 counts as full and the text shows cyan.
			image.transform.GetChild(i).GetComponent<Text>().color = new Color(0, 255, 255, 255);
		}
		image.GetComponent<Image>().color = Color.black;
	}

	public void KeyBoardBtnEnter(Image image)
	{
		for (int i = 0; i < image.transform.childCount; i++)
		{
			image.transform.GetChild(i).GetComponent<Text>().color = Color.white;
		}
		image.GetComponent<Image>().color = Color.white;
	}

	private void Start()
	{
		// The static flag is reset each time a keyboard starts, because statics outlive scene
		// loads.
		isLookAt = false;
	}

	private void Update()
	{
		if (ShowLine.VR_Head != null && isLookAt)
		{
			base.transform.rotation = ShowLine.VR_Head.transform.rotation;
		}

	}
}
