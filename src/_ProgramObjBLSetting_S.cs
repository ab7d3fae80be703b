/*
 * Fills a table with one row per program variable whose name, before its first dot, equals the
 * last selected lab object's showName. Awake clears the existing rows, and Start then sets the
 * title, creates a row prefab for each match, tints the final row and sizes the content to 25
 * units per row.
 */
using System;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valve.VR;

public class _ProgramObjBLSetting_S : MonoBehaviour
{
    public Text textTitle;
    public LabObject labObj;
    public GameObject gmeTableContent;

    // Use this for initialization
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Awake ()
    {
        // Destroy takes effect at the end of the frame, so childCount does not shrink during the
        // loop and each index stays valid.
        for (int i = 0; i < gmeTableContent.transform.childCount; i++)
        {
            Destroy(gmeTableContent.transform.GetChild(i).gameObject);
        }
    }

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start ()
    {
        // Rows belong to whichever instrument was selected last. If none is found the title stays
        // unchanged and no rows are listed.
        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
		if (labObj != null) { textTitle.text = labObj.showName + "------节点属性"; }

		int iLineTotal=0;
		GameObject gmeLine = null;

        for (int i=0; i < LabProgram.BLs.Count; i++)
        {
            // A name such as "A.x" has the prefix "A" and matches showName "A". Names without a
            // dot are skipped, which also keeps a -1 from IndexOf out of Substring.
            if (labObj != null && LabProgram.BLs[i].name.Contains(".") && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName)
            {
                gmeLine = Instantiate(Resources.Load("Prefabs/MyUI/ObjBLSettingLine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;

                gmeLine.transform.SetParent(gmeTableContent.transform);
				// After parenting, local z is reset to 0 so the row lies on the table's plane, and
				// scale is reset to 1.
				gmeLine.transform.localPosition=new Vector3(gmeLine.transform.localPosition.x,gmeLine.transform.localPosition.y,0);
                gmeLine.transform.localScale = new Vector3(1, 1, 1);
				
                Lab3D.GetChildGameObjectByName(gmeLine, "Name").GetComponent<Text>().text = LabProgram.BLs[i].name;
                Lab3D.GetChildGameObjectByName(gmeLine, "Note").GetComponent<Text>().text = LabProgram.BLs[i].strNote;
				iLineTotal++;
            }
        }
        // gmeLine holds the last row created, so only that row gets the half-transparent mask. It
        // stays null when nothing matched.
        if (gmeLine != null)
        {
            Lab3D.GetChildGameObjectByName(gmeLine, "MaskSameList").GetComponent<Image>().color = new Color(1, 1, 1, 0.5f);
        }
        // The height is 25 per row, so 4 rows give 100 and no rows give 0. The current width is
        // kept.
        gmeTableContent.GetComponent<RectTransform>().sizeDelta = new Vector2(gmeTableContent.GetComponent<RectTransform>().rect.width, 25 * iLineTotal);
    }
}
