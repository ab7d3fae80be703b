/*
 * Registers this object with Lab3D and keeps it within Lab3D's rules. Awake adds a translate
 * control and a LabObject to Lab3D's shared lists; the LabObject holds the starting pose, prefab
 * names and per-axis limits. Start restores that pose and calls Lab3D's position and velocity
 * fixes, and Update repeats those fixes each frame after adjusting any attached Rigidbody. Awake
 * must fill labObj before Start and Update read it.
 */
using UnityEngine;

public class _DianJianDDDZ_S : MonoBehaviour {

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
        // Post-increment: with ObjNameNO at 3 the object becomes 电键3 and the counter moves on to
        // 4.
        gmeObjMain.name = "电键" + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.name = gmeObjMain.name;
        labObj.type = "_DianJian_DDD_ZhanZuo_S";
        labObj.prefabName = "Mp_DianJianDDD_ZhanZuo_S";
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
        // X may range over -0.75 to 0.75 and Z over -0.4 to 0.4, while the Y min and max are both
        // 0.
        labObj.limitMinPosition = new Vector3(-0.75f, 0f, -0.4f);
        labObj.limitMaxPosition = new Vector3(0.75f, 0f, 0.4f);
        labObj.parentName = "";

        Lab3D.labObjs.Add(labObj);

    }

    void Start() {
        labObj.gmeObj.transform.position = labObj.position0;
        // Starting from identity makes the local-space Rotate yield exactly the captured
        // eulerAngles0.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        if (labObj.isRigidbody) {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;  
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void Update() {
        if (gmeObjMain.layer == LayerMask.NameToLayer("OutlineHighlight") && Lab3D.mouseState == 1) {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        } else if (labObj.gmeObj.GetComponent<Rigidbody>() != null) {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            // Horizontal speed is dropped and vertical speed kept, so (0.5, -2, 0.3) becomes (0,
            // -2, 0).
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

}
