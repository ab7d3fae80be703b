/*
 * Sets up a grid panel's visuals and editing UI for labObjDianLuTu. SetImageObjSprite picks two
 * child sprites by type substring and tints named children with colObj. PopMenu shows the shared
 * pop-up menu at the cursor for this object. SetPropertyPanel fills Lab3D.propertySets with six
 * entries, and ApplyPropertyPanel reads them back by position before refreshing.
 * OnButtonCancelWireClick drops the last wire and leaves wire-creation mode.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{

    /// <summary>
    /// tmpGO needs at least four children, because indexes 2 and 3 are written in every branch; a
    /// null strObjType throws at the first Contains.
    /// </summary>
    public void SetImageObjSprite(GameObject tmpGO, string strObjType)
    {
        GameObject tmpGOYMQ_A = null, tmpGOTZData = null, tmpGOYMQ_V = null, tmpGOYMQ_G = null;
        // Matching uses substrings and the first match wins, so "XHDQ12" takes the HDQ1 branch and
        // gets sprA and sprZF; any unmatched type clears both images to sprNull.
        if (strObjType.Contains("HDQ1"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = sprA;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = sprZF;
        }
        else if (strObjType.Contains("DBQ1"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = sprV;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = sprZF;
        }
        else if (strObjType.Contains("DCa1"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = sprG;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = sprZF;
        }
        else if (strObjType.Contains("DLQ1"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = spruA;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = sprZF;
        }
        else if (strObjType.Contains("GYZS1"))
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = sprM;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = sprNull;
        }
        else
        {
            tmpGO.transform.GetChild(2).gameObject.GetComponent<Image>().sprite = sprNull;
            tmpGO.transform.GetChild(3).gameObject.GetComponent<Image>().sprite = sprNull;
        }

        // Each lookup that comes back null is skipped, so objects without these children keep
        // their sprite changes but get no tint.
        tmpGOTZData = Lab3D.GetChildGameObjectByName(tmpGO, "TZData");
        tmpGOYMQ_A = Lab3D.GetChildGameObjectByName(tmpGO, "YMQ_A");
        tmpGOYMQ_V = Lab3D.GetChildGameObjectByName(tmpGO, "YMQ_V");
        tmpGOYMQ_G = Lab3D.GetChildGameObjectByName(tmpGO, "YMQ_G");
        if (tmpGOTZData != null) tmpGOTZData.GetComponent<Image>().color = labObjDianLuTu.colObj;
        if (tmpGOYMQ_A != null) tmpGOYMQ_A.GetComponent<Image>().color = labObjDianLuTu.colObj;
        if (tmpGOYMQ_V != null) tmpGOYMQ_V.GetComponent<Image>().color = labObjDianLuTu.colObj;
        if (tmpGOYMQ_G != null) tmpGOYMQ_G.GetComponent<Image>().color = labObjDianLuTu.colObj;
    }

    public void PopMenu()
    {
        cameraMain_S.gmePanelPopMenu_nor.SetActive(true);
        labObjDianLuTu.labMenu.iShowType = 2;
        // The menu's Canvas3Script is pointed at this object before ReRect runs, so the layout is
        // computed for the right object.
        Canvas3Script canvasRectScript = cameraMain_S.gmePanelPopMenu_nor.gameObject.GetComponent<Canvas3Script>();
        canvasRectScript.labObj = labObjDianLuTu;
        canvasRectScript.ReRect();
        Lab3D.menuLabObject = labObjDianLuTu;
        // The menu opens 15 pixels to the right of the mouse so it does not sit under the cursor.
        cameraMain_S.gmePanelPopMenu_nor.transform.position = Input.mousePosition + new Vector3(15, 0, 0);
        int iCNum = cameraMain_S.gmePanelPopMenu_nor.transform.parent.childCount;
        // Moving the menu to the last sibling index makes Unity UI draw it above its siblings.
        cameraMain_S.gmePanelPopMenu_nor.transform.SetSiblingIndex(iCNum - 1);
        Lab3D.isMouseCtrlButton = false;
    }

    private void SetPropertyPanel()
    {
        // Clearing first keeps the list at exactly six entries, whose order ApplyPropertyPanel
        // depends on.
        Lab3D.propertySets.Clear();
        // The property panel is sized at 230 by 205.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);

        // The name entry is a required string, so it cannot be left empty.
        PropertySet ps = new PropertySet();
        ps.strName = "节点名称";
        ps.strEnd = "";
        ps.strType = "str";
        ps.isStrCannotEmpty = true;
        ps.strPlaceholder = "";
        ps.strProperty = labObjDianLuTu.showName;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "背景颜色";
        ps.strEnd = "";
        ps.strType = "rgba";
        ps.strPlaceholder = "";
        ps.colProperty = labObjDianLuTu.colBG;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "正面颜色";
        ps.strEnd = "";
        ps.strType = "rgba";
        ps.strPlaceholder = "";
        ps.colProperty = labObjDianLuTu.colFront;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "物体颜色";
        ps.strEnd = "";
        ps.strType = "rgba";
        ps.strPlaceholder = "";
        ps.colProperty = labObjDianLuTu.colObj;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "导线颜色";
        ps.strEnd = "";
        ps.strType = "rgba";
        ps.strPlaceholder = "";
        ps.colProperty = labObjDianLuTu.colWire;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "显示网格";
        ps.strType = "bool";
        ps.bProperty = labObjDianLuTu.isShowGrid;
        Lab3D.propertySets.Add(ps);
    }

    /// <summary>
    /// Reads entries by position in the order SetPropertyPanel wrote them: name, four colors, then
    /// the grid flag. With fewer than six entries the indexer throws.
    /// </summary>
    public void ApplyPropertyPanel()
    {
        int iCur = 0;
        labObjDianLuTu.showName = Lab3D.propertySets[iCur++].strProperty;
        labObjDianLuTu.colBG = Lab3D.propertySets[iCur++].colProperty;
        labObjDianLuTu.colFront = Lab3D.propertySets[iCur++].colProperty;
        labObjDianLuTu.colObj = Lab3D.propertySets[iCur++].colProperty;
        labObjDianLuTu.colWire = Lab3D.propertySets[iCur++].colProperty;
        labObjDianLuTu.isShowGrid = Lab3D.propertySets[iCur++].bProperty;
        // Only alpha changes: (r, g, b, 0) becomes (r, g, b, 0.01).
        if (labObjDianLuTu.colBG.a == 0) labObjDianLuTu.colBG = new Color(labObjDianLuTu.colBG.r, labObjDianLuTu.colBG.g, labObjDianLuTu.colBG.b, 0.01f);//透明会找不到

        // The grid and the diagram are both redrawn after the new values are stored.
        ReFreshGrid(1);
        ReFreshDianLuTu(1);
    }

    public void OnButtonCancelWireClick()
    {
        isWireCreating = false;
        // Removes the last entry of wireObjs, which must not be empty here, and then redraws
        // without it.
        labObjDianLuTu.wireObjs.RemoveAt(labObjDianLuTu.wireObjs.Count - 1);
        gmeButtonCancelWire.SetActive(false);
        Debug.Log("取消");
        ReFreshDianLuTu(0);
    }
 
}
