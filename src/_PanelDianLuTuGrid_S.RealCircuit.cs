/*
 * Rebuilds the 3D lab scene from the circuit diagram and toggles the diagram's left button strip.
 * ToRealCircuit clears lab objects that were not drawn and places one prefab per diagram element
 * on the ground plane. It then creates one wire object per diagram wire, whose strDates, intDates,
 * vector3Dates and colorDates hold the wire's two end elements, terminal indices, terminal
 * positions, bend points and color. Elements must exist before wires, because the wire data reads
 * each element's labObjToReal and its terminal children. The two button handlers mirror each
 * other, resizing the body panel to give up or take back a 96-unit strip.
 */
using UnityEngine;

using System;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour
{
    /// <summary>
    /// Everything between the panel switch and the menu hiding runs only when an object named
    /// Lab3D.PlayerParentName exists; otherwise only the panels change.
    /// </summary>
    public void ToRealCircuit()
    {
        // These distances and mark positions are scratch values for the slider-terminal choice
        // made per wire below, and are overwritten each time they are used.
        float fMinDist0;
        float fMinDist1;
        float fMinDist2;
        float fMinDist3;
        Vector3 vFromMark0;
        Vector3 vFromMark1;
        Vector3 vToMark0;
        Vector3 vToMark1;

        gmePanelDLT.SetActive(false);
        gmePanelClient.SetActive(true);

        if (GameObject.Find(Lab3D.PlayerParentName) != null)
        {
            // Moves the player object to the scene root before the lab objects are cleared.
            GameObject.Find(Lab3D.PlayerName).transform.SetParent(null);

            for (int iOrigLabObjIndex = 0; iOrigLabObjIndex < Lab3D.labObjs.Count; iOrigLabObjIndex++)
            {
                if (Lab3D.labObjs[iOrigLabObjIndex].gmeObj == null) continue;
                // Keeps only objects whose names start with Lab3D.DrawItem_, destroying the rest
                // and dropping their records; entries with no GameObject are kept. Decrementing
                // the index after RemoveAt makes the loop revisit the slot that the next entry has
                // shifted into.
                if (!Lab3D.labObjs[iOrigLabObjIndex].gmeObj.name.StartsWith(Lab3D.DrawItem_))
                {
                    UnityEngine.Object.DestroyImmediate(Lab3D.labObjs[iOrigLabObjIndex].gmeObj);
                    Lab3D.labObjs.RemoveAt(iOrigLabObjIndex);
                    iOrigLabObjIndex--;
                }
            }

            // Empties the shared Lab3D registries and resets the name counter that the wires below
            // use with post-increment.
            Lab3D.tranCtrls.Clear();
            Lab3D.psWorlds.Clear();
            Lab3D.Players.Clear();
            Lab3D.PlayerControllers.Clear();
            Lab3D.ObjNameNO = 1;
            LabProgram.Init();

            for (int iOrigElecObjIndex = 0; iOrigElecObjIndex < labObjDianLuTu.elecObjs.Count; iOrigElecObjIndex++)
            {
                // Diagram coordinates become world X and Z at 0.05 per unit with Y at 0, so a
                // diagram position of (20, 40) lands at (1, 0, 2).
                UnityEngine.Object.Instantiate(Resources.Load(labObjDianLuTu.elecObjs[iOrigElecObjIndex].labObj.prefabName), new Vector3(
                     labObjDianLuTu.elecObjs[iOrigElecObjIndex].position.x * 0.05f, 0,
                    labObjDianLuTu.elecObjs[iOrigElecObjIndex].position.y * 0.05f), Quaternion.identity);
                // The record of the new instance is read as the last entry of Lab3D.labObjs, so
                // nothing else may be appended between the instantiation and this line.
                labObjDianLuTu.elecObjs[iOrigElecObjIndex].labObjToReal = Lab3D.labObjs[Lab3D.labObjs.Count - 1];

                // When the element's data came from the real scene, its stored settings are copied
                // onto the new record, but the generated name is saved and restored so the record
                // keeps its own name.
                if (labObjDianLuTu.elecObjs[iOrigElecObjIndex].islabObjDataFromReal)
                {
                    string strName = labObjDianLuTu.elecObjs[iOrigElecObjIndex].labObjToReal.name;
                    labObjDianLuTu.elecObjs[iOrigElecObjIndex].labObjToReal.Copy(labObjDianLuTu.elecObjs[iOrigElecObjIndex].labObj);
                    labObjDianLuTu.elecObjs[iOrigElecObjIndex].labObjToReal.name = strName;
                }

                // Each rotation step is 45 degrees, applied negatively about Y, so iRotate 2 gives
                // -90. Flipped elements (isReplaceH) turn another 180 degrees, except
                // XieJieWuYuanJian types, whose flip is handled on the wires by swapping terminals
                // 0 and 3.
                labObjDianLuTu.elecObjs[iOrigElecObjIndex].labObjToReal.eulerAngles0 = new Vector3(0, -labObjDianLuTu.elecObjs[iOrigElecObjIndex].iRotate * 45f, 0);
                if (labObjDianLuTu.elecObjs[iOrigElecObjIndex].isReplaceH
                    && !labObjDianLuTu.elecObjs[iOrigElecObjIndex].strType.StartsWith(Lab3D.XieJieWuYuanJian))
                {
                    labObjDianLuTu.elecObjs[iOrigElecObjIndex].labObjToReal.eulerAngles0 += new Vector3(0, 180f, 0);
                }
            }

            for (int iOrigWireObjIndex = 0; iOrigWireObjIndex < labObjDianLuTu.wireObjs.Count; iOrigWireObjIndex++)
            {
                // isLoading is raised only while the wire prefab is being instantiated and is
                // lowered right after.
                Lab3D.isLoading = true;
                GameObject gmeObj = UnityEngine.Object.Instantiate(Resources.Load(Lab3D.ResPath_ElectricsObjects + Lab3D.ZhuTiXiao + ".prefab"), Vector3.zero, Quaternion.identity) as GameObject;
                Lab3D.isLoading = false;

                // As with the elements, the wire's record is the last entry in Lab3D.labObjs after
                // instantiation, and it is then filled in by hand.
                LabObject labObj = Lab3D.labObjs[Lab3D.labObjs.Count - 1];
                gmeObj.name = "D" + Lab3D.ObjNameNO++;
                labObj.gmeObj = gmeObj;
                labObj.name = gmeObj.name;
                labObj.parentName = "";
                labObj.prefabName = Lab3D.ResPath_ElectricsObjects + Lab3D.ZhuTiXiao + ".prefab";
                labObj.type = Lab3D.ZhuTiXiao_;
                labObj.position0 = gmeObj.transform.position;
                labObj.eulerAngles0 = gmeObj.transform.eulerAngles;
                labObj.scale0 = gmeObj.transform.localScale;
                labObj.isCastShadows = false;
                labObj.isRigidbody = false;
                labObj.isUseGravity = false;
                labObj.isKinematic = true;

                // Elements are matched by reference. Each match appends one name, one terminal
                // index and one terminal world position, so with one match per end, every list
                // begins with the from-end and then the to-end.
                for (int iFromElecObjIndex = 0; iFromElecObjIndex < labObjDianLuTu.elecObjs.Count; iFromElecObjIndex++)
                {
                    if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_ElecObj != labObjDianLuTu.elecObjs[iFromElecObjIndex]) continue;

                    bool isSwapFrom = labObjDianLuTu.elecObjs[iFromElecObjIndex].strType.StartsWith(Lab3D.XieJieWuYuanJian)
                        && labObjDianLuTu.elecObjs[iFromElecObjIndex].isReplaceH;
                    // For a flipped XieJieWuYuanJian element, terminals 0 and 3 are swapped only
                    // while the data is recorded; other indices pass through unchanged.
                    if (isSwapFrom)
                    {
                        if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index == 0)
                        {
                            labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index = 3;
                        }
                        else if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index == 3)
                        {
                            labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index = 0;
                        }
                    }

                    labObj.strDates.Add(labObjDianLuTu.elecObjs[iFromElecObjIndex].labObjToReal.name);
                    labObj.intDates.Add(labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index);
                    labObj.vector3Dates.Add(Lab3D.GetChildGameObjectByName(labObjDianLuTu.elecObjs[iFromElecObjIndex].labObjToReal.gmeObj,
                        Lab3D.JieXianZhu_ + labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index).transform.position);

                    // The swap is undone so the diagram wire keeps its original index, and a later
                    // conversion starts from the same data.
                    if (isSwapFrom)
                    {
                        if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index == 0)
                        {
                            labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index = 3;
                        }
                        else if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index == 3)
                        {
                            labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_From_Index = 0;
                        }
                    }
                }

                // The to-end is recorded the same way after the from-end, so it sits at position 1
                // in strDates, intDates and vector3Dates.
                for (int iToElecObjIndex = 0; iToElecObjIndex < labObjDianLuTu.elecObjs.Count; iToElecObjIndex++)
                {
                    if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_ElecObj != labObjDianLuTu.elecObjs[iToElecObjIndex]) continue;

                    bool isSwapTo = labObjDianLuTu.elecObjs[iToElecObjIndex].strType.StartsWith(Lab3D.XieJieWuYuanJian)
                        && labObjDianLuTu.elecObjs[iToElecObjIndex].isReplaceH;
                    if (isSwapTo)
                    {
                        if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index == 0)
                        {
                            labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index = 3;
                        }
                        else if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index == 3)
                        {
                            labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index = 0;
                        }
                    }

                    labObj.strDates.Add(labObjDianLuTu.elecObjs[iToElecObjIndex].labObjToReal.name);
                    labObj.intDates.Add(labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index);
                    labObj.vector3Dates.Add(Lab3D.GetChildGameObjectByName(labObjDianLuTu.elecObjs[iToElecObjIndex].labObjToReal.gmeObj,
                        Lab3D.JieXianZhu_ + labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index).transform.position);

                    if (isSwapTo)
                    {
                        if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index == 0)
                        {
                            labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index = 3;
                        }
                        else if (labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index == 3)
                        {
                            labObjDianLuTu.wireObjs[iOrigWireObjIndex].JXZ_To_Index = 0;
                        }
                    }
                }

                // intDates[2] holds the bend-point count. The bend points follow in vector3Dates
                // from position 2, scaled like the elements and raised to 0.0168 on Y. With no
                // bend points, vector3Dates holds just the two terminal positions.
                labObj.intDates.Add(labObjDianLuTu.wireObjs[iOrigWireObjIndex].JieControlDots.Count);
                for (int iJieControlDotIndex = 0; iJieControlDotIndex < labObjDianLuTu.wireObjs[iOrigWireObjIndex].JieControlDots.Count; iJieControlDotIndex++)
                {
                    labObj.vector3Dates.Add(new Vector3(labObjDianLuTu.wireObjs[iOrigWireObjIndex].JieControlDots[iJieControlDotIndex].x * 0.05f, 0.0168f, labObjDianLuTu.wireObjs[iOrigWireObjIndex].JieControlDots[iJieControlDotIndex].y * 0.05f));
                }
                // The wire's color is the diagram wire's colReal.
                labObj.colorDates.Add(labObjDianLuTu.wireObjs[iOrigWireObjIndex].colReal);

                // For a HuaDongBianZuQi from-end on terminal 1 or 2, the terminal is chosen by
                // which of marks 0 and 2 is nearer the wire's next point. That point is the to-end
                // terminal when there are no bend points, otherwise the first bend point. A nearer
                // or equal mark 0 gives 1 and a nearer mark 2 gives 2, so distances 0.3 and 0.5
                // give 1. Only the index changes; vector3Dates[0] keeps the position recorded
                // above.
                if (labObj.strDates[0].StartsWith(Lab3D.HuaDongBianZuQi)
                    && (labObj.intDates[0] == 1 || labObj.intDates[0] == 2))
                {
                    vFromMark0 = Lab3D.GetChildGameObjectByName(Lab3D.FindLabObjectByName(labObj.strDates[0]).gmeObj, Lab3D.MarkItem_ + 0).transform.position;
                    vFromMark1 = Lab3D.GetChildGameObjectByName(Lab3D.FindLabObjectByName(labObj.strDates[0]).gmeObj, Lab3D.MarkItem_ + 2).transform.position;
                    if (labObj.intDates[2] == 0)
                    {
                        fMinDist0 = Vector3.Distance(vFromMark0, labObj.vector3Dates[1]);
                        fMinDist1 = Vector3.Distance(vFromMark1, labObj.vector3Dates[1]);
                    }
                    else
                    {
                        fMinDist0 = Vector3.Distance(vFromMark0, labObj.vector3Dates[2]);
                        fMinDist1 = Vector3.Distance(vFromMark1, labObj.vector3Dates[2]);
                    }
                    if (fMinDist0 <= fMinDist1)
                    {
                        labObj.intDates[0] = 1;
                    }
                    else
                    {
                        labObj.intDates[0] = 2;
                    }
                }

                // Same correction for the to-end, measured against the from-end terminal
                // (vector3Dates[0]) when there are no bend points, or against the last bend point
                // otherwise. Ties (distance equal) pick terminal 1.
                if (labObj.strDates[1].StartsWith(Lab3D.HuaDongBianZuQi)
                    && (labObj.intDates[1] == 1 || labObj.intDates[1] == 2))
                {
                    vToMark0 = Lab3D.GetChildGameObjectByName(Lab3D.FindLabObjectByName(labObj.strDates[1]).gmeObj, Lab3D.MarkItem_ + 0).transform.position;
                    vToMark1 = Lab3D.GetChildGameObjectByName(Lab3D.FindLabObjectByName(labObj.strDates[1]).gmeObj, Lab3D.MarkItem_ + 2).transform.position;
                    if (labObj.intDates[2] == 0)
                    {
                        fMinDist2 = Vector3.Distance(vToMark0, labObj.vector3Dates[0]);
                        fMinDist3 = Vector3.Distance(vToMark1, labObj.vector3Dates[0]);
                    }
                    else
                    {
                        fMinDist2 = Vector3.Distance(vToMark0, labObj.vector3Dates[labObj.vector3Dates.Count - 1]);
                        fMinDist3 = Vector3.Distance(vToMark1, labObj.vector3Dates[labObj.vector3Dates.Count - 1]);
                    }
                    if (fMinDist2 <= fMinDist3)
                    {
                        labObj.intDates[1] = 1;
                    }
                    else
                    {
                        labObj.intDates[1] = 2;
                    }
                }
            }

            // Once all objects exist, player controls and terminals are refreshed and every
            // existing link is removed. Links are then added and positioned record by record,
            // starting from an empty state.
            Lab3D.UpdatePlayerAndPlayerControl();
            ElectricsCommon.UpdateJieXianZhus();
            Lab3D.RemoveAllLinkeds();

            for (int iSrcLabObjIndex = 0; iSrcLabObjIndex < Lab3D.labObjs.Count; iSrcLabObjIndex++)
            {
                Lab3D.AddLinkTos(Lab3D.labObjs[iSrcLabObjIndex]);
                Lab3D.FixLinkTosPosition(Lab3D.labObjs[iSrcLabObjIndex]);
            }
        }

        // Both menus are hidden whether or not the rebuild ran.
        gmePanelMenu.SetActive(false);
        gmePanelMenuWire.SetActive(false);
    }
    public void OnButtonBtnsHideClick()
    {
        float fXIndex = 0;
        labObjDianLuTu.isShowBtns = false;
        gmeScrollView_Left.SetActive(false);//px  
        fXIndex = 0;
        // The scroll view has just been deactivated, so activeSelf is false, fXIndex stays 0 and
        // the body takes the client panel's full width at x 0.
        if (gmeScrollView_Left.activeSelf)
        {
            fXIndex = 96;
        }
        // The panel's scale is reapplied from the stored fScale on every toggle.
        gameObject.transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);
        gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gmePanelClient.GetComponent<RectTransform>().rect.width - fXIndex, gmePanelClient.GetComponent<RectTransform>().rect.height);
        gmePanelBody.GetComponent<RectTransform>().anchoredPosition = new Vector2(fXIndex, 0);
        // Only one of the two toggle buttons is visible at a time, and each handler shows the
        // other one.
        gmeButtonBtnsHide.SetActive(false);//px  
        gmeButtonBtnsShow.SetActive(true);//px  
    }
    public void OnButtonBtnsShowClick()
    {
        float fXIndex = 0;

        labObjDianLuTu.isShowBtns = true;
        gmeScrollView_Left.SetActive(true);//px  
        fXIndex = 0;
        // activeSelf is true right after SetActive(true), so the body is shifted right by 96 and
        // narrowed by the same amount: a client 800 wide gives a body 704 wide at x 96.
        if (gmeScrollView_Left.activeSelf)
        {
            fXIndex = 96;
        }
        gameObject.transform.localScale = new Vector3(labObjDianLuTu.fScale, labObjDianLuTu.fScale, labObjDianLuTu.fScale);
        gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(gmePanelClient.GetComponent<RectTransform>().rect.width - fXIndex, gmePanelClient.GetComponent<RectTransform>().rect.height);
        gmePanelBody.GetComponent<RectTransform>().anchoredPosition = new Vector2(fXIndex, 0);
        gmeButtonBtnsHide.SetActive(true);//px  
        gmeButtonBtnsShow.SetActive(false);//px  

    }
}
