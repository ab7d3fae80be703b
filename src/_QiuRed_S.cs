/*
 * Sets up one lab scene object as a LabObjectOptics record, registers it in Lab3D.labObjs, and
 * keeps that record and the object's transform in step. Awake builds the record from the transform
 * and gives it a unique display name. Start resets the live values from the stored base values and
 * publishes six position and rotation variables to LabProgram.BLs. Each Update copies the
 * transform back into the base values, switches the position limit types when the camera
 * projection changes, then calls Lab3D's fix-up methods. SetPropertyPanel fills Lab3D.propertySets
 * in a fixed order, and ApplyPropertyPanel reads that list back by index before re-applying the
 * values.
 */
using System;







using UnityEngine.SceneManagement;


using UnityEngine.UI;

using UnityEngine;

using UnityEngine.Networking;

using System.Runtime.CompilerServices;



public class _QiuRed_S : MonoBehaviour

{

    /// <summary>
    /// Child object named "SP"; its MeshRenderer takes the record's color in PreparObjDatasForRun.
    /// </summary>
    GameObject SP;

    /// <summary>
    /// Is2D and Is3D record which projection the limit types were last set for; Awake sets one of
    /// them, and Update flips both together.
    /// </summary>
    bool Is2D;

    bool Is3D;

    /// <summary>
    /// The record shared with Lab3D through Lab3D.labObjs; every method here reads or writes it.
    /// </summary>
    LabObjectOptics labObj;



    [MethodImpl(MethodImplOptions.NoInlining)]

    void Awake()

    {

        SP = Lab3D.GetChildGameObjectByName(gameObject, "SP");



        labObj = new LabObjectOptics();

        labObj.gmeObj = gameObject;



        // ObjNameNO is read, then incremented, so with ObjNameNO at 5 the object is named
        // LO_QiuRed_S_5 and the counter becomes 6.
        gameObject.name = "LO_QiuRed_S_" + Lab3D.ObjNameNO++;

        labObj.name = gameObject.name;



        int i;

        int iobjs = 0;

        // The display number starts from the already incremented counter, so in that example the
        // first candidate is the localized prefix followed by 6.
        labObj.showName = Lab3D.labLanguage.contA.localOhjName + (Lab3D.ObjNameNO + iobjs);

        // Searches for a display name no other registered object uses. On a clash the suffix rises
        // by one and i is set to -1, so the scan restarts at index 0 after the increment; if the
        // prefix plus 6 and plus 7 are both taken, the loop ends on 8. Because labObj is added to
        // the list only at the end of Awake, the scan covers the other objects.
        for (i = 0; i < Lab3D.labObjs.Count; i++)

        {

            if (Lab3D.labObjs[i] == labObj)

                continue;



            if (labObj.showName == Lab3D.labObjs[i].showName)

            {

                iobjs++;

                labObj.showName = Lab3D.labLanguage.contA.localOhjName + (Lab3D.ObjNameNO + iobjs);

                i = -1;

            }

        }



        labObj.parentName = "";

        labObj.prefabName = "LO_QiuRed_S";

        labObj.type = "LO_QiuRed_S";

        labObj.iSelectOrder = 0;



        labObj.position0 = transform.position;

        labObj.eulerAngles0 = transform.eulerAngles;

        labObj.scale0 = transform.localScale;



        labObj.isCastShadows = true;

        labObj.isRigidbody = false;



        // Orthographic cameras get limit type 0 on every axis and set Is3D; perspective cameras
        // get type 2 and set Is2D. Update uses these flags to notice a later projection change.
        if (Camera.main.orthographic == true)

        {

            labObj.limitPXType = 0;

            labObj.limitPYType = 0;

            labObj.limitPZType = 0;

            Is3D = true;

        }

        else

        {

            labObj.limitPXType = 2;

            labObj.limitPYType = 2;

            labObj.limitPZType = 2;

            Is2D = true;

        }



        // The allowed position box is the desktop bounds pulled inward: 1 on each x side, 2.025
        // above the bottom and 1 below the top on y, and 1.25 on each z side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2.025f, Lab3D.labScene.desktopMin.z + 1.25f);

        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);



        labObj.limitEXType = 0;

        labObj.limitEYType = 0;

        labObj.limitEZType = 0;



        // Index 0 is the only color entry; PreparObjDatasForRun, SetPropertyPanel and
        // ApplyPropertyPanel all use colorDates[0].
        labObj.colorDates.Add(Color.red);



        // Base values are captured from the transform. Scale y is stored as dWidth0 and scale z as
        // dHeight0, and PreparObjDatasForRun maps them back the same way.
        labObj.x0 = gameObject.transform.position.x;

        labObj.y0 = gameObject.transform.position.y;

        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;

        labObj.ry0 = gameObject.transform.eulerAngles.y;

        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;

        labObj.dWidth0 = gameObject.transform.localScale.y;

        labObj.dHeight0 = gameObject.transform.localScale.z;



        labObj.isMenuEnable = true;



        labObj.labMenu = new LabMenu();

        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);



        // iCount and the lengths of strMenu and iMenuState must agree; entries 0 and 1 are filled
        // below.
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];

        labObj.labMenu.iMenuState = new int[2];

        labObj.labMenu.isShowing = false;



        labObj.labMenu.strMenu[0] = Lab3D.labLanguage.contA.localObjCanRigid;

        labObj.labMenu.iMenuState[0] = 2;



        labObj.labMenu.strMenu[1] = Lab3D.labLanguage.contA.localObjSetting;

        labObj.labMenu.iMenuState[1] = 2;



        labObj.settingDialogName = "xxx";



        // Registered last, after the name search, so every field above is set before the record
        // appears in the list.
        Lab3D.labObjs.Add(labObj);



        return;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    void Start()

    {

        LabProgram.BL labBL;



        // Must run first: it copies x0 to x and the rest, so the strings below are read from the
        // reset values rather than whatever x held before.
        PreparObjDatasForRun();



        // Each of the six variables takes the record's current value as both its initial and
        // current string, and its name is showName plus a localized suffix. These names are built
        // once here; ApplyPropertyPanel changes showName but does not touch these entries.
        labBL = new LabProgram.BL();

        labBL.strInitValue = labObj.x.ToString();

        labBL.strValue = labBL.strInitValue;

        labBL.name = labObj.showName + Lab3D.labLanguage.contC.POSX;

        labBL.strType = "";

        labBL.strNote = Lab3D.labLanguage.contC.POSXM;

        LabProgram.BLs.Add(labBL);



        labBL = new LabProgram.BL();

        labBL.strInitValue = labObj.y.ToString();

        labBL.strValue = labBL.strInitValue;

        // The y value is registered under the POSZ suffix and z under POSY; the rotations ry and
        // rz are paired with ROTZ and ROTY in the same way.
        labBL.name = labObj.showName + Lab3D.labLanguage.contC.POSZ;

        labBL.strType = "";

        labBL.strNote = Lab3D.labLanguage.contC.POSZM;

        LabProgram.BLs.Add(labBL);



        labBL = new LabProgram.BL();

        labBL.strInitValue = labObj.z.ToString();

        labBL.strValue = labBL.strInitValue;

        labBL.name = labObj.showName + Lab3D.labLanguage.contC.POSY;

        labBL.strType = "";

        labBL.strNote = Lab3D.labLanguage.contC.POSYM;

        LabProgram.BLs.Add(labBL);



        labBL = new LabProgram.BL();

        labBL.strInitValue = labObj.rx.ToString();

        labBL.strValue = labBL.strInitValue;

        labBL.name = labObj.showName + Lab3D.labLanguage.contC.ROTX;

        labBL.strType = "";

        labBL.strNote = Lab3D.labLanguage.contC.ROTXM;

        LabProgram.BLs.Add(labBL);



        labBL = new LabProgram.BL();

        labBL.strInitValue = labObj.ry.ToString();

        labBL.strValue = labBL.strInitValue;

        labBL.name = labObj.showName + Lab3D.labLanguage.contC.ROTZ;

        labBL.strType = "";

        labBL.strNote = Lab3D.labLanguage.contC.ROTZM;

        LabProgram.BLs.Add(labBL);



        labBL = new LabProgram.BL();

        labBL.strInitValue = labObj.rz.ToString();

        labBL.strValue = labBL.strInitValue;

        labBL.name = labObj.showName + Lab3D.labLanguage.contC.ROTY;

        labBL.strType = "";

        labBL.strNote = Lab3D.labLanguage.contC.ROTYM;

        LabProgram.BLs.Add(labBL);



        return;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    void Update()

    {

        // Runs before the projection check and the fix-ups, so x0 through rz0 hold the transform
        // as it was when Update began, before Lab3D.FixPosition runs.
        DealObjDatasInUpdate_RuningAndPause();



        // Awake sets Is2D or Is3D from the starting projection. After that the limits swap each
        // time the camera projection changes.
        if (Camera.main.orthographic == false && Is3D == true)

        {

            labObj.limitPXType = 2;

            labObj.limitPYType = 2;

            labObj.limitPZType = 2;

            Is3D = false;

            Is2D = true;

        }

        else if (Camera.main.orthographic == true && Is2D == true)

        {

            labObj.limitPXType = 0;

            labObj.limitPYType = 0;

            labObj.limitPZType = 0;

            Is3D = true;

            Is2D = false;

        }



        // Called after the limit types are updated, so the fix-up this frame sees the types for
        // the current projection.
        Lab3D.FixPosition(labObj);

        Lab3D.FixVelocity(labObj);

    }

    [MethodImpl(MethodImplOptions.NoInlining)]

    public virtual void PreparObjDatasForRun()

    {

        // Resets the live values from the base values, overwriting any changes made to x through
        // dWidth since the last reset.
        labObj.x = labObj.x0;

        labObj.y = labObj.y0;

        labObj.z = labObj.z0;



        labObj.rx = labObj.rx0;

        labObj.ry = labObj.ry0;

        labObj.rz = labObj.rz0;



        labObj.dLength = labObj.dLength0;

        labObj.dHeight = labObj.dHeight0;

        labObj.dWidth = labObj.dWidth0;



        // The float casts narrow the stored values. Scale y is taken from dWidth and z from
        // dHeight, as Awake filled dWidth0 from y and dHeight0 from z.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);



        // Reading Renderer.material gives this renderer its own material instance, so only this
        // object's SP child changes color.
        SP.GetComponent<MeshRenderer>().material.color = labObj.colorDates[0];



        return;

    }



    [MethodImpl(MethodImplOptions.NoInlining)]

    public virtual void DealObjDatasInUpdate_RuningAndPause()

    {

        // Only position and rotation are copied back; the scale base values are not refreshed
        // here.
        labObj.x0 = gameObject.transform.position.x;

        labObj.y0 = gameObject.transform.position.y;

        labObj.z0 = gameObject.transform.position.z;



        labObj.rx0 = gameObject.transform.eulerAngles.x;

        labObj.ry0 = gameObject.transform.eulerAngles.y;

        labObj.rz0 = gameObject.transform.eulerAngles.z;



    }



    [MethodImpl(MethodImplOptions.NoInlining)]

    private void SetPropertyPanel()

    {

        PropertySet propS;



        // The list is cleared and rebuilt so its indexes are fixed: 0 title, 1 name, 2 color, 3 to
        // 7 five Null spacers, 8 XYZ title, 9 to 11 X, Y, Z, 12 RPY title, 13 to 15 roll, pitch,
        // yaw. ApplyPropertyPanel depends on exactly this order.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 256);

        Lab3D.PropertyContentHeight = 200f;

        Lab3D.isPropertySetsFormHasInitButton = false;

        Lab3D.isPropertySetsFormHasBLButton = false;



        propS = new PropertySet();



        propS.strName = "";

        propS.strCenter = Lab3D.labLanguage.contC.PSNameTitle;

        propS.strType = "Title";



        Lab3D.propertySets.Add(propS);



        propS = new PropertySet();



        propS.strName = Lab3D.labLanguage.contC.PSName;

        propS.strEnd = "";

        propS.strType = "String";

        propS.strPlaceholder = "";

        propS.strProperty = labObj.showName;

        propS.isStrCannotEmpty = true;

        propS.isNameOrder = true;



        Lab3D.propertySets.Add(propS);



        propS = new PropertySet();



        propS.strName = Lab3D.labLanguage.contC.PSColor;

        propS.strEnd = "";

        propS.strType = "Color";

        propS.colProperty = labObj.colorDates[0];



        Lab3D.propertySets.Add(propS);



        // The count of five spacers is tied to the i += 6 in ApplyPropertyPanel; changing it
        // shifts every later index.
        for (int i = 0; i < 5; i++)

        {

            propS = new PropertySet();

            propS.strType = "Null";

            Lab3D.propertySets.Add(propS);

        }



        propS = new PropertySet();



        propS.strName = "";

        propS.strCenter = "XYZ(cm)";

        propS.strType = "Title";



        Lab3D.propertySets.Add(propS);



        propS = new PropertySet();



        propS.strName = "X:";

        propS.strEnd = "cm";

        propS.strType = "Double";

        propS.strPlaceholder = "";

        // The base value is formatted with Lab3D.strNumberRule and parsed back, so the field shows
        // the value as that format renders it. X allows -1 to 1, Y 0 to 1 and Z -0.75 to 0.75, all
        // inclusive.
        propS.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));

        propS.isStrCannotEmpty = true;

        propS.isdMinMax = true;

        propS.dmin = -1;

        propS.isdminInclude = true;

        propS.dmax = 1;

        propS.isdmaxInclude = true;



        Lab3D.propertySets.Add(propS);



        propS = new PropertySet();



        propS.strName = "Y:";

        propS.strEnd = "cm";

        propS.strType = "Double";

        propS.strPlaceholder = "";

        propS.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));

        propS.isStrCannotEmpty = true;

        propS.isdMinMax = true;

        propS.dmin = 0;

        propS.isdminInclude = true;

        propS.dmax = 1;

        propS.isdmaxInclude = true;



        Lab3D.propertySets.Add(propS);



        propS = new PropertySet();



        propS.strName = "Z:";

        propS.strEnd = "cm";

        propS.strType = "Double";

        propS.strPlaceholder = "";

        propS.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));

        propS.isStrCannotEmpty = true;

        propS.isdMinMax = true;

        propS.dmin = -0.75;

        propS.isdminInclude = true;

        propS.dmax = 0.75;

        propS.isdmaxInclude = true;



        Lab3D.propertySets.Add(propS);



        propS = new PropertySet();



        propS.strName = "";

        propS.strCenter = "RPY";

        propS.strType = "Title";



        Lab3D.propertySets.Add(propS);



        propS = new PropertySet();



        propS.strName = Lab3D.labLanguage.contC.PSRProll;

        propS.strEnd = "°";

        propS.strType = "Double";

        propS.strPlaceholder = "";

        propS.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));

        propS.isStrCannotEmpty = true;

        propS.isdMinMax = true;

        // The -360 to 360 range covers Unity's eulerAngles, which are reported between 0 and 360.
        propS.dmin = -360;

        propS.isdminInclude = true;

        propS.dmax = 360;

        propS.isdmaxInclude = true;

        Lab3D.propertySets.Add(propS);



        propS = new PropertySet();



        propS.strName = Lab3D.labLanguage.contC.PSRPitch;

        propS.strEnd = "°";

        propS.strType = "Double";

        propS.strPlaceholder = "";

        propS.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));

        propS.isStrCannotEmpty = true;

        propS.isdMinMax = true;

        propS.dmin = -360;

        propS.isdminInclude = true;

        propS.dmax = 360;

        propS.isdmaxInclude = true;

        Lab3D.propertySets.Add(propS);



        propS = new PropertySet();



        propS.strName = Lab3D.labLanguage.contC.PSRRaw;

        propS.strEnd = "°";

        propS.strType = "Double";

        propS.strPlaceholder = "";

        propS.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));

        propS.isStrCannotEmpty = true;

        propS.isdMinMax = true;

        propS.dmin = -360;

        propS.isdminInclude = true;

        propS.dmax = 360;

        propS.isdmaxInclude = true;

        Lab3D.propertySets.Add(propS);



        return;

    }



    [MethodImpl(MethodImplOptions.NoInlining)]

    private void ApplyPropertyPanel()

    {

        int i = 0;



        // Trace of the reads: i skips the title at 0, reads the name at 1 and the color at 2, then
        // i += 6 moves from 3 to 9, past five spacers and the XYZ title, for X, Y and Z at 9 to
        // 11; i++ skips the RPY title at 12, and the rotations come from 13 to 15.
        i++;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        labObj.colorDates[0] = Lab3D.propertySets[i++].colProperty;



        i += 6;

        labObj.x0 = Lab3D.propertySets[i++].dProperty;

        labObj.y0 = Lab3D.propertySets[i++].dProperty;

        labObj.z0 = Lab3D.propertySets[i++].dProperty;



        i++;

        labObj.rx0 = Lab3D.propertySets[i++].dProperty;

        labObj.ry0 = Lab3D.propertySets[i++].dProperty;

        labObj.rz0 = Lab3D.propertySets[i++].dProperty;



        // Copies the new base values to the live values and the transform, and repaints SP with
        // the new color.
        PreparObjDatasForRun();



        return;

    }



}
