/*
 * Selects a wire when its panel is pressed and, on release, opens gmePanelMenuWire next to it. A
 * press marks only this wire as selected in the grid script's labObjDianLuTu, hides the two menus
 * and requests a redraw. A release clears isMoveWireDot and then places the menu, unless the
 * script is creating an object or a wire. Placement uses the same 30-unit offset and five-step
 * edge nudging as the wire dot panel.
 */
using UnityEngine;
using static LabObjectDianLuTu;
//面板
public class PanelWire_S : MonoBehaviour {
	//面板脚本
	public _PanelDianLuTuGrid_S script;
    //导线
    public WireObject wireObj;
    //选中导线
    public void OnPanelWireDown()
    {
        // With no script assigned, the press does nothing.
        if (script!=null)
        {
            //释放其它导线选中
            for (int i = 0; i < script.labObjDianLuTu.wireObjs.Count; i++)
            {
                // Every wire's flag is rewritten, so only entries equal to wireObj stay selected,
                // and none if wireObj is absent from the list.
                if (wireObj == script.labObjDianLuTu.wireObjs[i])
                    script.labObjDianLuTu.wireObjs[i].isSelected = true;
                else
                    script.labObjDianLuTu.wireObjs[i].isSelected = false;
            }

            //关闭右键菜单
            script.gmePanelMenu.SetActive(false);
            //电路图操作菜单关闭
            script.gmePanelMenuWire.SetActive(false);
            //重绘电路图
            script.isNeedReFreshDianLuTu1 = true;
        }
    }

    //释放
    public void OnPanelWiretUp()
    {
        Debug.Log("OnPanelWiretUp()");
        //标记停止移动
        script.isMoveWireDot = false;
        //判断是否编辑状态
        if (script.isCreating == true || script.isWireCreating == true || script.isMoveWireDot == true)
        {
            //停止移动
            return;
        }

        // The menu is placed 30 units right of this wire's panel and then kept between
        // gmePanelLeftTop and gmePanelRightBottom, each side nudged in 30-unit steps at most five
        // times.
        script.gmePanelMenuWire.SetActive(true);
        //菜单随精灵移动
        script.gmePanelMenuWire.transform.position = gameObject.transform.position + new Vector3(30, 0, 0);

        //检查下边界
        for (int i = 0; i < 5; i++)
        {
            // A 15-unit margin is applied on each side. For example, a right anchor at x 500 pulls
            // a menu at x 490 left once, to 460, since 490 + 15 exceeds 500 but 460 + 15 does not.
            if (script.gmePanelMenuWire.transform.position.y - 15 < script.gmePanelRightBottom.transform.position.y)
            {
                //上移菜单
                script.gmePanelMenuWire.transform.position = script.gmePanelMenuWire.transform.position + new Vector3(0, 30, 0);
            }
        }
        //检查上边界
        for (int i = 0; i < 5; i++)
        {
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

}
