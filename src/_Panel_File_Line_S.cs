/*
 * Handles one file row: a press sends its name to the owning dialog and highlights the row, and
 * SetColorNull clears the highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel_File_Line_S : MonoBehaviour
{

	#region Interface
	public Transform parent;
	public Text textName;
	#endregion

	#region Interface to XR.
	public void OnPointDown()
	{
		// SetFileName clears every row's tint first, so this row's highlight must be set after it.
		parent.gameObject.GetComponent<_OpenFileDialog_Android_S>().SetFileName(textName.text);
		(gameObject.GetComponent<Image>()).color = new Color(0.5f,1f,1f,0.25f);
	}
	#endregion

	#region MonoBehaviour Functions.
	public void SetColorNull()
	{
		(gameObject.GetComponent<Image>()).color = new Color(0.5f,1f,1f,0f);
	}
	#endregion
	

}//class
