/*
 * Handles pointer events on one element image in the circuit grid and passes them to the shared
 * `_PanelDianLuTuGrid_S` script, which holds all the state. A press selects the element, records
 * the drag offset and sets `isImageObjDown`. A release clears that flag and asks the script to
 * auto-link elements. Enter and exit tint the image as a hover highlight, a click opens the
 * element menu kept inside the panel corners, and a small-image press drops the wire being
 * created.
 */
using UnityEngine;
using UnityEngine.UI;

public class ImageObj_S : MonoBehaviour {

    /// <summary>
    /// Mouse position in the parent's local space, taken at press time.
    /// </summary>
    private Vector3 vctLocalPositionMouse;
    public _PanelDianLuTuGrid_S script; //脚本

    public void Awake() {
    }

    // 清除正在创建的线缆
    public void OnImageObjSmallDown() {
        if (script != null)
        {
            if (script.isWireCreating)
            {
                // The wire under construction is the last list entry, because ImageWireRect_S
                // appends it when creation starts.
                script.isWireCreating = false;
                script.labObjDianLuTu.wireObjs.RemoveAt(script.labObjDianLuTu.wireObjs.Count - 1); //删掉最后一条线更改，仅仅是删除正在创建的线，而不是删除正在关联的线
                script.gmeButtonCancelWire.SetActive(false);
                Debug.Log("取消创建线/管/缆");
                // Only sets the refresh flag here, rather than calling ReFreshDianLuTu directly.
                script.isNeedReFreshDianLuTu0 = true;
            }
        }
    }

    /// <summary>
    /// 功能：拖拽
    /// </summary>
    public void OnImageObjDown() {
        // Converts screen mouse coordinates into the parent's local space so they can be compared
        // with localPosition.
        vctLocalPositionMouse = this.gameObject.transform.parent.transform.InverseTransformPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
        if (script != null)
        {
            script.SetWiresUnSelected();
            script.gmeImageObjSelected = this.gameObject;
            script.ReFreshDianLuTu(1);
            // Offset from the element's origin to the grab point, so the element does not jump to
            // the cursor while dragging.
            script.vctOffset = vctLocalPositionMouse - this.gameObject.transform.localPosition;
            // Z is zeroed so the drag stays in the panel plane.
            script.vctOffset = new Vector3(script.vctOffset.x, script.vctOffset.y, 0);
            script.isImageObjDown = true;
            script.gmePanelMenu.SetActive(false);
            script.gmePanelMenuWire.SetActive(false);
        }
    }
    public void OnImageObjUp() {
        if (script != null)
        {
            script.isImageObjDown = false;
            // Linking runs only after release, once the element has its final position.
            script.AutoLinkElecObj(true);
            Debug.Log("OnImageObjUp");
        }
    }

    // 进入选中
    public void OnImageObjEnter() {
        if (script != null)
        {
            // Skipped while creating, or when this element is already selected, so the selection
            // colour is not overwritten.
            if (!script.isCreating && script.gmeImageObjSelected!= this.gameObject) {
                Image image = this.gameObject.GetComponent<Image>();
                image.color = new Color(0.5f, 1f, 1f, 0.2509804f);
            }
        }
    }

    // 右键菜单显示格点信息
    public void OnClick() {
        if (script == null)
        {
            return;
        }
        // The menu opens only if a press selected this element and neither creation nor a move
        // happened since then.
        if (script.gmeImageObjSelected == this.gameObject && !script.isCreating && !script.isMoved)
        {
            script.gmePanelMenu.SetActive(true);
            // Places the menu right of the element, at twice fScalePixel plus 30 units.
            script.gmePanelMenu.transform.position = this.gameObject.transform.position + new Vector3(script.labObjDianLuTu.fScalePixel * 2 + 30, 0, 0);
            // Each of the four loops nudges the menu up to 5 times by 30 units (at most 150). For
            // example, if the menu's bottom edge (y − 75) is 50 below the bottom bound, two steps
            // lift it by 60.
            for (int a = 0; a < 5; a++)
            {
                if (script.gmePanelMenu.transform.position.y - 75 < script.gmePanelRightBottom.transform.position.y)
                {
                    script.gmePanelMenu.transform.position += new Vector3(0, 30, 0);
                }
            }
            for (int b = 0; b < 5; b++)
            {
                if (script.gmePanelMenu.transform.position.y + 75f > script.gmePanelLeftTop.transform.position.y)
                {
                    script.gmePanelMenu.transform.position -= new Vector3(0, 30, 0);
                }
            }
            for (int c = 0; c < 5; c++)
            {
                if (script.gmePanelMenu.transform.position.x - 15 < script.gmePanelLeftTop.transform.position.x) {
                    script.gmePanelMenu.transform.position += new Vector3(30, 0, 0);
                }
            }
            for (int e = 0; e < 5; e++)
            {
                if (script.gmePanelMenu.transform.position.x + 15 > script.gmePanelRightBottom.transform.position.x) {
                    script.gmePanelMenu.transform.position -= new Vector3(30, 0, 0);
                }
            }
        }
        // Reset on every click, whether or not the menu was shown.
        script.isMoved = false;
    }

    // 退出
    public void OnImageObjExit() {
        if (script != null)
        {
            if (script.gmeImageObjSelected != this.gameObject) {
                // Fully transparent means no highlight.
                this.gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            }
        }
    }
}
