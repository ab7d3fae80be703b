/*
 * Drives an on-screen keyboard that appends characters to an input field, deletes the last one,
 * clears it and hides itself, and it destroys its object once the field is gone.
 */
using UnityEngine;
using UnityEngine.UI;

public class JianPan : MonoBehaviour
{
    public InputField input;
    public string TEXT;

    public void ClickKey(string character)
    {
        input.text += character;
        TEXT = input.text;
        // The text is saved in TEXT before focusing and written back after.
        input.ActivateInputField();
        input.text = TEXT;
    }

    public void Backspace()
    {

        if (input.text.Length > 0)
            input.text = input.text.Substring(0, input.text.Length - 1);
    }

    public void ClearAll()
    {
        input.text = "";
    }

    private void Update()
    {
        // Unity's overloaded null check is also true after the referenced field is destroyed.
        if (input == null)
        {
            Destroy(this.gameObject);
        }
    }

    public void PointDown()
    {
        this.gameObject.SetActive(false);
    }
}
