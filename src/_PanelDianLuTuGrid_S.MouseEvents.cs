/*
 * Responds to pointer input on a circuit-diagram grid panel. A body click clears wire selection,
 * hides both menus and flags the diagram for refresh. Mouse-down records this panel in shared
 * Lab3D state and moves it to a grid layer. Mouse-up may open a menu, and drag start saves the
 * mouse position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using static System.Net.Mime.MediaTypeNames;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    public void SetWiresUnSelected()
    {
        // Clears the flag on every wire; an empty list leaves nothing to do.
        for (int i = 0; i < labObjDianLuTu.wireObjs.Count; i++)
        {
            labObjDianLuTu.wireObjs[i].isSelected = false;
        }
    }
    public void OnPanelBodyDown()
    {
        SetWiresUnSelected();

        // Both menus are hidden so no menu stays open after a click elsewhere on the panel.
        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);

        isNeedReFreshDianLuTu1 = true;
    }
    public void OnMouseDown()
    {
        Lab3D.lastSelectedGmeObjName = this.gameObject.name; //主要是提供给Point.cs

        Lab3D.isMouseCtrlButton = true;   //用户拖动面板时, 导线这也会跟着 画布(面板) 动弹

        //改变面板的   layer 
        this.gameObject.layer = LayerMask.NameToLayer("MyLayerGrid2");

        gmeImageObjSelected = null; //这个是为了找不同的程序时,有时候间隔时间较长, 让两者之间不至于互相关联

        isNeedReFreshDianLuTu1 = true;
    }
    public void OnMouseUp()
    {

        // The menu opens only for these two shared mouse states, so any other release does
        // nothing.
        if ((Lab3D.mouseState == 2) || (Lab3D.mouseState == 3))
        {
            PopMenu();
        }
    }

    public void OnBtnBeginDrag()
    {
        // Saves the mouse position at the start of the drag.
        fMouseX_Old = Lab3D.mouseX;
        fMouseY_Old = Lab3D.mouseY;
        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);
    }

}
