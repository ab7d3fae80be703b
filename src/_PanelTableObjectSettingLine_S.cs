/*
 * Acts as one row of a table panel: on pointer-down it passes its own GameObject to the panel's
 * SelectGme, so the panel learns which row was chosen.
 */
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using Valve.VR;

public class _PanelTableObjectSettingLine_S : MonoBehaviour
{
    /// <summary>
    /// This must be assigned and must carry a _PanelTableObjectSetting_S component. Otherwise
    /// GetComponent returns null and the call in OnPointDown throws.
    /// </summary>
    public GameObject gmePanelTableObjectSetting;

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
        gmePanelTableObjectSetting.GetComponent<_PanelTableObjectSetting_S>().SelectGme(gameObject);
    }
}
