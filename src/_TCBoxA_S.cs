/*
 * Registers the attached object as an "OPBoxA" lab object: Awake builds a LabObject, a
 * TranslateControl and one link property and adds them to Lab3D's shared lists. Its position
 * limits and translate line run along z at x 0 and y -0.0004, inset 0.075 from both desktop z
 * bounds. Start restores the saved transform and applies Lab3D's position and velocity fixes.
 * Update switches rigidbody behaviour by layer and mouse state, then refreshes the link data, runs
 * Lab3D's link update and reapplies the fixes. Start depends on Awake having created labObj.
 */
using UnityEngine;

public class _TCBoxA_S : MonoBehaviour
{
    private GameObject gmeObjMain;
    private LabObject labObj;

    private void Awake()
    {
        Lab3D.TranslateControl tranCtrl = new Lab3D.TranslateControl();
        Lab3D.LinkByProperty linkByProperty = new Lab3D.LinkByProperty();

        //插入控制对象
        gmeObjMain = gameObject;
        // Post-increment: the name takes the current shared counter value, and the next object
        // gets the following number.
        gmeObjMain.name = "OPBoxA" + Lab3D.ObjNameNO++;

        //插入碰撞对象到队列
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        labObj.prefabName = "OPBoxA";
        labObj.name = gmeObjMain.name;
        labObj.parentName = "";
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.type = "DrBindFrBarJoint";
        // Example: with desktopMin.z at -0.5, the minimum z limit becomes -0.425.
        labObj.limitMinPosition = new Vector3(0, -0.0004f, Lab3D.labScene.desktopMin.z + 0.075f);
        labObj.limitMaxPosition = new Vector3(0, -0.0004f, Lab3D.labScene.desktopMax.z - 0.075f);
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.isKinematic = false;
        labObj.isUseGravity = false;
        labObj.isRigidbody = false;
        labObj.isCastShadows = false;
        labObj.isSeparateXZ = false;
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitPXType = 1;
        labObj.limitPYType = 1;
        labObj.limitPZType = 2;

        labObj.linkByPropertys.Add(linkByProperty);
        Lab3D.labObjs.Add(labObj);

        tranCtrl.gameObject = gameObject;
        tranCtrl.type = Lab3D.TranCtrlEnumType.Component;
        tranCtrl.isCheckMinMax = false;
        tranCtrl.lineBegin = new Vector3(0, -0.0004f, Lab3D.labScene.desktopMin.z + 0.075f);
        tranCtrl.lineEnd = new Vector3(0, -0.0004f, Lab3D.labScene.desktopMax.z - 0.075f);
        tranCtrl.position = new Vector3(0, -0.0004f, 0);
        tranCtrl.rotate = new Vector3(0, 0, 0);

        Lab3D.tranCtrls.Add(tranCtrl);

        linkByProperty.linkNameSW = "DrBindFrBarJoint";
        linkByProperty.linkType = "DrBindFrBarJoint";
        linkByProperty.rangeMin.x = Lab3D.labScene.desktopMin.x;
        linkByProperty.rangeMin.y = -3;
        linkByProperty.rangeMin.z = -0.075f;
        linkByProperty.rangeMax.x = Lab3D.labScene.desktopMax.x;
        linkByProperty.rangeMax.y = 3;
        linkByProperty.rangeMax.z = 0.075f;
        linkByProperty.maxLinkCount = 10000;
    }
    // Use this for initialization
    void Start()
    {
        //赋初值
        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity first makes Rotate apply eulerAngles0 as an absolute orientation
        // instead of adding it to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        // Awake sets isRigidbody to false, so this block is skipped.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }
    // Update is called once per frame
    void Update()
    {
        // On the LabObj layer with mouseState 1, any rigidbody is stopped and put to sleep.
        // Otherwise gravity follows isUseGravity and only the vertical velocity is kept.
        if (gmeObjMain.layer == LayerMask.NameToLayer("LabObj") && Lab3D.mouseState == 1)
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

        // Link data is refreshed before Lab3D.UpdateLinkTos reads it, and again after the fixes so
        // it holds the frame's final position.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    public void UpdateLinkToPropertys()
    {
    }

    public void UpdateTransFormForLink()
    {
    }

    public void UpdateLinkByPropertys()
    {
        // Awake adds exactly one link property, so index 0 is the only one to update.
        labObj.linkByPropertys[0].position = gmeObjMain.transform.position;
    }
}
