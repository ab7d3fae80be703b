using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Relays a slider change to its property panel by setting isNeedUpdate on
/// _CommonPropertySetting_S; with no parent assigned the change is ignored.
/// </summary>
public class _CommonPropertySetting_Slider : MonoBehaviour
{
	#region Interface
	public GameObject gmeParentCPS;
	#endregion

	#region Interface to XR.
	#endregion

	#region MonoBehaviour Functions.
	// Use this for initialization
	void Start()
	{
	}
	#endregion

	// Update is called once per frame
	void Update () 
	{
	
	}

	public void OnSliderChanged()
	{
		if (gmeParentCPS != null)
		{
			gmeParentCPS.GetComponent<_CommonPropertySetting_S>().isNeedUpdate = true;
		}
	}

}//class
