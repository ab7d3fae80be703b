/*
 * Registers this object in the shared Lab3D.labObjs list, using position bounds and a gravity flag
 * set in the inspector. Awake snapshots the current pose into a new LabObject. Start writes that
 * pose back, copies the rigidbody settings and calls Lab3D.FixPosition. Update reloads the bounds
 * from the public fields every frame. It then turns off gravity and motion while the object is on
 * the "holder" layer and Lab3D.mouseState is 1, restores them otherwise, and calls FixPosition
 * last.
 */
using UnityEngine;

public class _translatecontrol : MonoBehaviour
{
    GameObject gmeObjMain;
    LabObject labObj;

    public float minx;
    public float maxx;
    public float miny;
    public float maxy;
    public float minz;
    public float maxz;
    public string strname;
    public bool fzx;
    public bool fzy;
    public bool fzz;
    public bool fzrx;
    public bool fzry;
    public bool fzrz;
    public bool ug;

    private void Awake()
    {     
        gmeObjMain = this.gameObject;      
        labObj = new LabObject();

        labObj.limitEYType = 0;
        labObj.limitMaxPosition = new Vector3(maxx, maxy, maxz);
        // Position, scale and Euler angles are snapshotted here, and Start writes them back onto
        // the transform.
        labObj.position0 = this.transform.position;
        labObj.scale0 = this.transform.localScale;
        labObj.name = gmeObjMain.name;
        labObj.parentName = "";
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.limitEXType = 0;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.isKinematic = false;
        labObj.limitPYType = 2;
        labObj.limitPXType = 2;
        labObj.limitEZType = 0;
        labObj.limitPZType = 2;
        // The gravity setting comes from ug, and Update restores this value whenever the object is
        // not being held.
        labObj.isUseGravity = ug;
        labObj.limitMinPosition = new Vector3(minx, miny, minz);
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.gmeObj = gmeObjMain;


        // Adding the object during Awake puts its entry in Lab3D.labObjs before any Start method
        // runs.
        Lab3D.labObjs.Add(labObj);
    }
    private void Start()
    {
        labObj.gmeObj.transform.position = labObj.position0;
        // Rotate turns relative to the current rotation, so the rotation is reset to identity
        // first; otherwise the recorded angles would stack onto whatever rotation is already
        // there.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;

        if (labObj.isRigidbody == true)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
                labObj.gmeObj.GetComponent<Rigidbody>().constraints = this.GetComponent<Rigidbody>().constraints;         
            }
        }
        Lab3D.FixPosition(labObj);

        UpdateLinkByPropertys();

        UpdateLinkToPropertys();
    }

    private void Update()
    {
        // The bounds are rebuilt every frame, so changes to the min and max fields at runtime take
        // effect.
        labObj.limitMinPosition = new Vector3(minx, miny, minz);
        labObj.limitMaxPosition = new Vector3(maxx, maxy, maxz);

        if (gmeObjMain.layer == LayerMask.NameToLayer("holder") && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                if (this.GetComponent<Rigidbody>().isKinematic == false)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                    labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                }
            }
        }
        else
        {
            // When the object is released, gravity is restored and WakeUp makes a sleeping body
            // react to it. Horizontal velocity is cleared and vertical velocity kept, so (2, -3,
            // 1) becomes (0, -3, 0).
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                if (this.GetComponent<Rigidbody>().isKinematic == false)
                {
                    labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                    labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                    labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
                }
            }
        }

        // The position is corrected after the velocity changes, on every frame.
        Lab3D.FixPosition(labObj);
    }

    public void UpdateTransFormForLink()
    {      
    }

    public void UpdateLinkToPropertys()
    {      
    }

    public void UpdateLinkByPropertys()
    {   
    }
}
