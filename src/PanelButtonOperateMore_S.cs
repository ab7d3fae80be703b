/*
 * On a pointer-down over this panel button, closes the menu of the current menu lab object and
 * sets the button-control flag. Nothing happens while a dialog is showing.
 */
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valve.VR;

public class PanelButtonOperateMore_S : MonoBehaviour
{
	// Use this for initialization
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	void Update ()
    {
	}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnPointDown()
    {
		// This returns before any state changes, so the menu stays open while a dialog is up.
		if (Lab3D.isShowingDialog) return;

        Lab3D.isMouseCtrlButton = true;
        Lab3D.menuLabObject.labMenu.isShowing = false;
    }
}
