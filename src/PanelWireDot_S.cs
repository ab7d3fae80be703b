/*
 * Handles pointer down and up on a wire dot marker, keeping all of its state on the shared
 * _PanelDianLuTuGrid_S script. A press does several things: it marks the matching wire in
 * labObjDianLuTu as selected, records this dot and the grab offset, hides both menus, abandons any
 * wire still being created and requests a redraw. A release shows gmePanelMenuWire beside the dot
 * unless an object or wire is being created or the dot was moved, then clears the move flags.
 */
using UnityEngine;
using static LabObjectDianLuTu;
//面板
public class PanelWireDot_S : MonoBehaviour {
	//面板脚本
	public _PanelDianLuTuGrid_S script;
    //导线
    public WireObject wireObj;
    //导线点索引
    public int iWireDotIndex; 
    
    //按下，选中导线
    public void OnPanelWireDotDown()
    {
        Debug.Log("OnPanelWireDotDown()");
        if (script == null)
            return;

        // Matching is by equality with the assigned wireObj. Only the first match is handled, and
        // other wires' isSelected flags are left as they are.
        for (int i = 0; i < script.labObjDianLuTu.wireObjs.Count; i++)
        {
            if (wireObj == script.labObjDianLuTu.wireObjs[i])
            {
                script.labObjDianLuTu.wireObjs[i].isSelected = true;

                //1>记录选中器
                script.gmeImageWireDotSelected = gameObject;
                //2>标记可以移动
                script.isMoveWireDot = true;
                //按下时记录位置
                Vector3 v3 = gameObject.transform.parent.InverseTransformPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 0));
                //3>记录偏移量
                script.vctOffset = v3 - gameObject.transform.localPosition;
                // The parent-local point may carry a z component, so it is zeroed to keep the
                // offset in the panel plane. For example, a pointer at local (120, 40) and a dot
                // at (100, 30) give an offset of (20, 10, 0).
                script.vctOffset = new Vector3(script.vctOffset.x, script.vctOffset.y, 0);

                //关闭右键菜单
                script.gmePanelMenu.SetActive(false);
                //电路图操作菜单关闭
                script.gmePanelMenuWire.SetActive(false);

                //4>关闭导线生成状态
                if (script.isWireCreating == true)
                {
                    // Creation is cancelled by dropping the last entry of wireObjs, which assumes
                    // the wire under construction is the one appended last.
                    script.isWireCreating = false;
                    //删除电路图导线最后一个
                    script.labObjDianLuTu.wireObjs.RemoveAt(script.labObjDianLuTu.wireObjs.Count - 1);
                    //关闭取消导线按钮
                    script.gmeButtonCancelWire.SetActive(false);
                    Debug.Log("38:OnPanelWireDotDown()");
                }
                //重绘电路图
                script.isNeedReFreshDianLuTu1 = true;
                return;
            }
        }
    }
    //释放
	public void OnPanelWireDotUp()
    {
        Debug.Log("OnPanelWireDotUp()");
        //判断是否编辑状态
        if (script.isCreating == true || script.isWireCreating == true || script.isWireDotMoved == true)
        {
            //不显示菜单
        }
        else
        {
            // The menu opens 30 units right of the dot. Each edge check then nudges it 30 units,
            // at most five times per side. A menu sitting 10 below the bottom anchor gives y - 15
            // < bottom, so it is lifted once, to 20 above the anchor, and then stops.
            script.gmePanelMenuWire.SetActive(true);
            //菜单随精灵移动
            script.gmePanelMenuWire.transform.position = gameObject.transform.position + new Vector3(30, 0, 0);

            //检查下边界
            for (int i = 0; i < 5; i++)
            {
                if (script.gmePanelMenuWire.transform.position.y - 15 < script.gmePanelRightBottom.transform.position.y)
                {
                    //上移菜单
                    script.gmePanelMenuWire.transform.position = script.gmePanelMenuWire.transform.position + new Vector3(0, 30, 0);
                }
            }
            //检查上边界
            for (int i = 0; i < 5; i++)
            {
                // Checks run bottom, top, left, right, so where both edges of one axis are
                // crossed, the later check decides the final position.
                if (script.gmePanelMenuWire.transform.position.y + 15 > script.gmePanelLeftTop.transform.position.y)
                {
                    //下移菜单
                    script.gmePanelMenuWire.transform.position = script.gmePanelMenuWire.transform.position - new Vector3(0, 30, 0);
                }
            }
            //检查左边界
            for (int i = 0; i < 5; i++)
            {
                if (script.gmePanelMenuWire.transform.position.x - 15 < script.gmePanelLeftTop.transform.position.x)
                {
                    //右移菜单
                    script.gmePanelMenuWire.transform.position = script.gmePanelMenuWire.transform.position + new Vector3(30, 0, 0);
                }
            }
            //检查右边界
            for (int i = 0; i < 5; i++)
            {
                if (script.gmePanelMenuWire.transform.position.x + 15 > script.gmePanelRightBottom.transform.position.x)
                {
                    //左移菜单
                    script.gmePanelMenuWire.transform.position = script.gmePanelMenuWire.transform.position - new Vector3(30, 0, 0);
                }
            }
        }

        //标记停止移动
        script.isMoveWireDot = false;
        // Both flags are cleared whether or not the menu was shown, ending any dot drag on
        // release.
        script.isWireDotMoved = false;
    }


}
