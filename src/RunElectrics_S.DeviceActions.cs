/*
 * Carries out the menu actions for the currently selected lab device: toggling the DC display
 * mode, turning the device, opening its settings panel, deleting it, and building a wire between
 * two terminals with two clicks. Most actions start from Lab3D.lastSelectedGmeObjName, look up its
 * LabObject and act only when its GameObject is on the layer named by the encoded string 216.
 * Settings panels are looked up among gme_CanvasMain's children by name prefix and loaded from
 * Resources only when none exists. The wireCreating field holds the half-built wire between the
 * first and second terminal click.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public partial class RunElectrics_S : MonoBehaviour
{
    // ElecDirectI - 设备直流
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ElecDirectI()
    {
        // Flips between 0 and 1; any value other than 0, for example 2, becomes 0.
        if (ElectricsCommon.iDirectIShowType == 0)
            ElectricsCommon.iDirectIShowType = 1;
        else
            ElectricsCommon.iDirectIShowType = 0;
        Debug.Log(EncodedStrings.Get(62874) + ElectricsCommon.iDirectIShowType);
    }

    // ElecObjectRotate 设备右转
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ElecObjectRotate()
    {
        // A null name means nothing is selected, so there is nothing to turn.
        if (Lab3D.lastSelectedGmeObjName == null)
            return;
        LabObject labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        if (labObj == null)
            return;
        // Only objects on the device layer can turn; objects on any other layer are left as they
        // are.
        if (labObj.gmeObj.layer != LayerMask.NameToLayer(EncodedStrings.Get(216)))
            return;
        // These name prefixes, checked on the LabObject's name, mark objects that must never be
        // turned.
        if (labObj.name.StartsWith(EncodedStrings.Get(7426)))
            return;
        if (labObj.name.StartsWith(EncodedStrings.Get(10672)))
            return;
        if (labObj.name.StartsWith("LabObjectCurve"))
            return;
        if (labObj.name.StartsWith("LabObjectTable"))
            return;
        if (labObj.name.StartsWith("LabObjectDianLuTu"))
            return;
        // Transform.Rotate defaults to local space, so this turns 45 degrees about the object's
        // own Y axis; eight presses bring it back to its start.
        labObj.gmeObj.transform.Rotate(0f, 45, 0f);
    }

    // ElecObjectRotate1 设备左转
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ElecObjectRotate1()
    {
        if (Lab3D.lastSelectedGmeObjName == null)
            return;
        LabObject labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        if (labObj == null)
            return;
        if (labObj.gmeObj.layer != LayerMask.NameToLayer(EncodedStrings.Get(216)))
            return;
        if (labObj.name.StartsWith(EncodedStrings.Get(7426)))
            return;
        if (labObj.name.StartsWith(EncodedStrings.Get(10672)))
            return;
        if (labObj.name.StartsWith("LabObjectCurve"))
            return;
        if (labObj.name.StartsWith("LabObjectTable"))
            return;
        if (labObj.name.StartsWith("LabObjectDianLuTu"))
            return;
        // 315 degrees equals -45, so one left turn undoes one right turn; the exclusions are the
        // same as in ElecObjectRotate.
        labObj.gmeObj.transform.Rotate(0f, 315, 0f);
    }

    // ElecSetting - 设备设置
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ElecSetting()
    {
        GameObject dlgSetting;
        LabObject labObj;
        GameObject mirrorGme;
        GameObject gmeMirror;
        string strGme;
        // The canvas is found by name once and cached in the field for later calls.
        if (gme_CanvasMain == null)
        {
            gme_CanvasMain = GameObject.Find(EncodedStrings.Get(3984));
        }
        // A selection whose object is not on the device layer is cleared to an empty string, so
        // the general settings branch below runs instead.
        if (Lab3D.lastSelectedGmeObjName != null
            && Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) != null
            && Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).gmeObj.layer != LayerMask.NameToLayer(EncodedStrings.Get(216)))
        {
            Lab3D.lastSelectedGmeObjName = "";
        }

        // With no device selected, the general settings dialog is opened; if a child with its name
        // prefix already exists, nothing new is created.
        if (Lab3D.lastSelectedGmeObjName == null || Lab3D.lastSelectedGmeObjName == "" || Lab3D.lastSelectedGmeObjName == EncodedStrings.Get(9898))
        {
            dlgSetting = Lab3D.GetChildGameObjectStartsWith(gme_CanvasMain, EncodedStrings.Get(46792));
            if (dlgSetting == null)
            {
                dlgSetting = (GameObject)GameObject.Instantiate(Resources.Load(EncodedStrings.Get(62902)), Vector3.zero, Quaternion.identity);
                dlgSetting.transform.SetParent(gme_CanvasMain.transform);
                // Each axis gets PanelFormScaleBase / PanelFormScale, for example a base of 1 and
                // a scale of 2 gives 0.5.
                dlgSetting.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                RectTransform rtDlgSetting = dlgSetting.GetComponent<RectTransform>();
                Rect rtMain = gme_CanvasMain.GetComponent<RectTransform>().rect;
                // x is minus half the canvas width, for example -960 on a canvas 1920 wide.
                rtDlgSetting.anchoredPosition = new Vector2(-rtMain.width / 2 + 0, 0);
                // In VR and in 3D mode local z is zeroed so the panel lies in the canvas plane; in
                // the other mode z stays as instantiated.
                if (CameraMain_S.IsVR)
                {
                    dlgSetting.transform.localPosition = new Vector3(dlgSetting.transform.localPosition.x, dlgSetting.transform.localPosition.y, 0);
                }
                else
                {
                    if (CameraMain_S.Is3D)
                    {
                        dlgSetting.transform.localPosition = new Vector3(dlgSetting.transform.localPosition.x, dlgSetting.transform.localPosition.y, 0);
                    }
                }
            }
            print(1);
            return;
        }

        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        if (labObj == null)
            return;
        if (Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).gmeObj.layer != LayerMask.NameToLayer(EncodedStrings.Get(216)))
            return;

        // Objects with this prefix open a colour dialog seeded from the object's
        // _Wire_S.wireColor; if that dialog already exists, its colour is not refreshed and
        // nothing else happens.
        if (labObj.name.StartsWith(EncodedStrings.Get(7426)))
        {
            gmeMirror = Lab3D.GetChildGameObjectStartsWith(gme_CanvasMain, EncodedStrings.Get(7440));
            if (gmeMirror == null)
            {
                gmeMirror = (GameObject)GameObject.Instantiate(Resources.Load(EncodedStrings.Get(7494)), Vector3.zero, Quaternion.identity);
                gmeMirror.transform.SetParent(gme_CanvasMain.transform);
                gmeMirror.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                RectTransform rtMirror = gmeMirror.GetComponent<RectTransform>();
                Rect rt1 = gme_CanvasMain.GetComponent<RectTransform>().rect;
                rtMirror.anchoredPosition = new Vector2(-rt1.width / 2 + 0, 0);
                if (CameraMain_S.IsVR)
                {
                    gmeMirror.transform.localPosition = new Vector3(gmeMirror.transform.localPosition.x, gmeMirror.transform.localPosition.y, 0);
                }
                else
                {
                    if (CameraMain_S.Is3D)
                    {
                        gmeMirror.transform.localPosition = new Vector3(gmeMirror.transform.localPosition.x, gmeMirror.transform.localPosition.y, 0);
                    }
                }

                gmeMirror.GetComponent<_ColorSetting_S>().color = labObj.gmeObj.GetComponent<_Wire_S>().wireColor;
            }
            return;
        }

        // Takes the text after the last separator, for example a name of length 10 with the
        // separator at index 3 gives start 4 and length 6; with no separator LastIndexOf returns
        // -1 and the whole name is kept.
        strGme = labObj.settingDialogName.Substring(labObj.settingDialogName.LastIndexOf(EncodedStrings.Get(2490)) + 1, labObj.settingDialogName.Length - labObj.settingDialogName.LastIndexOf(EncodedStrings.Get(2490)) - 1);

        // Instantiated objects carry a "(Clone)" suffix, which the prefix match still finds.
        mirrorGme = Lab3D.GetChildGameObjectStartsWith(gme_CanvasMain, strGme);

        // The message goes to the device and its ancestors on every opening, even when the dialog
        // already exists.
        labObj.gmeObj.SendMessageUpwards(EncodedStrings.Get(20930));

        if (mirrorGme == null)
        {
            // The full settingDialogName is the Resources path, while only its last segment is
            // used to find an existing instance.
            mirrorGme = (GameObject)GameObject.Instantiate(Resources.Load(labObj.settingDialogName), Vector3.zero, Quaternion.identity);
            mirrorGme.transform.SetParent(gme_CanvasMain.transform);
            mirrorGme.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
            RectTransform rtSetting = mirrorGme.GetComponent<RectTransform>();
            Rect rt = gme_CanvasMain.GetComponent<RectTransform>().rect;
            rtSetting.anchoredPosition = new Vector2(-rt.width / 2 + 0, 0);
        }

        // Unlike the branches above, z is zeroed here for an existing dialog too.
        if (CameraMain_S.IsVR)
        {
            mirrorGme.transform.localPosition = new Vector3(mirrorGme.transform.localPosition.x, mirrorGme.transform.localPosition.y, 0);
        }
        else
        {
            if (CameraMain_S.Is3D)
            {
                mirrorGme.transform.localPosition = new Vector3(mirrorGme.transform.localPosition.x, mirrorGme.transform.localPosition.y, 0);
            }
        }
    }

    // ElecDelete - 设备删除
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ElecDelete()
    {
        LabObject labObj;
        GameObject dlgSetting, dlgSettingMirror;
        RunElectrics_S runElecSrc;
        // Deletion is blocked while a dialog is shown.
        if (Lab3D.isShowingDialog == true)
            return;

        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        if (labObj != null)
        {
            // The removal itself is handed to the RunElectrics_S on the named scene object, which
            // need not be this instance.
            runElecSrc = GameObject.Find(EncodedStrings.Get(4010)).GetComponent<RunElectrics_S>();
            if (runElecSrc == null)
                return;

            runElecSrc.DeleteSelecteElecDevOrElecWire();

            labObj.labMenu.isShowing = false;
        }

        // Both dialogs are hidden, not destroyed, whether or not anything was deleted;
        // GameObject.Find only returns active objects.
        dlgSetting = GameObject.Find(EncodedStrings.Get(6106));
        dlgSettingMirror = GameObject.Find(EncodedStrings.Get(63036));

        if (dlgSetting != null)
        {
            dlgSetting.SetActive(false);
        }
        if (dlgSettingMirror != null)
        {
            dlgSettingMirror.SetActive(false);
        }

        // Resets the selection and freeze flags so normal mouse control resumes.
        Lab3D.isMouseSelected = false;
        Lab3D.isFreeze = false;
        Lab3D.isMouseCtrlButton = true;

        // Terminal state is refreshed after the device or wire is gone.
        ElectricsCommon.UpdateJieXianZhus();
    }

    /// <summary>
    /// The first terminal click starts a wire anchored at that terminal; the second click on the
    /// same device and node cancels it, and a click on any other terminal finishes it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseDownJieXianZhu(ElectricsDeviceJieXianZhuInfo jie_xian_zhu)
    {
        _Wire_S wireCreaing_;
        // Clicks are ignored while any modal level is open.
        if (Lab3D.iShowModalLevel != 0)
            return;
        Debug.Log(EncodedStrings.Get(63072));
        if (CanCreateWire == false)
            return;
        if (wireCreating == null)
        {
            ElectricsCommon.isOperateWire = true;
            gmeObjLayerForCreateElecWire.SetActive(true);
            // The wire prefab is loaded from the electrics objects resource path plus an encoded
            // name.
            wireCreating = (GameObject)GameObject.Instantiate(Resources.Load(Lab3D.ResPath_ElectricsObjects + EncodedStrings.Get(25160)), Vector3.zero, Quaternion.identity);
            wireCreating.GetComponent<_Wire_S>().LinkFrom(jie_xian_zhu);
            return;
        }
        wireCreaing_ = wireCreating.GetComponent<_Wire_S>();
        if (wireCreaing_.JieXianZhuFrom.DeviceObjcet == jie_xian_zhu.DeviceObjcet && wireCreaing_.JieXianZhuFrom.Node == jie_xian_zhu.Node)
        {
            Destroy(wireCreating);
            ElectricsCommon.isOperateWire = false;
        }
        else
        {
            // The last intermediate point is removed before the wire is linked to its end
            // terminal.
            wireCreaing_.RemoveLastAcrossPoint();
            wireCreaing_.LinkTo(jie_xian_zhu);
            Debug.Log(EncodedStrings.Get(63150));
        }
        // Both outcomes end the pending wire and hide the overlay layer, so the next click starts
        // a new wire.
        wireCreating = null;
        gmeObjLayerForCreateElecWire.SetActive(false);
    }
}
