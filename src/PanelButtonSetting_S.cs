/*
 * On a settings button press, runs SettingOptics on the RunOptics_S component of the
 * "OpticalSystem" object, then clears mouse selection and sets the button-control flag.
 */
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Valve.VR;

public class PanelButtonSetting_S : MonoBehaviour
{
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void OnButtonSettingDown()
    {
        GameObject.Find("OpticalSystem").GetComponent<RunOptics_S>().SettingOptics();
        Lab3D.isMouseSelected = false;
        Lab3D.isMouseCtrlButton = true;
    }
}
