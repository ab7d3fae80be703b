/*
 * Gives the object a sequential numeric name and registers a LabObject with fixed position bounds
 * and one link point. Each frame it handles the held state, moves to whatever it is linked to, and
 * keeps the link point at its own position. Awake builds the object and its link. Start restores
 * the pose and rigidbody flags, runs Lab3D.FixPosition and FixVelocity, then syncs the link point.
 * Update syncs the link points, calls Lab3D.UpdateLinkTos, applies the linked positions, corrects
 * the position, then syncs again.
 */
using UnityEngine;

public class chenshuishaobei : MonoBehaviour {
    GameObject gmeObjMain;
    LabObject labObj;

    private void Awake()
    {
        gmeObjMain = this.gameObject;
        // The counter is post-incremented, so if Lab3D.ObjNameNO is 5 the name becomes "5" and the
        // counter becomes 6.
        gmeObjMain.name = "" + Lab3D.ObjNameNO++;
        labObj = new LabObject();

        // The bounds are fixed in code: x runs from -0.74 to 0.74 and y from 0.01 to 3.
        labObj.limitMinPosition = new Vector3(-0.74f, 0.01f, -0.39000002f);
        labObj.limitMaxPosition = new Vector3(0.74f, 3, 0.39000002f);
        labObj.position0 = this.transform.position;
        labObj.scale0 = this.transform.localScale;
        labObj.name = gmeObjMain.name;
        labObj.parentName = "";
        labObj.prefabName = "";
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.type = "chenshuishaobei";
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        
        labObj.limitPXType = 2;
        labObj.limitEYType = 1;
        labObj.limitPYType = 2;
        labObj.limitEXType = 1;
        labObj.limitEZType = 1;
        labObj.limitPZType = 2;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.gmeObj = gmeObjMain;

        // Start and UpdateLinkToPropertys read index 0, so this link must exist and must stay
        // first in the list.
        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = "";
        linkToProperty.linkNameSW = "chenshuishaobei";
        // This zero position is a starting value that Start replaces with the real position.
        linkToProperty.position = new Vector3(0, 0, 0);    
        linkToProperty.ryRevType = 1;
        linkToProperty.yRevType = 1;
        linkToProperty.rangeMin.y = 0.01f;
        linkToProperty.ry = 0.026f;

        labObj.linkToPropertys.Add(linkToProperty);

        Lab3D.labObjs.Add(labObj);
    }
    private void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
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

        // The link point is set to the position after the corrections above have run.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }
    private void Update()
    {      
        if (gmeObjMain.layer == LayerMask.NameToLayer("holder") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                // Horizontal velocity is cleared and vertical velocity kept, so falling continues
                // but sliding stops.
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);                    
            }
        }

        // The link points are synced before Lab3D.UpdateLinkTos runs, so it sees this frame's
        // position.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();

        Lab3D.UpdateLinkTos(labObj);

        UpdateTransFormForLink();

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // The link points are synced again so they match the final corrected position for this
        // frame.
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    public void UpdateTransFormForLink()
    {
        // Each link sleeps the body and places the object at the linked point plus the offset. For
        // example, (1, 2, 0) plus (0, 0.5, 0) gives (1, 2.5, 0). With several links, the last one
        // sets the position.
        foreach(Lab3D.LinkedTo linkedTo in labObj.linkedTos)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
        }
    }

    public void UpdateLinkToPropertys()
    {
        // This throws an index error if Awake has not added the link point.
        labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
    }

    public void UpdateLinkByPropertys()
    {   
        
    }
}
