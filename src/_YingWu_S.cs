/*
 * Turns its GameObject into an optics lab object, registers it with the lab, and keeps that record
 * in step with the object's transform. Awake builds the record, gives it a unique display name and
 * adds it to Lab3D.labObjs. Start pushes the stored start values onto the transform and publishes
 * six program variables. Each Update copies the live transform back into the start values and
 * swaps the position limit types when the main camera's projection changes. SetPropertyPanel fills
 * Lab3D.propertySets with a fixed sequence of entries, and ApplyPropertyPanel reads them back by
 * that same index order.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class _YingWu_S : MonoBehaviour
{
    /// <summary>
    /// Exactly one flag is true once Awake has run: Is3D when the main camera is orthographic, Is2D
    /// otherwise. Update compares them with the camera so the limit types are rewritten only on the
    /// frame the projection changes.
    /// </summary>
    private bool Is2D = false, Is3D = false;
    private LabObjectOptics labObj;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Awake()
    {
        int i, n;

        labObj = new LabObjectOptics();
        labObj.gmeObj = this.gameObject;
        // The GameObject name takes the counter value before the increment, so a counter of 5
        // gives "img5" and leaves the counter at 6.
        this.gameObject.name = "img" + Lab3D.ObjNameNO++;
        labObj.name = this.gameObject.name;
        n = 0;
        // The display name starts from the counter after the increment, so in that example it
        // begins as "img6" and can differ from the GameObject name.
        labObj.showName = "img" + (Lab3D.ObjNameNO + n);
        // Each match bumps the suffix and sets i to -1, so the scan restarts from index 0. It ends
        // only after a full pass finds no match: if "img6" and "img7" are taken, n goes to 2 and
        // the name becomes "img8". The record itself is not yet in the list, since it is added at
        // the end of Awake.
        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) continue;
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                n++;
                labObj.showName = "img" + (Lab3D.ObjNameNO + n);
                i = -1;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "pfGameObjectOptics";
        labObj.type = "GameObjectOptics";
        labObj.iSelectOrder = 0;
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // An orthographic main camera selects limit type 0 for all three axes, and a perspective
        // one selects type 2. Update repeats this choice when the projection changes.
        if (Camera.main.orthographic)
        {
            Is3D = true;
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
        }
        else
        {
            Is2D = true;
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
        }
        // The allowed box is the scene's desktop bounds inset by 1 on x, by 2 at the bottom and 1
        // at the top on y, and by 1.25 on z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // These start values seed the live values in PreparObjDatasForRun. Scale x, y and z map to
        // length, width and height.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;
        labObj.isMenuEnable = true;
        // Both menu entries share the same state value 2. iCount must match the length of both
        // arrays.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "删除物体";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "参数设置";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "SetPropPanel";
        Lab3D.labObjs.Add(labObj);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Start()
    {
        LabProgram.BL BL;

        // The live values must be filled from the start values first, because the variable initial
        // values below are read from x, y, z, rx, ry and rz.
        PreparObjDatasForRun();
        BL = new LabProgram.BL();
        // Each variable name is the display name as it is at Start, with a suffix, for example
        // "img6.x". Its initial and current values are the same text.
        BL.name = labObj.showName + ".x";
        BL.strType = "";
        BL.strNote = "x值--米";
        BL.strInitValue = labObj.x.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".y";
        BL.strType = "";
        BL.strNote = "y值--米";
        BL.strInitValue = labObj.y.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".z";
        BL.strType = "";
        BL.strNote = "z值--米";
        BL.strInitValue = labObj.z.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".rx";
        BL.strType = "";
        BL.strNote = "绕x反时针转角度°";
        BL.strInitValue = labObj.rx.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".ry";
        BL.strType = "";
        BL.strNote = "绕y反时针转角度°";
        BL.strInitValue = labObj.ry.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".rz";
        BL.strType = "";
        BL.strNote = "绕z反时针转角度°";
        BL.strInitValue = labObj.rz.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Runs first so the start values hold this frame's transform before the projection check
        // and the two Lab3D fixes.
        DealObjDatasInUpdate_RuningAndPause();
        if (Camera.main.orthographic == false && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        // Both fixes get the record only after the limit types have been updated for the current
        // projection.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void PreparObjDatasForRun()
    {
        // Copies every stored start value into its live field and then onto the transform. This is
        // how a panel edit reaches the scene.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // The scale vector takes its components in the order length, width, height.
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position and rotation are read back, so scale changes on the transform never reach
        // dLength0, dWidth0 or dHeight0. Rotations come from eulerAngles, which Unity reports in
        // the 0 to 360 range.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void SetPropertyPanel()
    {
        PropertySet PropertySet;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        PropertySet = new PropertySet();
        PropertySet.strName = "";
        PropertySet.strCenter = "物体名：";
        PropertySet.strType = "LabelOnly";
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strName = "name";
        PropertySet.strEnd = "";
        PropertySet.strType = "String";
        PropertySet.strPlaceholder = "";
        PropertySet.strProperty = labObj.showName;
        // isStrCannotEmpty rejects an empty name, and isNameOrder is set only on this entry.
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isNameOrder = true;
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strType = "Line";
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strName = "";
        PropertySet.strCenter = "Position";
        PropertySet.strType = "LabelOnly";
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strName = "x";
        PropertySet.strEnd = "米";
        PropertySet.strType = "DoubleWithMinMaxValue";
        PropertySet.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing the result back gives the panel the
        // value as that number rule writes it, not the raw double.
        PropertySet.dProperty = double.Parse((labObj.x0).ToString(Lab3D.strNumberRule));
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isdMinMax = true;
        // Position bounds are inclusive: x from -1 to 1 metre, y from 0 to 1, and z from -0.75 to
        // 0.75.
        PropertySet.dmin = -1.0;
        PropertySet.isdminInclude = true;
        PropertySet.dmax = 1.0;
        PropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strName = "y";
        PropertySet.strEnd = "米";
        PropertySet.strType = "DoubleWithMinMaxValue";
        PropertySet.strPlaceholder = "";
        PropertySet.dProperty = double.Parse((labObj.y0).ToString(Lab3D.strNumberRule));
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isdMinMax = true;
        PropertySet.dmin = 0.0;
        PropertySet.isdminInclude = true;
        PropertySet.dmax = 1.0;
        PropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strName = "z";
        PropertySet.strEnd = "米";
        PropertySet.strType = "DoubleWithMinMaxValue";
        PropertySet.strPlaceholder = "";
        PropertySet.dProperty = double.Parse((labObj.z0).ToString(Lab3D.strNumberRule));
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isdMinMax = true;
        PropertySet.dmin = -0.75;
        PropertySet.isdminInclude = true;
        PropertySet.dmax = 0.75;
        PropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strName = "";
        PropertySet.strCenter = "Rotation";
        PropertySet.strType = "LabelOnly";
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strName = "rx";
        PropertySet.strEnd = "度";
        PropertySet.strType = "DoubleWithMinMaxValue";
        PropertySet.strPlaceholder = "";
        PropertySet.dProperty = double.Parse((labObj.rx0).ToString(Lab3D.strNumberRule));
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isdMinMax = true;
        // Each rotation accepts -360 to 360 inclusive, so the 0 to 360 values read from
        // eulerAngles always fit.
        PropertySet.dmin = -360;
        PropertySet.isdminInclude = true;
        PropertySet.dmax = 360;
        PropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strName = "ry";
        PropertySet.strEnd = "度";
        PropertySet.strType = "DoubleWithMinMaxValue";
        PropertySet.strPlaceholder = "";
        PropertySet.dProperty = double.Parse((labObj.ry0).ToString(Lab3D.strNumberRule));
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isdMinMax = true;
        PropertySet.dmin = -360;
        PropertySet.isdminInclude = true;
        PropertySet.dmax = 360;
        PropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(PropertySet);
        PropertySet = new PropertySet();
        PropertySet.strName = "rz";
        PropertySet.strEnd = "度";
        PropertySet.strType = "DoubleWithMinMaxValue";
        PropertySet.strPlaceholder = "";
        PropertySet.dProperty = double.Parse((labObj.rz0).ToString(Lab3D.strNumberRule));
        PropertySet.isStrCannotEmpty = true;
        PropertySet.isdMinMax = true;
        PropertySet.dmin = -360;
        PropertySet.isdminInclude = true;
        PropertySet.dmax = 360;
        PropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(PropertySet);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ApplyPropertyPanel()
    {
        int i;

        // The increments skip the labels and the separator. Index 1 is the name, 4 to 6 are the
        // position and 8 to 10 are the rotations, matching the order SetPropertyPanel builds.
        i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        // Pushes the edited start values onto the transform at once. The next Update then reads
        // the same values back into the start fields.
        PreparObjDatasForRun();
    }

}
