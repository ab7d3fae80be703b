/*
 * Puts this object under Lab3D's control. Awake records its starting pose, prefab names and
 * per-axis limits in a LabObject and adds that to Lab3D's shared lists, along with a translate
 * control. Start moves the object back to the recorded pose, and both Start and Update end with
 * Lab3D's position and velocity fixes. Before the fixes, Update freezes or releases any attached
 * Rigidbody depending on highlight and mouse state.
 */
using UnityEngine;

public class _DianLiuBiao_S : MonoBehaviour {

    GameObject gmeObjMain;

    LabObject labObj;

    void Awake() {

        Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();
        tranCtrl.position = Vector3.zero;
        tranCtrl.rotate = new Vector3(0f, 0f, 0f);
        tranCtrl.isCheckMinMax = false;
        tranCtrl.type = 1;
        tranCtrl.gameObject = this.gameObject;
        Lab3D.tranCtrls.Add(tranCtrl);

        gmeObjMain = this.gameObject;
        // The shared counter is read and then incremented, so each object gets its own number in
        // its name.
        gmeObjMain.name = "电流表" + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.name = gmeObjMain.name;
        labObj.type = "_DianLiu_Biao_ZhanLan_Zhi_S";
        labObj.prefabName = "Mp_DianLiuBiao_ZhanLan_Zhi_S";
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.position0 = this.transform.position;
        labObj.scale0 = this.transform.localScale;
        labObj.isKinematic = false;
        labObj.isUseGravity = true;
        labObj.isRigidbody = false;
        labObj.isCastShadows = true;
        labObj.gmeObj = gmeObjMain;

        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);

        labObj.limitPXType = 2;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;
        // Y is held between 0 and 0, while X and Z get ranges of ±0.75 and ±0.4.
        labObj.limitMinPosition = new Vector3(-0.75f, 0f, -0.4f);
        labObj.limitMaxPosition = new Vector3(0.75f, 0f, 0.4f);
        labObj.parentName = "";

        Lab3D.labObjs.Add(labObj);

    }

    void Start() {
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // isRigidbody is false here, so Start leaves any Rigidbody settings alone.
        if (labObj.isRigidbody) {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;  
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void Update() {
        // When the object is on the OutlineHighlight layer and mouseState is 1, its Rigidbody gets
        // no gravity and zero velocity, so physics adds no motion that frame.
        if (gmeObjMain.layer == LayerMask.NameToLayer("OutlineHighlight") && Lab3D.mouseState == 1) {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        } else if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

}
