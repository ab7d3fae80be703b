/*
 * Moves the object between its stored setup values and its live transform, tints its seven
 * coloured meshes, and builds and reads back a property form for name, position and rotation. The
 * panel builder fills the shared Lab3D.propertySets list in a fixed order, and the apply step
 * reads it back by index, so the two must change together. Applying copies the edited stored
 * values to the transform through the same reset used before a run. While running or paused, the
 * stored position and rotation are refreshed from the transform, so a later reset returns to where
 * the object last was.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;
using UnityEngine.UI;

public partial class _SeSang_Guangjuzuo_S : MonoBehaviour
{
    /// <summary>
    /// Restores every live field from its stored counterpart and pushes the result to the
    /// transform, so each run starts from the saved pose and size.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        // Live fields are overwritten first because the transform assignments below read the live
        // values, not the stored ones.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        // The stored values are doubles and are narrowed to float for Unity's Vector3.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Length, width and height go back to the x, y and z scale axes that Awake read them from.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    /// <summary>
    /// Captures the current pose back into the stored fields; scale is not captured, so size
    /// changes made on the transform are lost at the next reset.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        // Unity reports euler angles in the range 0 to 360, so captured rotations stay inside the
        // -360 to 360 limits the property form enforces.
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    /// <summary>
    /// Sets the colour of each of the seven meshes under one shader property key, keeping the hue
    /// and changing only the alpha.
    /// </summary>
    public void LightChange()
    {
        // When light_ is set, the alpha is 50/255 (0.196), giving fainter tints; otherwise it is
        // 150/255 (0.588).
        if (light_)
        {
            // Renderer.material gives this renderer its own material instance, so other objects
            // sharing the source material keep their colour.
            RedMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(1f, 0f, 0f, 0.19607843f));
            BlueMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(0f, 0f, 1f, 0.19607843f));
            GreenMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(0f, 1f, 0f, 0.19607843f));
            // The green channel 0.498 is 127/255, half intensity, so this tint leans blue.
            CyanMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(0f, 0.49803922f, 1f, 0.19607843f));
            YellowMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(1f, 1f, 0f, 0.19607843f));
            OrangeMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(1f, 0.6f, 0f, 0.19607843f));
            PurpleMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(1f, 0f, 1f, 0.19607843f));
        }
        else
        {
            RedMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(1f, 0f, 0f, 0.5882353f));
            BlueMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(0f, 0f, 1f, 0.5882353f));
            GreenMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(0f, 1f, 0f, 0.5882353f));
            CyanMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(0f, 0.49803922f, 1f, 0.5882353f));
            YellowMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(1f, 1f, 0f, 0.5882353f));
            OrangeMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(1f, 0.6f, 0f, 0.5882353f));
            PurpleMesh_.GetComponent<MeshRenderer>().material.SetColor(DyyVDbaRvM1YfIq9il.KX0HrYNeb(18452), new Color(1f, 0f, 1f, 0.5882353f));
        }
    }


    /// <summary>
    /// Fills Lab3D.propertySets with eleven entries in this order: header, name field, type-only
    /// entry, header, x, y, z, header, rx, ry, rz. ApplyPropertyPanel reads them back by these
    /// positions.
    /// </summary>
    private void SetPropertyPanel()
    {
        PropertySet propertySet;
        // Clearing first drops entries left by another object, which would otherwise shift every
        // index that ApplyPropertyPanel relies on.
        Lab3D.propertySets.Clear();
        // Sets the form to 450 by 356 with a 300-high content area, and turns off both extra
        // buttons.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        // Index 0 carries only centred text and no value.
        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15326);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(propertySet);

        // Index 1 edits the display name, which may not be left empty.
        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15346);
        propertySet.strEnd = "";
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8154);
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        // Index 2 has a type and nothing else, and it holds no editable value.
        propertySet = new PropertySet();
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15440);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(propertySet);

        // Index 4, the x position, is limited to -1 to 1 inclusive.
        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15460);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        // The stored double is formatted with Lab3D.strNumberRule and parsed again, so the form
        // starts with the value as that rule writes it rather than the raw double.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        // Turns on the range check that dmin and dmax define, with both ends inclusive.
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15482);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        // Index 5, the y position, is limited to 0 to 1, so the object cannot be placed below zero
        // height.
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15498);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // Index 6, the z position, is limited to -0.75 to 0.75.
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15514);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(6400);
        Lab3D.propertySets.Add(propertySet);

        // Indices 8 to 10 hold rotations about x, y and z, each limited to -360 to 360 inclusive.
        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15534);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15554);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15568);
        propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(8184);
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// Copies the edited form values into the stored fields and then applies them to the transform.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        // ia steps past header and type-only entries, so the reads land on indices 1, 4, 5, 6, 8,
        // 9 and 10 and match the order SetPropertyPanel builds.
        int ia = 0;
        ia++;
        // Reads index 1 and leaves ia at 2; the two increments that follow move it to 4, past the
        // type-only entry and the position header.
        labObj.showName = Lab3D.propertySets[ia++].strProperty;
        ia++;
        ia++;
        labObj.x0 = Lab3D.propertySets[ia++].dProperty;
        labObj.y0 = Lab3D.propertySets[ia++].dProperty;
        labObj.z0 = Lab3D.propertySets[ia++].dProperty;
        // Skips the rotation header at index 7.
        ia++;
        labObj.rx0 = Lab3D.propertySets[ia++].dProperty;
        labObj.ry0 = Lab3D.propertySets[ia++].dProperty;
        labObj.rz0 = Lab3D.propertySets[ia++].dProperty;
        // Without this call the new values would stay only in the stored fields; the dimensions
        // are reapplied unchanged, since the form never edits them.
        PreparObjDatasForRun();
    }
}
