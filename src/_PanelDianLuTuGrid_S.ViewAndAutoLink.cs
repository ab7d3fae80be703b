/*
 * Keeps a circuit-diagram grid panel in step with its layout every frame, and handles panning,
 * zooming and automatic wiring of terminals that sit at the same spot. LateUpdate reapplies
 * labObjDianLuTu.fScale as the local scale when the screen or panel size changes, and resizes the
 * body to leave room for the left panel. It then picks a full regrid and redraw or a flag-driven
 * redraw. The drag and zoom handlers change the shared centre (centerX, centerY) or fScalePixel on
 * labObjDianLuTu, then call ReFreshGrid and ReFreshDianLuTu themselves. AutoLinkElecObj appends
 * wires to labObjDianLuTu.wireObjs.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour {

    private void LateUpdate()
    {
        float fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        float fHeight = gameObject.GetComponent<RectTransform>().rect.height;

        //左侧面板显示时，主体向右偏移
        float fLeftWidth = 0;
        // The 96-unit offset only takes effect in the panel-size branch below, so the body is laid
        // out again only when the panel's own width or height changes.
        if (gmeScrollView_Left.activeSelf)
        {
            fLeftWidth = 96;
        }

        //窗口大小改变时需要重新设置缩放
        if ((Screen.width != fScreenWidth) || (Screen.height != fScreenHeight))
        {
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);
        }

        //大小发生改变，需要调整图形显示
        if ((fFormWidth != fWidth) || (fFormHeight != fHeight))
        {
            fFormWidth = fWidth;
            fFormHeight = fHeight;
            transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);
            gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gmePanelClient.GetComponent<RectTransform>().rect.width - fLeftWidth, gmePanelClient.GetComponent<RectTransform>().rect.height);
            // With the left panel shown, an 800-wide client gives a body 704 wide, anchored at x =
            // 96.
            gmePanelBody.GetComponent<RectTransform>().anchoredPosition = new Vector2(fLeftWidth, 0);
        }

        // Copied every frame, so labObjDianLuTu always holds the panel's current anchored
        // position.
        labObjDianLuTu.anchoredPosition = gameObject.GetComponent<RectTransform>().anchoredPosition;
        gmePanelGrid.GetComponent<RectTransform>().anchoredPosition = new Vector2(centerX, centerY);

        // A change in body size saves the panel size and centre into labObjDianLuTu and redraws
        // both grid and diagram. Otherwise flag 0 wins over flag 1, and both are cleared, so at
        // most one diagram redraw runs per frame.
        if ((oldWidth != gmePanelBody.GetComponent<RectTransform>().rect.width) || (oldHeight != gmePanelBody.GetComponent<RectTransform>().rect.height))
        {
            oldWidth = gmePanelBody.GetComponent<RectTransform>().rect.width;
            oldHeight = gmePanelBody.GetComponent<RectTransform>().rect.height;
            labObjDianLuTu.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
            labObjDianLuTu.fHeight = gameObject.GetComponent<RectTransform>().rect.height;
            labObjDianLuTu.fCenterX = centerX;
            labObjDianLuTu.fCenterY = centerY;
            ReFreshGrid(true);
            ReFreshDianLuTu(true);
        }
        else if (isNeedReFreshDianLuTu0)
        {
            ReFreshDianLuTu(false);
            isNeedReFreshDianLuTu0 = false;
            isNeedReFreshDianLuTu1 = false;
        }
        else if (isNeedReFreshDianLuTu1)
        {
            ReFreshDianLuTu(true);
            isNeedReFreshDianLuTu0 = false;
            isNeedReFreshDianLuTu1 = false;
        }

        //设置GmeContent宽高
        SetgmeContentDLTSize();
    }

    //位置重合的接线柱之间自动生成连线
    public void AutoLinkElecObj(bool isRefresh_Self)
    {
        // isAdded is set only when isRefresh_Self is true, so a false argument still adds wires
        // but leaves the redraw to the caller.
        bool isAdded = false;

        for (int i = 0; i < labObjDianLuTu.elecObjs.Count; i++)
        {
            // Starting j at i + 1 visits each unordered pair of elements once and never pairs an
            // element with itself.
            for (int j = i + 1; j < labObjDianLuTu.elecObjs.Count; j++)
            {
                LabObjectDianLuTu.ElecObject elecObjFrom = labObjDianLuTu.elecObjs[i];
                LabObjectDianLuTu.ElecObject elecObjTo = labObjDianLuTu.elecObjs[j];

                for (int m = 0; m < elecObjFrom.iJXZCount; m++)
                {
                    if (!elecObjFrom.vctJXZ_Enable[m])
                    {
                        continue;
                    }

                    for (int n = 0; n < elecObjTo.iJXZCount; n++)
                    {
                        if (!elecObjTo.vctJXZ_Enable[n])
                        {
                            continue;
                        }

                        // A terminal's place is the element position plus that terminal's offset.
                        // Two terminals match when they differ by less than 0.3 on both axes: x
                        // values 2.0 and 2.25 match, 2.0 and 2.4 do not.
                        if (!(Mathf.Abs(elecObjFrom.position.x + elecObjFrom.vctJXZ_Position[m].x - (elecObjTo.position.x + elecObjTo.vctJXZ_Position[n].x)) < 0.3f))
                        {
                            continue;
                        }
                        if (!(Mathf.Abs(elecObjFrom.position.y + elecObjFrom.vctJXZ_Position[m].y - (elecObjTo.position.y + elecObjTo.vctJXZ_Position[n].y)) < 0.3f))
                        {
                            continue;
                        }

                        //已经存在这条线（任一方向）时不再添加
                        bool isFound = false;
                        for (int k = 0; k < labObjDianLuTu.wireObjs.Count; k++)
                        {
                            LabObjectDianLuTu.WireObject wireObj = labObjDianLuTu.wireObjs[k];
                            if (wireObj.JXZ_From_ElecObj == elecObjFrom && wireObj.JXZ_To_ElecObj == elecObjTo &&
                                wireObj.JXZ_From_Index == m && wireObj.JXZ_To_Index == n)
                            {
                                isFound = true;
                                break;
                            }
                            if (wireObj.JXZ_To_ElecObj == elecObjFrom && wireObj.JXZ_From_ElecObj == elecObjTo &&
                                wireObj.JXZ_To_Index == m && wireObj.JXZ_From_Index == n)
                            {
                                isFound = true;
                                break;
                            }
                        }

                        if (isFound)
                        {
                            continue;
                        }

                        // The wire keeps both the element references and their guids for each end.
                        LabObjectDianLuTu.WireObject wireObjTemp = new LabObjectDianLuTu.WireObject
                        {
                            JXZ_From_ElecObj = elecObjFrom,
                            str_From_guid = elecObjFrom.guid,
                            JXZ_From_Index = m,
                            JXZ_To_ElecObj = elecObjTo,
                            str_To_guid = elecObjTo.guid,
                            JXZ_To_Index = n
                        };
                        labObjDianLuTu.wireObjs.Add(wireObjTemp);

                        if (isRefresh_Self)
                        {
                            isAdded = true;
                        }
                    }
                }
            }
        }

        if (isAdded)
        {
            // One diagram redraw covers all wires added in this pass.
            ReFreshDianLuTu(false);
        }
    }


    public void OnCoordinatePanelDown()
    {
        Lab3D.isMouseCtrlButton = true;

        // Keeps the centre-to-cursor offset in unscaled units so the drag moves the grid without a
        // jump. With centre 100, mouse 300 and scale 2, relativeX is -50, and a later mouse x of
        // 340 gives centre 120.
        relativeX = centerX - Input.mousePosition.x / transform.lossyScale.x;
        relativeY = centerY - Input.mousePosition.y / transform.lossyScale.y;
        Lab3D.gmePanelControlDown = gameObject;
    }

    public void OnCoordinatePanelDrag()
    {
        // While CameraMain_S.IsChange is set, drag events leave the centre unchanged.
        if (CameraMain_S.IsChange)
        {
            return;
        }

        centerX = Input.mousePosition.x / transform.lossyScale.x + relativeX;
        centerY = Input.mousePosition.y / transform.lossyScale.y + relativeY;
        labObjDianLuTu.fCenterX = centerX;
        labObjDianLuTu.fCenterY = centerY;

        ReFreshGrid(true);
        ReFreshDianLuTu(true);
    }

    public void OnZoomIn()
    {
        // Hides gmePanelDLT and shows the client panel before redrawing, and closes both menus
        // afterwards.
        gmePanelDLT.SetActive(false);
        gmePanelClient.SetActive(true);
        // Zooming in and then out does not return to the start: 100 becomes 110, then 99.
        labObjDianLuTu.fScalePixel = labObjDianLuTu.fScalePixel * 1.1f;
        ReFreshGrid(true);
        ReFreshDianLuTu(true);

        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);
    }

    public void OnZoomOut()
    {
        gmePanelDLT.SetActive(false);
        gmePanelClient.SetActive(true);
        labObjDianLuTu.fScalePixel = labObjDianLuTu.fScalePixel  * 0.9f;
        ReFreshGrid(true);
        ReFreshDianLuTu(true);

        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);
    }
}
