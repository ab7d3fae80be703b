/*
 * Registers this GameObject as a lab object in the shared Lab3D.labObjs list and keeps its
 * LabObjectOptics record and its transform in step. Awake fills the record with a unique display
 * name, the starting pose, menu entries and movement limits. Start pushes the stored pose onto the
 * transform and publishes six pose variables to LabProgram.BLs. Each frame, Update copies the live
 * pose back into the stored starting values and resets the position limit types when the main
 * camera switches between orthographic and perspective. SetPropertyPanel fills the shared
 * Lab3D.propertySets list in a fixed row order, and ApplyPropertyPanel reads that list back by
 * index before reapplying the pose.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System;
using System.Timers;

public class _WeiDeng_S:MonoBehaviour
{
    /// <summary>
    /// Child found by the name prefix "WeiDeng"; it is active only while boolDates[0] is false.
    /// </summary>
    GameObject WeiDeng;
    /// <summary>
    /// Child found by the prefix "JuBu_"; it is active only while boolDates[0] is true, and it is
    /// hidden at the end of Awake.
    /// </summary>
    GameObject JuBu;

    /// <summary>
    /// Is2D and Is3D always hold opposite values and remember the projection the main camera had
    /// last, so Update resets the limit types once per switch rather than every frame; Is2D is true
    /// under a perspective camera.
    /// </summary>
    bool Is2D;
    bool Is3D;

    /// <summary>
    /// Record shared with Lab3D through labObjs; the name, pose, flag and limits for this object
    /// all live here.
    /// </summary>
    LabObjectOptics labObj;

    void Awake()
    {
        labObj = new LabObjectOptics();

        // Post-increment: with ObjNameNO at 5, the GameObject becomes WeiDeng_S_5 and the counter
        // moves to 6, so the display name below starts from suffix 6.
        gameObject.name = "WeiDeng_S_" + Lab3D.ObjNameNO++;

        //------------------
        //标示符有冲突
        int Index = 0;
        labObj.showName = "灯光遮板_" + (Lab3D.ObjNameNO + Index);

        // Compares the display name against every registered object; on a match the suffix grows
        // by one and i = -1 restarts the scan from index 0, so the final name matches none of
        // them. Example: if suffixes 6 and 7 are both taken, the name ends at 8.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) continue;

            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                Index++;
                labObj.showName = "灯光遮板_" + (Lab3D.ObjNameNO + Index);
                i = -1;
            }
        }

        //---------------------------
        labObj.name = gameObject.name;
        labObj.type = "_WeiDeng_S";

        labObj.gmeObj = gameObject;

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        // Length comes from scale x, width from y and height from z; PreparObjDatasForRun rebuilds
        // localScale as (length, width, height), so the mapping round-trips.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.z;
        labObj.dWidth0 = gameObject.transform.localScale.y;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        //---------------------
        labObj.prefabName = "Prefab_WeiDeng_S";

        labObj.parentName = "";

        labObj.isRigidbody = false;

        //---------------------
        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);

        // Both arrays hold iCount = 2 entries, one per menu item, indexed in step.
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iCount = 2;
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "选中";
        labObj.labMenu.iMenuState[0] = 2;           //表示可选

        labObj.labMenu.strMenu[1] = "属性";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.iSelectOrder = 0;

        //----object enable-----------------
        labObj.settingDialogName = "SetLabObjDialog_Light";

        //-------------------------------------
        WeiDeng = Lab3D.GetChildGameObjectStartsWith(gameObject, "WeiDeng");
        JuBu = Lab3D.GetChildGameObjectStartsWith(gameObject, "JuBu_");

        labObj.isCastShadows = true;

        //-------------------------------
        labObj.boolDates.Add(false);

        // Every position and rotation axis starts at limit type 0; only the position types change
        // later, to 2 under a perspective camera, here and in Update.
        labObj.limitPXType = 0;
        labObj.limitPYType = 0;
        labObj.limitPZType = 0;

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // The allowed box is the desktop bounds inset by 1.0 on x and 1.25 on z at both ends; y is
        // raised by 2.09 at the bottom and lowered by 1.0 at the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f,
            Lab3D.labScene.desktopMin.y + 2.0f + 0.09f, Lab3D.labScene.desktopMin.z + 1.25f);

        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f,
            Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);

        //---------add-2018-12-20-----------------
        if (Camera.main.orthographic == false) labObj.limitPXType = 2;       //x方向不能移动
        if (Camera.main.orthographic == false) labObj.limitPYType = 2;       //不动
        if (Camera.main.orthographic == false) labObj.limitPZType = 2;    //不能移动
        // These are set from the same projection that chose the limit types above, so Update's
        // first comparison starts from a consistent state.
        Is2D = !Camera.main.orthographic;
        Is3D = Camera.main.orthographic;

        //------------------------------
        Lab3D.labObjs.Add(labObj);
        //--------------------------
        JuBu.SetActive(false);
    }

    // Use this for initialization
    void Start()
    {
        // Must run before the variables below are built, because it is what sets x, y, z, rx, ry
        // and rz from the values captured in Awake.
        PreparObjDatasForRun();

        //-------------------------------------------------------------

        LabProgram.BL bL;

        //BL0
        bL = new LabProgram.BL();
        bL.strType = "";
        bL.strNote = "小车人工坐标x";
        // Each variable is named after the display name as it stands at Start, e.g. 灯光遮板_6_x坐标,
        // and starts with strValue equal to strInitValue.
        bL.name = labObj.showName + "_x坐标";
        bL.strInitValue = labObj.x.ToString(); bL.strValue = bL.strInitValue;

        LabProgram.BLs.Add(bL);
        //BL1
        bL = new LabProgram.BL();
        bL.strType = "";
        bL.strNote = "小车人工坐标y";
        bL.name = labObj.showName + "_y坐标";
        bL.strInitValue = labObj.y.ToString(); bL.strValue = bL.strInitValue;

        LabProgram.BLs.Add(bL);
        //BL2
        bL = new LabProgram.BL();
        bL.strType = "";
        bL.strNote = "小车人工坐标z";
        bL.name = labObj.showName + "_z坐标";
        bL.strInitValue = labObj.z.ToString(); bL.strValue = bL.strInitValue;

        LabProgram.BLs.Add(bL);
        //BL3
        bL = new LabProgram.BL();
        bL.strType = "";
        bL.strNote = "小车rx";
        bL.name = labObj.showName + "_rx";
        bL.strInitValue = labObj.rx.ToString(); bL.strValue = bL.strInitValue;

        LabProgram.BLs.Add(bL);
        //BL4
        bL = new LabProgram.BL();
        bL.strType = "";
        bL.strNote = "小车ry";
        bL.name = labObj.showName + "_ry";
        bL.strInitValue = labObj.ry.ToString(); bL.strValue = bL.strInitValue;

        LabProgram.BLs.Add(bL);
        //BL5
        bL = new LabProgram.BL();
        bL.strType = "";
        bL.strNote = "小车rz";
        bL.name = labObj.showName + "_rz";
        bL.strInitValue = labObj.rz.ToString(); bL.strValue = bL.strInitValue;

        LabProgram.BLs.Add(bL);

    }

    // Update is called once per frame
    void Update()
    {
        // Runs first each frame, so x0 to rz0 always match the transform, including any move made
        // to it since the last frame.
        DealObjDatasInUpdate_RuningAndPause();

        //------动态调整约束-----------
        if (UnityEngine.Camera.main.orthographic == true)
        {
            // Only on the frame the camera turns orthographic do the position limits drop to 0;
            // flipping the flags makes later frames skip this block.
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;

                Is3D = true;
                Is2D = false;
            }
        }
        else
        {
            // Mirror case: on switching to perspective, the position limits go back to 2, the same
            // values Awake sets.
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;

                Is3D = false;
                Is2D = true;
            }
        }
        //------------------------------------------

        Lab3D.FixPosition(labObj);
        // This call and FixPosition above run every frame after the limit types are settled, so
        // both see the limits for the current projection.
        Lab3D.FixVelocity(labObj);
    }

    /// <summary>
    /// Copies the stored starting values into the live ones and writes them onto the transform.
    /// Position and rotation come from x0 to rz0, which Update keeps equal to the transform, and
    /// scale comes from the values Awake captured.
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

        // The record holds doubles, so each value is narrowed to float for the Vector3.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);

        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);

        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // Exactly one of the two children ends up active: false shows WeiDeng, true shows JuBu.
        WeiDeng.SetActive(!labObj.boolDates[0]);  
        JuBu.SetActive(labObj.boolDates[0]);       
        
    }

    /// <summary>
    /// Copies position and rotation only; dLength0, dWidth0 and dHeight0 keep what Awake read.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

    }

    /// <summary>
    /// Rebuilds the shared panel list from scratch as sixteen rows: 0 title, 1 name, 2 bool, 3 to 7
    /// spacers, 8 title, 9 to 11 x y z, 12 title and 13 to 15 rx ry rz. ApplyPropertyPanel reads
    /// the rows by these same indices, so any row that is added or moved must be matched there.
    /// </summary>
    void SetPropertyPanel()
    {
        PropertySet propertySet;

        Lab3D.propertySets.Clear();    //清空

        // The panel is 450 wide and 16 * 16 = 256 high at the origin.
        Lab3D.rectPropertyRect = new Rect(0 + 0, 0 + 0, 450, 16 * 16);

        Lab3D.PropertyContentHeight = 200.0f;

        Lab3D.isPropertySetsFormHasInitButton = false;              //初始化按钮
        Lab3D.isPropertySetsFormHasBLButton = false;                //按钮行数 隐藏 ，贯通需要

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "【 遮板 】属性";
        propertySet.strType = "label";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = "";
        propertySet.strType = "string";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "BL_______";
        propertySet.strEnd = "";
        propertySet.strType = "bool";
        // Shows the flag that picks between the two children; ApplyPropertyPanel writes it back
        // into boolDates[0].
        propertySet.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(propertySet);

        for (int i = 0; i < 5; i++)
        {
            propertySet = new PropertySet();
            propertySet.strType = "space";
            Lab3D.propertySets.Add(propertySet);
        }

        propertySet = new PropertySet();
        propertySet.strName = "";
        propertySet.strCenter = "人工坐标";
        propertySet.strType = "label";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "x";
        propertySet.strEnd = "m";
        propertySet.strType = "double";
        propertySet.strPlaceholder = "";
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the field shows it
        // rounded to that format. The inclusive range is -1 to 1 here, 0 to 1 for y and -0.75 to
        // 0.75 for z.
        propertySet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -1;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "y";
        propertySet.strEnd = "m";
        propertySet.strType = "double";
        propertySet.strPlaceholder = "";
        propertySet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = 1;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "z";
        propertySet.strEnd = "m";
        propertySet.strType = "double";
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
        propertySet.strCenter = "角度坐标";
        propertySet.strType = "label";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "rx";
        propertySet.strEnd = "°";
        propertySet.strType = "double";
        propertySet.strPlaceholder = "";
        // Each angle is accepted from -360 to 360 inclusive, while eulerAngles read back from
        // Unity fall in 0 to 360.
        propertySet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = -360;
        propertySet.isdminInclude = true;
        propertySet.dmax = 360;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "ry";
        propertySet.strEnd = "°";
        propertySet.strType = "double";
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
        propertySet.strName = "rz";
        propertySet.strEnd = "°";
        propertySet.strType = "double";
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
    /// Reads rows back by position and skips titles and spacers with bare increments. The index
    /// reaches 1 for the name, 2 for the bool, 9 to 11 for x, y, z and 13 to 15 for the angles,
    /// matching SetPropertyPanel.
    /// </summary>
    void ApplyPropertyPanel()
    {
        int iCount = 0;

        iCount++;

        labObj.showName = Lab3D.propertySets[iCount++].strProperty;

        labObj.boolDates[0] = Lab3D.propertySets[iCount++].bProperty;

        iCount++;
        iCount++;
        iCount++;
        iCount++;
        iCount++;

        iCount++;

        // Edited values go into the stored starting pose, not the live x to rz, and the reset
        // below carries them to the transform.
        labObj.x0 = Lab3D.propertySets[iCount++].dProperty;
        labObj.y0 = Lab3D.propertySets[iCount++].dProperty;
        labObj.z0 = Lab3D.propertySets[iCount++].dProperty;

        iCount++;

        labObj.rx0 = Lab3D.propertySets[iCount++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iCount++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iCount++].dProperty;

        // Without this call the transform would keep its old pose, and on the next frame Update
        // would copy that old pose back over x0 to rz0, losing the edit; it also refreshes which
        // child is visible.
        PreparObjDatasForRun();
    }
}
