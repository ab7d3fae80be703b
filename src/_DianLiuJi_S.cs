/*
 * Registers the attached object with Lab3D as a movable lab item. Awake adds a translate control
 * of type 1 and a LabObject to Lab3D's shared lists. The LabObject holds the prefab name, the
 * starting transform, physics flags, and the movement and angle limits. Start restores the
 * transform to those stored starting values. Each frame, Update turns gravity off and stops the
 * Rigidbody while the object is on the OutlineHighlight layer and Lab3D.mouseState is 1; otherwise
 * it restores gravity and keeps only vertical velocity. Start and Update both end by calling
 * Lab3D.FixPosition and FixVelocity.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;



public class _DianLiuJi_S : MonoBehaviour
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
        // Lab3D.ObjNameNO is a shared counter incremented after use, so each instance gets a
        // different number suffix; labObj.name copies this final name.
        gmeObjMain.name = "电流计" + Lab3D.ObjNameNO++;//没有自命名，用默认

        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;

        //1-LabObject
        labObj.name = gmeObjMain.name;
        //2-prefabs对应资源
        labObj.prefabName = "电流计";

        labObj.type = "DianLiuJi";

        labObj.parentName = "";

        // Starting scale, position and rotation are captured in Awake so Start can reset the
        // object to them.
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
        // Rotation is reset to identity first, so Rotate yields exactly eulerAngles0 instead of
        // adding to the current rotation.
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
        if (gmeObjMain.layer == LayerMask.NameToLayer("OutlineHighlight") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                // While held in this state, velocity is zeroed so the body does not keep moving on
                // its own.
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            // Horizontal velocity is cleared but vertical is kept, so the object can still fall
            // without sliding.
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
