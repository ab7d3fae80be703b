/*
 * Registers this optical instrument (光学仪器) as a LabObjectOptics record in the shared Lab3D
 * registry and keeps the record's saved pose in step with the GameObject's transform. Awake builds
 * the record with its start pose, a two-item menu and movement limits. Start applies that pose to
 * the transform and adds six initial pose variables to LabProgram.BLs. Each Update copies the
 * transform back into the record, switches the position limits when the main camera's projection
 * changes, and then hands the record to Lab3D for clamping. SetPropertyPanel and
 * ApplyPropertyPanel write and read Lab3D.propertySets in one fixed row order.
 */
using UnityEngine;
using vJiGl01UUJfXfNWas3;

public class _LiangJiaoQi_S : MonoBehaviour
{
    /// <summary>
    /// Is2D and Is3D record which set of position limits is applied, so Update changes the limits
    /// only once per camera switch. Is2D goes with the perspective camera and clamped limits; Is3D
    /// goes with the orthographic camera and no limits.
    /// </summary>
    private bool Is2D = false;
    private bool Is3D = false;
    /// <summary>
    /// The record shared with Lab3D. Its x0..rz0 fields hold the saved pose, and x..rz hold the
    /// pose that PreparObjDatasForRun applies to the transform.
    /// </summary>
    private LabObjectOptics labObj;

    void Awake()
    {
        labObj = new LabObjectOptics();

        // The post-increment puts the old counter in the GameObject name, while showName below
        // reads the counter after the increment. With ObjNameNO at 5, the name becomes "光学仪器5" and
        // showName starts as "光学仪器6".
        this.gameObject.name = "光学仪器" + (Lab3D.ObjNameNO++);
        labObj.name = this.gameObject.name;

        int iNum = 0;
        labObj.showName = "光学仪器" + (Lab3D.ObjNameNO + iNum);
        // Looks for a display name that no registered object uses. On a clash, iNum goes up and i
        // is set to -1, so the loop starts again from index 0 with the new candidate. Names "…6"
        // and "…7" both taken gives "…8". The loop ends only after one full pass finds no clash.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // Skips the record's own entry. At this point labObj is not yet in the list, because
            // it is added later in Awake.
            if (Lab3D.labObjs[i] == labObj)
            {
                continue;
            }
            else if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNum++;
                labObj.showName = "光学仪器" + (Lab3D.ObjNameNO + iNum);
                i = -1;
                continue;
            }
        }

        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
        labObj.dLength0 = this.gameObject.transform.localScale.x;
        // dHeight0 takes scale z and dWidth0 takes scale y. PreparObjDatasForRun writes the scale
        // back as (dLength, dWidth, dHeight).
        labObj.dHeight0 = this.gameObject.transform.localScale.z;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;
        // The same pose is also stored as Vector3 copies, next to the separate double fields
        // above.
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;

        labObj.isRigidbody = false;
        labObj.isCastShadows = true;
        labObj.parentName = "";
        labObj.prefabName = "g31_RX_2A415E17";
        labObj.type = LabObjectType.光学仪器CL_BL_CFF_JJ;

        //用于菜单
        labObj.gmeObj = this.gameObject;

        //for dialog
        labObj.settingDialogName = "Dialog_LiangJiaoQi_S";

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.isShowing = false;

        // Both menu items start in the Open state. iCount must match the length of iMenuState and
        // strMenu, which is 2 here: delete (删除) and settings (设置).
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = (int)LabMenuState.Open;
        labObj.labMenu.iMenuState[1] = (int)LabMenuState.Open;

        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "删除";
        labObj.labMenu.strMenu[1] = "设置";

        labObj.isMenuEnable = true;

        labObj.iSelectOrder = 0;

        // The record is added to the list only after the name search, so that search never
        // compares it with itself.
        Lab3D.labObjs.Add(labObj);

        // A perspective camera clamps each position axis between limitMinPosition and
        // limitMaxPosition. An orthographic camera leaves position unlimited. Rotation is
        // unlimited in both cases.
        if (Camera.main.orthographic == false)
        {
            labObj.limitPXType = LabObject.DLimitType.FixedMinToMax;
            labObj.limitPYType = LabObject.DLimitType.FixedMinToMax;
            labObj.limitPZType = LabObject.DLimitType.FixedMinToMax;
            Is2D = true;
        }
        else
        {
            labObj.limitPXType = LabObject.DLimitType.NoLimit;
            labObj.limitPYType = LabObject.DLimitType.NoLimit;
            labObj.limitPZType = LabObject.DLimitType.NoLimit;
            Is3D = true;
        }

        labObj.limitEXType = LabObject.DLimitType.NoLimit;
        labObj.limitEYType = LabObject.DLimitType.NoLimit;
        labObj.limitEZType = LabObject.DLimitType.NoLimit;

        // The allowed box is the desktop bounds shrunk inward: by 1 on x on both sides, by 2 at
        // the bottom and 1 at the top on y, and by 1.25 on z on both sides.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);

    }

    void Start()
    {
        LabProgram.BL tempBL;

        // This must run first, because it copies x0..rz0 into x..rz, and the BL values below read
        // x..rz.
        PreparObjDatasForRun();

        tempBL = new LabProgram.BL();
        // Each variable name is built from showName as it is at Start. The value is the matching
        // live coordinate as a string, and it serves as both the initial value and the current
        // value.
        tempBL.name = labObj.showName + ".x _Init";
        tempBL.strInitValue = labObj.x.ToString();
        tempBL.strValue = tempBL.strInitValue;
        tempBL.strType = "";
        tempBL.strNote = "";

        LabProgram.BLs.Add(tempBL);


        tempBL = new LabProgram.BL();
        tempBL.name = labObj.showName + ".y _Init";
        tempBL.strInitValue = labObj.y.ToString();
        tempBL.strValue = tempBL.strInitValue;
        tempBL.strType = "";
        tempBL.strNote = "";

        LabProgram.BLs.Add(tempBL);


        tempBL = new LabProgram.BL();
        tempBL.name = labObj.showName + ".z _Init";
        tempBL.strInitValue = labObj.z.ToString();
        tempBL.strValue = tempBL.strInitValue;
        tempBL.strType = "";
        tempBL.strNote = "";

        LabProgram.BLs.Add(tempBL);


        tempBL = new LabProgram.BL();
        tempBL.name = labObj.showName + ".rx _Init";
        tempBL.strInitValue = labObj.rx.ToString();
        tempBL.strValue = tempBL.strInitValue;
        tempBL.strType = "";
        tempBL.strNote = "";

        LabProgram.BLs.Add(tempBL);


        tempBL = new LabProgram.BL();
        tempBL.name = labObj.showName + ".ry _Init";
        tempBL.strInitValue = labObj.ry.ToString();
        tempBL.strValue = tempBL.strInitValue;
        tempBL.strType = "";
        tempBL.strNote = "";

        LabProgram.BLs.Add(tempBL);


        tempBL = new LabProgram.BL();
        tempBL.name = labObj.showName + ".rz _Init";
        tempBL.strInitValue = labObj.rz.ToString();
        tempBL.strValue = tempBL.strInitValue;
        tempBL.strType = "";
        tempBL.strNote = "";

        LabProgram.BLs.Add(tempBL);

        return;
    }

    void Update()
    {
        // The transform is copied into the record before the limit mode and FixPosition run. This
        // way Lab3D works on the pose the object has in this frame, including any drag.
        DealObjDatasInUpdate_RuningAndPause();

        // The limit mode changes only on the frame where the projection no longer matches the
        // flag. On every other frame the limit fields stay as they are.
        if (Camera.main.orthographic == false)
        {
            if (Is3D == true)
            {
                Is3D = false;
                Is2D = true;
                labObj.limitPXType = LabObject.DLimitType.FixedMinToMax;
                labObj.limitPYType = LabObject.DLimitType.FixedMinToMax;
                labObj.limitPZType = LabObject.DLimitType.FixedMinToMax;
            }
        }
        else if (Camera.main.orthographic == true)
        {
            if (Is2D == true)
            {
                Is2D = false;
                Is3D = true;
                labObj.limitPXType = LabObject.DLimitType.NoLimit;
                labObj.limitPYType = LabObject.DLimitType.NoLimit;
                labObj.limitPZType = LabObject.DLimitType.NoLimit;
            }
        }

        // Runs every frame, after the limit types have been brought in line with the current
        // camera.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        return;
    }

    /// <summary>
    /// Moves the saved pose into the live fields and then onto the transform. Because the transform
    /// ends up exactly at x0..rz0, the next DealObjDatasInUpdate_RuningAndPause reads the same
    /// values back.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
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
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        return;
    }

    /// <summary>
    /// Only position and rotation are synced back. Scale is left as it is, so dLength0, dWidth0 and
    /// dHeight0 keep the values set in Awake.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;
        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        return;
    }

    //设置属性面板
    void SetPropertyPanel()
    {
        PropertySet propertySet;
        // Rebuilds the shared property list from empty. Row order matters: 0 is a title, 1 is the
        // name, 2 is a separator-like row, 3 is a title, 4–6 are x/y/z, 7 is a title, and 8–10 are
        // rx/ry/rz. ApplyPropertyPanel reads the rows back by these indices.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;


        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "物理属性";
        propertySet.strType = "title";
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15346);
        propertySet.strEnd = "";
        propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8154);
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        // The name field may not be left empty. isNameOrder is set on this row only.
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8140);
        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "位置";
        propertySet.strType = "title";

        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "PT.x";
        propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        propertySet.strType = "textBox";
        propertySet.strPlaceholder = "";

        // The value is formatted with Lab3D.strNumberRule and parsed back, so the field shows the
        // number as that rule renders it rather than at full precision.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        // x is limited to −1..1 inclusive, y to 0..1, and z to −0.75..0.75. Each rotation below is
        // limited to −360..360.
        propertySet.isdMinMax = true;
        propertySet.dmin = -1.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "PT.y";
        propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        propertySet.strType = "textBox";
        propertySet.strPlaceholder = "";

        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1.0;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "PT.z";
        propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15476);
        propertySet.strType = "textBox";
        propertySet.strPlaceholder = "";

        propertySet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -0.75;
        propertySet.isdminInclude = true;
        propertySet.dmax = 0.75;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15514);
        propertySet.strType = "title";

        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "PT.rx";
        propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        propertySet.strType = "textBox";
        propertySet.strPlaceholder = "";

        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -360.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360.0;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "PT.ry";
        propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        propertySet.strType = "textBox";
        propertySet.strPlaceholder = "";

        propertySet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -360.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360.0;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);


        propertySet = new PropertySet();
        propertySet.strName = "PT.rz";
        propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15548);
        propertySet.strType = "textBox";
        propertySet.strPlaceholder = "";

        propertySet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;

        propertySet.isdMinMax = true;
        propertySet.dmin = -360.0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360.0;
        propertySet.isdmaxInclude = true;

        Lab3D.propertySets.Add(propertySet);
    }

    void ApplyPropertyPanel()
    {
        // Each i++ on its own line skips a title or separator row, so the reads match
        // SetPropertyPanel's rows 1, 4–6 and 8–10. Adding, removing or reordering a row there
        // means changing these steps to match.
        int i = 0;

        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        i++;
        i++;

        // PT.x
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        // PT.y
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        // PT.z
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        // PT.rx
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        // PT.ry
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        // PT.rz
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Applies the edited pose to the transform at once. Without this call, the next Update
        // would copy the old transform back over the values just entered.
        PreparObjDatasForRun();

        return;
    }
}
