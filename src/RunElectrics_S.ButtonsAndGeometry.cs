/*
 * Creates the toolbox button records and registers them in the shared Lab3D.labQJX.buttons list,
 * and computes where a line meets a plane. Both Add methods build the record through
 * InstanceDefaultQJXButton, then override its type and sub-panel. The two Add methods differ only
 * in the object prefab path: the electrics variant prefixes Lab3D.ResPath_ElectricsObjects, while
 * the commons variant uses the name exactly as given. The intersection returns a NaN vector as its
 * "no single point" result.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;

public partial class RunElectrics_S : MonoBehaviour
{
    void AddDefaultElectricsQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX, int iType = 1)
    {
        string prefabBtn = Lab3D.ResPath_ElectricsButtons + "/" + btnPrefabName;
        string prefabGmeObj = Lab3D.ResPath_ElectricsObjects + "/" + gmeObjPrefabName;
        string btnName = btnPrefabName;

        // The record starts with type 1; the type assigned below replaces it with the caller's
        // iType.
        LabQJX.QJXButton qjxBtn = InstanceDefaultQJXButton(prefabBtn, btnName, prefabGmeObj);

        Lab3D.labQJX.buttons.Add(qjxBtn);
        
        qjxBtn.type = iType;
        qjxBtn.subPanelQJX = subQJX;
    }


    void AddDefaultCommonsQJXBtn(string btnPrefabName, string gmeObjPrefabName, string subQJX, int iType = 1)
    {
        string prefabBtn = Lab3D.ResPath_ElectricsButtons + "/" + btnPrefabName;
        // Used as-is, so callers must pass a full resource path here.
        string prefabGmeObj = gmeObjPrefabName;
        string btnName = btnPrefabName;

        LabQJX.QJXButton qjxBtn = InstanceDefaultQJXButton(prefabBtn, btnName, prefabGmeObj);

        Lab3D.labQJX.buttons.Add(qjxBtn);

        qjxBtn.type = iType;
        qjxBtn.subPanelQJX = subQJX;
    }

    LabQJX.QJXButton InstanceDefaultQJXButton(string btnPrefab, string btnName, string gmeObjPrefab)
    {
        LabQJX.QJXButton qjxBtn = new LabQJX.QJXButton();
        qjxBtn.prefabBtnName = btnPrefab;
        qjxBtn.gmeObjBtnName = btnName;
        qjxBtn.gmeObjPrefabName = gmeObjPrefab;
        qjxBtn.type = 1; //Normal Mode
        // The count and its starting value both begin at 100.
        qjxBtn.Count0 = qjxBtn.Count = 100;
        qjxBtn.isCreating = false;
        qjxBtn.translateControl = new Lab3D.TranslateControl();

        return qjxBtn;
    }

    /// <summary>
    /// 计算直线与平面的交点
    /// </summary>
    public static Vector3 CalPlaneLineIntersectPoint(Vector3 planeVector, Vector3 planePoint, Vector3 lineVector, Vector3 linePoint)
    {
        //planeVector：平面向量，planePoint：平面经过的一点，lineVector：直线的方向向量，linePoint: 直线经过的一点 

        Single vpx = planeVector.x;
        Single vpy = planeVector.y;
        Single vpz = planeVector.z;

        Single pointX = planePoint.x;
        Single pointY = planePoint.y;
        Single pointZ = planePoint.z;

        Single sx = lineVector.x;
        Single sy = lineVector.y;
        Single sz = lineVector.z;

        Single tx = linePoint.x;
        Single ty = linePoint.y;
        Single tz = linePoint.z;

        Single[] result = new Single[3];
        // A zero dot product means the direction is perpendicular to the normal, so the line is
        // parallel to the plane or lies in it.
        Single vp = vpx * sx + vpy * sy + vpz * sz;
        if (vp != 0)
        { //当直线与平面不平行或重合时
            // Example: normal (0,1,0) through (0,2,0), line from (0,0,0) along (1,1,0) gives vp =
            // 1 and t = 2, so the result is (2,2,0).
            Single t = ((pointX - tx) * vpx + (pointY - ty) * vpy + (pointZ - tz) * vpz) / vp;
            result[0] = tx + sx * t;
            result[1] = ty + sy * t;
            result[2] = tz + sz * t;
        }
        else
        {
            // Callers must test for NaN, because both "parallel" and "lies in the plane" give this
            // same result.
            return new Vector3(float.NaN, float.NaN, float.NaN);
        }
        return new Vector3(result[0], result[1], result[2]);
    }

    public static void Test()
    {
    }

    public static void TestMath3DAlgo()
    {
        Vector3 A = new Vector3(1, 1, 1);
        Vector3 B = new Vector3(0, 0, 0);
        Vector3 C = new Vector3(0, -0.068f, 0);
        Vector3 D = new Vector3(0, 1, 0);

        Vector3 result = Math3D.GetFootOfLine3D(A, B, C, false);

        if (result == D)
        {
            Debug.Log("输出类似于所需的ABCD组合，用来核查程序是否正确。");
        }
        else
        {
            Debug.LogError("");
            Debug.LogError(result.ToString("f2"));
        }

    }
}
