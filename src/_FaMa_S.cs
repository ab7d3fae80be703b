/*
 * Registers the GameObject it sits on as a lab object in the shared Lab3D registry and keeps its
 * physics and link data in step each frame. Awake picks one of five variants by finding a fragment
 * in the GameObject name. It renames the object using the shared Lab3D.ObjNameNO counter and fills
 * a LabObject with its starting pose, Rigidbody mass, limits and two LinkToProperty entries, then
 * calls Lab3D.AddTCBoxA. Start reapplies the stored pose and hides gmeNieZi. Update switches
 * between an active mode, entered when the object is on a named layer while Lab3D.mouseState is 1,
 * and a free mode. It then refreshes link positions, lets Lab3D.UpdateLinkTos resolve links, moves
 * the object to follow them, clamps, and refreshes once more.
 */
using System;
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class _FaMa_S : MonoBehaviour
{
    /// <summary>
    /// Built in Awake and read by Start, Update and the link methods.
    /// </summary>
    LabObject labObj;
    /// <summary>
    /// Child found by name prefix in Awake; it is shown at full scale only in the active mode and
    /// is otherwise shrunk to 0.00001 and deactivated.
    /// </summary>
    public GameObject gmeNieZi;

    void Awake()
    {
        Lab3D.LinkToProperty linkToProperty;

        // Start and Update dereference gmeNieZi without a check, so the object needs a child whose
        // name starts with this prefix.
        gmeNieZi = Lab3D.GetChildGameObjectStartsWith(this.gameObject, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12138));
        labObj = new LabObject();

        // IndexOf lets the fragment appear anywhere in the current name. Branches are tested in
        // order and the first hit wins. Each branch builds a new name from a prefix and
        // Lab3D.ObjNameNO, which is post-incremented: counter 3 yields prefix plus "3" and leaves
        // the counter at 4. The later branches test this new name with StartsWith against the same
        // fragments, so those choices depend on the new prefix.
        if (this.gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152)) != -1)
        {
            this.gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12172) + Lab3D.ObjNameNO++;
            labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12194);
            labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152);
        }
        else if (this.gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232)) != -1)
        {
            this.gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12250) + Lab3D.ObjNameNO++;
            labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12270);
            labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232);
        }
        else if (this.gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306)) != -1)
        {
            this.gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12324) + Lab3D.ObjNameNO++;
            labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12344);
            labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306);
        }
        else if (this.gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380)) != -1)
        {
            this.gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12398) + Lab3D.ObjNameNO++;
            labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12418);
            labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380);
        }
        else if (this.gameObject.name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454)) != -1)
        {
            this.gameObject.name = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12470) + Lab3D.ObjNameNO++;
            labObj.prefabName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12488);
            labObj.type = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454);
        }

        // If no fragment matched, the name is kept and prefabName and type stay unset; the fields
        // below are filled either way.
        labObj.gmeObj = this.gameObject;
        labObj.name = this.gameObject.name;
        labObj.parentName = "";
        // position0, eulerAngles0 and scale0 record the scene pose so that Start can reapply it.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = true;
        labObj.isUseGravity = true;
        labObj.isKinematic = false;
        // The Rigidbody is dereferenced here without a check, so one must be on the object when
        // Awake runs.
        labObj.mass = this.gameObject.GetComponent<Rigidbody>().mass;

        labObj.limitPXType = 2;
        labObj.limitPYType = 2;
        labObj.limitPZType = 2;
        // The position bounds inset the desk extents by 0.02 on x and z but not on y. For example,
        // desktopMin.x -0.5 and desktopMax.x 0.5 give an x range of -0.48 to 0.48. Lab3D.labScene
        // must already be set when this Awake runs.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 0.02f, Lab3D.labScene.desktopMin.y, Lab3D.labScene.desktopMin.z + 0.02f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 0.02f, Lab3D.labScene.desktopMax.y, Lab3D.labScene.desktopMax.z - 0.02f);
        labObj.limitEXType = 1;
        labObj.limitEYType = 1;
        labObj.limitEZType = 1;
        labObj.limitMinEulerAngles = new Vector3(0, 0, 0);
        labObj.limitVXType = 1;
        // Only y uses type 2 here, paired with bounds from -10 to 0; x and z use type 1 with a
        // zero minimum.
        labObj.limitVYType = 2;
        labObj.limitVZType = 1;
        labObj.limitMinVelocity = new Vector3(0, -10, 0);
        labObj.limitMaxVelocity = new Vector3(0, 0, 0);

        // First entry: the link type and switch name both equal the matched fragment, and all
        // three axes are type 1 with a zero minimum. Its zero position is overwritten by
        // UpdateLinkToPropertys in Start.
        linkToProperty = new Lab3D.LinkToProperty();
        if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152)))
        {
            linkToProperty.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152);
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152);
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x = 0f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = 0f;
        }
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232)))
        {
            linkToProperty.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232);
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232);
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x = 0f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = 0f;
        }
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306)))
        {
            linkToProperty.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306);
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306);
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x = 0f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = 0f;
        }
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380)))
        {
            linkToProperty.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380);
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380);
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x = 0f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = 0f;
        }
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454)))
        {
            linkToProperty.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454);
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454);
            linkToProperty.position = new Vector3(0, 0, 0);
            linkToProperty.xRevType = 1;
            linkToProperty.rangeMin.x = 0f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = 0f;
        }
        labObj.linkToPropertys.Add(linkToProperty);

        // The second entry uses one link type for every variant and differs only in its x range
        // and z minimum. For example, the third variant allows x from -0.028 to 0.028 with a z
        // minimum of 0, while the fourth has the same x range with a z minimum of -0.01.
        linkToProperty = new Lab3D.LinkToProperty();
        linkToProperty.linkType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12522);
        linkToProperty.position = new Vector3(0, 0, 0);
        if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152)))
        {
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152);
            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x = -0.0206f;
            linkToProperty.rangeMax.x = 0.0206f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = 0.01f;
        }
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232)))
        {
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232);
            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x = -0.023f;
            linkToProperty.rangeMax.x = 0.023f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = 0.01f;
        }
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306)))
        {
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306);
            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x = -0.028f;
            linkToProperty.rangeMax.x = 0.028f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = 0f;
        }
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380)))
        {
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380);
            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x = -0.028f;
            linkToProperty.rangeMax.x = 0.028f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = -0.01f;
        }
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454)))
        {
            linkToProperty.linkNameSW = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454);
            linkToProperty.xRevType = 2;
            linkToProperty.rangeMin.x = -0.03f;
            linkToProperty.rangeMax.x = 0.03f;
            linkToProperty.yRevType = 1;
            linkToProperty.rangeMin.y = 0f;
            linkToProperty.zRevType = 1;
            linkToProperty.rangeMin.z = -0.01f;
        }
        labObj.linkToPropertys.Add(linkToProperty);

        // The variant registration with Lab3D.AddTCBoxA is again chosen by the prefix of the new
        // name.
        if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152)))
            Lab3D.AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152));
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232)))
            Lab3D.AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232));
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306)))
            Lab3D.AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306));
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380)))
            Lab3D.AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380));
        else if (labObj.name.StartsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454)))
            Lab3D.AddTCBoxA(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454));

        // Added only after every field and both link entries are set.
        Lab3D.labObjs.Add(labObj);
    }

    void Start()
    {
        // Hidden by both a near-zero scale and deactivation, the same state Update uses in free
        // mode.
        gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
        gmeNieZi.SetActive(false);

        labObj.gmeObj.transform.position = labObj.position0;
        // Resetting to identity first makes Rotate apply eulerAngles0 as an absolute rotation
        // rather than adding it to the current one.
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        // isRigidbody is set true in Awake, so this block runs and turns gravity on and kinematic
        // off.
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }
        // The restored pose and velocity are clamped first, and then the new position is pushed
        // into the link entries.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        UpdateLinkByPropertys();
        UpdateLinkToPropertys();
    }

    void Update()
    {
        // A mouseState of 0 puts the object back on layer 0.
        if (Lab3D.mouseState == 0)
            this.gameObject.layer = 0;
        // Clamping before the mode logic means it works on limited values.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // Active mode: physics is frozen by turning gravity off, putting the body to sleep and
        // zeroing its velocity.
        if (this.gameObject.layer == LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(886)) && Lab3D.mouseState == 1)
        {
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = false;
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = false;
                labObj.gmeObj.GetComponent<Rigidbody>().Sleep();
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
                // When the object is below 0.045 while linked to any of the five variant types, it
                // is lifted to y 0.045 with x and z kept. For example, y 0.03 becomes 0.045, while
                // y 0.05 is left alone.
                if (this.gameObject.transform.position.y < 0.045f)
                {
                    if (Lab3D.FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12152)) != null
                        || Lab3D.FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12232)) != null
                        || Lab3D.FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12306)) != null
                        || Lab3D.FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12380)) != null
                        || Lab3D.FindLinkedToByType(labObj, DyyVDbaRvM1YfIq9il.KX0HrYNeb(12454)) != null)
                    {
                        this.gameObject.transform.position = new Vector3(this.gameObject.transform.position.x, 0.045f, this.gameObject.transform.position.z);
                    }
                }
            }
            gmeNieZi.transform.localScale = new Vector3(1f, 1f, 1f);
            gmeNieZi.SetActive(true);
        }
        else
        {
            // Free mode: wake the body, restore the stored gravity flag and drop horizontal
            // velocity while keeping vertical motion. For example, (0.3, -1.2, 0.1) becomes (0,
            // -1.2, 0).
            if (labObj.gmeObj.GetComponent<Rigidbody>() != null)
            {
                labObj.gmeObj.GetComponent<Rigidbody>().WakeUp();
                labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
                labObj.gmeObj.GetComponent<Rigidbody>().velocity = new Vector3(0, labObj.gmeObj.GetComponent<Rigidbody>().velocity.y, 0);
            }
            gmeNieZi.transform.localScale = new Vector3(0.00001f, 0.00001f, 0.00001f);
            gmeNieZi.SetActive(false);
        }

        // Link positions are refreshed before Lab3D.UpdateLinkTos so it works from this frame's
        // position. After UpdateTransFormForLink moves the object, clamping and refreshing again
        // keep the stored link positions equal to the final transform.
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
        // Every entry gets the same world position, replacing the zero set in Awake.
        foreach (Lab3D.LinkToProperty linktoPro in labObj.linkToPropertys)
        {
            linktoPro.position = labObj.gmeObj.transform.position;
        }
    }

    public void UpdateTransFormForLink()
    {
        // In the active mode, links do not move the object.
        if (this.gameObject.layer == LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(886)) && Lab3D.mouseState == 1)
            return;

        // Only the first entry whose type differs from the given string takes effect: it makes the
        // body kinematic, places the object at the linked property's position plus
        // relativePosition, and returns without processing later entries. For example, a property
        // at (1, 0, 2) with an offset of (0, 0.05, 0) gives (1, 0.05, 2).
        foreach (Lab3D.LinkedTo lk in labObj.linkedTos)
        {
            if (lk.linkType != DyyVDbaRvM1YfIq9il.KX0HrYNeb(1014))
            {
                labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = true;
                labObj.gmeObj.transform.position = lk.linkByProperty.position + lk.relativePosition;
                return;
            }
            // Entries of the given type are skipped unless the object is on the named layer or has
            // exactly one link.
            if (labObj.gmeObj.layer != LayerMask.NameToLayer(DyyVDbaRvM1YfIq9il.KX0HrYNeb(886)) && labObj.linkedTos.Count != 1)
                continue;
            // The target is found by guid, and only its z is copied; x and y are kept.
            GameObject gmeTarget = Lab3D.FindLabObjectByGuid(lk.guid).gmeObj;
            labObj.gmeObj.transform.position = new Vector3(labObj.gmeObj.transform.position.x, labObj.gmeObj.transform.position.y, gmeTarget.transform.position.z);
        }
    }
}
