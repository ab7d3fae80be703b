/*
 * Places a settings panel against its parent when it starts and records mouse presses and releases
 * on shared Lab3D fields; closing and cancelling both destroy the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class _PanelSetting_S : MonoBehaviour
{
    void Start()
    {
        Vector3 vctPanelSetting;
        Rect r;

        // Runs only when this object's name equals Lab3DInstance.panelOpenNameSetting and
        // Panel_Rectangle_S exists.
        if (this.gameObject.name == Lab3DInstance.panelOpenNameSetting)
        {
            GameObject gmeParentPanelSetting = GameObject.Find("Panel_Rectangle_S");

            if (gmeParentPanelSetting != null)
            {
                vctPanelSetting = this.transform.GetComponent<RectTransform>().localPosition;

                r = this.transform.GetComponent<RectTransform>().rect;

                // Keeps x and z and sets y to half the parent's height minus half the scaled panel
                // height, e.g. parent 800 and panel 200 at scale 1 give y = 300.
                this.transform.localPosition = new Vector3(vctPanelSetting.x,
                    gmeParentPanelSetting.GetComponent<RectTransform>().rect.height / 2
                    - r.height * this.transform.localScale.y / 2,
                    vctPanelSetting.z);
            }
        }
    }

    void Update()
    {
    }

    // 鼠标按下
    public void OnMouseDown()
    {

        Lab3D.isMouseCtrlButton = true;
        Lab3D.gmePanelControlDown = this.gameObject;

        Lab3D.isPanelControlDown = true;
    }

    // 鼠标松开
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }

    public void NoMove()
    {
        Lab3D.isMouseCtrlButton = true;
    }


    // 关闭按钮
    public void OnClose()
    {
        // OnClose and OnCancel behave the same way: both destroy the panel without saving
        // anything.
        Destroy(this.gameObject);
    }

    // 取消按钮
    public void OnCancel()
    {
        Destroy(this.gameObject);
    }
}
