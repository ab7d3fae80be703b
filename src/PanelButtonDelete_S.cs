/*
 * Deletes the last selected lab object when the delete button is pressed, then closes both the
 * desktop and VR pop-up menus. Start caches the desktop menu clone by name. The handler deletes
 * only when no dialog is showing, resets the selection flags, and then hides each menu that is
 * active.
 */
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valve.VR;

public class PanelButtonDelete_S : MonoBehaviour
{
    GameObject PopMenu;
    // Use this for initialization
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start ()
    {
        // GameObject.Find returns null if no active object with this name exists at Start. The
        // null check in the handler covers that case.
        PopMenu = GameObject.Find("PopMenu(Clone)");
    }
	
	// Update is called once per frame
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update ()
    {
		
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnButtonDeleteDown()
    {
		// Deletion is skipped while a dialog is showing, but both menus below are still closed.
		if (!Lab3D.isShowingDialog)
        {
            LabObject labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
            if (labObj != null)
            {
				Lab3D.DeleteLabObject(Lab3D.lastSelectedGmeObjName);
                // The lab object reference was taken before deletion, so its menu flag can still
                // be cleared here.
                labObj.labMenu.isShowing = false;
                Lab3D.isMouseSelected = false;
                Lab3D.isMouseCtrlButton = true;
            }
        }

        if (PopMenu != null)
        {
            if (PopMenu.activeSelf)
            {
                PopMenu.SetActive(false);
            }
        }

        GameObject gmePanelPopMenu_VR;
        // The VR menu is looked up again on every press, through the CameraMain_S component on the
        // object named "Camera".
        gmePanelPopMenu_VR = GameObject.Find("Camera").GetComponent<CameraMain_S>().gmePanelPopMenu_VR;
        if (gmePanelPopMenu_VR.activeSelf)
        {              
			gmePanelPopMenu_VR.SetActive(false);
        }
    }
}
