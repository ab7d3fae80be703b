/*
 * Shows a single toggle that mirrors the scene's TCBox flag, and on confirmation makes the scene
 * match it by adding or removing the TCBox object. Awake copies Lab3D.labScene.isTCBoxA into the
 * toggle. OnOk writes the toggle back, changes the lab object list, refreshes player control and
 * each object's links, then destroys this panel.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class _Desktop_PanelSetting_S : MonoBehaviour
{

	#region Member
	GameObject gmeToggle1;
	Toggle toggle1;
	
	#endregion
		
	#region Awake
	void Awake()
	{
		gmeToggle1 = Lab3D.GetChildGameObjectStartsWith(gameObject, Lab3D.XorStr("Toggle1"));	
		toggle1 = gmeToggle1.GetComponent<Toggle>();
		if(Lab3D.labScene.isTCBoxA == true)
		{
			toggle1.isOn = true;
		}
		else
		{
			toggle1.isOn = false;
		}
	}
	#endregion

	#region MonoBehaviour Functions.
	// Use this for initialization
	void Start()
	{
		
	}	
	#endregion
	
 	// Update is called once per frame
 	void Update()
 	{
	}

	public void OnOk()		
	{
		if(toggle1.isOn == true)
		{
			Lab3D.labScene.isTCBoxA = true;
			// The prefab is added only when no TCBox object is found, so confirming twice with the
			// toggle on still creates just one.
			if(Lab3D.FindLabObjectByNameSW("TCBox") == null)
			{
				Instantiate(Resources.Load("3D/TCBox/TCBoxPrefab2"), new Vector3(0,-0.0004f,0), Quaternion.identity);
				Lab3D.UpdatePlayerAndPlayerControl();
				foreach(LabObject labObj in Lab3D.labObjs)
				{
					Lab3D.UpdateLinkTos(labObj);
				}
			}
		}
		else
		{
			Lab3D.labScene.isTCBoxA = false;
			LabObject labObju = Lab3D.FindLabObjectByNameSW("TCBox");
			if(labObju != null)
			{
				// Links are removed before the object is destroyed and dropped from Lab3D.labObjs,
				// then rebuilt for the objects that remain.
				Lab3D.RemoveAllLinkeds();
				labObju.gmeObj.tag = "TAG_PLACEHOLDER";
				DestroyImmediate(labObju.gmeObj);
				Lab3D.labObjs.Remove(labObju);
				Lab3D.UpdatePlayerAndPlayerControl();
				foreach(LabObject labObj in Lab3D.labObjs)
				{
					Lab3D.UpdateLinkTos(labObj);
				}
			}
		}
		DestroyImmediate(gameObject);
	} //function
	
	
}//class
