/*
 * Resizes an input field to fit its typed text. On each text change, the text is copied into a
 * child Text named "Original_Text", and that child's preferred size, raised to a minimum for the
 * font size, becomes the field's RectTransform size.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class InputFieldForDrawingBoard_S : MonoBehaviour
{
	InputField inputField;
	// Use this for initialization
#pragma warning disable 0414, 0219
	void Start()
	{
		inputField = this.gameObject.GetComponent<InputField>();
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnInputFieldTextChange()
	{
		float w = 0f;
		float h = 0f;
		int font_size = 0;

		// The child Text holds the same string, so its preferredWidth and preferredHeight measure
		// the typed text.
		Text original_text = Lab3D.GetChildGameObjectByName(this.gameObject, "Original_Text").GetComponent<Text>();
		original_text.text = this.gameObject.GetComponent<InputField>().text;
		w = original_text.preferredWidth;
		h = original_text.preferredHeight;
		font_size = original_text.fontSize;

		// Only font sizes 32, 20 and 13 resize the field; any other size leaves it unchanged.
		if (font_size == 32)
		{
			if (w < 80)
			{
				w = 80;
			}
			if (h < 37)
			{
				h = 37;
			}
			this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h + 37);  // height expand 37 px
		}
		else if (font_size == 20)
		{
			// Example at size 20: text measuring 45 by 23 becomes 60 wide and 46 tall.
			if (w < 60)
			{
				w = 60;
			}
			if (h < 23)
			{
				h = 23;
			}
			this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h + 23);  // height expand 23 px
		}
		else if (font_size == 13)
		{
			if (w < 40)
			{
				w = 40;
			}
			if (h < 15)
			{
				h = 15;
			}
			this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(w, h + 15);  // height expand 15 px
		}
	}
#pragma warning restore 0414, 0219
}
