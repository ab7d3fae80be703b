/*
 * Keeps a lab optics object in step with its two draggable endpoints, Point_1 and Point_2, which
 * set the positions of four marker pairs and the aim of the selection objects. Awake collects
 * child objects and registers a LabObjectOptics record with a unique display name, position
 * limits, a two-entry menu and the endpoints' starting positions. Start restores the transform
 * from that record and publishes six program variables. Each frame, Update writes the live
 * transform and endpoints back into the record and matches the position-limit types to the
 * camera's projection; LateUpdate refreshes the markers while an endpoint is being edited and
 * turns the labels toward the camera. SetPropertyPanel and ApplyPropertyPanel share a fixed row
 * order in Lab3D.propertySets.
 */
using UnityEngine;
using UnityEngine.UI;

public class _GuangQian_S : MonoBehaviour
{
    /// <summary>
    /// Found by name in Awake and used only in LateUpdate, as the point the three text labels face.
    /// </summary>
    GameObject MainCam;//主摄像机
    GameObject Point_1, Point_2,
               HCC, HCC_Marker1, HCC_Marker2,
               BC, BC_Marker1, BC_Marker2,//端点
               Xin, Xin_Marker1, Xin_Marker2, Xin_L, Xin_R,//Xin光前端C点（物点），Xin_L物点到物体的连线；Xin光后端的物点
               ForSelect, ForSelect_Mak1, ForSelect_Mak2,
               XinText, BaoCenText, HCCText,
               Select_1, Select_2, Select_3;
    /// <summary>
    /// Seconds gathered since the last marker refresh during a drag; it goes back to 0 each time it
    /// passes 0.05.
    /// </summary>
    float A = 0;//光线慢慢生长的时间
    /// <summary>
    /// Set in LateUpdate when an edited endpoint is pressed and cleared when it is released; while
    /// true, the markers are refreshed on a timer.
    /// </summary>
    bool setGuangQian = false;//正在调整端点
    /// <summary>
    /// Is2D and Is3D record which limit types were last applied, so Update rewrites them only when
    /// Camera.main's orthographic flag changes.
    /// </summary>
    bool Is2D;
    bool Is3D;
    /// <summary>
    /// Shared with Lab3D.labObjs; Update writes the live transform into its *0 fields, and
    /// PreparObjDatasForRun copies those back onto the transform.
    /// </summary>
    LabObjectOptics labObj;
    void Awake()
    {//得到物体数据
        MainCam = GameObject.Find("CenterEyeAnchor");
        Xin = Lab3D.GetChildGameObjectStartsWith(gameObject, "Xin");
        Xin_L = Lab3D.GetChildGameObjectStartsWith(gameObject, "Xin_L");
        Xin_Marker2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Xin_Marker2");
        Xin_Marker1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Xin_Marker1");
        Xin_R = Lab3D.GetChildGameObjectStartsWith(gameObject, "Xin_R");
        XinText = Lab3D.GetChildGameObjectStartsWith(gameObject, "XinText");


        ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect");
        ForSelect_Mak1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect_Mak1");
        ForSelect_Mak2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect_Mak2");
        BaoCenText = Lab3D.GetChildGameObjectStartsWith(gameObject, "BaoCenText");
        BC = Lab3D.GetChildGameObjectStartsWith(gameObject, "BC");
        BC_Marker1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BC_Marker1");
        BC_Marker2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BC_Marker2");

        Select_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Select_1");
        Select_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Select_2");
        Select_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Select_3");
        HCCText = Lab3D.GetChildGameObjectStartsWith(gameObject, "HCCText");
        HCC = Lab3D.GetChildGameObjectStartsWith(gameObject, "HCC");
        HCC_Marker1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "HCC_Marker1");
        HCC_Marker2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "HCC_Marker2");

        Point_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Point_1");
        Point_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "Point_2");

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        // ObjNameNO is post-incremented, so if it is 5 the internal name is LabObjectOptics5 and
        // the counter becomes 6.
        gameObject.name = "LabObjectOptics" + Lab3D.ObjNameNO++;
        labObj.name = gameObject.name;
        //显示名不能与其他物体重复
        int iNameNO = 0;
        // The first candidate uses the counter after that increment, e.g. LabObjOptics6.
        labObj.showName = "LabObjOptics" + (Lab3D.ObjNameNO + iNameNO);
        // On any clash the suffix grows and i = -1 restarts the scan from index 0 after the loop's
        // i++. If LabObjOptics6 and LabObjOptics7 are both taken, the result is LabObjOptics8.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj)
                continue;
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameNO++;
                labObj.showName = "LabObjOptics" + (Lab3D.ObjNameNO + iNameNO);
                i = -1;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "_GuangQian_SResPrefab";
        labObj.type = "LabObjectOptics";
        labObj.iSelectOrder = 0;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera gives limit types 0 and Is3D; a perspective camera gives types 2
        // and Is2D. Update keeps this pairing when the projection changes.
        if (UnityEngine.Camera.main.orthographic)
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
        // The limits are inset from the desktop bounds: 1 on each x side, 2 at the bottom and 1 at
        // the top in y, and 1.25 on each z side. With desktop y from 0 to 10, the allowed y is [2,
        // 9].
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // Index 0 holds Point_1 and index 1 holds Point_2; PreparObjDatasForRun and
        // DealObjDatasInUpdate_RuningAndPause index by this order, and both entries must exist
        // before they run.
        labObj.vector3Dates.Add(Point_1.transform.position);
        labObj.vector3Dates.Add(Point_2.transform.position);

        // These *0 values are the baseline that PreparObjDatasForRun copies into x, y, z, rx, ry,
        // rz and the sizes.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        // iCount, strMenu and iMenuState must agree in size, all 2 here.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "光线跟踪";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "属性设置";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "TTTTTTTT";

        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        // This must run first, because the variables below read labObj.x..rz, which it fills from
        // the *0 baseline.
        PreparObjDatasForRun();

        // Each variable name is built once from showName as it is now, so a later rename through
        // ApplyPropertyPanel does not rename these entries.
        LabProgram.BL b = new LabProgram.BL();
        //位置
        b.name = labObj.showName + ":物体X";
        b.strNote = "范围[-10,10]";
        b.strType = "";
        b.strInitValue = labObj.x.ToString();
        b.strValue = b.strInitValue;
        LabProgram.BLs.Add(b);
        b = new LabProgram.BL();
        b.name = labObj.showName + ":物体Y";
        b.strNote = "范围[π,3π]";
        b.strType = "";
        b.strInitValue = labObj.y.ToString();
        b.strValue = b.strInitValue;
        LabProgram.BLs.Add(b);
        b = new LabProgram.BL();
        b.name = labObj.showName + ":物体Z";
        b.strNote = "范围[-1,10]";
        b.strType = "";
        b.strInitValue = labObj.z.ToString();
        b.strValue = b.strInitValue;
        LabProgram.BLs.Add(b);
        b = new LabProgram.BL();
        b.name = labObj.showName + ":入射角Rx";
        b.strNote = "范围[-90,90]";
        b.strType = "";
        b.strInitValue = labObj.rx.ToString();
        b.strValue = b.strInitValue;
        LabProgram.BLs.Add(b);
        b = new LabProgram.BL();
        b.name = labObj.showName + ":入射角Ry";
        b.strNote = "范围[-90,90]";
        b.strType = "";
        b.strInitValue = labObj.ry.ToString();
        b.strValue = b.strInitValue;
        LabProgram.BLs.Add(b);
        b = new LabProgram.BL();
        b.name = labObj.showName + ":入射角Rz";
        b.strNote = "范围[-180,180]";
        b.strType = "";
        b.strInitValue = labObj.rz.ToString();
        b.strValue = b.strInitValue;
        LabProgram.BLs.Add(b);
    }
    void Update()
    {
        // The record is synced before FixPosition and FixVelocity run, so x0..rz0 and vector3Dates
        // hold the transform as it was before this frame's fixes.
        DealObjDatasInUpdate_RuningAndPause();

        // Each branch runs once per projection switch, because it flips the flags that its own
        // condition tests.
        if (!UnityEngine.Camera.main.orthographic && Is3D)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (UnityEngine.Camera.main.orthographic && Is2D)
        {//2D下固定坐标
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }
    void LateUpdate()
    {
        // An endpoint counts as being edited while it is on the ObjUIEnable layer.
        int layerEnable = LayerMask.NameToLayer("ObjUIEnable");
        bool isEditing = Point_1.layer == layerEnable || Point_2.layer == layerEnable;//编辑

        // A press can come from the VR trigger, which also needs ShowLine.UseObj, or from the left
        // mouse button; either one starts timed refreshes.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null && isEditing)//TriggerPressedThisFrame :VR下捡起
            setGuangQian = true;
        if (Input.GetMouseButtonDown(0) && isEditing)//鼠标捡起
            setGuangQian = true;

        if (setGuangQian)
        {//重新设置生长过程
            // The refresh is throttled. With 0.02 s frames, A reaches 0.02, 0.04 and then 0.06, so
            // the markers move on every third frame.
            A += Time.deltaTime;
            if (A > 0.05f)
            {
                SetGuangQianWangQu();
                A = 0;
            }
        }

        // A final refresh on release makes the markers match where the endpoint came to rest, even
        // if the throttle skipped the last movement. A is not reset here, so leftover time carries
        // into the next drag.
        if (Input.GetMouseButtonUp(0) && isEditing)
        {//鼠标抬起
            SetGuangQianWangQu();
            setGuangQian = false;
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame && isEditing)
        {//TriggerReleasedThisFrame :VR下放下
            SetGuangQianWangQu();
            setGuangQian = false;
        }

        // At most one collider update runs per frame, and Point_1 wins if both endpoints are on
        // the enabled layer.
        if (Point_1.layer == layerEnable)
            SetCollider_Point_1();
        else if (Point_2.layer == layerEnable)
            SetCollider_Point_2();
        XinText.transform.LookAt(MainCam.transform.position);
        BaoCenText.transform.LookAt(MainCam.transform.position);
        HCCText.transform.LookAt(MainCam.transform.position);
    }
    /// <summary>
    /// 设置班子起始终止两端的场景形状
    /// </summary>
    public void SetGuangQianWangQu()
    {
        //HCC直线
        HCC_Marker1.transform.position = Point_1.transform.position;
        // Each marker pair takes Point_1 for its first marker and Point_2 for its second, so each
        // pair spans the same two world positions.
        HCC_Marker2.transform.position = Point_2.transform.position;
        //BC直线
        BC_Marker1.transform.position = Point_1.transform.position;
        BC_Marker2.transform.position = Point_2.transform.position;
        //Xin点光源
        Xin_Marker1.transform.position = Point_1.transform.position;
        Xin_Marker2.transform.position = Point_2.transform.position;
        //ForSelect交互点光源
        ForSelect_Mak1.transform.position = Point_1.transform.position;
        ForSelect_Mak2.transform.position = Point_2.transform.position;
    }
    /// <summary>
    /// 设置选择锥形和端点位置调整锥形交互的起点
    /// </summary>
    public void SetCollider_Point_1()
    {
        // Select_2 is moved onto Point_1 and then aimed at Point_2, so it lies along the segment;
        // the move must come first, or it would be aimed from its old place.
        Xin_L.transform.LookAt(Point_1.transform.position);
        Select_1.transform.LookAt(Point_1.transform.position);
        Select_2.transform.position = Point_1.transform.position;
        Select_2.transform.LookAt(Point_2.transform.position);
        Select_3.transform.LookAt(Point_2.transform.position);
    }
    /// <summary>
    /// 设置选择锥形和端点位置调整锥形交互的终点
    /// </summary>
    public void SetCollider_Point_2()
    {
        // This differs from SetCollider_Point_1 only in aiming Xin_R at Point_2 instead of aiming
        // Xin_L at Point_1.
        Xin_R.transform.LookAt(Point_2.transform.position);
        Select_1.transform.LookAt(Point_1.transform.position);
        Select_2.transform.position = Point_1.transform.position;
        Select_2.transform.LookAt(Point_2.transform.position);
        Select_3.transform.LookAt(Point_2.transform.position);
    }
    /// <summary>
    /// 更新物体数据准备运行
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        // Any edit to the *0 baseline, for example from ApplyPropertyPanel, takes effect on the
        // transform here.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        // The record holds doubles; they are narrowed to float for the transform.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);

        // The endpoints are placed after the parent's position, rotation and scale are set. In the
        // other order, moving the parent would carry the endpoints away from their stored world
        // positions.
        Point_1.transform.position = labObj.vector3Dates[0];
        Point_2.transform.position = labObj.vector3Dates[1];

        // Both collider methods are called so that Xin_L and Xin_R are both aimed, whichever
        // endpoint was edited last.
        SetGuangQianWangQu();
        SetCollider_Point_1();
        SetCollider_Point_2();
    }
    /// <summary>
    /// 在执行过程中数据更新
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Only position, rotation and endpoints are written back; dLength0, dHeight0 and dWidth0
        // keep their Awake values.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // The entries are overwritten in place, which needs the two entries added in Awake.
        labObj.vector3Dates[0] = Point_1.transform.position;
        labObj.vector3Dates[1] = Point_2.transform.position;
    }

    void SetPropertyPanel()
    {
        PropertySet p;
        // The shared list is emptied before the rows are rebuilt, and the panel is set to 450 by
        // 356 with a content height of 300.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        //
        p = new PropertySet();
        p.strName = "";
        p.strCenter = "名称";
        p.strType = "Title";
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strName = "";
        p.strEnd = "";
        p.strType = "Text";
        p.strPlaceholder = "";
        p.strProperty = labObj.showName;
        p.isStrCannotEmpty = true;
        p.isNameOrder = true;
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strType = "Blank";
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strName = "";
        p.strCenter = "位置";
        p.strType = "Title";
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strName = "Xmin:";
        p.strEnd = "";
        p.strType = "0";
        p.strPlaceholder = "";
        // The value is formatted with strNumberRule and parsed back, so the panel holds the
        // rounded value it shows, not the full double.
        p.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        // The bounds are inclusive: x in [-1, 1], y in [0, 1] and z in [-0.75, 0.75].
        p.dmin = -1;
        p.isdminInclude = true;
        p.dmax = 1;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strName = "Ymin:";
        p.strEnd = "";
        p.strType = "0";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = 0;
        p.isdminInclude = true;
        p.dmax = 1;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strName = "Zmin:";
        p.strEnd = "";
        p.strType = "0";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -0.75;
        p.isdminInclude = true;
        p.dmax = 0.75;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strName = "";
        p.strCenter = "角度";
        p.strType = "Title";
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strName = "入射角Rx";
        p.strEnd = "";
        p.strType = "0";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        // Every angle may range over [-360, 360], both ends included.
        p.dmin = -360;
        p.isdminInclude = true;
        p.dmax = 360;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strName = "入射角Ry";
        p.strEnd = "";
        p.strType = "0";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -360;
        p.isdminInclude = true;
        p.dmax = 360;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);
        //
        p = new PropertySet();
        p.strName = "入射角Rz";
        p.strEnd = "";
        p.strType = "0";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -360;
        p.isdminInclude = true;
        p.dmax = 360;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);
    }
    void ApplyPropertyPanel()
    {
        // The index steps past the title at 0, reads the name at 1, skips 2 and 3, reads 4–6,
        // skips 7, and reads 8–10.
        int i = 0;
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
        // The new baseline is pushed onto the transform at once; the endpoints are put back at
        // their stored world positions.
        PreparObjDatasForRun();
    }
}
