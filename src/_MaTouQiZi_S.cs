/*
 * Registers a chess-piece part with the shared Lab3D scene, keeps its resting pose in step with
 * its transform, and exposes that pose to the lab program as variables and to a property panel.
 * Awake builds the LabObjectOptics record with a unique display name, movement limits chosen from
 * the main camera's projection and a two-item menu, then adds it to Lab3D.labObjs. Start resets
 * the transform from the stored pose and publishes six initial-value variables to LabProgram.BLs.
 * Each Update copies the live transform back into the stored pose, reapplies the limit types if
 * the camera projection has flipped, and passes the record to Lab3D's fix calls. SetPropertyPanel
 * and ApplyPropertyPanel share a fixed row order in Lab3D.propertySets.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 马头棋子
/// </summary>
public class _MaTouQiZi_S : MonoBehaviour
{

    /// <summary>
    /// These flags record which limit set was applied last, so Update rewrites the limit types only
    /// on the frame the camera projection changes rather than every frame.
    /// </summary>
    bool Is2D = false;
    bool Is3D = false;
    /// <summary>
    /// Per-part record shared with Lab3D through Lab3D.labObjs; every other method reads or writes
    /// it, so Awake must have run first.
    /// </summary>
    LabObjectOptics labObj;
    void Awake()
    {
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;//零件中Unity对象
        // ObjNameNO is read and then incremented, so the Unity object takes the old counter value
        // while the display name starts from the new one; for example, a counter of 5 gives object
        // suffix 5 and first display candidate 6.
        gameObject.name = "零件" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        int iNameAdd = 0;
        labObj.showName = "零件" + (Lab3D.ObjNameNO + iNameAdd);//显示在“订单”选项中的名称
        // The loop keeps raising the suffix until no registered part shares the display name.
        // Setting i to -1 restarts the scan at 0 after each raise, because the new name could
        // match an entry already passed; for example, with parts showing 6 and 7, candidate 6
        // becomes 7, the rescan then makes it 8.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) continue;
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameAdd++;
                labObj.showName = "零件" + (Lab3D.ObjNameNO + iNameAdd);
                i = -1;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "马头棋子";//与Prefab文件中的零件名称一致的代号，与“显示名”不是一回事
        labObj.type = "棋子";//零件属于什么类型，包括桌面、窗户、块、棋子等
        labObj.iSelectOrder = 0;//选择次序;0未选择；1已选择
        //-------------------------------
        labObj.position0 = this.transform.position;
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.scale0 = this.transform.localScale;
        labObj.isCastShadows = true;//阴影
        labObj.isRigidbody = false;
        // An orthographic camera gets limit type 0 on every axis and a perspective camera gets 2;
        // Update repeats this same mapping when the projection changes, so both places must change
        // together.
        if (Camera.main.orthographic)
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
        // The allowed position box is the desktop bounds pulled in by 1 on each X side, 2 at the
        // bottom and 1 at the top on Y, and 1.25 on each Z side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Length is the X scale, width the Z scale and height the Y scale; PreparObjDatasForRun
        // writes them back in the same mapping as (length, height, width).
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.z;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        //-------------------------------
        labObj.isMenuEnable = true; //有菜单
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0.0f, 0.0f, 0.0f);
        // iCount has to match the length of both arrays; each menu label at an index is paired
        // with the state value at the same index, here 2 for both.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "订  单";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "克  隆";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = FormLabObjSettingName.formName;
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {//将零件信息录入编程实验程序
        // This has to run before the variables are built, since they read x to rz, which are
        // filled only there from x0 to rz0.
        PreparObjDatasForRun();

        LabProgram.BL BL;

        // Each variable is named by the display name plus a fixed suffix, so these names differ
        // between parts only as long as display names do; value and initial value start equal,
        // taken from the default numeric ToString.
        BL = new LabProgram.BL();
        BL.name = labObj.showName + "初始X";
        BL.strNote = "初始X";
        BL.strType = "";
        BL.strInitValue = labObj.x.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "初始Y";
        BL.strNote = "初始Y";
        BL.strType = "";
        BL.strInitValue = labObj.y.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "初始Z";
        BL.strNote = "初始Z";
        BL.strType = "";
        BL.strInitValue = labObj.z.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "初始Rx";
        BL.strNote = "初始Rx";
        BL.strType = "";
        BL.strInitValue = labObj.rx.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "初始Ry";
        BL.strNote = "初始Ry";
        BL.strType = "";
        BL.strInitValue = labObj.ry.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "初始Rz";
        BL.strNote = "初始Rz";
        BL.strType = "";
        BL.strInitValue = labObj.rz.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }
    //-----------------------------------------
    void Update()
    {
        // Runs first so x0 to rz0 pick up any move made to the transform since the last frame
        // before the limits and fixes are handled.
        DealObjDatasInUpdate_RuningAndPause();
        // Limits switch to 2 only if the orthographic set was the last one applied; the else
        // branch does the reverse, so each change of projection triggers one rewrite.
        if (Camera.main.orthographic == false)
        {
            if (Is3D)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        else
        {
            if (Is2D)
            {
                labObj.limitPXType = 0;
                labObj.limitPYType = 0;
                labObj.limitPZType = 0;
                Is3D = true;
                Is2D = false;
            }
        }
        // The fix calls run every frame, after the limit types match this frame's projection.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    /// <summary>
    /// 在运行程序之前，准备零件的物理属性数据
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        // Resets the working pose and size from the stored starting values and pushes them onto
        // the transform; Start and ApplyPropertyPanel both rely on this.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        // The double fields are narrowed to float for Unity's Vector3.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);
    }
    /// <summary>处理程序运行中，或者在暂停状态时，更新实验对象的属性。
    /// 此时因为实验对象有可能被用户重新定位过，程序中要求的实验对象的位置已经不是实验的位置，即非实验的初始值</summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Because Update calls this each frame, the starting values track the current transform,
        // so a later PreparObjDatasForRun restores where the part was last placed, not where it
        // first spawned.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }
    void SetPropertyPanel()
    {
        // Rebuilds the shared property list from scratch; ApplyPropertyPanel reads it back by
        // position, so any row added, removed or reordered here must be mirrored there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet ps;
        //-------------------------------------
        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "零 件 属 性";
        ps.strType = "ST";
        Lab3D.propertySets.Add(ps);
        //-------------------------------------
        ps = new PropertySet();
        ps.strName = "显示名称";
        ps.strProperty = labObj.showName;
        ps.strPlaceholder = "";
        ps.strEnd = "";
        ps.strType = "ST";
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);
        //-------------------------------------
        ps = new PropertySet();
        ps.strType = "LINE";
        Lab3D.propertySets.Add(ps);
        //-------------------------------------
        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "坐标位置";
        ps.strType = "ST";
        Lab3D.propertySets.Add(ps);
        //---------
        ps = new PropertySet();
        ps.strName = "X轴";
        // The value is formatted with Lab3D.strNumberRule and parsed back, so the panel starts
        // from it at that format's precision.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = "";
        ps.strEnd = "米";
        ps.strType = "DB";
        ps.isdMinMax = true;
        // Inclusive range checks: X from -1 to 1 metre, Y from 0 to 1, Z from -0.75 to 0.75.
        ps.dmin = -1.0;
        ps.dmax = 1.0;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        ps.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(ps);
        //---------
        ps = new PropertySet();
        ps.strName = "Y轴";
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = "";
        ps.strEnd = "米";
        ps.strType = "DB";
        ps.isdMinMax = true;
        ps.dmin = 0.0;
        ps.dmax = 1.0;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        ps.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(ps);
        //---------
        ps = new PropertySet();
        ps.strName = "Z轴";
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = "";
        ps.strEnd = "米";
        ps.strType = "DB";
        ps.isdMinMax = true;
        ps.dmin = -0.75;
        ps.dmax = 0.75;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        ps.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(ps);
        //-------------------------------------
        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "选择方向";
        ps.strType = "ST";
        Lab3D.propertySets.Add(ps);
        //---------
        ps = new PropertySet();
        ps.strName = "X轴转动";
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = "";
        ps.strEnd = "度";
        ps.strType = "DB";
        ps.isdMinMax = true;
        // Each rotation accepts -360 to 360 degrees inclusive, so both signed and full-turn angles
        // pass.
        ps.dmin = -360.0;
        ps.dmax = 360.0;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        ps.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(ps);
        //---------
        ps = new PropertySet();
        ps.strName = "Y轴转动";
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = "";
        ps.strEnd = "度";
        ps.strType = "DB";
        ps.isdMinMax = true;
        ps.dmin = -360.0;
        ps.dmax = 360.0;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        ps.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(ps);
        //---------
        ps = new PropertySet();
        ps.strName = "Z轴转动";
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.strPlaceholder = "";
        ps.strEnd = "度";
        ps.strType = "DB";
        ps.isdMinMax = true;
        ps.dmin = -360.0;
        ps.dmax = 360.0;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        ps.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(ps);
    }
    void ApplyPropertyPanel()
    {
        // The index walk mirrors SetPropertyPanel: row 0 header skipped, 1 name, 2 line and 3
        // header skipped, 4 to 6 position, 7 header skipped, 8 to 10 rotation.
        int idx = 0;
        idx++;
        labObj.showName = Lab3D.propertySets[idx++].strProperty;
        idx++;
        idx++;
        labObj.x0 = Lab3D.propertySets[idx++].dProperty;
        labObj.y0 = Lab3D.propertySets[idx++].dProperty;
        labObj.z0 = Lab3D.propertySets[idx++].dProperty;
        idx++;
        labObj.rx0 = Lab3D.propertySets[idx++].dProperty;
        labObj.ry0 = Lab3D.propertySets[idx++].dProperty;
        labObj.rz0 = Lab3D.propertySets[idx++].dProperty;
        // Applies the edited pose to the transform at once; the next Update then copies the same
        // values back into x0 to rz0.
        PreparObjDatasForRun();
    }
}
