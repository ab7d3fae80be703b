/*
 * Registers this GameObject with the shared Lab3D registry and keeps its physics and link state in
 * step every frame. Awake names the object from a shared counter and fills a LabObject with the
 * starting transform, position limits, one link point and rigidbody flags, then adds it to
 * Lab3D.labObjs. Start reapplies that transform and those flags and clamps once. Each Update sets
 * gravity and velocity, publishes the link point, follows links, clamps through Lab3D and
 * publishes the link point again.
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

public class _BoxS : MonoBehaviour
{
  private GameObject gmeObjMain;
  private LabObject labObj;

  /// <summary>
  /// When true, the z minimum and maximum both take the starting z; when false, z spans -0.39 to
  /// 0.39.
  /// </summary>
  public bool z0;

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Awake()
  {
    #region MyRegion
    gmeObjMain = gameObject;
    // The shared counter is read and then advanced, so the next object built gets the next number
    // in its name.
    gmeObjMain.name = KX0HrYNeb(57538) + Lab3D.ObjNameNO++;
    #endregion

    labObj = new LabObject();

    labObj.name = gmeObjMain.name;
    labObj.prefabName = KX0HrYNeb(57550);
    labObj.parentName = "";
    labObj.type = KX0HrYNeb(57576);

    labObj.gmeObj = gmeObjMain;
    labObj.position0 = transform.position;
    labObj.eulerAngles0 = transform.eulerAngles;
    labObj.scale0 = transform.localScale;


    #region MyRegion
    if (z0)
    {
      // The divisions give x from -0.74 to 0.74 and y from 0.01 to 3.0, while z is pinned to the
      // current position on both limits.
      labObj.limitMinPosition = new Vector3(-740/1000f, 10/1000f, transform.position.z);
      labObj.limitMaxPosition = new Vector3(740/1000f, 3000/1000f, transform.position.z);
    }
    else
    {
      labObj.limitMinPosition = new Vector3(-740 / 1000f, 10 / 1000f, -390 / 1000f);
      labObj.limitMaxPosition = new Vector3(740 / 1000f, 3000 / 1000f, 390 / 1000f);
    }

    labObj.limitMinEulerAngles = new Vector3(0, 0, 0);

    labObj.limitEYType = 1;

    labObj.limitPXType = 2;
    labObj.limitPYType = 2;
    labObj.limitPZType = 2;
    labObj.limitEXType = 1;
    labObj.limitEZType = 1;
    #endregion

    #region MyRegion
    Lab3D.LinkToProperty linkToProperty = new Lab3D.LinkToProperty();

    linkToProperty.linkNameSW = KX0HrYNeb(57576);

    linkToProperty.position = new Vector3(0, 0, 0);
    linkToProperty.ry = 0.026f;
    linkToProperty.rangeMin.y = 0.01f;

    linkToProperty.linkType = "";

    linkToProperty.ryRevType = 1;
    linkToProperty.yRevType = 1;

    labObj.linkToPropertys.Add(linkToProperty);
    #endregion

    #region MyRegion
    labObj.isRigidbody = true;

    labObj.isUseGravity = true;
    labObj.isKinematic = false;

    labObj.isCastShadows = true;
    #endregion

    #region MyRegion
    Lab3D.labObjs.Add(labObj);
    #endregion
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Start()
  {
    #region MyRegion
    // Rotation is reset to identity first, so Rotate applies eulerAngles0 fresh rather than on top
    // of whatever rotation the object already has.
    labObj.gmeObj.transform.position = labObj.position0;
    labObj.gmeObj.transform.rotation = Quaternion.identity;
    labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
    labObj.gmeObj.transform.localScale = labObj.scale0;
    #endregion

    #region MyRegion
    // GetComponent is not null-checked here, so a Rigidbody must be attached whenever isRigidbody
    // is true, as Awake sets it.
    if (labObj.isRigidbody == true)
    {
      labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
      labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
    }

    Lab3D.FixPosition(labObj);
    Lab3D.FixVelocity(labObj);

    UpdateLinkByPropertys();
    UpdateLinkToPropertys();

    #endregion
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  private void Update()
  {
    // While this condition holds, gravity is off and velocity is zeroed each frame, so the body
    // stays where it is placed.
    if (gmeObjMain.layer == LayerMask.NameToLayer(KX0HrYNeb(886)) && Lab3D.mouseState == 1)
    {
      if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
      {
        labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
        labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
      }
    }
    else
    {
      // Otherwise gravity follows isUseGravity and horizontal motion is dropped, e.g. velocity
      // (0.3, -1.2, 0.5) becomes (0, -1.2, 0).
      if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
      {
        labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
        labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
      }
    }

    // The current position is published before Lab3D.UpdateLinkTos, so the links are worked out
    // from this frame's position.
    UpdateLinkByPropertys();
    UpdateLinkToPropertys();

    Lab3D.UpdateLinkTos(labObj);
    // After the object is moved onto its link and clamped, the link point is published again so it
    // matches the final position.
    UpdateTransFormForLink();

    Lab3D.FixPosition(labObj);
    Lab3D.FixVelocity(labObj);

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
    // Index 0 is the entry Awake added, and Awake runs before Start and Update, so the list is not
    // empty here.
    labObj.linkToPropertys[0].position = labObj.gmeObj.transform.position;
  }

  [MethodImpl(MethodImplOptions.NoInlining)]
  public void UpdateTransFormForLink()
  {
    // Each link puts the body to sleep and sets the position to the link position plus the offset,
    // e.g. (0.1, 0.5, 0) + (0, 0.026, 0) = (0.1, 0.526, 0); with several links the last one wins.
    foreach (var linkedTo in labObj.linkedTos)
    {
      labObj.gmeObj.GetComponent<Rigidbody>().Sleep();

      labObj.gmeObj.transform.position = linkedTo.linkByProperty.position + linkedTo.relativePosition;
    }
  }
}
