/*
 * Registers a rigidbody object of type _kaTong1 with the shared Lab3D registry and keeps it in
 * step each frame. Awake fills a LabObject with its name, physics flags, starting transform, one
 * link-to entry and position and angle limits, then adds it to Lab3D.labObjs. Start restores the
 * recorded transform and flags and lets Lab3D correct position and velocity. Each Update freezes
 * the object while it is held on the PickUp2 layer, otherwise keeps only vertical motion. It then
 * refreshes the link position, runs Lab3D.UpdateLinkTos, moves the object onto any linked parent,
 * and applies Lab3D's corrections again.
 */
using UnityEngine;
using DG.Tweening;

public class _kaTongJueSeS : MonoBehaviour
{
    private GameObject gmeObjMain;
    private LabObject labObj;

    void Awake()
    {
        
            gmeObjMain = gameObject;

            labObj = new LabObject();
            labObj.gmeObj = gmeObjMain;
            // The counter suffix keeps names unique across instances.
            gmeObjMain.name = name + Lab3D.ObjNameNO++;
            labObj.name = gmeObjMain.name;

        labObj.prefabName = "_kaTong1";//名字必须与场景素材一致
        labObj.type = "_kaTong1";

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
        linkToProperty.linkNameSW = "_kaTong1";

        linkToProperty.position = new Vector3(0, 0, 0);

        // A minimum y of 0 lines up with the lower y bound of 0 set in limitMinPosition below.
        linkToProperty.rangeMin.y = 0f;
        linkToProperty.ry = 0.026f;
        linkToProperty.yRevType = 1;
        linkToProperty.ryRevType = 1;

        labObj.linkToPropertys.Add(linkToProperty);




        // Both z bounds take the spawn z, so the allowed z range has zero width: an object placed
        // at z = 0.2 gets a minimum and maximum z of 0.2.
        labObj.limitMinPosition = new Vector3(-0.74f, 0f, transform.position.z);
        labObj.limitMaxPosition = new Vector3(0.74f, 3f, transform.position.z);
        labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;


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
        // While the object is on the PickUp2 layer and Lab3D.mouseState is 1, gravity is off and
        // velocity is zeroed every frame so physics does not move it.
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
                // Horizontal velocity is cleared and only the vertical part is kept: (0.4, -2, 1)
                // becomes (0, -2, 0).
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y,0);
        }

        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
        // UpdateLinkTos runs before UpdateTransFormForLink, so the loop below reads linkedTos as
        // Lab3D left them this frame.
        Lab3D.UpdateLinkTos(labObj);
        UpdateTransFormForLink();
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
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
            // The rigidbody is put to sleep before the position is set directly.
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            // With several links, each iteration overwrites the position, so the last entry in
            // linkedTos decides where the object ends up.
            labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
        }


    }
}
