/*
 * Registers the attached scene object as a lab object on wake-up and adds it to Lab3D.labObjs. The
 * LabObject record holds the object's name, starting transform, physics flags, position limits and
 * a two-entry menu. Start puts back the recorded transform and applies the physics flags, and
 * Update switches any Rigidbody between a held and a free state every frame. Awake must run first,
 * since Start and Update both read labObj.
 */
using UnityEngine;

public class _AoTouJing_1_S : MonoBehaviour
{
    private GameObject gmeObjMain;
    private LabObject labObj;

    void Awake()
    {
        gmeObjMain = gameObject;
        // The shared counter is post-incremented, so a counter of 5 gives a name ending in 5 and
        // leaves 6 for the next object.
        gmeObjMain.name = Lab3DStrs._NameHead_ + (Lab3D.ObjNameNO++);

        labObj = new LabObject();

        labObj.gmeObj = gmeObjMain;
        labObj.name = gmeObjMain.name;

        labObj.parentName = "";

        labObj.prefabName = "_AoTouJing_1_S";
        labObj.type = "_AoTouJing_1_S";

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;

        labObj.isRigidbody = false;
        labObj.isUseGravity = false;

        labObj.isKinematic = true;

        // The limit type follows the main camera's projection: 0 on every axis for orthographic, 2
        // for perspective.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        else
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }

        // The limits are inset from the desktop bounds, so with desktopMin at (0,0,0) the minimum
        // position is (1, 2.1, 1.25).
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.1f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

        Lab3D.AddTCBoxA(labObj, "壁挂类");

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();

        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);

        // iCount has to match the length of both arrays below.
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "归位";
        labObj.labMenu.strMenu[1] = "删除";

        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.iMenuState[1] = 1;

        Lab3D.labObjs.Add(labObj);

    }

    void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity before Rotate makes the final rotation equal eulerAngles0 instead
        // of adding to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);

        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    void Update()
    {

        // While the object is on the Player layer and mouseState is 1, its body floats with
        // gravity off and velocity zeroed. Otherwise gravity is restored and only vertical
        // velocity is kept.
        if (gmeObjMain.layer == LayerMask.NameToLayer("Player") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
        }

        // Clamping runs after the physics changes on every frame.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
}
