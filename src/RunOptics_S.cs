/*
 * Builds and drives an optics lab scene: it registers the catalogue of optics equipment buttons,
 * switches scene lights, toggles the camera between perspective and orthographic views, opens
 * property dialogs, and saves and loads scenes as binary files. Awake fills Lab3D.labQJX.buttons
 * before any loading happens. LoadFromFile and LoadLabScene only work out a path and hand it to
 * LoadFromFileKernel. LoadFromFileKernel clears the scene with ClearAll(1), reads the file in the
 * same field order that SaveToFileKernel writes, and then calls RecoverSet to reapply the saved UI
 * and camera state. Most state lives in static members of Lab3D and OpticCommon, so this component
 * shares it with the rest of the program instead of owning it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Valve.VR;

/// <summary>
/// Static members (LightState, strCurrentFileName, ClearAll) are shared by every instance. The
/// instance methods depend on scene objects being found by name: "Directional Light", "BOXES",
/// "MenuLight", "CanvasMain", "Main Camera" and "LabObjects".
/// </summary>
public class RunOptics_S : MonoBehaviour
{
    /// <summary>
    /// Static, so the last light state applies to every instance. It starts as true, meaning lights
    /// on, and SetOpticState reapplies it.
    /// </summary>
    public static bool LightState = true;
    public GameObject BoxA;
    public GameObject _LabRoom;
    private static GameObject gmePanelQJXButtons;
    private GameObject Mainlight;
    private GameObject CubLight;

    private void Awake()
    {
        // GameObject.Find only returns active objects. If the directional light is inactive here,
        // Mainlight stays null and LightSwittch will throw when it calls SetActive.
        Mainlight = GameObject.Find("Directional Light");
        // The value set in the Inspector is overwritten. LightSwittch walks the children of the
        // object found here.
        BoxA = GameObject.Find("BOXES");
        ShowLine.QJXState = 2;
        // The button catalogue is appended during Awake, so it is in place before Start or any
        // file load. LoadFromFileKernel calls ClearAll(1), which keeps these entries.
        LoadOpticsQJX();
        // This lookup runs after the catalogue is built. It may find nothing, which is why
        // LightSwittch null-checks CubLight and no other light.
        CubLight = GameObject.Find("MenuLight");
        

    }

    private GameObject gmeCanvasMain;
    private GameObject CamMain;

    // Start is called before the first frame update
    void Start()
    {
    }

    /// <summary>
    /// An empty string marks a scene with no file name. ClearAll resets it to empty, and
    /// LoadFromFileKernel sets it only after a load succeeds.
    /// </summary>
    public static string strCurrentFileName = "";
    private bool isFirstLateUpdate;
    private string strFileNameForStart;

    /// <summary>
    /// Input.GetKey stays true for every frame the key is held. The delete handler therefore runs
    /// once per frame for as long as Delete is pressed, not once per press.
    /// </summary>
    void LateUpdate()
    {
        if (Input.GetKey(KeyCode.Delete))
        {
            PanelButtonDelete_S pbds = new PanelButtonDelete_S();
            pbds.OnButtonDeleteDown();
        }
    }


    /// <summary>
    /// Records the state in two static flags and turns the lights on or off. LightState is what
    /// SetOpticState reapplies, and OpticCommon.LightBool is what the save file stores and what
    /// RecoverSet pushes to the toggle.
    /// </summary>
    public void LightSwittch(bool OnOff)
    {
        LightState = OnOff;
        OpticCommon.LightBool = OnOff;
        // MenuLight is optional. The directional light and BOXES have no such check, so they must
        // exist.
        if (CubLight != null)
        {
            CubLight.SetActive(OnOff);
        }

        Mainlight.SetActive(OnOff);
        // Every child of BoxA is visited, but only children named exactly "灯笼5" are switched. All
        // other children keep their current active state.
        foreach (Transform child in BoxA.transform)
        {
            if (child.name != "灯笼5")
            {
                continue;
            }
            child.gameObject.SetActive(OnOff);

        }
    }

    /// <summary>
    /// Sets a shared Lab3D flag and nothing else. Other code reads that flag to tell that the mouse
    /// is working a button.
    /// </summary>
    public void OnButtonDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }


    /// <summary>
    /// Appends one descriptor per equipment button to Lab3D.labQJX.buttons, in panel order. Nothing
    /// checks for duplicates, so a second call adds the whole list again; ClearAll(0) is what
    /// empties it. Each entry pairs a button asset under ResPath_OpticsButtons with an object
    /// prefab under ResPath_Objects. Each entry also names the .qjx sub-panel it belongs to.
    /// </summary>
    private void LoadOpticsQJX()
    {
        //load 光具座面板表格（光具座，放光源，放）
        LabQJX.QJXButton b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "1-光具座.btn";
        // Every entry in the catalogue starts with Count0 and Count both set to 100 and isCreating
        // false.
        b.Count0 = b.Count = 100; b.isCreating = false;
        // The first group of entries is assigned to the "optics_finish.qjx" sub-panel. From the
        // 柱形体 entry onward the sub-panel changes.
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "2-光具座.prefab";
        b.gmeObjBtnName = "-光具座";
        Lab3D.labQJX.buttons.Add(b);

        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "2-像屏.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl();  b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "2-像屏.prefab";
        b.gmeObjBtnName = "-像屏";
        Lab3D.labQJX.buttons.Add(b);

        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "21-日光灯.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "20-日光灯.prefab";
        b.gmeObjBtnName = "-日光灯";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "1-平行光片.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "3-平行光片.prefab";
        b.gmeObjBtnName = "-平行光片";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "3-单缝.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "3-单缝.prefab";
        b.gmeObjBtnName = "-单缝";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "3-双缝.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "3-双缝.prefab";
        b.gmeObjBtnName = "-双缝";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "3-单色光片.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "3-单色光片.prefab";
        b.gmeObjBtnName = "-单色光片";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "4-凸透镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "6-薄透凸透镜.prefab";
        // This display name also appears on the next entry, which uses a different button and
        // prefab. Code that looks buttons up by gmeObjBtnName cannot tell the two apart; the same
        // holds for the two "-平面镜" entries and the two "-双缝" entries.
        b.gmeObjBtnName = "-凸透镜";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "22-凸透镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "7-薄透凸透镜.prefab";
        b.gmeObjBtnName = "-凸透镜";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "23-凹透镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "9-薄透凹透镜.prefab";
        b.gmeObjBtnName = "-凹透镜";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "4-光屏.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "8-光屏.prefab";
        b.gmeObjBtnName = "-光屏（平面屏）";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "24-光屏.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "11-光屏.prefab";
        b.gmeObjBtnName = "-光屏（球面屏）";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "5-平面镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "5-平面镜.prefab";
        b.gmeObjBtnName = "-平面镜";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "23-平面镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "10-平面镜.prefab";
        b.gmeObjBtnName = "-平面镜";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "6-全反射装置.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "Env_FM.prefab";
        b.gmeObjBtnName = "-全反射装置";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;

        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "25-凸面镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "13-凸面镜.prefab";
        b.gmeObjBtnName = "-凸面镜";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "5-凹面镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_finish.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "14-凹面镜.prefab";
        b.gmeObjBtnName = "-凹面镜";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "9-柱形体.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        // Starting here, entries belong to the "optics.qjx" sub-panel. That group covers the glass
        // bodies, the interference devices and the screens that follow.
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "16-玻璃体.prefab";
        b.gmeObjBtnName = "-柱形体";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "10-凸透体.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "17-玻璃体.prefab";
        b.gmeObjBtnName = "-凸透体";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "11-三棱镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "18-玻璃体.prefab";
        b.gmeObjBtnName = "-三棱镜";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "12-圆柱透明体.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "19-玻璃体.prefab";
        b.gmeObjBtnName = "-圆柱透明体";
        Lab3D.labQJX.buttons.Add(b);
        //---从干涉开始激光器经过扩束后入射例的干涉装置：双棱镜、双面镜、洛埃镜，接着是干涉现象展示的屏----
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "13-迈克尔逊干涉仪.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "Env_MeisterVon.prefab";
        b.gmeObjBtnName = "-迈克尔逊干涉仪";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "14-双缝.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        // This reuses the same prefab as the earlier "3-双缝" entry. Only the button asset and the
        // sub-panel differ, so two buttons can create the same object.
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "3-双缝.prefab";
        b.gmeObjBtnName = "-双缝";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "15-双棱镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "Env_SLJ.prefab";
        b.gmeObjBtnName = "-双棱镜";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "16-双面镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "Env_SMJ.prefab";
        b.gmeObjBtnName = "-双面镜";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "17-洛埃镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "Env_LoEJ.prefab";
        b.gmeObjBtnName = "-洛埃镜";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "32-干涉屏.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "18-光屏_FM.prefab";
        b.gmeObjBtnName = "-干涉屏";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "14-半圆柱透明体.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "14-半圆柱透明体.prefab";
        b.gmeObjBtnName = "-半圆柱透明体";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "33-激光器.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        // Starting here, every remaining entry belongs to the "optics_wave.qjx" sub-panel.
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "21-激光器.prefab";
        b.gmeObjBtnName = "-激光器";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "34-扩束镜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "22-扩束镜.prefab";
        b.gmeObjBtnName = "-扩束镜";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "35-单缝衍射.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "23-单缝衍射.prefab";
        b.gmeObjBtnName = "-单缝衍射";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "36-圆孔.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "24-圆孔.prefab";
        b.gmeObjBtnName = "-圆孔";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "37-光栅.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "25-光栅.prefab";
        b.gmeObjBtnName = "-光栅";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "38-偏振片.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "26-偏振片.prefab";
        b.gmeObjBtnName = "-偏振片";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "39-检偏器.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "27-检偏器.prefab";
        b.gmeObjBtnName = "-检偏器";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "40-牛顿环.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "28-牛顿环.prefab";
        b.gmeObjBtnName = "-牛顿环";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "41-劈尖.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "29-劈尖.prefab";
        b.gmeObjBtnName = "-劈尖";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "42-薄膜.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "30-薄膜.prefab";
        b.gmeObjBtnName = "-薄膜";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "43-小孔.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "31-小孔.prefab";
        b.gmeObjBtnName = "-小孔";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "44-圆屏.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "32-圆屏.prefab";
        b.gmeObjBtnName = "-圆屏";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "45-滤光片.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "33-滤光片.prefab";
        b.gmeObjBtnName = "-滤光片";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "46-衍射屏.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "34-衍射屏.prefab";
        b.gmeObjBtnName = "-衍射屏";
        Lab3D.labQJX.buttons.Add(b);
        b = new LabQJX.QJXButton();
        b.prefabBtnName = Lab3D.ResPath_OpticsButtons + "47-光电池.btn";
        b.Count0 = b.Count = 100; b.isCreating = false;
        b.type = 1; b.translateControl = new Lab3D.TranslateControl(); b.subPanelQJX = "optics_wave.qjx";
        b.gmeObjPrefabName = Lab3D.ResPath_Objects + "35-光电池.prefab";
        b.gmeObjBtnName = "-光电池";
        Lab3D.labQJX.buttons.Add(b);
        b.type = -1;

    }


    /// <summary>
    /// clear all data
    /// iType:0-also clears the QJX buttons,1-開檔
    /// </summary>
    public static void ClearAll(int iType = 0)
    {
        // iType 0 also empties the equipment catalogue. Any other value, such as the 1 that
        // LoadFromFileKernel passes, keeps the catalogue so the panels still work after a load.
        strCurrentFileName = ""; //unsave name
        if (iType == 0)
        {
            Lab3D.labQJX.buttons.Clear();
        }
        // Detaches the "LabObjects" container from its parent before anything is destroyed. If
        // that object cannot be found, Find returns null and this line throws.
        GameObject.Find("LabObjects").transform.SetParent(null);

        // Destroys every tracked scene object that still exists. Entries whose gmeObj is already
        // null are skipped, so objects that were deleted earlier cause no error.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i].gmeObj != null)
            {
                GameObject.DestroyImmediate(Lab3D.labObjs[i].gmeObj); //delete
            }
        }

        // Once the GameObjects are gone, the registries are emptied so no entry points at a
        // destroyed object.
        Lab3D.labObjs.Clear();
        Lab3D.tranCtrls.Clear();
        Lab3D.psWorlds.Clear();
        Lab3D.Players.Clear();
        Lab3D.PlayerControllers.Clear();
        // Object naming starts again from 1. A file load later replaces this with the counter
        // stored in the file.
        Lab3D.ObjNameNO = 1;
        Lab3D.lastSelectedGmeObjName = "";
    }


    /// <summary>
    /// Both menu commands only show a message box. Writing to disk is done only by
    /// SaveToFileKernel.
    /// </summary>
    public void SaveToFile()
    {
        Lab3D.ShowMessageBox("提示", "还未开发", 0); //引导
    }
    public void SaveAsToFile()
    {
        Lab3D.ShowMessageBox("提示", "还未开发", 0); //引导
    }

    /// <summary>
    /// Returns true only after the whole file has been written and closed. The field order written
    /// here is the format that LoadFromFileKernel reads back step for step, so any change must be
    /// mirrored there.
    /// </summary>
    public bool SaveToFileKernel(string fileName)
    {
        // A name is rejected unless it ends with Lab3D.extName, compared in lower case. For
        // example, "Scene" + extName passes, while an empty name or another extension shows a
        // message and returns false.
        if (fileName == "" || fileName.ToLower().EndsWith(Lab3D.extName) == false)
        {
            Lab3D.ShowMessageBox("提示", "你没有输入任何选择。", 0); //引导
            return false;
        }
        // The prefix is the drive root of the CommonProgramFiles path, for example "C:\" giving
        // "C:\User\Desktop" (none where that folder is not set).
        if (fileName.StartsWith(Path.GetPathRoot(Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles)) + "User\\Desktop"))
        {
            Lab3D.ShowMessageBox("提示", "没有该路径的操作权限", 0); //引导
            return false;
        }

        try
        {
            // The canvas is looked up on every save. If it is missing, reading its transform below
            // throws, and the catch reports a save error.
            gmeCanvasMain = GameObject.Find("CanvasMain");
            FileStream fmm = new FileStream(@fileName, FileMode.Create);
            BinaryWriter writematesamew = new BinaryWriter(fmm);
            {
                // The loader reads this header string and discards it without checking its
                // content.
                writematesamew.Write("@@@1@@@1@@@1@@@2@@@2@@@2@@@3@@@3@@@3@@@4@@"); //file head
                // This float is what the loader reads as the file version. Because it is greater
                // than 1.0, a file saved here always carries the canvas and optics block.
                float aaa = 3.08f; //檔案中保留的值
                Lab3D.strNowFileVersion = "1.10";
                writematesamew.Write(aaa);
                // strNowFileVersion is set to "1.10" two lines above, so this test passes. The
                // canvas scale, its rect size and the OpticCommon block are always written.
                if (float.Parse(Lab3D.strNowFileVersion) > 1.0f)
                {
                    writematesamew.Write(gmeCanvasMain.transform.localScale.x);
                    writematesamew.Write(gmeCanvasMain.transform.localScale.y);
                    writematesamew.Write(gmeCanvasMain.transform.localScale.z);
                    writematesamew.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.width);
                    writematesamew.Write(gmeCanvasMain.GetComponent<RectTransform>().rect.height);
                    //optics save
                    OpticCommon.Save(writematesamew);
                }
                // Five scene strings follow, then the labScene data. LoadFromFileKernel reads them
                // back in exactly this order.
                writematesamew.Write(Lab3D.currentSceneName);
                writematesamew.Write(Lab3D.currentSceneTitleName);
                writematesamew.Write(Lab3D.currentSceneNotesName);
                writematesamew.Write(Lab3D.currentSceneType);
                writematesamew.Write(Lab3D.strNumberRule);
                Lab3D.labScene.Save(writematesamew);
                // Written ahead of the object count. The loader reads it as an Int32 and reapplies
                // it only after all objects are rebuilt.
                writematesamew.Write(Lab3D.ObjNameNO);
                writematesamew.Write(Lab3D.labObjs.Count);
                int i2;
                for (i2 = 0; i2 < Lab3D.labObjs.Count; i2++)
                {
                    // Each object is stored as its ToString() text followed by its own data. The
                    // loader recognises only "LabObjectOptics", "LabObjectTable" and
                    // "LabObjectCurve", so ToString() must return those names.
                    writematesamew.Write(Lab3D.labObjs[i2].ToString());
                    Lab3D.labObjs[i2].Save(writematesamew);
                }
                //program
                LabProgram.Save(writematesamew);
                //
                writematesamew.Flush();
                // Closing the writer flushes the buffered bytes to the file. The stream is closed
                // on the next line.
                writematesamew.Close();
                fmm.Close();
                return true;
            }
        }
        catch (Exception)
        {
            // Any exception while opening or writing ends up here: for example a bad path, an
            // access error, or a missing canvas. The user sees a generic error and the method
            // returns false.
            Lab3D.ShowMessageBox("提示", "保存文件出错", 0); //引导
            return false;
        }
    }
    /// <summary>
    /// Opens the native Windows open-file dialog through WinDll.GetOpenFileName and loads the
    /// chosen file. If the user cancels or the dialog fails, fileName stays empty and nothing is
    /// loaded.
    /// </summary>
    public void LoadFromFile()
    {
        string fileName = "";

        gmeCanvasMain = GameObject.Find("CanvasMain");
        CamMain = GameObject.Find("Main Camera");
        if (gmeCanvasMain == null)
        {
            Debug.LogError("CanvasMain is not found");
        }
        // Loading mode starts before the dialog opens. The mouse position is moved far off screen
        // so no object reacts to the click that closed the dialog.
        Lab3D.isLoading = true;
        Lab3D.mouseX = Lab3D.mouseY = -3000000;

        //新方法---编写自己的文件打开对话框
        OpenFileName openFileName = new OpenFileName();
        // The dialog struct must report its own marshalled size, or the native call will not
        // accept it.
        openFileName.structSize = Marshal.SizeOf(openFileName);
        // The Win32 filter format is pairs of display text and pattern, each ending in \0, with a
        // final \0 closing the list. This filter offers only *.sec files.
        openFileName.filter = "Sec动画文件\0*.sec\0\0";
        // These buffers are pre-sized. The native dialog writes the chosen path into a buffer of
        // up to 1024 characters and the title into one of up to 256, and the max fields tell it
        // those limits.
        openFileName.file = new string(new char[1024]);
        openFileName.maxFile = openFileName.file.Length;
        openFileName.fileTitle = new string(new char[256]);
        openFileName.maxFileTitle = openFileName.fileTitle.Length;

        // The starting folder depends on the suffix of the working directory. All four matching
        // branches give the same folder; any other working directory falls back to
        // Application.dataPath.
        string strCurrentDirectory = Environment.CurrentDirectory;
        if (strCurrentDirectory.Contains("(实验班)\\unity工作区\\HamsterWorld\\ClassRend") ||
            strCurrentDirectory.EndsWith("(实验班)\\unity工作区\\组员\\HamsterWorld\\ClassRend"))
        {
            openFileName.initialDir = @"G:\Program Files (x86)\LSJW\LSJW高中物理动画[库1 测试题库]";
        }
        else if (strCurrentDirectory.EndsWith("(普通班)\\HamsterWorld\\ClassRend") ||
            strCurrentDirectory.EndsWith("(普通班)\\组员\\HamsterWorld\\ClassRend"))
        {
            openFileName.initialDir = @"G:\Program Files (x86)\LSJW\LSJW高中物理动画[库1 测试题库]";
        }
        else if (strCurrentDirectory.EndsWith("trunk") || strCurrentDirectory.EndsWith("组员\\trunk"))
        {
            openFileName.initialDir = @"G:\Program Files (x86)\LSJW\LSJW高中物理动画[库1 测试题库]";
        }
        else if (strCurrentDirectory.EndsWith("HamsterWorld\\ClassRend") || strCurrentDirectory.EndsWith("组员\\HamsterWorld\\ClassRend"))
        {
            openFileName.initialDir = @"G:\Program Files (x86)\LSJW\LSJW高中物理动画[库1 测试题库]";
        }
        else
        {
            openFileName.initialDir = Application.dataPath;
        }

        openFileName.title = "valtevialab3D打开文件";
        openFileName.defExt = "sec";

        //注意 一下项目不一定要全选 但是0x00000008项不要缺少
        openFileName.flags = 0x00080000 | 0x00000008 | 0x00001000 | 0x00000800 | 0x00000200;
        // The chosen path is taken from the file buffer only when the dialog reports success.
        if (WinDll.GetOpenFileName(openFileName))
        {
            fileName = openFileName.file;
        }

        if (fileName != "")
        {
            LoadFromFileKernel(fileName);
        }
    }


    /// <summary>
    /// Builds a full path from a bare scene name and loads it. The base is the first three
    /// characters of the CommonProgramFiles path plus "User\\Desktop". For example "C:\\Program
    /// Files\\Common Files" gives "C:\\User\\Desktop", and t = "A" becomes
    /// "C:\\User\\Desktop\\&lt;grade folder&gt;\\A" + extName.
    /// </summary>
    public void LoadLabScene(string t) //for startup-instance
    {
        string f = "";
        string strDesktop = System.Environment.GetFolderPath(Environment.SpecialFolder.CommonProgramFiles).Substring(0, 3) + "User\\Desktop";
        // The grade string picks the library folder. Any value not listed falls back to the same
        // folder as the first branch.
        if (Lab3D.strGrade == "大二暑期班")
        {
            f = strDesktop + "\\LSJW高中物理动画[库1 必修一-1-一物体的运动]\\" + t + Lab3D.extName;
        }
        else if (Lab3D.strGrade == "新高二下後")
        {
            f = strDesktop + "\\LSJW高中物理动画[库1 必修二-2-二振动和波]\\" + t + Lab3D.extName;
        }
        else if (Lab3D.strGrade == "初二上")
        {
            f = strDesktop + "\\LSJW初中物理动画[库1 初二上]\\" + t + Lab3D.extName;
        }
        else
            f = strDesktop + "\\LSJW高中物理动画[库1 必修一-1-一物体的运动]\\" + t + Lab3D.extName;
        // The parameter is reused to hold the full path. From here on, LoadFromFileKernel does all
        // checking.
        t = f;
        LoadFromFileKernel(t);
    }





    /// <summary>
    /// Reapplies the UI and camera state that OpticCommon.Load read from a file. It is called by
    /// LoadFromFileKernel only when the file version is above 1.0.
    /// </summary>
    public void RecoverSet()
    {
        if (gmeCanvasMain == null)
            gmeCanvasMain = GameObject.Find("CanvasMain");

        //state
        gmeCanvasMain.GetComponent<_CanvasMain_S>().gmeButtonLight.GetComponent<Toggle>().isOn = OpticCommon.LightBool;

        // Only "2D" triggers a switch here. A "3D" state leaves the current view mode as it is.
        if (OpticCommon.ModuleState == "2D")
        {
            gmeCanvasMain.GetComponent<_CanvasMain_S>().On2DCoordinateClick();
        }
        // Each control state is replayed by calling the canvas click handler, so the canvas UI
        // updates exactly as if the user had clicked.
        if (OpticCommon.ControlState == "Move")
            gmeCanvasMain.GetComponent<_CanvasMain_S>().OnMoveClick();
        else if (OpticCommon.ControlState == "Rotate")
            gmeCanvasMain.GetComponent<_CanvasMain_S>().OnRotateClick();
        else if (OpticCommon.ControlState == "Hand")
            gmeCanvasMain.GetComponent<_CanvasMain_S>().OnRotateClick();

        //camera
        if (CamMain == null)
            CamMain = GameObject.Find("Main Camera");
        // The camera is placed at the saved position and pointed at the saved target.
        CamMain.transform.position = new Vector3(OpticCommon.CamMainPos_X, OpticCommon.CamMainPos_Y, OpticCommon.CamMainPos_Z);
        CamMain.transform.LookAt(new Vector3(OpticCommon.CamLokAt_X, OpticCommon.CamLokAt_Y, OpticCommon.CamLokAt_Z));
        // Setting eulerAngles after LookAt replaces the rotation that LookAt just set, so the
        // saved angles decide the final orientation.
        CamMain.transform.eulerAngles = new Vector3(OpticCommon.CamRot_X, OpticCommon.CamRot_Y, OpticCommon.CamRot_Z);
        // The saved look-at point is also stored in labScene, so later camera movement pivots
        // around the restored target.
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(OpticCommon.CamLokAt_X, OpticCommon.CamLokAt_Y, OpticCommon.CamLokAt_Z);
    }


    /// <summary>
    /// 通过文件名打开文件。
    /// </summary>
    /// <param name="fileName">路径+文件名, 如D:\tes.sec</param>
    /// <returns></returns>
    public bool LoadFromFileKernel(string fileName)
    {
        // Existence is checked before the extension. A missing file, an empty name or a wrong
        // extension all produce the same "file not found" message.
        if (!File.Exists(fileName) || fileName == "" || fileName.ToLower().EndsWith(Lab3D.extName) == false)
        {
            Lab3D.ShowMessageBox("提示", "文件不存在", 0); //引导
            GameObject ArWallMask = GameObject.Find("ARWallMask");
            if (ArWallMask != null)
            {
                // If the "ARWallMask" object is in the scene, its Button_Close gets a listener
                // that quits the application. Each failed load adds another such listener.
                ArWallMask.transform.Find("Button_Close").GetComponent<Button>().onClick.AddListener(delegate
                 {
                     Application.Quit();
                 });
            }
            return false;
        }

        try
        {
            // isLoading stays true while the file is read. It is cleared either after success or
            // in the catch block.
            Lab3D.isLoading = true;

            if (fileName != "")
            {
                // Clears the scene but keeps the equipment catalogue, because ClearAll(1) skips
                // clearing the QJX buttons.
                ClearAll(1);
                FileStream fmm = new FileStream(@fileName, FileMode.Open);
                BinaryReader readmate;
                readmate = new BinaryReader(fmm); //打开文件

                LabObjectOptics _labObject;
                LabObjectTable _table;
                LabObjectCurve _curve;
                GameObject _myGo;
                {
                    // The header string is read and thrown away. Its content is not compared to
                    // anything.
                    readmate.ReadString(); //file head
                    // The stored float becomes the version string. A file written by
                    // SaveToFileKernel stores 3.08, so strNowFileVersion becomes "3.08" and the
                    // canvas block below is read.
                    float fileVersion = readmate.ReadSingle();
                    Lab3D.strNowFileVersion = fileVersion.ToString();
                    if (fileVersion > 1.0f)
                    {
                        float _WScale = readmate.ReadSingle();
                        float _HScale = readmate.ReadSingle();
                        float _DScale = readmate.ReadSingle();
                        // The saved canvas scale and size are only stored in Lab3D here. They are
                        // not applied to the canvas in this method.
                        Lab3D.canvasMain_Scale = new Vector3(_WScale, _HScale, _DScale);
                        Lab3D.canvasMain_Width = readmate.ReadSingle();
                        Lab3D.canvasMain_Height = readmate.ReadSingle();
                        //optics
                        OpticCommon.Load(readmate);
                    }
                    Lab3D.currentSceneName = readmate.ReadString();
                    Lab3D.currentSceneTitleName = readmate.ReadString();
                    Lab3D.currentSceneNotesName = readmate.ReadString();
                    Lab3D.currentSceneType = readmate.ReadString();
                    Lab3D.strNumberRule = readmate.ReadString();
                    Lab3D.labScene.Load(readmate);
                    // The counter is held in a local until every object is rebuilt. It is then
                    // assigned after the loop, so the file's value is what remains.
                    int _ObjNameNO = readmate.ReadInt32();
                    int _LabObjectCout = readmate.ReadInt32();
                    int o = 0;
                    while (o < _LabObjectCout)
                    {
                        string _labObjectType = readmate.ReadString();
                        // The type name written by SaveToFileKernel picks how the object's data is
                        // read. For any other name nothing is read for that object, and the next
                        // ReadString would start at the wrong place in the stream.
                        if (_labObjectType == "LabObjectOptics") //optics & others LabObject 
                        {
                            _labObject = new LabObjectOptics();
                            _labObject.Load(readmate);
                            // An optics object with a prefab is rebuilt as a GameObject. One
                            // without a prefab is added to labObjs as plain data.
                            if (_labObject.prefabName != "")
                            {
                                _myGo = Instantiate(Resources.Load(_labObject.prefabName), _labObject.position0, Quaternion.identity) as GameObject;
                                // Rotate is applied to an identity rotation, so the saved Euler
                                // angles become the object's rotation.
                                _myGo.transform.Rotate(_labObject.eulerAngles0);
                                _myGo.transform.localScale = _labObject.scale0;
                                // The last entry of Lab3D.labObjs is treated as the record for the
                                // object just instantiated, and the loaded data is copied into it.
                                // If the list is empty, this index throws and the catch block
                                // reports a file error.
                                Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(_labObject);
                                _myGo.name = _labObject.name;
                            }
                            else
                            {
                                Lab3D.labObjs.Add(_labObject);
                            }
                        }
                        else if (_labObjectType == "LabObjectTable") // a table
                        {
                            _table = new LabObjectTable();
                            _table.Load(readmate);
                            // Tables and curves without a prefab are read but never added to
                            // labObjs.
                            if (_table.prefabName != "")
                            {
                                _myGo = Instantiate(Resources.Load(_table.prefabName), _table.position0, Quaternion.identity) as GameObject;
                                // Tables and curves are UI objects, so they are parented to
                                // CanvasMain. The scale is PanelFormScaleBase / PanelFormScale on
                                // every axis; for example, a base of 1 and a scale of 2 gives 0.5.
                                _myGo.transform.SetParent(gmeCanvasMain.transform);
                                _myGo.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                                Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(_table);
                                _myGo.name = _table.name;

                                // Position and rotation are set after SetParent, so they are world
                                // values and take effect whatever the canvas transform is.
                                _myGo.transform.position = _table.position0;
                                _myGo.transform.eulerAngles = _table.eulerAngles0;
                                // The saved width and height restore the panel's size through
                                // sizeDelta.
                                _myGo.GetComponent<RectTransform>().sizeDelta = new Vector2(_table.fWidth, _table.fHeight);
                                Debug.Log("==============");
                            }
                        }
                        else if (_labObjectType == "LabObjectCurve") //a curve
                        {
                            _curve = new LabObjectCurve();
                            _curve.Load(readmate);
                            if (_curve.prefabName != "")
                            {
                                Debug.Log(_curve.prefabName);
                                _myGo = Instantiate(Resources.Load(_curve.prefabName), _curve.position0, Quaternion.identity) as GameObject;
                                _myGo.transform.SetParent(gmeCanvasMain.transform);
                                _myGo.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
                                Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(_curve);
                                _myGo.name = _curve.name;

                                _myGo.transform.position = _curve.position0;
                                _myGo.transform.eulerAngles = _curve.eulerAngles0;
                                _myGo.GetComponent<RectTransform>().sizeDelta = new Vector2(_curve.fWidth, _curve.fHeight);
                            }
                        }

                        o++;
                    }

                    //program
                    LabProgram.Load(readmate);

                    readmate.Close(); //关闭文件流
                    fmm.Close();

                    Lab3D.ObjNameNO = _ObjNameNO;
                    // Player and controller lists are rebuilt from the restored objects before the
                    // UI state is reapplied.
                    Lab3D.UpdatePlayerAndPlayerControl();
                    // Files with version 1.0 or lower have no OpticCommon block, so there is no
                    // saved UI or camera state to restore.
                    if (float.Parse(Lab3D.strNowFileVersion) > 1.0f)
                        RecoverSet();

                    // All existing links are removed before relinking. Linking happens only after
                    // the loop above, so every object that a link may point to is already in
                    // labObjs.
                    Lab3D.RemoveAllLinkeds();
                    int i = 0;
                    while (i < Lab3D.labObjs.Count)
                    {
                        //都加进Lab3D.labObjs后再连接
                        Lab3D.AddLinkTos(Lab3D.labObjs[i]);
                        // Once the links are added, each object's linked partners are moved into
                        // position.
                        Lab3D.FixLinkTosPosition(Lab3D.labObjs[i]);
                        i++;
                    }
                }
            }
            // isLoading is cleared here on success and in the catch block on an exception. The
            // file name is remembered only on success.
            Lab3D.isLoading = false;
            strCurrentFileName = fileName;

            return true;
        }
        catch (Exception)
        {
            Lab3D.isLoading = false;
            Lab3D.ShowMessageBox("提示", "文件有错误。", 0); //引导
            return false;
        }

    }

    /// <summary>
    /// Switches the main camera to an orthographic front view and keeps the world origin at the
    /// same screen pixel. The call does nothing if the camera is already orthographic.
    /// </summary>
    public void SetTo2DCoordinate()
    {
        if (Camera.main.orthographic) { return; }
        // The origin's screen position and the camera rotation are stored in labScene before the
        // camera changes.
        Lab3D.labScene.screenPosition = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
        Lab3D.labScene.rotation = Camera.main.transform.rotation;
        // MeterPxRatio ends up as the longest screen-space length among the unit X, Y and Z axes,
        // measured from the origin. That is how many pixels one world unit covers along the most
        // visible axis.
        float MeterPxRatio = 0;
        Vector2 initializePER = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 0));
        Vector2 _vector = Camera.main.WorldToScreenPoint(new Vector3(1, 0, 0));
        if (Vector2.Distance(initializePER, _vector) > MeterPxRatio)
            MeterPxRatio = Vector2.Distance(initializePER, _vector);
        _vector = Camera.main.WorldToScreenPoint(new Vector3(0, 1, 0));
        if (Vector2.Distance(initializePER, _vector) > MeterPxRatio)
            MeterPxRatio = Vector2.Distance(initializePER, _vector);
        _vector = Camera.main.WorldToScreenPoint(new Vector3(0, 0, 1));
        if (Vector2.Distance(initializePER, _vector) > MeterPxRatio)
            MeterPxRatio = Vector2.Distance(initializePER, _vector);

        Camera.main.orthographic = true;
        // Orthographic size is half the view height in world units. For example, a 1080-pixel
        // screen with 54 pixels per unit gives 1080 / 2 / 54 = 10.
        Camera.main.orthographicSize = Screen.height / 2f / MeterPxRatio;

        Lab3D.labScene.size = Camera.main.orthographicSize;

        // The camera is shifted so the origin stays where it was on screen. With width 1920, the
        // origin at x = 760 and a ratio of 54, the camera x is (960 - 760) / 54 ≈ 3.70, which puts
        // the origin 200 pixels left of centre again.
        Camera.main.transform.position = new Vector3((Screen.width / 2f - initializePER.x) / MeterPxRatio,
            (Screen.height / 2f - initializePER.y) / MeterPxRatio, -100f);
        // Identity rotation makes the camera look along +Z from z = -100. The stored look-at point
        // is one unit in front of the camera.
        Camera.main.transform.rotation = Quaternion.identity;
        Lab3D.labScene.lookAtPositionNow1 = new Vector3(Camera.main.transform.position.x,
            Camera.main.transform.position.y, Camera.main.transform.position.z + 1f);
    }


    /// <summary>
    /// Restores the perspective camera to the initial position and look-at target stored in
    /// labScene.
    /// </summary>
    public void SetTo3DCoordinate()
    {
        // ModuleState is set to "3D" before the early return, so it is updated even when the
        // camera is already in perspective.
        OpticCommon.ModuleState = "3D";
        if (!Camera.main.orthographic)
        {
            return;
        }
        Camera.main.orthographic = false;
        Camera.main.transform.position = Lab3D.labScene.initPosition1Value;
        Vector3 _3DCoordinateFixCenterPos = Lab3D.labScene.initLookAtPosition1Value;
        Camera.main.transform.LookAt(_3DCoordinateFixCenterPos);
        Lab3D.labScene.lookAtPositionNow1 = _3DCoordinateFixCenterPos;
    }


    //move and rotate
    public void SetToMove()
    {
        // These three values are the same strings "Move", "Rotate" and "Hand" that RecoverSet
        // compares against when it restores a saved control state.
        Lab3D.strTransFormControlType = "Move";
    }
    public void SetToRotate()
    {
        Lab3D.strTransFormControlType = "Rotate";
    }
    public void SetToHand()
    {
        Lab3D.strTransFormControlType = "Hand";
    }

    /// <summary>
    /// Opens the property dialog of the selected lab object, creating it the first time. It then
    /// schedules the input fields to be set up.
    /// </summary>
    public void SettingOptics()
    {
        GameObject _prefab2;
        GameObject _parentGO;

        _parentGO = GameObject.Find("CanvasMain");

        // The selected object is looked up by name three times. If no object has that name, no
        // dialog is shown, but the coroutine below still starts.
        if (Lab3D.lastSelectedGmeObjName != null)
        {
            if (Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) != null)
            {
                string prefabName = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).settingDialogName;
                // An existing dialog is found as a child of CanvasMain whose name starts with the
                // object's settingDialogName, so a second open reuses it.
                _prefab2 = Lab3D.GetChildGameObjectStartsWith(_parentGO, prefabName);
                // The selected object is told to fill its property panel through
                // SendMessageUpwards. This happens before a missing dialog is instantiated.
                Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName).gmeObj.SendMessageUpwards("SetPropertyPanel");
                if (_prefab2 == null)
                {
                    // A new dialog is parented to CanvasMain and scaled by PanelFormScaleBase /
                    // PanelFormScale. It is anchored half a canvas width to the left; on a
                    // 1920-wide canvas the anchoredPosition is (-960, 0).
                    _prefab2 = Instantiate(Resources.Load(prefabName), Vector3.zero, Quaternion.identity) as GameObject;
                    _prefab2.transform.SetParent(_parentGO.transform);
                    _prefab2.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

                    RectTransform p = _prefab2.GetComponent<RectTransform>();
                    Rect r = _parentGO.GetComponent<RectTransform>().rect;
                    p.anchoredPosition = new Vector2(-r.width / 2, 0);
                }
                // In 3D or VR mode the dialog's local z is set to 0, so it lies flat in the canvas
                // plane.
                if (CameraMain_S.Is3D || CameraMain_S.IsVR)
                {
                    _prefab2.transform.localPosition = new Vector3(_prefab2.transform.localPosition.x, _prefab2.transform.localPosition.y, 0);//0430
                }
            }
        }
        StartCoroutine(AddInputFieldMagnger());
    }

    IEnumerator AddInputFieldMagnger()
    {
        // Runs 0.1 seconds after SettingOptics. Then, only when CameraMain_S.IsChange is set, it
        // gives every InputField in the active scene an InputFieldMagnger with the number
        // keyboard.
        yield return new WaitForSeconds(0.1f);
        if (CameraMain_S.IsChange)
        {
            Scene scene = SceneManager.GetActiveScene();
            GameObject[] rootObjects = scene.GetRootGameObjects();
            for (int j = 0; j < rootObjects.Length; j++)
            {
                // Passing true includes inactive children, so fields in hidden panels are set up
                // as well.
                var keyBoards = rootObjects[j].GetComponentsInChildren<InputField>(true);
                for (int i = 0; i < keyBoards.Length; i++)
                {
                    // A manager is added only where none exists, so repeated calls do not stack
                    // components. The keyboard type is set on every field either way.
                    if (!keyBoards[i].gameObject.GetComponent<InputFieldMagnger>())
                    {
                        keyBoards[i].gameObject.AddComponent<InputFieldMagnger>();
                    }
                    keyBoards[i].GetComponent<InputFieldMagnger>().keyType = InputFieldMagnger.KeyBoardType.NumberKeyBoard;
                }
            }
        }

    }

    /// <summary>
    /// Reapplies the static LightState to the scene lights and to the canvas light toggle. Setting
    /// Toggle.isOn raises onValueChanged when the value changes, so any handler bound to the toggle
    /// runs too.
    /// </summary>
    public void SetOpticState()
    {
        LightSwittch(LightState);
        gmeCanvasMain = GameObject.Find("CanvasMain");
        gmeCanvasMain.GetComponent<_CanvasMain_S>().gmeButtonLight.GetComponent<Toggle>().isOn = LightState;

    }
}
