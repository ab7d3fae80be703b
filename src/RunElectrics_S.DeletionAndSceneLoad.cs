/*
 * Removes lab objects together with the wires attached to them, wipes the whole lab state, and
 * builds the grade-specific path of a scene bundle. Deletion and clearing both work on the static
 * Lab3D registries, and both detach the "Cube_ying" object from its parent first. LoadLabScene
 * only stores a path in strFileNameForStart and does not load anything.
 */
using Valve.VR;
using System.Collections.Generic;
using UnityEngine.Networking;
using UnityEngine.UI;
using System;
using UnityEngine;
using System.Linq;

public partial class RunElectrics_S : MonoBehaviour
{
    //删除当前选择的组件或元件
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void DeleteSelecteElecDevOrElecWire()
    {
        // If neither wires nor devices may be deleted, nothing is touched.
        if (!CanDeleteWire && !CanDeleteDevice)
        {
            print("电器元件所依附的空壳，会导致错误");
            return;
        }
        List<GameObject> gmeList = new List<GameObject>();
        // The wire set is captured once, before any deletion, and is scanned for every candidate
        // object.
        _Wire_S[] fun = UnityEngine.Object.FindObjectsOfType<_Wire_S>();
        // Walks the list from the end, so removals made by DeleteLabObject cannot shift entries
        // that have not been visited yet.
        for (int i = Lab3D.labObjs.Count - 1; i >= 0; i--)
        {
            LabObject labObject = Lab3D.labObjs[i];
            if (!labObject.gmeObj)
            {
                continue;
            }
            // Only objects on the "electriSphere" layer are candidates, whether or not they are
            // currently selected.
            if (labObject.gmeObj.layer != LayerMask.NameToLayer("electriSphere"))
            {
                continue;
            }
            if (!CanDeleteWire)
            {
                if (labObject.gmeObj.GetComponent<_Wire_S>() != null)
                {
                    continue;
                }
            }
            if (!CanDeleteDevice)
            {
                if (labObject.gmeObj.GetComponent<ElectricsDevice>() != null)
                {
                    continue;
                }
            }
            // Collects each wire whose From or To terminal belongs to this object. The Contains
            // check keeps a wire that joins two deleted objects from being queued twice.
            foreach (_Wire_S original in fun)
            {
                if (gmeList.Contains(original.gameObject))
                {
                    continue;
                }
                if (original.JieXianZhuFrom != null)
                {
                    if (original.JieXianZhuFrom.DeviceObjcet == labObject.gmeObj)
                    {
                        gmeList.Add(original.gameObject);
                        continue;
                    }
                }
                if (original.JieXianZhuTo != null)
                {
                    if (original.JieXianZhuTo.DeviceObjcet == labObject.gmeObj)
                    {
                        gmeList.Add(original.gameObject);
                    }
                }
            }
            //收纳盒的初始化
            GameObject.Find("Cube_ying").transform.SetParent(null);
            Lab3D.DeleteLabObject(labObject.gmeObj.name);
        }
        // Attached wires are deleted only after the main loop, so the wire array and the lab list
        // are not changed while they are being scanned.
        foreach (GameObject i2 in gmeList)
        {
            Lab3D.DeleteLabObject(i2.name);
        }
        SelectedDevice = null;
        SelectedWire = null;
        // Selection and the wire-creation helper are reset even when no object matched.
        gmeObjLayerForCreateElecWire.SetActive(false);
        print("删除完成");
    }

    //清除所有实验
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void ClearAll(int type = 0)
    {
        Lab3D.strCurrentFileName = "";

        //收纳盒的初始化
        GameObject.Find("Cube_ying").transform.SetParent(null);

        #region 探究留言板
        ElectricsCommon.discoveryNotes.Init();
        #endregion

        // Stepping i back re-examines the same index, so the loop moves past an entry only when
        // its gmeObj is null.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i].gmeObj != null)
            {
                UnityEngine.Object.DestroyImmediate(Lab3D.labObjs[i].gmeObj);
                i--;
            }
        }

        var _PlaneBlackboard_Discovery_S = GameObject.Find("PlaneBlackboard_Discovery");
        if (_PlaneBlackboard_Discovery_S != null)
        {
            _PlaneBlackboard_Discovery_S.GetComponent<_PlaneBlackboard_Discovery_S>().Refresh();
        }

        // Clears entries that are still left, such as ones whose gmeObj was already null.
        Lab3D.labObjs.Clear();

        #region 控制线路和手持设备有错的地方
        Lab3D.tranCtrls.Clear();
        #endregion

        Lab3D.psWorlds.Clear();
        Lab3D.Players.Clear();
        Lab3D.PlayerControllers.Clear();

        // Restarts object numbering, so new objects start again at 1.
        Lab3D.ObjNameNO = 1;

        LabProgram.Init();
    }

    //20210116 根据年级加载场景
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void LoadLabScene(string t)
    {
        string sceneName = string.Empty;
        if (t != "")
        {
            // Takes the drive root of the common program files folder. For example, "C:\Program
            // Files\Common Files" becomes "C:\AssetBundles\Scenes\".
            string letter = (System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonProgramFiles)).Substring(0, 3) + @"AssetBundles\Scenes\";//公共程序文件夹所在的盘符
            // For example, t = "1" with grade K8 gives "...\IntitalSceneK81.unity3d". Any grade
            // other than K8 or K7 uses the K9 form.
            if (Lab3D.strGrade == "K9")
            {
                sceneName = letter + "IntitalScene" + t + ".unity3d";
            }
            else if (Lab3D.strGrade == "K8")
            {
                sceneName = letter + "IntitalSceneK8" + t + ".unity3d";
            }
            else if (Lab3D.strGrade == "K7")
            {
                sceneName = letter + "IntitalSceneK7" + t + ".unity3d";
            }
            else
            {
                sceneName = letter + "IntitalScene" + t + ".unity3d";
            }
        }
        // An empty t leaves this as an empty string.
        strFileNameForStart = sceneName;
    }
}
