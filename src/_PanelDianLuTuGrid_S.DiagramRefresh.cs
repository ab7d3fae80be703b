using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    // true redraws in place (as 1), false builds anew (as 0).
    void ReFreshGrid(bool isKeep) { ReFreshGrid(isKeep ? 1 : 0); }
    public void ReFreshDianLuTu(bool isKeep) { ReFreshDianLuTu(isKeep ? 1 : 0); }

    /// <summary>
    /// Draws labObjDianLuTu on the grid: child k of gmeElecObjs shows elecObjs[k] (a copy of the
    /// placing image gmeImageBtn), gmeWireObjs holds one copy of gmePanelWire per leg of a wire
    /// (terminal, control dots, terminal) and gmeWireDots one copy of gmePanelWireDot per control
    /// dot. iType 0 builds them anew; iType 1 moves and recolours those there, and builds anew only
    /// when their count no longer matches.
    /// </summary>
    public void ReFreshDianLuTu(int iType = 0)
    {
        float s = labObjDianLuTu.fScalePixel;
        List<LabObjectDianLuTu.WireObject> legWires = new List<LabObjectDianLuTu.WireObject>();
        List<Vector2> legFrom = new List<Vector2>(), legTo = new List<Vector2>();
        int iDotCount = 0;
        foreach (LabObjectDianLuTu.WireObject wire in labObjDianLuTu.wireObjs)
        {
            // A wire still being drawn has no end terminal yet; it shows up to its last dot.
            List<Vector2> points = new List<Vector2>();
            if (wire.JXZ_From_ElecObj != null) points.Add(wire.JXZ_From_ElecObj.position + wire.JXZ_From_ElecObj.vctJXZ_Position[wire.JXZ_From_Index]);
            points.AddRange(wire.JieControlDots);
            if (wire.JXZ_To_ElecObj != null) points.Add(wire.JXZ_To_ElecObj.position + wire.JXZ_To_ElecObj.vctJXZ_Position[wire.JXZ_To_Index]);
            for (int i = 1; i < points.Count; i++)
            {
                legWires.Add(wire);
                legFrom.Add(points[i - 1]);
                legTo.Add(points[i]);
            }
            iDotCount += wire.JieControlDots.Count;
        }

        if (iType == 0 || gmeElecObjs.transform.childCount != labObjDianLuTu.elecObjs.Count
            || gmeWireObjs.transform.childCount != legWires.Count || gmeWireDots.transform.childCount != iDotCount)
        {
            // Destroyed at once, so child k matches elecObjs[k] again before anyone counts them.
            while (gmeElecObjs.transform.childCount > 0) DestroyImmediate(gmeElecObjs.transform.GetChild(0).gameObject);
            while (gmeWireObjs.transform.childCount > 0) DestroyImmediate(gmeWireObjs.transform.GetChild(0).gameObject);
            while (gmeWireDots.transform.childCount > 0) DestroyImmediate(gmeWireDots.transform.GetChild(0).gameObject);
            foreach (LabObjectDianLuTu.ElecObject elecObj in labObjDianLuTu.elecObjs)
            {
                GameObject gmeObj = Instantiate(gmeImageBtn, gmeElecObjs.transform);
                gmeObj.SetActive(true);
                gmeObj.GetComponent<ImageObj_S>().script = this;
                gmeObj.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = elecObj.sprImage != null ? elecObj.sprImage : Resources.Load<Sprite>("电路图标/" + elecObj.strType + "0_0");
                SetImageObjSprite(gmeObj, elecObj.strType);
            }
            for (int i = 0; i < legWires.Count; i++)
            {
                GameObject gmeWire = Instantiate(gmePanelWire, gmeWireObjs.transform);
                gmeWire.SetActive(true);
                PanelWire_S panelWire = gmeWire.GetComponent<PanelWire_S>();
                panelWire.script = this;
                panelWire.wireObj = legWires[i];
            }
            foreach (LabObjectDianLuTu.WireObject wire in labObjDianLuTu.wireObjs)
            {
                for (int i = 0; i < wire.JieControlDots.Count; i++)
                {
                    GameObject gmeDot = Instantiate(gmePanelWireDot, gmeWireDots.transform);
                    gmeDot.SetActive(true);
                    PanelWireDot_S panelWireDot = gmeDot.GetComponent<PanelWireDot_S>();
                    panelWireDot.script = this;
                    panelWireDot.wireObj = wire;
                    panelWireDot.iWireDotIndex = i;
                }
            }
        }

        // Grid cell (x, y) sits at (x * s, y * s) in gmePanelGrid; a part covers the placing
        // ghost's 4 x 4 cells and turns by iRotate eighths of a turn.
        for (int k = 0; k < labObjDianLuTu.elecObjs.Count; k++)
        {
            LabObjectDianLuTu.ElecObject elecObj = labObjDianLuTu.elecObjs[k];
            Transform tfObj = gmeElecObjs.transform.GetChild(k);
            tfObj.position = gmePanelGrid.transform.TransformPoint(new Vector3(elecObj.position.x * s, elecObj.position.y * s, 0));
            tfObj.localEulerAngles = new Vector3(0, 0, elecObj.iRotate * 45f);
            tfObj.GetComponent<RectTransform>().sizeDelta = new Vector2(4 * s, 4 * s);
            tfObj.GetComponent<Image>().color = tfObj.gameObject == gmeImageObjSelected ? new Color(0.5f, 1, 1, 0.627451f) : new Color(1, 1, 1, 0);
        }
        for (int i = 0; i < legWires.Count; i++)
        {
            Transform tfWire = gmeWireObjs.transform.GetChild(i);
            Vector2 leg = (legTo[i] - legFrom[i]) * s;
            Vector2 middle = (legFrom[i] + legTo[i]) * s / 2;
            tfWire.position = gmePanelGrid.transform.TransformPoint(new Vector3(middle.x, middle.y, 0));
            tfWire.localEulerAngles = new Vector3(0, 0, Mathf.Atan2(leg.y, leg.x) * Mathf.Rad2Deg);
            tfWire.GetComponent<RectTransform>().sizeDelta = new Vector2(leg.magnitude, Mathf.Max(2f, s / 10));
            tfWire.GetComponent<Image>().color = legWires[i].isSelected ? Color.red : labObjDianLuTu.colWire;
        }
        int d = 0;
        foreach (LabObjectDianLuTu.WireObject wire in labObjDianLuTu.wireObjs)
        {
            foreach (Vector2 dot in wire.JieControlDots)
            {
                gmeWireDots.transform.GetChild(d++).position = gmePanelGrid.transform.TransformPoint(new Vector3(dot.x * s, dot.y * s, 0));
            }
        }
    }
}
