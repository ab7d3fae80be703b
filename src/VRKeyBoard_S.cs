/*
 * Builds text from key presses, adding each character to the InputField and copying it into a Text
 * label; Backspace and ClearAll trim or empty both. Each frame the parent panel turns to face
 * ShowLine.VR_Head.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRKeyBoard_S : MonoBehaviour {
   
    public InputField input;
    public Text TEXT;

    public void ClickKey(string character)
    {
        input.text = input.text + character;
        TEXT.text = input.text;
        input.ActivateInputField();
        input.text = TEXT.text;
    }

    public void Backspace()
    {
        if (input.text.Length > 0)
        {
            input.text = input.text.Substring(0, input.text.Length - 1);
            TEXT.text = TEXT.text.Substring(0, TEXT.text.Length - 1);
        }
    }
    public void ClearAll()
    {
        input.text = "";
        TEXT.text = "";
    }
    void Update() 
	{
		if (input == null) {
      // The LookAt below still runs in the frame that hides the panel.
      transform.parent.gameObject.SetActive(false);
		}
        this.transform.parent.LookAt(ShowLine.VR_Head.transform);
    }
    public void PointDown()
    {
        transform.parent.gameObject.SetActive(false);
    }
}
