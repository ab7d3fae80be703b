/*
 * Registers this GameObject with Lab3D as a rigidbody object whose z limits are both 0, and drives
 * it every frame. Awake builds a LabObject with the starting transform, limits, one link point and
 * physics flags and adds it to Lab3D.labObjs. Start reapplies the transform and flags and clamps
 * the position once. Update changes gravity and velocity only on non-kinematic bodies, follows
 * links, clamps, frees rotation and publishes its link point.
 */
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Rendering;
using UnityEngine.Events;
using DG.Tweening;

using UnityEngine.Networking;

using System.Runtime.CompilerServices;

using vJiGl01UUJfXfNWas3;
using static vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public class _JiDanS : MonoBehaviour
{
  private GameObject gmeObjMain;
  private LabObject labObj;

  public float minx;
  public float maxx;
  public float miny;
  public float maxy;
  public float minz;
  public float maxz;

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Awake()
  {
    #region MyRegion
    gmeObjMain = gameObject;
    // The shared counter is read and then advanced, so the following object gets the next number.
    gmeObjMain.name = KX0HrYNeb(57586) + Lab3D.ObjNameNO++;
    #endregion

    labObj = new LabObject();

    labObj.name = gmeObjMain.name;
    labObj.prefabName = KX0HrYNeb(57602);
    labObj.parentName = "";
    labObj.type = KX0HrYNeb(57632);

    labObj.gmeObj = gmeObjMain;
    labObj.position0 = transform.position;
    labObj.eulerAngles0 = transform.eulerAngles;
    labObj.scale0 = transform.localScale;

    // x runs from -0.74 to 0.74 and y from 0.01 to 3.0, while z is 0 at both ends whatever the
    // starting z.
    labObj.limitMinPosition = new Vector3(-740/1000f, 10/1000f, 0);
    labObj.limitMaxPosition = new Vector3(740/1000f, 3000/1000f, 0);
    labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

    // The rotation limit types are all 0 here, while the position types are 2.
    labObj.limitEYType = 0;

    labObj.limitPXType = 2;
    labObj.limitPYType = 2;
    labObj.limitPZType = 2;
    labObj.limitEXType = 0;
    labObj.limitEZType = 0;

    Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();

    linkToProperty.linkNameSW = KX0HrYNeb(57632);

    linkToProperty.position = new Vector3(0, 0, 0);
    
    linkToProperty.ry = 0.026f;
    linkToProperty.rangeMin.y = 0.01f;

    linkToProperty.linkType = "";

    linkToProperty.ryRevType = 1;
    linkToProperty.yRevType = 1;

    labObj.linkToPropertys.Add(linkToProperty);

    labObj.isRigidbody = true;

    labObj.isUseGravity = true;
    labObj.isKinematic = false;

    labObj.isCastShadows = true;

    Lab3D.labObjs.Add(labObj);
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Start()
  {
    #region MyRegion
    // The rotation is cleared to identity before Rotate, so eulerAngles0 is applied from scratch.
    labObj.gmeObj.transform.position = labObj.position0;
    labObj.gmeObj.transform.rotation = Quaternion.identity;
    labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
    labObj.gmeObj.transform.localScale = labObj.scale0;
    #endregion

    #region MyRegion
    if (labObj.isRigidbody == true)
    {
      labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
      labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
    }

    // Only the position is clamped; this class makes no velocity fix call.
    Lab3D.FixPosition(labObj);

    UpdateLinkByPropertys();
    UpdateLinkToPropertys();

    #endregion
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Update()
  {
    if (gmeObjMain.layer == LayerMask.NameToLayer(KX0HrYNeb(886)) && Lab3D.mouseState == 1)
    {
      // The && short-circuits, so isKinematic is read only when a Rigidbody exists, and kinematic
      // bodies keep their gravity and velocity untouched.
      if (labObj.gmeObj.GetComponent<Rigidbody>() != null && GetComponent<Rigidbody>().isKinematic == false)
      {
        labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
        labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
      }
    }
    else
    {
      // For a free body, gravity returns to isUseGravity and only the vertical speed is kept, e.g.
      // (0.2, 0.8, -0.1) becomes (0, 0.8, 0).
      if (labObj.gmeObj.GetComponent<Rigidbody>() != null && GetComponent<Rigidbody>().isKinematic == false)
      {
        labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
        labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
      }
    }

    UpdateLinkByPropertys();
    UpdateLinkToPropertys();

    // The link point is refreshed first, so Lab3D works from this frame's position before the
    // object is moved onto any link.
    Lab3D.UpdateLinkTos(labObj);
    UpdateTransFormForLink();

    Lab3D.FixPosition(labObj);

    // This runs after clamping, so freezeRotation is false at the end of every Update whatever the
    // earlier steps set.
    transform.GetComponent<Rigidbody>().freezeRotation = false;

    UpdateLinkByPropertys();
    UpdateLinkToPropertys();
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void UpdateLinkByPropertys()
  {
    
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void UpdateLinkToPropertys()
  {
    // Awake added this single entry before Start or Update can run, so index 0 exists.
    labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void UpdateTransFormForLink()
  {
    // For each link the body sleeps and is placed at the link position plus its relative offset;
    // if several links exist, the last sets the position.
    foreach (var linkedTo in labObj.linkedTos)
    {
      labObj.gmeObj.GetComponent<Rigidbody>().Sleep();

      labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
    }
  }
}
