/*
 * Registers a sphere with the shared Lab3D registry and keeps it in step each frame. Awake fills a
 * LabObject with the object's name, rigidbody flags, starting transform, one link-to entry and
 * position and angle limits, then adds it to Lab3D.labObjs. Start writes the recorded transform
 * and flags back and lets Lab3D correct position and velocity. Update either freezes the object
 * while it is held or keeps only vertical motion, then runs the link pass and Lab3D's corrections.
 */
using UnityEngine;
using DG.Tweening;

public class _SphereS : MonoBehaviour
{
    private GameObject gmeObjMain;
    private LabObject labObj;

    void Awake()
    {
        gmeObjMain = gameObject;
        labObj = new LabObject();
        labObj.gmeObj = gmeObjMain;
        // Post-increment uses the shared counter before advancing it: with the counter at 3, an
        // object named Ball becomes Ball3 and the next instance gets 4.
        gmeObjMain.name = name + Lab3D.ObjNameNO++;
        labObj.name = gmeObjMain.name;

        labObj.prefabName = "_Sphere";//名字必须与场景素材一致
        labObj.type = "Sphere";

        labObj.parentName = "";
        labObj.isUseGravity = true;

        labObj.isRigidbody = true;

        labObj.isKinematic = false;
        labObj.isCastShadows = true;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        //---------------LinkTo
        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();

        linkToProperty.linkType = "";
        linkToProperty.linkNameSW = "Sphere";

        linkToProperty.position = new Vector3(0, 0, 0);
        
        // This minimum y of 0.01 matches the lower y bound set in limitMinPosition below.
        linkToProperty.rangeMin.y = 0.01f;
        linkToProperty.ry = 0.026f;
        linkToProperty.yRevType = 1;
        linkToProperty.ryRevType = 1;

        labObj.linkToPropertys.Add(linkToProperty);




        labObj.limitMinPosition = new Vector3(-0.74f, 0.01f, -0.39f);
        labObj.limitMaxPosition = new Vector3(0.74f, 3f, 0.39f);
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;


        // Registration happens in Awake, so the entry is in Lab3D.labObjs before this object's own
        // Start runs.
        Lab3D.labObjs.Add(labObj);


    }

    // Start is called before the first frame update
    void Start()
    {
        gmeObjMain.transform.position = labObj.position0;
        gmeObjMain.transform.rotation = Quaternion.identity;
        // Resetting to identity first makes Rotate apply the recorded Euler angles from scratch
        // rather than on top of the current orientation.
        gmeObjMain.transform.Rotate(labObj.eulerAngles0);
        gmeObjMain.transform.localScale = labObj.scale0;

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
        if (gmeObjMain.layer == LayerMask.NameToLayer("PickUp2") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);//停止抖动
            }
        }
        else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            // Horizontal velocity is cleared and only the vertical part is kept: (1.2, -3, 0.5)
            // becomes (0, -3, 0).
            labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y,0);
        }

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        // Refreshed again after the corrections so the stored link position matches where Lab3D
        // left the object this frame.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }
    public void UpdateLinkByPropertys()
    {

    }
    public void UpdateLinkToPropertys()
    {
        // Index 0 is the single entry added in Awake, so Awake must run before this is called.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }
    public void UpdateTransFormForLink()
    {
        foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            // With several links, each iteration overwrites the position, so the last entry in
            // linkedTos decides where the object ends up.
            labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
        }


    }
}
