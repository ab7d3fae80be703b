/*
 * Registers the attached object with Lab3D as a movable lab item in the same way as the other
 * instrument script, differing only in its name prefix, prefab name and type string. Awake records
 * a translate control and a LabObject holding the starting transform, physics flags and limit
 * settings in Lab3D's shared lists. Start restores that starting transform. Update suspends
 * gravity and motion while the object is on the OutlineHighlight layer with Lab3D.mouseState equal
 * to 1. Both Start and Update finish by calling Lab3D.FixPosition and FixVelocity.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class _DianYaBiao_S : MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj;
    void Awake()
    {
        //封装Prefabs 对物体的移动进行控制
        Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.gameObject = this.gameObject;
        tranCtrl.type = 1;//刚体跟随

        tranCtrl.position = Vector3.zero;//The position of tran
        tranCtrl.rotate = new Vector3(0, 0, 0);//The rotate of tran
        tranCtrl.isCheckMinMax = false;//minTran and maxTran
        Lab3D.tranCtrls.Add(tranCtrl);
        //-----------------------------单独控制-----------------------
        gmeObjMain = this.gameObject;
        // The shared counter Lab3D.ObjNameNO is post-incremented, so successive instances of any
        // registered type get increasing suffixes.
        gmeObjMain.name = "电压表" + Lab3D.ObjNameNO++;//没有自命名，用默认

        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;

        //1-LabObject
        labObj.name = gmeObjMain.name;
        //2-prefabs对应资源
        labObj.prefabName = "电压表";

        // The type string differs from the prefab name and is stored separately in the LabObject.
        labObj.type = "DianYaBiao";

        labObj.parentName = "";
        labObj.scale0 = base.transform.localScale;
        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;//开启真实物理特效，功能与isUseGravity不同
        labObj.isRigidbody = false;

        //----------------------------------------------------约束移动范围-约束区域范围---------------------
        labObj.limitPXType = 2; labObj.limitMinPosition = new Vector3(-0.75f, 0, -0.4f); labObj.limitMaxPosition = new Vector3(0.75f, 0, 0.4f);
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;

        //---------------------------------------------------角度范围限制
        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        //------------------------------------------------------光源阴影
        labObj.isCastShadows = true;

        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        //归零
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // Identity comes first so Rotate applies eulerAngles0 from a clean rotation rather than on
        // top of the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        //------------------------------------------------------------------------
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

    }

    // 鼠标拖动高亮对象时关闭其重力
    void Update()
    {
        // Both conditions must hold; leaving the layer or a different mouseState takes the else
        // branch on the next frame.
        if (gmeObjMain.layer == LayerMask.NameToLayer("OutlineHighlight") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                // Gravity is turned off and velocity zeroed so the body stays still while held.
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            // Only the vertical velocity component is kept, letting the object drop without
            // drifting sideways.
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }

        // These calls run every frame, after the Rigidbody adjustments.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
