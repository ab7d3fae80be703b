/*
 * Draws a square-celled background grid for a panel that shows elements and wire paths. It also
 * handles the panel's middle and clear buttons and its teardown. ReFreshGrid clamps the shared
 * scale (labObjDianLuTu.fScalePixel) and pan offset (centerX/centerY), styles the panel, and
 * either rebuilds (type 0) or repositions (type 1) the line objects under gmeXYSub.
 * OnButtonMiddleClick sets the pan offset from the bounding box of element positions and wire
 * control dots and raises both refresh flags. OnButtonClearClick empties both lists and redraws at
 * once.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    /// <summary>
    /// iType 0 destroys and re-creates every grid line. iType 1 keeps existing lines when there are
    /// enough children and only recolours and moves them. Any other value only does the clamping
    /// and styling below.
    /// </summary>
    void ReFreshGrid(int iType = 0)
    {
        // 刷新框内的线
        if (CameraMain_S.IsVR)
        {
            // In VR mode a fixed suffix is appended to the title.
            textTitle.text = labObjDianLuTu.showName + "<suffix>";
        }
        else
        {
            textTitle.text = labObjDianLuTu.showName;
        }

        // Cell size is clamped to 10–60 pixels, and the stored value is overwritten, so later
        // reads see the clamped size.
        if (labObjDianLuTu.fScalePixel > 60)
        {
            labObjDianLuTu.fScalePixel = 60;
        }
        else if (labObjDianLuTu.fScalePixel < 10)
        {
            labObjDianLuTu.fScalePixel = 10;
        }

        // The pan offset may move at most 28 cells horizontally and 14 vertically. For example, at
        // 20 pixels per cell centerX stays within −560…560 and centerY within −280…280.
        if (centerX < -28 * labObjDianLuTu.fScalePixel)
        {
            centerX = -28 * labObjDianLuTu.fScalePixel;
        }
        else if (centerX > 28 * labObjDianLuTu.fScalePixel)
        {
            centerX = 28 * labObjDianLuTu.fScalePixel;
        }
        if (centerY < -14 * labObjDianLuTu.fScalePixel)
        {
            centerY = -14 * labObjDianLuTu.fScalePixel;
        }
        else if (centerY > 14 * labObjDianLuTu.fScalePixel)
        {
            centerY = 14 * labObjDianLuTu.fScalePixel;
        }

        gmePanelBody.GetComponent<Image>().color = labObjDianLuTu.colBG;
        // An opaque background gives the panel's own Image opaque dark grey. Any other alpha
        // leaves it almost invisible (alpha 0.01).
        if (labObjDianLuTu.colBG.a == 1)
        {
            base.gameObject.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 1f);
        }
        else
        {
            base.gameObject.GetComponent<Image>().color = new Color(0.2f, 0.2f, 0.2f, 0.01f);
        }
        // The button image is a square four cells wide, e.g. 80×80 at 20 pixels per cell.
        gmeImageBtn.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 4, labObjDianLuTu.fScalePixel * 4);

        if (iType == 0)
        {
            // Only children named with an X or Y prefix are removed, so other children of gmeXYSub
            // survive.
            for (int i = 0; i < gmeXYSub.transform.childCount; i++)
            {
                if (gmeXYSub.transform.GetChild(i).gameObject.name.StartsWith("Y") || gmeXYSub.transform.GetChild(i).gameObject.name.StartsWith("X"))
                {
                    DestroyImmediate(gmeXYSub.transform.GetChild(i).gameObject);
                    // DestroyImmediate removes the child at once and shifts later children down
                    // one index. Stepping i back re-reads the same slot, so no line is skipped.
                    i--;
                }
            }

            // With the grid hidden, the old lines are already gone, so leaving here shows no grid.
            if (!labObjDianLuTu.isShowGrid)
            {
                return;
            }

            // 29 horizontal rows at −14…14 cells. Each spans 56 cells, e.g. at 20 pixels per cell
            // they are 1120 px wide at y = −280…280.
            for (int i = -14; i <= 14; i++)
            {
                // Both row and column lines are cloned from gmePanelXSub, but columns are parented
                // under gmePanelYSub's parent.
                var gmeY = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeY.name = "Y" + i;
                gmeY.SetActive(true);
                gmeY.transform.SetParent(gmePanelXSub.transform.parent);
                gmeY.transform.localScale = new Vector3(1, 1, 1);
                gmeY.GetComponent<Image>().color = labObjDianLuTu.colFront;
                gmeY.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, labObjDianLuTu.fScalePixel * i, 0);
                gmeY.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 56, 1);
                // Forces local z to 0 after positioning, so the cloned line lies in the panel's
                // plane.
                gmeY.transform.localPosition = new Vector3(gmeY.transform.localPosition.x, gmeY.transform.localPosition.y, 0);
            }

            // 57 vertical columns at −28…28 cells, each 28 cells tall. At 20 pixels per cell they
            // sit at x = −560…560 and are 560 px tall.
            for (int i = -28; i <= 28; i++)
            {
                var gmeX = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                gmeX.name = "X" + i;
                gmeX.SetActive(true);
                gmeX.transform.SetParent(gmePanelYSub.transform.parent);
                gmeX.transform.localScale = new Vector3(1, 1, 1);
                gmeX.GetComponent<Image>().color = labObjDianLuTu.colFront;
                gmeX.GetComponent<RectTransform>().anchoredPosition = new Vector3(labObjDianLuTu.fScalePixel * i, 0, 0);
                gmeX.GetComponent<RectTransform>().sizeDelta = new Vector2(1, labObjDianLuTu.fScalePixel * 28);
                gmeX.transform.localPosition = new Vector3(gmeX.transform.localPosition.x, gmeX.transform.localPosition.y, 0);
            }
        }
        else if (iType == 1)
        {
            // Running indices handed out in child order while existing lines are reused below.
            int yIndex = -14;
            int xIndex = -28;
            if (labObjDianLuTu.isShowGrid)
            {
                // Fewer than three children is taken to mean no lines exist yet, so the full set
                // is built the same way as in type 0.
                if (gmeXYSub.transform.childCount < 3)
                {
                    for (int m = -14; m <= 14; m++)
                    {
                        var gmeY = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeY.name = "Y" + m;
                        gmeY.SetActive(true);
                        gmeY.transform.SetParent(gmePanelXSub.transform.parent);
                        gmeY.transform.localScale = new Vector3(1, 1, 1);
                        gmeY.GetComponent<Image>().color = labObjDianLuTu.colFront;
                        gmeY.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, labObjDianLuTu.fScalePixel * m, 0);
                        gmeY.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 56, 1);
                        gmeY.transform.localPosition = new Vector3(gmeY.transform.localPosition.x, gmeY.transform.localPosition.y, 0);
                    }

                    for (int m = -28; m <= 28; m++)
                    {
                        var gmeX = Instantiate(gmePanelXSub, Vector3.zero, gmePanelXSub.transform.rotation);
                        gmeX.name = "X" + m;
                        gmeX.SetActive(true);
                        gmeX.transform.SetParent(gmePanelYSub.transform.parent);
                        gmeX.transform.localScale = new Vector3(1, 1, 1);
                        gmeX.GetComponent<Image>().color = labObjDianLuTu.colFront;
                        gmeX.GetComponent<RectTransform>().anchoredPosition = new Vector3(labObjDianLuTu.fScalePixel * m, 0, 0);
                        gmeX.GetComponent<RectTransform>().sizeDelta = new Vector2(1, labObjDianLuTu.fScalePixel * 28);
                        gmeX.transform.localPosition = new Vector3(gmeX.transform.localPosition.x, gmeX.transform.localPosition.y, 0);
                    }
                }
                else
                {
                    // Reuse relies on child order. Indices 0 and 1 only get recoloured, indices
                    // 2–30 (29 children) become rows −14…14, and indices 31 onward become columns
                    // starting at −28.
                    for (int i = 0; i < gmeXYSub.transform.childCount; i++)
                    {
                        var gmeSub = gmeXYSub.transform.GetChild(i).gameObject;
                        gmeSub.GetComponent<Image>().color = labObjDianLuTu.colFront;
                        if (i > 1 && i < 31)
                        {
                            gmeSub.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, labObjDianLuTu.fScalePixel * yIndex, 0);
                            gmeSub.GetComponent<RectTransform>().sizeDelta = new Vector2(labObjDianLuTu.fScalePixel * 56, 1);
                            gmeSub.transform.localPosition = new Vector3(gmeSub.transform.localPosition.x, gmeSub.transform.localPosition.y, 0);
                            yIndex++;
                        }
                        else if (i >= 31)
                        {
                            gmeSub.GetComponent<RectTransform>().anchoredPosition = new Vector3(labObjDianLuTu.fScalePixel * xIndex, 0, 0);
                            gmeSub.GetComponent<RectTransform>().sizeDelta = new Vector2(1, labObjDianLuTu.fScalePixel * 28);
                            gmeSub.transform.localPosition = new Vector3(gmeSub.transform.localPosition.x, gmeSub.transform.localPosition.y, 0);
                            xIndex++;
                        }
                    }
                }
            }
            else
            {
                // Hiding the grid in type 1 removes the lines the same way as type 0, with the
                // same index step-back.
                for (int i = 0; i < gmeXYSub.transform.childCount; i++)
                {
                    if (gmeXYSub.transform.GetChild(i).gameObject.name.StartsWith("Y") || gmeXYSub.transform.GetChild(i).gameObject.name.StartsWith("X"))
                    {
                        DestroyImmediate(gmeXYSub.transform.GetChild(i).gameObject);
                        i--;
                    }
                }
            }
        }
    }

    void OnDestroy()
    {
        // Empties the shared element and wire lists and unregisters the object from Lab3D.labObjs,
        // so nothing in that list still refers to it after the panel is gone.
        labObjDianLuTu.elecObjs.Clear();
        labObjDianLuTu.wireObjs.Clear();
        Lab3D.labObjs.Remove(labObjDianLuTu);
    }

    public void OnButtonMiddleClick()
    {
        gmePanelDLT.SetActive(false);
        gmePanelClient.SetActive(true);

        // The bounds start inverted (min 100, max −100), so the first point sets them. xMin only
        // moves below 100 and xMax only above −100, and likewise for y.
        float xMin = 100;
        float xMax = -100;
        float yMin = 100;
        float yMax = -100;
        for (int i = 0; i < labObjDianLuTu.elecObjs.Count; i++)
        {
            // Each element position is padded by 2 units on every side. Wire control dots below
            // are used unpadded.
            if (xMin >= labObjDianLuTu.elecObjs[i].position.x - 2)
            {
                xMin = labObjDianLuTu.elecObjs[i].position.x - 2;
            }
            if (xMax <= labObjDianLuTu.elecObjs[i].position.x + 2)
            {
                xMax = labObjDianLuTu.elecObjs[i].position.x + 2;
            }

            if (yMin >= labObjDianLuTu.elecObjs[i].position.y - 2)
            {
                yMin = labObjDianLuTu.elecObjs[i].position.y - 2;
            }
            if (yMax <= labObjDianLuTu.elecObjs[i].position.y + 2)
            {
                yMax = labObjDianLuTu.elecObjs[i].position.y + 2;
            }
        }
        for (int i = 0; i < labObjDianLuTu.wireObjs.Count; i++)
        {
            for (int j = 0; j < labObjDianLuTu.wireObjs[i].JieControlDots.Count; j++)
            {
                if (xMin >= labObjDianLuTu.wireObjs[i].JieControlDots[j].x)
                {
                    xMin = labObjDianLuTu.wireObjs[i].JieControlDots[j].x;
                }
                if (xMax <= labObjDianLuTu.wireObjs[i].JieControlDots[j].x)
                {
                    xMax = labObjDianLuTu.wireObjs[i].JieControlDots[j].x;
                }

                if (yMin >= labObjDianLuTu.wireObjs[i].JieControlDots[j].y)
                {
                    yMin = labObjDianLuTu.wireObjs[i].JieControlDots[j].y;
                }
                if (yMax <= labObjDianLuTu.wireObjs[i].JieControlDots[j].y)
                {
                    yMax = labObjDianLuTu.wireObjs[i].JieControlDots[j].y;
                }
            }
        }
        // The offset is the negated box centre in pixels. For one element at (3,1) the box is x
        // 1…5 and y −1…3, so at 20 pixels per cell centerX = −60 and centerY = −20. With both
        // lists empty the box stays 100/−100 and the offset is 0.
        centerX = -0.5f * (xMin + xMax) * labObjDianLuTu.fScalePixel;
        centerY = -0.5f * (yMin + yMax) * labObjDianLuTu.fScalePixel;

        // The offset is copied into the shared object and both refresh flags are raised, rather
        // than redrawing here. Clamping happens only when ReFreshGrid next runs.
        labObjDianLuTu.fCenterX = centerX;
        labObjDianLuTu.fCenterY = centerY;
        isNeedReFreshDianLuTu0 = true;
        isNeedReFreshDianLuTu1 = true;
        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);
    }

    public void OnButtonClearClick()
    {
        gmePanelDLT.SetActive(false);
        gmePanelClient.SetActive(true);
        // Both lists are cleared before the grid and contents are redrawn, so the redraw sees an
        // empty diagram.
        labObjDianLuTu.elecObjs.Clear();
        labObjDianLuTu.wireObjs.Clear();
        ReFreshGrid(0);
        ReFreshDianLuTu(0);
        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);
    }

    public void OnButtonChangeClick()
    {
    }
}
