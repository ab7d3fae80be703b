/*
 * Registers a scene object in the shared Lab3D.labObjs list with a two-entry menu, a property
 * panel and position limits, and drives two mirror surfaces from child cameras that render into
 * per-instance render textures. Awake builds the LabObjectOptics record and finds the child
 * objects by name prefix. Start restores the transform from the stored values and publishes six
 * position and rotation variables to LabProgram.BLs. Each Update copies the live pose back into
 * x0..rz0 and re-applies the limit types when the main camera's projection changes, while
 * LateUpdate chooses which camera of each pair feeds each mirror from the side the main camera
 * looks at. SetPropertyPanel and ApplyPropertyPanel share one fixed row layout in
 * Lab3D.propertySets, and applying ends with PreparObjDatasForRun.
 */
using UnityEngine;
using System.Runtime.CompilerServices;

public class _QianWangJing_S : MonoBehaviour
{
    /// <summary>
    /// Every object except CamMain is a child found by name prefix in Awake, and CamMain is found
    /// by scene-wide name. Each mirror has an _m and a _t camera, and LateUpdate keeps one camera
    /// of each pair active.
    /// </summary>
    GameObject A_Mirror, B_Mirror, JingTou_A, JingTou_A_Y, JingTou_B, JingTou_B_Y, JingTong_Y, CamMain, A_camera_m, A_camera_t, B_camera_m, B_camera_t;
    /// <summary>
    /// Cloned from the loaded resources with Instantiate, so each instance of this object renders
    /// into its own textures rather than the shared assets.
    /// </summary>
    RenderTexture A_mirror_m, A_mirror_t, B_mirror_m, B_mirror_t;
    bool Look_A = true, Look_B = true;
    float Dot_A;
    /// <summary>
    /// Exactly one of these is true after Awake, and Update always flips both together, so they
    /// stay opposite.
    /// </summary>
    bool Is2D, Is3D;

    LabObjectOptics labObj;

    [MethodImpl(MethodImplOptions.NoInlining)] void Awake()
    {
        labObj = new LabObjectOptics();

        labObj.gmeObj = this.gameObject;

        // ObjNameNO is post-incremented, so the object name uses the old value while showName
        // below uses the new one: with ObjNameNO at 5, the name is "LabObj5", the counter becomes
        // 6 and the showName suffix starts at 6.
        this.gameObject.name = "LabObj" + (Lab3D.ObjNameNO++);
        labObj.name = this.gameObject.name;
        int iNameNO = 0;
        labObj.showName = "电池" + (Lab3D.ObjNameNO + iNameNO);

        labObj.type = "战术";
        labObj.parentName = "";
        // On any clash the suffix is bumped and i is set to -1, so the loop rescans from index 0
        // and ends only when no registered showName matches. For example, if suffixes 6 and 7 are
        // taken, it stops at 8. An empty list leaves the first candidate.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (labObj == Lab3D.labObjs[i])
                continue;
            if (labObj.showName == Lab3D.labObjs[i].showName){
                iNameNO++;
                labObj.showName = "电池" + (Lab3D.ObjNameNO + iNameNO);
                i = -1;
            }
        }
        labObj.isMenuEnable = true;
        // iCount and both arrays have length 2 and must stay in step if an entry is added.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "设置";
        labObj.labMenu.strMenu[1] = "删除";
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);

        labObj.labMenu.isShowing = false;

        labObj.settingDialogName = "PropertySetsForm";

        labObj.prefabName = "_3DChuanTuiJi/FabatThing_K_QinColor.prefab";

        // boolDates[0] is the single boolean option. It is edited by panel row 2, and
        // PreparObjDatasForRun hides the three _Y- children while it is true. Starting false
        // leaves them shown.
        labObj.boolDates.Add(false);

        // Initial pose snapshot. dLength, dHeight and dWidth are taken from scale x, z and y, an
        // order PreparObjDatasForRun reverses when it rebuilds the scale.
        labObj.eulerAngles0 = this.transform.eulerAngles;
        labObj.position0 = this.transform.position;
        labObj.scale0 = this.transform.localScale;

        labObj.dLength0 = this.gameObject.transform.localScale.x;
        labObj.dHeight0 = this.gameObject.transform.localScale.z;
        labObj.dWidth0 = this.gameObject.transform.localScale.y;

        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;

        labObj.isRigidbody = false;
        labObj.isCastShadows = true;

        // The limit types depend on the main camera's projection at creation; Update re-applies
        // them whenever the projection later changes.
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

        // Limits are the desktop box shrunk by 1 on each x side, by 2 above the bottom and 1 below
        // the top in y, and by 1.25 on each z side.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        labObj.iSelectOrder = 0;

        // Renaming these children in the prefab breaks the lookups that LateUpdate and
        // PreparObjDatasForRun depend on.
        A_Mirror = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "A_Mirror");
        B_Mirror = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "B_Mirror");

        JingTou_A = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_jingTou_A");
        JingTou_A_Y = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_jingTou_A_Y-");

        JingTou_B = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_jingTou_B");
        JingTou_B_Y = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_jingTou_B_Y-");

        JingTong_Y = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "_jingTong_Y-");

        CamMain = GameObject.Find("CamMain");

        A_camera_m = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "A_camera_m");
        A_camera_t = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "A_camera_t");

        B_camera_m = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "B_camera_m");
        B_camera_t = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "B_camera_t");

        A_mirror_m = (RenderTexture)Instantiate(Resources.Load("RenderTexture_960x540_4"));
        A_mirror_t = (RenderTexture)Instantiate(Resources.Load("RenderTexture_960x540"));

        B_mirror_m = (RenderTexture)Instantiate(Resources.Load("RenderTexture_1024x1024_4"));
        B_mirror_t = (RenderTexture)Instantiate(Resources.Load("RenderTexture_1024x1024"));

        // Added only after every field is set, so the record enters the shared list complete.
        Lab3D.labObjs.Add(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)] void Start()
    {
        // Runs first so labObj.x..rz hold the x0..rz0 snapshot before they are read as the initial
        // values below.
        PreparObjDatasForRun();

        // Each variable is named from showName as it is at Start. ApplyPropertyPanel does not
        // rename or update these entries.
        LabProgram.BL BLx = new LabProgram.BL();
        BLx.name = labObj.showName + ".x";
        BLx.strType = "";
        BLx.strInitValue = labObj.x.ToString();
        BLx.strValue = BLx.strInitValue;
        BLx.strNote = "this.x=";
        LabProgram.BLs.Add(BLx);

        LabProgram.BL BLy = new LabProgram.BL();
        BLy.name = labObj.showName + ".y";
        BLy.strType = "";
        BLy.strInitValue = labObj.y.ToString();
        BLy.strValue = BLy.strInitValue;
        BLy.strNote = "this.y=";
        LabProgram.BLs.Add(BLy);

        LabProgram.BL BLz = new LabProgram.BL();
        BLz.name = labObj.showName + ".z";
        BLz.strType = "";
        BLz.strInitValue = labObj.z.ToString();
        BLz.strValue = BLz.strInitValue;
        BLz.strNote = "this.z=";
        LabProgram.BLs.Add(BLz);

        LabProgram.BL BLrx = new LabProgram.BL();
        BLrx.name = labObj.showName + ".rx";
        BLrx.strType = "";
        BLrx.strInitValue = labObj.rx.ToString();
        BLrx.strValue = BLrx.strInitValue;
        BLrx.strNote = "this.rx=";
        LabProgram.BLs.Add(BLrx);

        LabProgram.BL BLry = new LabProgram.BL();
        BLry.name = labObj.showName + ".ry";
        BLry.strType = "";
        BLry.strInitValue = labObj.ry.ToString();
        BLry.strValue = BLry.strInitValue;
        BLry.strNote = "this.ry=";
        LabProgram.BLs.Add(BLry);

        LabProgram.BL BLrz = new LabProgram.BL();
        BLrz.name = labObj.showName + ".rz";
        BLrz.strType = "";
        BLrz.strInitValue = labObj.rz.ToString();
        BLrz.strValue = BLrz.strInitValue;
        BLrz.strNote = "this.rz=";
        LabProgram.BLs.Add(BLrz);
    }

    [MethodImpl(MethodImplOptions.NoInlining)] void Update()
    {
        // Copies the transform into x0..rz0 before the limit checks and FixPosition, so a
        // correction made by FixPosition is picked up on the next frame's copy.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets Is3D in orthographic view and Is2D in perspective view. After that,
        // each camera-mode change flips the limit types once.
        if (!Camera.main.orthographic && Is3D)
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

        // Called after the limit types are updated, so both calls see this frame's camera mode.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    [MethodImpl(MethodImplOptions.NoInlining)] void LateUpdate()
    {
        // The sign says which side of JingTou_A's up axis the main camera faces, with 0 counting
        // as the A side. For example, forward (0,0,1) and up (0,0.6,0.8) give 0.8, which takes the
        // first branch.
        Dot_A = Vector3.Dot(CamMain.transform.forward, JingTou_A.transform.up);

        // Switches only on a sign change of Dot_A, guarded by Look_A/Look_B. Both flags start
        // true, so the first frame sets up the side matching Dot_A; after that, the cameras and
        // mirror textures are swapped once per crossing, not every frame.
        if (Dot_A >= 0 && Look_B)
        {
            Look_B = false;
            Look_A = true;

            // On this side, A_Mirror shows its _m camera and B_Mirror shows its _t camera.
            // Renderer.material gives the renderer its own material instance, so the texture
            // change does not touch the shared material.
            A_camera_m.SetActive(true);
            A_camera_t.SetActive(false);
            B_camera_m.SetActive(false);
            B_camera_t.SetActive(true);

            A_camera_m.GetComponent<Camera>().targetTexture = A_mirror_m;
            B_camera_t.GetComponent<Camera>().targetTexture = B_mirror_t;

            A_Mirror.GetComponent<MeshRenderer>().material.mainTexture = A_mirror_m;
            B_Mirror.GetComponent<MeshRenderer>().material.mainTexture = B_mirror_t;
        }
        else if (Dot_A < 0 && Look_A)
        {
            Look_B = true;
            Look_A = false;

            // This is the mirror image of the branch above: A_Mirror switches to its _t camera and
            // B_Mirror to its _m camera, so each mirror always shows exactly one texture.
            A_camera_m.SetActive(false);
            A_camera_t.SetActive(true);
            B_camera_m.SetActive(true);
            B_camera_t.SetActive(false);

            A_camera_t.GetComponent<Camera>().targetTexture = A_mirror_t;
            B_camera_m.GetComponent<Camera>().targetTexture = B_mirror_m;

            A_Mirror.GetComponent<MeshRenderer>().material.mainTexture = A_mirror_t;
            B_Mirror.GetComponent<MeshRenderer>().material.mainTexture = B_mirror_m;
        }
    }

    //第9个环节：根据labObj的属性值设定场景gme的状态，一般情况下，labObj的属性值会将gme恢复到其在场景.xml文件当初中描述的状态
    [MethodImpl(MethodImplOptions.NoInlining)] public virtual void PreparObjDatasForRun()
    {
        //注意：labObj.x,y,z与this.x,y,z没有关系，也就是程序里的this.x与labObj.x不是一回事情
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        // Unlike position and rotation, the shown code writes the *0 dimensions only in Awake, so
        // each call resets the scale to the one captured at Awake.
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        // Scale is set as (dLength, dWidth, dHeight), matching Awake, which read dHeight from z
        // and dWidth from y, so the original scale is restored.
        this.gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        // Position and rotation come from x0..rz0, which Update refreshes every frame. A call
        // therefore keeps the current pose unless ApplyPropertyPanel has just overwritten those
        // fields.
        this.gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        this.gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // The same flag drives all three _Y- children: true hides them and false shows them.
        JingTou_A_Y.SetActive(!labObj.boolDates[0]);
        JingTou_B_Y.SetActive(!labObj.boolDates[0]);

        JingTong_Y.SetActive(!labObj.boolDates[0]);
    }

    //第6个环节：在update()中，gme物体时刻存在时处理labObj的数据。
    [MethodImpl(MethodImplOptions.NoInlining)] public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Keeps the stored pose current so that PreparObjDatasForRun and SetPropertyPanel read
        // where the object actually is. Unity reports eulerAngles in the 0..360 range.
        labObj.x0 = this.gameObject.transform.position.x;
        labObj.y0 = this.gameObject.transform.position.y;
        labObj.z0 = this.gameObject.transform.position.z;

        labObj.rx0 = this.gameObject.transform.eulerAngles.x;
        labObj.ry0 = this.gameObject.transform.eulerAngles.y;
        labObj.rz0 = this.gameObject.transform.eulerAngles.z;
    }

    #region 实验室器械物体功能按钮集

    //设置属性面板
    [MethodImpl(MethodImplOptions.NoInlining)] private void SetPropertyPanel()
    {
        // Clears the shared list and rebuilds it in a fixed order that ApplyPropertyPanel reads
        // back by index: 0 is a header, 1 the name, 2 the flag, 3 to 7 Null placeholders, 8 a
        // header, 9 to 11 x, y and z, 12 a header, and 13 to 15 rx, ry and rz. Any added, removed
        // or reordered row needs the matching change there.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 256f);
        Lab3D.PropertyContentHeight = 200f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        #region 设置的属性节点

        PropertySet p = new PropertySet();
        p.strName = "";
        p.strCenter = "属性设置";
        p.strType = "line";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "物体名";
        p.strEnd = "";
        p.strType = "Text";
        p.strPlaceholder = "";
        p.strProperty = labObj.showName;
        p.isStrCannotEmpty = true;
        p.isNameOrder = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "面镜自转";
        p.strEnd = "";
        p.strType = "Boolean";
        p.bProperty = labObj.boolDates[0];
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = "Null";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = "Null";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = "Null";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = "Null";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strType = "Null";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "";
        p.strCenter = "3D物体位置";
        p.strType = "line";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "x坐标";
        p.strEnd = "米";
        p.strType = "Decimal";
        p.strPlaceholder = "";
        // Formatting with Lab3D.strNumberRule and parsing back rounds the shown value to that
        // format; for example, a rule of "0.00" turns 0.1234 into 0.12.
        p.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        // The panel accepts x from -1 to 1, y from 0 to 1 and z from -0.75 to 0.75, all inclusive.
        // These bounds are separate from limitMinPosition and limitMaxPosition.
        p.dmin = -1;
        p.isdminInclude = true;
        p.dmax = 1;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "y坐标";
        p.strEnd = "米";
        p.strType = "Decimal";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = 0;
        p.isdminInclude = true;
        p.dmax = 1;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "z坐标";
        p.strEnd = "米";
        p.strType = "Decimal";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -0.75;
        p.isdminInclude = true;
        p.dmax = 0.75;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "";
        p.strCenter = "3D物体姿态";
        p.strType = "line";
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "旋转（翻滚）";
        p.strEnd = "度";
        p.strType = "Decimal";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        // The panel accepts -360 to 360, while values read back from eulerAngles fall in 0..360.
        p.dmin = -360;
        p.isdminInclude = true;
        p.dmax = 360;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "旋转（水平）";
        p.strEnd = "度";
        p.strType = "Decimal";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -360;
        p.isdminInclude = true;
        p.dmax = 360;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "旋转（俯仰）";
        p.strEnd = "度";
        p.strType = "Decimal";
        p.strPlaceholder = "";
        p.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = -360;
        p.isdminInclude = true;
        p.dmax = 360;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        #endregion
    }
    #endregion

    //应用属性面板
    [MethodImpl(MethodImplOptions.NoInlining)] private void ApplyPropertyPanel()
    {
        // Walks the rows built by SetPropertyPanel. Index 0 is skipped, the reads at 1 and 2 leave
        // i at 3, and the six bare increments bring it to 9. That makes x0..z0 rows 9 to 11, then
        // after one skip, rx0..rz0 rows 13 to 15.
        int i = 0;
        #region LabObjectOptics(光学仪器)的属性设置
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.boolDates[0] = Lab3D.propertySets[i++].bProperty;
        i++;
        i++;
        i++;
        i++;
        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        #endregion

        // Moves the object at once to the entered pose and applies the flag to the _Y- children.
        PreparObjDatasForRun();
    }
}
