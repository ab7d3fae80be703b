/*
 * Makes an object that can be dragged and snapped either onto a switch socket or onto another
 * object of this type that is already attached, forming a stack. The link is two-way: this
 * object's linkpos points at the target's "MageCylinder/PosLink" child, and the target's linkobj
 * points back here. Update keeps an attached object on its link point. LateUpdate sends a free
 * object back to its start pose ys once the mouse state is 0, and releases anything stacked on it.
 * Awake registers the object's initial pose with Lab3D.labObjs.
 */
using UnityEngine;
using DG.Tweening;

public partial class tanjiuerlipinghendetiaojian_gm : MonoBehaviour
{
	public Transform linkpos;
	public Transform linkobj;
	public bool restartb;
	/// <summary>
	/// Set from Lab3D.mouseState in Update and by the mouse handlers; OnTriggerEnter attaches only
	/// while this is true.
	/// </summary>
	public bool isdrg;
	public Transform tft;
	GameObject gmeObjMain;
	LabObject labObj;
	void Awake ()
	{	
		labObj = new LabObject ();
		Lab3D.labObjs.Add (labObj);
		labObj.eulerAngles0 = transform.eulerAngles;
		labObj.position0 = transform.position;
		gmeObjMain = this.gameObject;
		labObj.gmeObj = gmeObjMain;
		labObj.isCastShadows = true;
		labObj.scale0 = transform.localScale;
	}
	void Start ()
	{
		ys = transform.position;
		tft = transform.Find ("MageCylinder/WaveParent");
	}
	void Update ()
	{
		// While it counts as being dragged, the link is dropped so the object can be pulled off
		// its mount. Attaching sets the layer to 0, which ends this state.
		if (Lab3D.mouseState == 1 && gameObject.layer == 8) {
			isdrg = true;
			linkpos = null;
		} else {
			isdrg = false;
		}
		if (linkpos) {
			// Subtracts tft's local position so the WaveParent child sits on the link point. For
			// example, link (1,2,0) and tft local (0,0.5,0) give position (1,1.5,0).
			transform.position = new Vector3 (linkpos.position.x - tft.localPosition.x, 
				linkpos.position.y - tft.localPosition.y,
				linkpos.position.z - tft.localPosition.z);
		}
		// Snaps to ys every frame until both links are clear; OnTriggerExit also ends the restart.
		if (restartb) {
			if (!linkobj && !linkpos) {
				restartb = false;
			}
			transform.position = ys;
		}
		if (gameObject.transform.position.y > 0.0450324f) {
			transform.rotation = Quaternion.identity;
		}
	}

	public void LateUpdate ()
	{
		if (!linkpos) {
			if (Lab3D.mouseState == 0) {
				if (transform.position != ys) {
					JD_Tools.GoMove (transform, ys, (() => {
					}), 5f);
				}
				if (transform.localEulerAngles != new Vector3 (90f, 0f, 0f)) {
					JD_Tools.ChildLocalRotate (transform, Vector3.zero, new Vector3 (90f, 0f, 0f), 0.1f, (() => {
					}));
				}
				// The object stacked on this one loses its linkpos, so its own LateUpdate sends it
				// home as well.
				if (linkobj != null) {
					linkobj.GetComponent<tanjiuerlipinghendetiaojian_gm> ().linkpos = null;
					linkobj = null;
				}
			}
		}
	}
	void OnTriggerEnter (Collider other)
	{
		if (linkpos) {
			return;
		}
		if (!isdrg) {
			return;
		}
		if (other.name == "switch02" || other.name == "switch03") {
			// Each socket holds one object; a socket that is already occupied is skipped.
			if (other.transform.GetComponent<tanjiuerlipinghendetiaojian_gz> ().linkobj) {
				return;
			}
			other.transform.GetComponent<tanjiuerlipinghendetiaojian_gz> ().linkobj = transform;
			linkpos = other.transform.Find ("MageCylinder/PosLink");
			// Layer 0 stops Update from treating the attached object as dragged.
			base.gameObject.layer = 0;
			ShowLine.UseObj = null;
			if (CameraMain_S.IsChange) {
				transform.gameObject.transform.parent = null;
			}
		}
		if (other.tag == "cap") {
			// Another object accepts this one only if it is itself attached, has nothing on it,
			// and is not the object already stacked on this one.
			if (other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm> ().linkobj) {
				return;
			}
			if (!other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm> ().linkpos) {
				return;
			}
			if (transform.GetComponent<tanjiuerlipinghendetiaojian_gm> ().linkobj == other.transform) {
				return;
			}
			linkpos = other.transform.Find ("MageCylinder/PosLink");		
			other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm> ().linkobj = transform;
			base.gameObject.layer = 0;
			ShowLine.UseObj = null;
			if (CameraMain_S.IsChange) {
				gameObject.transform.parent = null;
			}
		}
	}

	void OnTriggerExit (Collider other)
	{		
		// Exits count only while dragging or restarting.
		if (!isdrg && !restartb) {
			return;
		}
		if (other.name == "switch02" || other.name == "switch03") {
			if (other.transform.GetComponent<tanjiuerlipinghendetiaojian_gz> ().linkobj == transform) {
				other.transform.GetComponent<tanjiuerlipinghendetiaojian_gz> ().linkobj = null;
			}
			linkpos = null;
		}
		if (other.tag == "cap") {
			if (other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm> ().linkobj == transform) {
				other.transform.GetComponent<tanjiuerlipinghendetiaojian_gm> ().linkobj = null;
			}
			if (!linkpos) {
				return;
			}
			if (linkpos.parent == other.transform) {
				linkpos = null;
			}
		}
		// A restart ends at the first trigger exit.
		if (restartb) {
			restartb = false;
		}
	}
	public void restart()
	{
		restartb = true;
	}
	void OnMouseDown ()
	{
		isdrg = true;
	}

	void OnMouseUp ()
	{
		isdrg = false;
	}
}
