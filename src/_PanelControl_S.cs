/*
 * Publishes which control panel the pointer is pressed on through Lab3D's shared static flags.
 */
using UnityEngine;

public class _PanelControl_S : MonoBehaviour
{
    private GameObject gmeCanvas;
    // Use this for initialization
    void Start()
    {
        gmeCanvas = GameObject.Find("Canvas");
    }
    // Update is called once per frame
    void Update()
    {
    }
    public void OnPointDown()
    {
        Lab3D.isPanelControlDown = true;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = gameObject;
    }

    /// <summary>
    /// Release clears the pressed flag and object but leaves isMouseCtrlButton true.
    /// </summary>
    public void OnPointUp()
    {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }
}
