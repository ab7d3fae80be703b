/*
 * Rebuilds a list of rows from filesName and loads the file whose row toggle is checked, through
 * RunOptics_S on ObjDBManager. Refresh must run after filesName is filled. OK relies on child i
 * being the row built for filesName[i].
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class _PanelLoadFile : MonoBehaviour 
{
	#region Interface
	public GameObject gmeContentFileName;
	public List<string> filesName = new List<string>();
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

	public void Refresh ()
	{
		int i; 
		// Each DestroyImmediate shifts the next child to index 0, so i is stepped back until the
		// container is empty.
		for (i = 0; i < gmeContentFileName.transform.childCount; i++)
		{
			DestroyImmediate(gmeContentFileName.transform.GetChild(i).gameObject);
			i--;
		}
		i = 0;
			GameObject newObj;
		for (i = 0; i < filesName.Count; i++)
		{
			newObj = Instantiate(Resources.Load(Lab3D.XorStr("3D/031 PanelManage/3 PanelLoadFile/Content/Panel_TableLine"))) as GameObject;
			newObj.transform.SetParent(gmeContentFileName.transform);
			newObj.transform.localScale = new Vector3(1f,1f,1f);
			newObj.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -20 * i);
			// Each name must contain a '.', since only the text before the last one is shown; rows
			// sit 20 units apart.
			newObj.transform.Find(Lab3D.XorStr("Panel_File_Line/TextName")).Find(Lab3D.XorStr("TextName")).GetComponent<Text>().text = filesName[i].Substring(0,filesName[i].LastIndexOf('.'));
			// The content is resized only past seven names, to 20 units per name; for example, 10
			// names give a height of 200.
			if (filesName.Count > 7)
			{
				gmeContentFileName.GetComponent<RectTransform>().sizeDelta = new Vector2(286, filesName.Count * 20);
			}
		}
	} //function Refresh
	public void OK()
	{
		int i = 0;
		for (i = 0; i < gmeContentFileName.transform.childCount; i++)
		{
		 	// The first checked row wins: its file is loaded, the panel is destroyed and the loop
		 	// stops.
		 	if(gmeContentFileName.transform.GetChild(i).GetComponent<TableLineFile>().toggle.isOn==true)
			{
				GameObject.Find(Lab3D.XorStr("ObjDBManager")).GetComponent<RunOptics_S>().LoadFromFileKernel(filesName[i]);
				DestroyImmediate(gameObject);
				break;
			}
		}
	} 
	public void Cancel()
	{
		DestroyImmediate(gameObject);
	}
}
