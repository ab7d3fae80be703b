/*
 * Registers this object as a Lab3D LabObject, with no translate control, and records its starting
 * pose, prefab names and per-axis limits in Lab3D's shared list. Start restores that pose, copies
 * the gravity and kinematic flags from the record to the Rigidbody, and runs Lab3D's position and
 * velocity fixes. Update repeats the fixes each frame after freezing or releasing the Rigidbody.
 */
using UnityEngine;


public class _ZhiChi1m_S : MonoBehaviour {

    GameObject gmeObjMain;

    LabObject labObj;

    void Awake() {

        // This component's own object is renamed, and the label comes from the shared counter.
        gmeObjMain = this.gameObject;
        gmeObjMain.name = "支持" + Lab3D.ObjNameNO++;
        labObj = new LabObject();
        labObj.name = gmeObjMain.name;
        labObj.type = "_ZhiChi_1m_S";
        labObj.prefabName = "Mp_ZhiChi1m_S";
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.position0 = this.transform.position;
        labObj.scale0 = this.transform.localScale;
        labObj.isKinematic = false;
        labObj.isUseGravity = true;
        // isRigidbody is true, so Start reads this object's Rigidbody and copies isUseGravity and
        // isKinematic to it.
        labObj.isRigidbody = true;
        labObj.isCastShadows = true;
        labObj.gmeObj = gmeObjMain;

        labObj.limitEXType = 1;
        labObj.limitEYType = 0;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);

        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        // Y may range from 0.0025 to 3, with X within ±0.75 and Z within ±0.4.
        labObj.limitMinPosition = new Vector3(-0.75f, 0.0025f, -0.4f);
        labObj.limitMaxPosition = new Vector3(0.75f, 3f, 0.4f);
        labObj.parentName = "";

        Lab3D.labObjs.Add(labObj);

    }

    void Start() {
        labObj.gmeObj.transform.position = labObj.position0;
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
            // Outside that highlighted state, gravity comes back from isUseGravity and only
            // vertical velocity survives, so (1, -3, 2) becomes (0, -3, 0).
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

}
