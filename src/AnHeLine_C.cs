/*
 * Keeps a selectable object and an arrow lined up with the segment between this object's start and
 * end child points. Awake finds the four children and stretches the selectable object to match the
 * start-to-end distance. In LateUpdate, a VR trigger press on the end point or a mouse raycast hit
 * turns on a flag, and while it is on the geometry is re-aligned every frame. Releasing the mouse
 * or VR trigger aligns once more and clears the flag. The end point's renderer and collider are
 * shown or hidden according to the layers of this object and the end point.
 */
using UnityEngine;

public class AnHeLine_C : MonoBehaviour {
    GameObject StarPoint;
    GameObject EndPoint;
    GameObject ForSelect;
    GameObject JianTou;
    GameObject Obj;
    float ForSelectScall;
    bool SetGuangXian;
    bool ChongZhi;
    Ray ray;
    RaycastHit hit;
    LayerMask Mask;
    bool Is2D;
    bool Is3D;
    LabObjectOptics labObj;
    _GuangXian_S GuangXianScript;
    TCControler TC;
    // Use this for initialization
    void Awake () {
        StarPoint = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "StartPoint");
        EndPoint = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "EndPoint");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "GuangXian_forSelect");
        JianTou = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "JIANTOU");
        // The z scale is the distance times 50, so points 0.2 apart give a z scale of 10.
        ForSelectScall = Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50;
        ForSelect.transform .localScale=new Vector3(1, 1, ForSelectScall);
    }
	
	void LateUpdate () {
        // A trigger press counts only when the used object is this line's own end point and is
        // tagged "ConnectForSelect". It then enables that object's TCControler and starts
        // continuous alignment.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null && ShowLine.UseObj == EndPoint
            && ShowLine.UseObj.tag == "ConnectForSelect")
        {
            Obj = ShowLine.UseObj;
            TC = ShowLine.UseObj.GetComponent<TCControler>();
            TC.enabled = true;
            SetGuangXian = true;
        }

        // When this object is on the "Invisible" layer, the end point is shown and made clickable.
        // Otherwise both are turned off, unless the end point itself is on that layer.
        if (this.gameObject.layer == LayerMask.NameToLayer("Invisible"))
        {
            if (!EndPoint.GetComponent<MeshRenderer>().enabled)
            {
                EndPoint.GetComponent<MeshRenderer>().enabled = true;
                EndPoint.GetComponent<SphereCollider>().enabled = true;
            }
        }
        else if (EndPoint.layer != LayerMask.NameToLayer("Invisible"))
        {
            EndPoint.GetComponent<MeshRenderer>().enabled = false;
            EndPoint.GetComponent<SphereCollider>().enabled = false;
        }

        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            ray = Camera.main.ScreenPointToRay(UnityEngine.Input.mousePosition);
            // The mask is built from the layer index, so layer 8 gives 256. Only colliders on that
            // layer within 1000 units can be hit.
            Mask = 1 << LayerMask.NameToLayer("Invisible");
            if (Physics.Raycast(ray, out hit, 1000, Mask.value))
            {
                // A hit counts if it is this end point, or any collider when the selectable object
                // is on "Invisible". In both cases the hit object must carry the
                // "ConnectForSelect" tag.
                if ((hit.collider.gameObject == EndPoint || ForSelect.layer == LayerMask.NameToLayer("Invisible"))
                    && hit.collider.gameObject.transform.tag == "ConnectForSelect")
                {
                    SetGuangXian = true;
                }
            }
        }
        else if (UnityEngine.Input.GetMouseButtonUp(0)
            && (EndPoint.layer == LayerMask.NameToLayer("Invisible") || ForSelect.layer == LayerMask.NameToLayer("Invisible")))
        {
            // On release, the line is aligned one final time before the flag is cleared, so the
            // check below skips further updates.
            SetGuangXianAndCollid();
            SetGuangXian = false;
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame
            && (EndPoint.layer == LayerMask.NameToLayer("Invisible") || ForSelect.layer == LayerMask.NameToLayer("Invisible")))
        {
            SetGuangXianAndCollid();
            SetGuangXian = false;
        }

        // While the flag is set, alignment runs every frame, so the line follows the end point
        // wherever it moves.
        if (SetGuangXian == true)
        {
            SetGuangXianAndCollid();
        }
    }
    /// <summary>
    /// Places the selectable object at the start point and turns its forward axis toward the end
    /// point, then sets its z scale to the distance times 50. The arrow is placed at the midpoint,
    /// facing the end point. For example, a start at (0,0,0) and an end at (0,0,2) put the arrow at
    /// (0,0,1) with a z scale of 100.
    /// </summary>
    public void SetGuangXianAndCollid() {
        ForSelect.transform.position = StarPoint.transform.position;
        ForSelect.transform.LookAt(EndPoint.transform);
        ForSelectScall = Vector3.Distance(StarPoint.transform.position, EndPoint.transform.position) * 50;
        ForSelect.transform.localScale = new Vector3(1, 1, ForSelectScall);
        JianTou.transform.position =
            (StarPoint.transform.position +
            EndPoint.transform.position) / 2;
        JianTou.transform.LookAt(EndPoint.transform);
    }
 }
