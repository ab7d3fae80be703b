using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds size, type and text for a warning dialog as plain fields.
/// </summary>
public class _DialogWaring_S : MonoBehaviour
{
	#region Interface
	public float width = 0;
	public float height = 0;
	public string dialogType = "";
	public string text = "";
	#endregion

	#region Interface to XR.
	#endregion

	#region MonoBehaviour Functions.
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{

	}
	#endregion
	

}//class
