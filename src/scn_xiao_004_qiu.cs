/*
 * Registers a gravity-driven ball with the Lab3D scene and keeps its physics state, position and
 * link data in step with the objects it attaches to. Awake builds a LabObject holding the ball's
 * starting pose, position limits and link rules, and adds it to Lab3D.labObjs. Start then creates
 * or removes TCBoxA according to the scene flag, refreshes every object's links and restores the
 * ball's starting pose. Each frame, Update chooses between a frozen and a normal Rigidbody state,
 * then runs the link updates and Lab3D.FixPosition/FixVelocity in a fixed order.
 */
using UnityEngine;

public class scn_xiao_004_qiu : MonoBehaviour
{
	private GameObject gmeObjMain;

	private GameObject linkByCenter;

	private MeshFilter innerMeshFilter;

	private Mesh initMesh;

	private float initMeshScale;

	private LabObject labObj;

	private string mlType;

	/// <summary>
	/// Read only in Awake to inset the stored X/Z limits, so a later change does not move those
	/// limits.
	/// </summary>
	public float halfR;

	private void Awake()
	{
		gmeObjMain = base.gameObject;
		linkByCenter = Lab3D.GetChildGameObjectStartsWith(gmeObjMain, "CSG");
		labObj = new LabObject();
		labObj.gmeObj = gmeObjMain;
		labObj.name = gmeObjMain.name;
		labObj.scale0 = base.transform.localScale;
		labObj.eulerAngles0 = base.transform.eulerAngles;
		labObj.position0 = base.transform.position;
		labObj.parentName = "";
		// The X/Z limits are pulled in from the desktop bounds by the ball's radius halfR.
		labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - halfR, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z - halfR);
		labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + halfR, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + halfR);
		labObj.limitMinEulerAngles = new Vector3(0f, 0f, 0f);
		labObj.limitPXType = 2;
		labObj.limitPYType = 2;
		labObj.limitPZType = 2;
		labObj.limitEXType = 1;
		labObj.limitEYType = 1;
		labObj.limitEZType = 1;
		labObj.isRigidbody = true;
		labObj.isUseGravity = true;
		labObj.isKinematic = false;
		// Needs a Rigidbody on this GameObject; without one, GetComponent returns null and this
		// line throws.
		labObj.mass = labObj.gmeObj.GetComponent<Rigidbody>().mass;
		labObj.isCastShadows = true;
		Lab3D.LinkByProperty linkByProperty = new Lab3D.LinkByProperty();
		// Accepts at most one "feng" link, with a window of -0.015 to 0.015 on X and Z and no
		// tolerance on Y.
		linkByProperty.rangeMin.x = -0.015f;
		linkByProperty.rangeMin.y = 0f;
		linkByProperty.rangeMin.z = -0.015f;
		linkByProperty.rangeMax.x = 0.015f;
		linkByProperty.rangeMax.y = 0f;
		linkByProperty.rangeMax.z = 0.015f;
		linkByProperty.maxLinkCount = 1;
		linkByProperty.linkType = "feng";
		linkByProperty.linkNameSW = "CSG";
		labObj.linkByPropertys.Add(linkByProperty);
		// Three "HistoryForCapsuleCollider" rules and one "BoxCollider" rule follow, all naming
		// "feng". The first sets ry to 0.02 and all three Rev types, the second sets only Y, and
		// the third sets all three without ry.
		Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();
		linkToProperty.linkType = "HistoryForCapsuleCollider";
		linkToProperty.linkNameSW = "feng";
		linkToProperty.xRevType = 1;
		linkToProperty.yRevType = 1;
		linkToProperty.zRevType = 1;
		linkToProperty.rangeMin.x = 0f;
		linkToProperty.rangeMin.y = 0f;
		linkToProperty.rangeMin.z = 0f;
		linkToProperty.ry = 0.02f;
		linkToProperty.position = new Vector3(0f, 0f, 0f);
		labObj.linkToPropertys.Add(linkToProperty);
		linkToProperty = new Lab3D.LinkToProperty();
		linkToProperty.linkType = "HistoryForCapsuleCollider";
		linkToProperty.linkNameSW = "feng";
		linkToProperty.yRevType = 1;
		linkToProperty.rangeMin.y = 0f;
		linkToProperty.position = new Vector3(0f, 0f, 0f);
		labObj.linkToPropertys.Add(linkToProperty);
		linkToProperty = new Lab3D.LinkToProperty();
		linkToProperty.linkType = "HistoryForCapsuleCollider";
		linkToProperty.linkNameSW = "feng";
		linkToProperty.xRevType = 1;
		linkToProperty.yRevType = 1;
		linkToProperty.zRevType = 1;
		linkToProperty.rangeMin.x = 0f;
		linkToProperty.rangeMin.y = 0f;
		linkToProperty.rangeMin.z = 0f;
		linkToProperty.position = new Vector3(0f, 0f, 0f);
		labObj.linkToPropertys.Add(linkToProperty);
		Lab3D.LinkToProperty linkToProperty2 = new Lab3D.LinkToProperty();
		linkToProperty2.linkType = "BoxCollider";
		linkToProperty2.linkNameSW = "feng";
		linkToProperty2.position = new Vector3(0f, 0f, 0f);
		linkToProperty2.rangeMin.y = 0f;
		linkToProperty2.yRevType = 1;
		labObj.linkToPropertys.Add(linkToProperty2);
		Lab3D.AddTCBoxA(labObj, "feng");
		// Registering in Awake puts the ball in labObjs before the Start methods of scene objects
		// iterate that list.
		Lab3D.labObjs.Add(labObj);
	}

	private void Start()
	{
		if (Lab3D.labScene.isTCBoxA)
		{
			// TCBoxA is instantiated only when no object with that name is found, so several
			// scripts running this Start do not create duplicates.
			if (Lab3D.FindLabObjectByNameSW("TCBoxA") == null)
			{
				Object.Instantiate(Resources.Load("LabPreData/Prefabs/TCBoxA"), new Vector3(0f, -0.0004f, 0f), Quaternion.identity);
			}
			Lab3D.RemoveAllLinkeds();
		}
		else
		{
			LabObject labObject = Lab3D.FindLabObjectByNameSW("TCBoxA");
			if (labObject != null)
			{
				Lab3D.RemoveAllLinkeds();
				labObject.gmeObj.tag = "TCBoxA";
				Object.DestroyImmediate(labObject.gmeObj);
				// The entry is dropped from labObjs as well, so the loop below never updates a
				// destroyed object.
				Lab3D.labObjs.Remove(labObject);
			}
		}
		foreach (LabObject item in Lab3D.labObjs)
		{
			Lab3D.UpdateLinkTos(item);
		}
		// Restores the pose saved in Awake: rotation is reset to identity, then rotated by the
		// stored Euler angles.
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
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
	}

	private void Update()
	{
		// Frozen state: gravity off, body put to sleep and velocity zeroed, so the ball stays
		// where it is placed.
		if (gmeObjMain.layer == LayerMask.NameToLayer("wuti") && Lab3D.mouseState == 1)
		{
			if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
			{
				labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
				labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
				labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
				labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
			}
		}
		else if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
		{
			labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
			labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
			labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
			// Only vertical velocity is kept, e.g. (0.3, -1.2, 0.1) becomes (0, -1.2, 0), so the
			// ball falls but does not slide.
			labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0f, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0f);
		}
		// Link data is refreshed both before and after the move and fix calls, so others read this
		// frame's final position.
		UpdateLinkByPropertys();
		UpdateLinkToPropertys();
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
		foreach (Lab3D.LinkToProperty linkToProperty in labObj.linkToPropertys)
		{
			// Every link-to rule carries the ball's current world position.
			linkToProperty.position = labObj.gmeObj.transform.position;
		}
	}

	public void UpdateTransFormForLink()
	{
		// Runs only outside the frozen state tested in Update.
		if (gmeObjMain.layer != LayerMask.NameToLayer("wuti") || Lab3D.mouseState != 1)
		{
			foreach (Lab3D.LinkedTo linkedTo in labObj.linkedTos)
			{
				// For any link other than TCBoxA, the ball turns kinematic and sits at the linked
				// position plus the stored offset.
				if (linkedTo.linkType != "TCBoxA")
				{
					labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
					labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
					continue;
				}
				// A TCBoxA link only takes effect when the ball is on the "wuti" layer or this is
				// its only link. In that case only Z is copied from TCBoxA, and X and Y are kept.
				if (labObj.gmeObj.layer != LayerMask.NameToLayer("wuti") && labObj.linkedTos.Count != 1)
				{
					continue;
				}
				GameObject gmeObj = Lab3D.FindLabObjectByGuid(linkedTo.guid).gmeObj;
				labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, gmeObj.transform.position.z);
			}
		}
	}
}
