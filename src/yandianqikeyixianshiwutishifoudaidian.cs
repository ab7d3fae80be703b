/*
 * Registers this object with Lab3D as a rigidbody lab item and moves it in response to contacts.
 * Awake builds its LabObject record with a single link property and adds it to Lab3D.labObjs, and
 * Start reapplies the stored transform. Each Update adjusts physics, syncs link positions and
 * clamps the object. A trigger contact sets the shared mcblb flag and moves the object to dot1. A
 * later collision while mcblb is set tilts p1 and p2 and sets ydqdaidian, and buttonclick undoes
 * both.
 */
using UnityEngine;

public partial class yandianqikeyixianshiwutishifoudaidian : MonoBehaviour
{

    /// <summary>
    /// Static, so every instance shares one value. OnTriggerEnter sets it, OnCollisionEnter
    /// requires it and buttonclick clears it.
    /// </summary>
    public static bool mcblb;

    /// <summary>
    /// Static flag that is set when the collision tilts p1 and p2 and cleared by buttonclick.
    /// Nothing in this class reads it.
    /// </summary>
    public static bool ydqdaidian;

    public GameObject p1;

    public GameObject p2;

    private GameObject gmeObjMain;
    private LabObject labObj;
    void Awake()
    {
        // Renames this object so later instances get distinct numbered names from Lab3D.ObjNameNO.
        this.gmeObjMain = this.gameObject;
        this.gmeObjMain.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41154) + Lab3D.ObjNameNO++;
        // The record keeps the starting scale, position and rotation that Start reapplies, along
        // with the position limits and link settings held in Lab3D.labObjs.
        this.labObj = new LabObject();
        this.labObj.gmeObj = this.gmeObjMain;
        this.labObj.name = this.gmeObjMain.name;
        this.labObj.parentName = "";
        this.labObj.prefabName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41176);
        this.labObj.type = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41212);
        this.labObj.scale0 = this.transform.localScale;
        this.labObj.position0 = this.transform.position;
        this.labObj.eulerAngles0 = this.transform.eulerAngles;
        this.labObj.isCastShadows = true;
        this.labObj.isRigidbody = true;
        this.labObj.isKinematic = false;
        Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkNameSW = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41212);
        linkToProperty.linkType = "";
        linkToProperty.ry = 0.026f;
        linkToProperty.ryRevType = 1;
        linkToProperty.yRevType = 1;
        linkToProperty.position = new Vector3(0, 0, 0);
        linkToProperty.rangeMin.y = 0.01f;
        // Exactly one link property is added. UpdateLinkToPropertys relies on this because it
        // writes to index 0 every frame.
        this.labObj.linkToPropertys.Add(linkToProperty);
        this.labObj.isUseGravity = false;
        this.labObj.limitMinPosition = new Vector3(-0.74f, 0.02f, -0.195f);
        this.labObj.limitMaxPosition = new Vector3(0.74f, 1f, 0.10f);
        this.labObj.limitPXType = 2;
        this.labObj.limitPYType = 2;
        this.labObj.limitPZType = 2;
        this.labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        this.labObj.limitEXType = 0;
        this.labObj.limitEYType = 0;
        this.labObj.limitEZType = 0;
        Lab3D.labObjs.Add(this.labObj);
    }

    void Start()
    {
        // The rotation is reset to identity before Rotate so the captured world euler angles are
        // applied once and not added to the current rotation.
        this.labObj.gmeObj.transform.position = this.labObj.position0;
        this.labObj.gmeObj.transform.rotation = Quaternion.identity;
        this.labObj.gmeObj.transform.Rotate(this.labObj.eulerAngles0);
        this.labObj.gmeObj.transform.localScale = this.labObj.scale0;
        if (this.labObj.isRigidbody)
        {
            // Assumes a Rigidbody is attached whenever isRigidbody is true, and Awake sets it to
            // true.
            this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
            this.labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = this.labObj.isKinematic;
        }
        Lab3D.FixPosition(this.labObj);
        this.UpdateLinkByPropertys();
        this.UpdateLinkToPropertys();
        dot1 = new Vector3(-0.4f, 0.05f, -0.187f);
        dot2 = new Vector3(-0.3884f, 0.05f, -0.2041f);
        ysd = transform.position;
    }

    void Update()
    {
        // On the named layer while Lab3D.mouseState is 1, gravity is switched off and velocity is
        // zeroed so the object holds still. Otherwise gravity follows the record and only vertical
        // velocity is kept, so (2, -1, 3) becomes (0, -1, 0).
        if (gmeObjMain.layer == LayerMask.NameToLayer(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(886)) && Lab3D.mouseState == 1)
        {
            if (this.labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                this.labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            }
        }
        else if (this.labObj.gmeObj.GetComponent<Rigidbody>() != null)
        {
            this.labObj.gmeObj.GetComponent<Rigidbody>().useGravity = this.labObj.isUseGravity;
            this.labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, this.labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
        }
        // Link positions are refreshed both before and after linking and clamping, so the stored
        // link position matches the transform the object ends the frame with.
        this.UpdateLinkByPropertys();
        this.UpdateLinkToPropertys();
        Lab3D.UpdateLinkTos(this.labObj);
        this.UpdateTransFormForLink();
        Lab3D.FixPosition(this.labObj);
        // This is set every frame, so contacts cannot spin the body.
        transform.GetComponent<Rigidbody>().freezeRotation = true;
        this.UpdateLinkByPropertys();
        this.UpdateLinkToPropertys();
    }

    public void UpdateLinkByPropertys()
    {

    }

    public void UpdateLinkToPropertys()
    {
        // Copies the current world position into the single link entry.
        this.labObj.linkToPropertys[0].position = this.labObj.gmeObj.transform.position;
    }

    public void UpdateTransFormForLink()
    {
        // With several links, each one overwrites the position in turn, so the last entry in
        // linkedTos wins. The body is put to sleep so the simulation leaves it at the placed
        // point.
        foreach (Lab3D.LinkedTo linkedTo in this.labObj.linkedTos)
        {
            this.labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
            this.labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
        }
    }
    void OnCollisionEnter(Collision collision)
    {
        // This only counts after the trigger contact has set mcblb. p1 and p2 then turn to
        // opposite 30-degree z angles over 2 seconds.
        if (collision.gameObject.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41232) && mcblb)
        {
            iTween.RotateTo(p1, new Vector3(0, 0, 30), 2f);
            iTween.RotateTo(p2, new Vector3(0, 0, -30), 2f);
            ydqdaidian = true;
        }

    }
    void OnTriggerEnter(Collider other)
    {
        if (other.name == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40736))
        {

            mcblb = true;
            // Starts an iTween move toward dot1, which is fixed in Start, with its options passed
            // through iTween.Hash.
            iTween.MoveTo(this.transform.gameObject, iTween.Hash(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), dot1, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 0.2f, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30722)));

        }
    }
    private void fun1()
    {
        iTween.ShakePosition(this.transform.gameObject, iTween.Hash(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30072), new Vector3(0.01f, 0, 0.05f), vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 3, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(30710)));

    }
    private void fun2()
    {
        // Moves the object back to ysd, the position captured at the end of Start.
        iTween.MoveTo(this.transform.gameObject, iTween.Hash(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29646), ysd, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29666), 1f, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(29678), vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31606)));
    }
    private void fun3()
    {
        this.transform.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
    }

    public void buttonclick()
    {
        // Reverses the collision tilt, bringing p1 and p2 back to zero over 0.5 seconds, and
        // clears both shared flags so the sequence can repeat.
        iTween.RotateTo(p1, new Vector3(0, 0, 0), 0.5f);
        iTween.RotateTo(p2, new Vector3(0, 0, 0), 0.5f);
        mcblb = false;
        ydqdaidian = false;
    }

}
