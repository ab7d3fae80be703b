/*
 * Turns six draggable handle objects into an editable triangular prism and registers it as a lab
 * object with a property panel, a two-button menu and six run-mode ports. Awake lays out the
 * handles, centres the pivot and records a LabObjectOptics entry in Lab3D.labObjs. Start restores
 * the transform from that record, puts the handles back and builds the meshes. Each Update copies
 * the handle positions and root pose back into the record. LateUpdate picks a handle by mouse or
 * VR trigger, drags it with its partner while rebuilding the meshes with a winding chosen by a
 * dot-product sign, and on release moves the pivot and rebuilds. The panel rows and
 * ApplyPropertyPanel share one fixed row order.
 */
using UnityEngine;
using UnityEngine.XR;

public class _DenYaoZhiJiaoSanLengJin_S : MonoBehaviour
{
    /// <summary>
    /// BoLi_1..BoLi_5 are the five face meshes rebuilt by CreatMesh/NewMesh, ForSelect is a single
    /// mesh covering the whole prism, and EmptyGam is a scene object RecenterPivot uses as a
    /// temporary parent.
    /// </summary>
    private GameObject BoLi_1, BoLi_2, BoLi_3, BoLi_4, BoLi_5, ForSelect, EmptyGam;
    /// <summary>
    /// Handles come in pairs (0,1), (2,3), (4,5) that share x and y in the Awake layout and differ
    /// only in z, so handles 0, 2 and 4 form the near triangle and 1, 3 and 5 the far one.
    /// </summary>
    public GameObject CubLine_0, CubLine_1, CubLine_2, CubLine_3, CubLine_4, CubLine_5;
    /// <summary>
    /// Cub24_0, Cub02_4 and Cub04_2 are set once in Awake and kept as fixed reference directions:
    /// each runs from the midpoint of the opposite edge of the near triangle to one of its corners.
    /// </summary>
    private Vector3 OldCubLine_0, OldCubLine_1, OldCubLine_2, OldCubLine_3, OldCubLine_4, OldCubLine_5, Cub24_0,Cub02_4,Cub04_2;
    private GameObject obj,ParentObj;
    /// <summary>
    /// Buffers reused on every rebuild. The quad faces use all 8 slots. BoLi_4 and BoLi_5 fill only
    /// slots 0..5, so slots 6 and 7 stay at the zero vector and no triangle uses them.
    /// </summary>
    private Vector3[] MeshVertices_1 = new Vector3[8], MeshVertices_2 = new Vector3[8], MeshVertices_3 = new Vector3[8], MeshVertices_4 = new Vector3[8], MeshVertices_5 = new Vector3[8], MeshVertices_Select = new Vector3[6];
    private int[] MeshTriangles_1, MeshTriangles_2, MeshTriangles_3, MeshTriangles_4, MeshTriangles_5, MeshTriangles_Select;
    /// <summary>
    /// Sign of the dot product between a reference direction and the current one; LateUpdate uses
    /// it to choose between CreatMesh and NewMesh.
    /// </summary>
    private float V3Dot;
    /// <summary>
    /// True from the press on a handle until EndDrag; while set, LateUpdate rebuilds the meshes
    /// every frame.
    /// </summary>
    private bool DrawMash;
    /// <summary>
    /// Remember the last camera projection seen so Update only rewrites the position limit types
    /// when the projection changes.
    /// </summary>
    private bool Is2D, Is3D;
    /// <summary>
    /// Becomes true after the first Update, so the block guarded by it runs once.
    /// </summary>
    private bool FirstCrest;
    private bool CubDot;
    private Ray ray;
    private LayerMask Mask;
    private RaycastHit hit;
	/// <summary>
	/// The record shared with Lab3D.labObjs; every method below reads or writes its fields.
	/// </summary>
	private LabObjectOptics labObj;
    /// <summary>
    /// The handle component enabled for the current drag; EndDrag disables it again, so a drag
    /// frame must have set it first.
    /// </summary>
    private TCControler TC;
    void Awake()
    {
        // Children are found by name prefix, so the prefab's child names must keep these prefixes
        // or the fields stay unset and later calls fail.
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "0021_DenYaoZhiJiaoSanLengJin_BoLi001");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "0021_DenYaoZhiJiaoSanLengJin_BoLi002");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "0021_DenYaoZhiJiaoSanLengJin_BoLi003");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "0021_DenYaoZhiJiaoSanLengJin_BoLi004");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "0021_DenYaoZhiJiaoSanLengJin_BoLi005");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "0020_ForSelect");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "_CubLine_5");
        // Looked up by scene name; RecenterPivot needs it, so the scene must contain an object
        // with this name before Awake runs.
        EmptyGam = GameObject.Find("EmptyGameObject");

        // Handles are placed relative to the root: with the root at the origin, handle 0 sits at
        // (0, 0.1, -0.1) and its partner 1 at (0, 0.1, 0.1), with 2/3 and 4/5 on the lower edges
        // at x = -0.1 and 0.1.
        CubLine_0.transform.position = new Vector3(0, 0.1f, -0.1f)+gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(0, 0.1f, 0.1f)+gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.1f, 0, -0.1f)+gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.1f, 0, 0.1f) + gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0.1f, 0, -0.1f) + gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.1f, 0, 0.1f) + gameObject.transform.position;

        // With this layout the positions cancel the root offset: Cub24_0 = (0,0.1,-0.1) -
        // (0,0,-0.1) = (0, 0.1, 0), Cub02_4 = (0.1,0,-0.1) - (-0.05,0.05,-0.1) = (0.15, -0.05, 0),
        // and Cub04_2 = (-0.15, -0.05, 0).
        Cub24_0 = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f;
        Cub02_4 = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f;
        Cub04_2 = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f;

        // Post-increment: if ObjNameNO was 3 the object becomes "..._3" and ObjNameNO becomes 4,
        // which the display-name loop below starts from.
        gameObject.name = "DenYaoZhiJiaoSanLengJin_" + Lab3D.ObjNameNO++;
        ParentObj = gameObject;
        ParentObj.name = gameObject.name;

        // Handle names carry the root's unique name as a prefix so the VR name match in LateUpdate
        // only hits this prism's handles.
        CubLine_0.name=gameObject.name+"_CubLine_0";
        CubLine_1.name = gameObject.name + "_CubLine_1";
        CubLine_2.name = gameObject.name + "_CubLine_2";
        CubLine_3.name = gameObject.name + "_CubLine_3";
        CubLine_4.name = gameObject.name + "_CubLine_4";
        CubLine_5.name = gameObject.name + "_CubLine_5";

        // Runs before position0 and x0/y0/z0 are recorded, so the saved pose is the centred pivot,
        // not the prefab origin.
        RecenterPivot();

            labObj = new LabObjectOptics();
            labObj.gmeObj = gameObject;
			labObj.name = gameObject.name;

        int iNameNO = 0;
        bool isNameUsed = true;
        // Tries ObjNameNO, then ObjNameNO+1, and so on: with ObjNameNO at 4 and another object
        // already shown as "...4", the second pass settles on "...5". The loop ends on the first
        // pass that finds no match.
        while (isNameUsed)  // 物体显示名称不能与已有物体重复
        {
            labObj.showName = "DenYaoZhiJiaoSanLengJin" + (Lab3D.ObjNameNO + iNameNO);
            isNameUsed = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                // Skips this entry itself; it is only added to the list at the end of Awake.
                if (object.ReferenceEquals(Lab3D.labObjs[i], labObj))
                    continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iNameNO++;
                    isNameUsed = true;
                    break;
                }
            }
        }

        labObj.parentName = "";  //非常重要，在preparObjDatasForRun(),updata都有使用
            labObj.prefabName = "01_2_DenYaoZhiJiaoSanLengJin_S";
			labObj.type = "DenYaoZhiJiaoSanLengJin";

        labObj.iSelectOrder = 1;  //多个物体透明叠加，选择的优先级很重要。如果边线不透明的，iSelectOrder=1;如果边线是透明的，iSelectOrder=2;墙要为3.

            labObj.position0 = transform.position;
            labObj.eulerAngles0 = transform.eulerAngles; //自旋角不能为零。读取文件时初始旋转时物体的旋转角度
            labObj.scale0 = transform.localScale;

            labObj.isCastShadows = true;
            labObj.isRigidbody = false;    // 设置游戏物体是否具有刚体

        // An orthographic camera sets the position limit types to 0 and marks Is3D; a perspective
        // camera sets them to 2 and marks Is2D. Update redoes this whenever the projection
        // changes.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = 0; // 0 不限制，1 自适应场景，2 用户分别设置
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

            // The allowed box is the desktop bounds pulled in by 1 on x, by 2 at the bottom and 1
            // at the top on y, and by 1.25 on z.
            labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f,
                                                 Lab3D.labScene.desktopMin.y + 2f,
                                                 Lab3D.labScene.desktopMin.z + 1.25f);
            labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f,
                                                 Lab3D.labScene.desktopMax.y - 1f,
                                                 Lab3D.labScene.desktopMax.z - 1.25f);

            labObj.limitEXType = 0;
            labObj.limitEYType = 0;
            labObj.limitEZType = 0;

            // Index 0 of floatDates holds the refractive index N; PreparObjDatasForRun and the
            // property panel both read it from this slot.
            labObj.floatDates.Add(gameObject.GetComponent<ZheSheLv_S>().N); //nContainer 需要复制得到

            // vector3Dates must hold the six handle world positions in handle order 0..5; Start
            // and DealObjDatasInUpdate_RuningAndPause index it that way.
            labObj.vector3Dates.Add(CubLine_0.transform.position); labObj.vector3Dates.Add(CubLine_1.transform.position);
            labObj.vector3Dates.Add(CubLine_2.transform.position); labObj.vector3Dates.Add(CubLine_3.transform.position);
            labObj.vector3Dates.Add(CubLine_4.transform.position); labObj.vector3Dates.Add(CubLine_5.transform.position);

            labObj.x0 = gameObject.transform.position.x;
            labObj.y0 = gameObject.transform.position.y;
            labObj.z0 = gameObject.transform.position.z;

            labObj.rx0 = gameObject.transform.eulerAngles.x;
            labObj.ry0 = gameObject.transform.eulerAngles.y;
            labObj.rz0 = gameObject.transform.eulerAngles.z;

            // Scale x maps to dLength, y to dWidth and z to dHeight; PreparObjDatasForRun rebuilds
            // localScale with the same mapping.
            labObj.dLength0 = gameObject.transform.localScale.x;
            labObj.dWidth0 = gameObject.transform.localScale.y;
            labObj.dHeight0 = gameObject.transform.localScale.z;

            labObj.isMenuEnable = true;   //游戏物体可以弹出菜单

            // Two menu buttons, both given state 2; strMenu and iMenuState must have iCount
            // entries.
            labObj.labMenu = new LabMenu();
            labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
            labObj.labMenu.iCount = 2;  // 2 个菜单按钮，第 0, 1 个菜单按钮
            labObj.labMenu.strMenu = new string[2];
            labObj.labMenu.iMenuState = new int[2];
            labObj.labMenu.isShowing = false;  // 菜单是显示，还是隐藏
            labObj.labMenu.strMenu[0] = "调整柱镜"; // 一个文本按钮，菜单显示 打开或关闭 游戏物体属性面板
            labObj.labMenu.iMenuState[0] = 2;  // 设置 第0 个菜单按钮的功能
            labObj.labMenu.strMenu[1] = "删除"; // 一个文本按钮
            labObj.labMenu.iMenuState[1] = 2;  // 设置 第1 个菜单按钮的功能

            labObj.settingDialogName = "SetDenYaoZhiJiaoSanLengJin";

        // Registration comes last so the name-uniqueness loop above never meets this entry in the
        // list.
        Lab3D.labObjs.Add(labObj);
    }
    void Start()
    {
        // Applies the stored pose and N to the transform and components; the ports below read
        // labObj.x..rz, which are only set by this call.
        PreparObjDatasForRun();  // 此处必须调用

        // Handles are restored from stored world positions after the root pose is applied, so a
        // reloaded drag layout survives the root being moved.
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];
        // Builds the meshes in the root's local space, so it has to come after both the root pose
        // and the handle positions are final.
        CreatMesh();

            // Six ports (x, y, z, rx, ry, rz), each starting with the current value as both
            // initial and current string; an empty strType means the value is set only at run
            // start.
            LabProgram.BL bl = new LabProgram.BL();
            bl.name =  labObj.showName + " x 坐标"; // 运行模式下，对应的业务逻辑端口名称
            bl.strType = ""; // 输入(Input)  或 输出(Output) 或 属性(PROPERTY)  或 触发器(TRIGGER) 或空白（能在运行开始初始化，但不能在运行中动态改变）
            bl.strNote = "输入X坐标值"; // 备注说明该端口的作用
            bl.strInitValue = labObj.x.ToString();  // 初始化值
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        
            bl = new LabProgram.BL();
            bl.name =  labObj.showName + " y 坐标"; // 运行模式下，对应的业务逻辑端口名称
            bl.strType = ""; // 输入(Input)  或 输出(Output) 或 属性(PROPERTY)  或 触发器(TRIGGER) 或空白（能在运行开始初始化，但不能在运行中动态改变）
            bl.strNote = "输入Y坐标值"; // 备注说明该端口的作用
            bl.strInitValue = labObj.y.ToString();  // 初始化值
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        
            bl = new LabProgram.BL();
            bl.name =  labObj.showName + " z 坐标"; // 运行模式下，对应的业务逻辑端口名称
            bl.strType = ""; // 输入(Input)  或 输出(Output) 或 属性(PROPERTY)  或 触发器(TRIGGER) 或空白（能在运行开始初始化，但不能在运行中动态改变）
            bl.strNote = "输入Z坐标值"; // 备注说明该端口的作用
            bl.strInitValue = labObj.z.ToString();  // 初始化值
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + " rx 自旋(度)"; // 运行模式下，对应的业务逻辑端口名称
            bl.strType = ""; // 输入(Input)  或 输出(Output) 或 属性(PROPERTY)  或 触发器(TRIGGER) 或空白（能在运行开始初始化，但不能在运行中动态改变）
            bl.strNote = "输入关于X轴的旋转角"; // 备注说明该端口的作用
            bl.strInitValue = labObj.rx.ToString();  // 初始化值
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + " ry 自旋(度)"; // 运行模式下，对应的业务逻辑端口名称
            bl.strType = ""; // 输入(Input)  或 输出(Output) 或 属性(PROPERTY)  或 触发器(TRIGGER) 或空白（能在运行开始初始化，但不能在运行中动态改变）
            bl.strNote = "输入关于Y轴的旋转角"; // 备注说明该端口的作用
            bl.strInitValue = labObj.ry.ToString();  // 初始化值
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);

            bl = new LabProgram.BL();
            bl.name = labObj.showName + " rz 自旋(度)"; // 运行模式下，对应的业务逻辑端口名称
            bl.strType = ""; // 输入(Input)  或 输出(Output) 或 属性(PROPERTY)  或 触发器(TRIGGER) 或空白（能在运行开始初始化，但不能在运行中动态改变）
            bl.strNote = "输入关于Z轴的旋转角"; // 备注说明该端口的作用
            bl.strInitValue = labObj.rz.ToString();  // 初始化值
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
    }
    void Update()
    {
		// Copies the handle positions and root pose into labObj every frame, so saving or the
		// property panel always sees the current drag layout.
		DealObjDatasInUpdate_RuningAndPause();  // 在Runing，暂停状态下，需处理物体位置大小属性

        // The limit types are rewritten only on a switch between projections; the two flags keep
        // it from happening every frame.
        if (Camera.main.orthographic == false)
        {
            if (Is3D == true)
            {
                labObj.limitPXType = 2;
                labObj.limitPYType = 2;
                labObj.limitPZType = 2;
                Is3D = false;
                Is2D = true;
            }
        }
        else if (Is2D == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

		Lab3D.FixPosition(labObj);  //***位置不随场景大小变化而变化
        Lab3D.FixVelocity(labObj);

        // Runs only on the first Update, copying the handle positions once more after Start;
        // FirstCrest then stays true.
        if (FirstCrest)
            return;

        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
        FirstCrest = true;
    }
    private void LateUpdate()
    {
        // VR 手柄按下扳机时，判断选中的是否为本物体的顶点
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            // The match uses the names given in Awake, so only a handle of this prism, or the
            // prism root itself, starts a VR selection.
            if (ShowLine.UseObj.name == gameObject.name + "_CubLine_0" ||
                ShowLine.UseObj.name == gameObject.name + "_CubLine_1" ||
                ShowLine.UseObj.name == gameObject.name + "_CubLine_2" ||
                ShowLine.UseObj.name == gameObject.name + "_CubLine_3" ||
                ShowLine.UseObj.name == gameObject.name + "_CubLine_4" ||
                ShowLine.UseObj.name == gameObject.name + "_CubLine_5")
            {
                // obj keeps the VR-picked handle after the trigger is released; the drag block
                // tests it alongside the mouse pick.
                obj = ShowLine.UseObj;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                // Only an object on the "CubLine" layer starts a drag, even if its name matched.
                if (obj.layer == LayerMask.NameToLayer("CubLine"))
                {
                    DrawMash = true;
                }
            }
            else if (ShowLine.UseObj.name == gameObject.name)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // The mouse path compares object references instead of names; the picked object comes
            // from ForRay.Obj_ForPlayercontroller.
            if (ForRay.Obj_ForPlayercontroller == CubLine_0 || ForRay.Obj_ForPlayercontroller == CubLine_1 ||
                ForRay.Obj_ForPlayercontroller == CubLine_2 || ForRay.Obj_ForPlayercontroller == CubLine_3 ||
                ForRay.Obj_ForPlayercontroller == CubLine_4 || ForRay.Obj_ForPlayercontroller == CubLine_5)
            {
                if (ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer("CubLine"))
                {
                    ParentObj = Lab3D.GetRootGameObjectFormChild(ForRay.Obj_ForPlayercontroller, 1);
                    DrawMash = true;
                }
            }
            else if (Lab3D.lastSelectedGmeObjName == gameObject.name)
            {
                // The root itself was clicked, so the handles are shown but no drag starts.
                ParentObj = gameObject;
            }
            else
            {
                // A click on anything else clears the selection, which hides the handles below.
                ParentObj = null;
            }
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // Releasing the mouse ends a drag only if one is running; EndDrag needs TC to have
            // been set by the drag block.
            if (DrawMash)
            {
                EndDrag();
            }
        }
        else if (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame && DrawMash)
        {
            // The VR counterpart of the mouse release, checked only when the mouse branches above
            // did not fire this frame.
            EndDrag();
        }

        // While dragging, the picked handle's TCControler is enabled and its partner is parented
        // under it, so the two ends of that edge move together; the parenting is undone by
        // RecenterPivot in EndDrag.
        if (DrawMash)
        {
            // Dragging handle 0 compares the fixed direction Cub24_0 with the current vector from
            // the midpoint of handles 2 and 4 to handle 0.
            if (ForRay.Obj_ForPlayercontroller == CubLine_0 || obj == CubLine_0)
            {
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_1.transform.SetParent(CubLine_0.transform);
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_1 || obj == CubLine_1)
            {
                // Handle 0 is parented under handle 1 here and moves with it, so the same vector
                // from handle 0 measures this drag too.
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.SetParent(CubLine_1.transform);
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_2 || obj == CubLine_2)
            {
                // Handles 2 and 3 use Cub04_2 and the vector from the midpoint of 0 and 4 to
                // handle 2.
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_3.transform.SetParent(CubLine_2.transform);
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_3 || obj == CubLine_3)
            {
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.SetParent(CubLine_3.transform);
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_4 || obj == CubLine_4)
            {
                // Example: handle 4 starts at (0.1, 0, -0.1) with Cub02_4 = (0.15, -0.05, 0);
                // dragged to (-0.2, 0, -0.1), the current vector is (-0.15, -0.05, 0) and the dot
                // is -0.0225 + 0.0025 = -0.02, so NewMesh runs.
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_5.transform.SetParent(CubLine_4.transform);
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_5 || obj == CubLine_5)
            {
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_4.transform.SetParent(CubLine_5.transform);
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2f);
            }

            // A positive dot keeps the CreatMesh winding and a negative one switches to NewMesh's
            // reversed winding; a dot of exactly 0 rebuilds nothing this frame. V3Dot keeps its
            // last value if no handle case matched.
            if (V3Dot > 0)
            {
                CreatMesh();
            }
            else if (V3Dot < 0)
            {
                NewMesh();
            }
        }

        // 只有本物体被选中时，才显示顶点
        if (ParentObj == null)
        {
            // Only CubLine_1 is checked, which works because SetCubLinesActive always switches all
            // six together.
            if (CubLine_1.activeSelf)
            {
                SetCubLinesActive(false);
            }
        }
        else if (ParentObj.name == gameObject.name)
        {
            // This prism is selected, so its handles are shown.
            if (!CubLine_1.activeSelf)
            {
                SetCubLinesActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
        {
            // Another object is selected; the handles are hidden unless Lab3D.iShowModalLevel is
            // 1.
            SetCubLinesActive(false);
        }
    }

    /// <summary>
    /// Switches all six handles together; the checks in LateUpdate rely on them never getting out
    /// of step.
    /// </summary>
    private void SetCubLinesActive(bool isActive)
    {
        CubLine_0.SetActive(isActive);
        CubLine_1.SetActive(isActive);
        CubLine_2.SetActive(isActive);
        CubLine_3.SetActive(isActive);
        CubLine_4.SetActive(isActive);
        CubLine_5.SetActive(isActive);
    }

    // 拖动顶点结束：重新计算物体中心并重建网格
    private void EndDrag()
    {
        // Order matters: the drag state is cleared first, then the pivot moves, and the meshes are
        // rebuilt last because their vertices are in the root's local space, which the pivot move
        // changes.
        DrawMash = false;
        TC.enabled = false;
        // Reparenting every handle under the root here also undoes the partner parenting set
        // during the drag.
        RecenterPivot();
        CreatMesh();
    }

    // 以三角形截面的重心为物体中心，子物体位置保持不变
    private void RecenterPivot()
    {
        // SetParent keeps world positions by default, so moving the children out first lets the
        // root move without carrying them along.
        BoLi_1.transform.SetParent(EmptyGam.transform);
        BoLi_2.transform.SetParent(EmptyGam.transform);
        BoLi_3.transform.SetParent(EmptyGam.transform);
        BoLi_4.transform.SetParent(EmptyGam.transform);
        BoLi_5.transform.SetParent(EmptyGam.transform);
        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);

            // x and y come from the centroid of the near triangle 0, 2, 4 and z from the midpoint
            // of handles 0 and 1. For the Awake layout: x = (0 - 0.1 + 0.1)/3 = 0, y = (0.1 + 0 +
            // 0)/3 ≈ 0.033, z = (-0.1 + 0.1)/2 = 0, so the pivot rises about 0.033.
            gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3,
            (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3,
            (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);

        // Reparenting keeps world positions, so the handles stay where they were and only their
        // local coordinates change.
        BoLi_1.transform.SetParent(gameObject.transform);
        BoLi_2.transform.SetParent(gameObject.transform);
        BoLi_3.transform.SetParent(gameObject.transform);
        BoLi_4.transform.SetParent(gameObject.transform);
        BoLi_5.transform.SetParent(gameObject.transform);
        CubLine_0.transform.SetParent(gameObject.transform);
        CubLine_1.transform.SetParent(gameObject.transform);
        CubLine_2.transform.SetParent(gameObject.transform);
        CubLine_3.transform.SetParent(gameObject.transform);
        CubLine_4.transform.SetParent(gameObject.transform);
        CubLine_5.transform.SetParent(gameObject.transform);
        ForSelect.transform.SetParent(gameObject.transform);

        // The face meshes are built in root-local coordinates, so these children must sit on the
        // pivot for the meshes to line up with the handles.
        BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);
    }

    public void CreatMesh()
    {
        /*----------------------------制作可点击面-----------------------------*/
        //BoLi_1----------------------------------------------
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // BoLi_1 is the side face on handles 0, 1, 2, 3; slots 4..7 repeat 0..3, so the 8-vertex
        // box layout becomes a face with no thickness.
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position); 
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);
        // MeshFilter.mesh gives this object its own mesh instance, so rewriting it does not change
        // other copies of the prefab.
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        // 36 indices make 12 triangles in the box layout; with the duplicated vertices, several of
        // them have no area.
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[]{ 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7};
        // The collider is given the rebuilt mesh and toggled off and on so it is re-enabled with
        // the new geometry in place; the same three steps follow every face below.
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_1.GetComponent<MeshCollider>().enabled = true;

        //BoLi_2----------------------------------------------
        MeshVertices_2[0]= transform.InverseTransformPoint(CubLine_2.transform.position);
        // BoLi_2 is the face on handles 2, 3, 4, 5, between the two lower edges.
        MeshVertices_2[1]= transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2]= transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3]= transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4]= transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5]= transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6]= transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7]= transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;

       //BoLi_3----------------------------------------------
        MeshVertices_3[0]=transform.InverseTransformPoint(CubLine_1.transform.position);
        // BoLi_3 is the face on handles 1, 0, 5, 4, between the top edge and the edge at x = 0.1.
        MeshVertices_3[1]=transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2]=transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3]=transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4]=transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5]= transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6]=transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7]= transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] {0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7};
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;
        
        //BoLi_4----------------------------------------------
        MeshVertices_4[0]= transform.InverseTransformPoint(CubLine_1.transform.position);
        // BoLi_4 is the far end triangle on handles 1, 3, 5, each listed twice; NewMesh moves this
        // face to the near triangle.
        MeshVertices_4[1]= transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[2]= transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[3]= transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[4]= transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_4[5]= transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        // 18 indices make 6 triangles over the doubled triangle.
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] {0,1,3,0,1,2,0,4,5,0,5,1,0,2,4,1,5,3};
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;
        
        //BoLi_5----------------------------------------------
        MeshVertices_5[0]=transform.InverseTransformPoint(CubLine_0.transform.position);
        // BoLi_5 is the near end triangle on handles 0, 2, 4, each listed twice.
        MeshVertices_5[1]=transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[2]=transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[3]=transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[4]=transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[5]=transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] {0,3,1,0,2,3,0,5,4,0,1,5,0,4,2,1,3,5};
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;

        //ForSelect------------------
        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position + new Vector3(0, 0.001f, -0.001f));
        // Each corner of the selection mesh is pushed 0.001 along every axis away from the prism
        // in the Awake layout; for example handle 2 at (-0.1, 0, -0.1) gets (-0.001, -0.001,
        // -0.001).
        MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position + new Vector3(0, 0.001f, 0.001f));
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position + new Vector3(-0.001f, -0.001f, -0.001f));
        MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position + new Vector3(-0.001f, -0.001f, 0.001f));
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position + new Vector3(0.001f, -0.001f, -0.001f));
        MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position + new Vector3(0.001f, -0.001f, 0.001f));
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        // 24 indices make 8 triangles: the three side faces at two triangles each plus the two end
        // triangles 0-4-2 and 1-3-5, closing the prism.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 4, 2, 2, 5, 3, 2, 4, 5, 4, 1, 5, 4, 0, 1, 1, 3, 5 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    /// <summary>
    /// Uses the same vertex sources as CreatMesh but with every triangle's index order reversed,
    /// the two end triangles swapped between BoLi_4 and BoLi_5, and no outward offset on the
    /// selection mesh.
    /// </summary>
    public void NewMesh()
    {
        //BoLi_1----------------------------------------------
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);

        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        // Each triangle is CreatMesh's in reverse order, for example 0,3,1 becomes 0,1,3, which
        // flips its facing after the dragged handle has crossed the opposite edge.
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_1.GetComponent<MeshCollider>().enabled = true;

        //BoLi_2----------------------------------------------
        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);

        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;

        //BoLi_3----------------------------------------------
        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_4.transform.position);

        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;
        
        //BoLi_4----------------------------------------------
        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // The near triangle 0, 2, 4 now goes on BoLi_4.
        MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_4.transform.position);

        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;
        
        //BoLi_5 ---------------------------------------------------
        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        // The far triangle 1, 3, 5 now goes on BoLi_5.
        MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_5.transform.position);

        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;

        //ForSelect------------------
        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // The selection corners sit exactly on the handles here, without the 0.001 offset
        // CreatMesh adds.
        MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position);

        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        // Reversed order of CreatMesh's selection triangles, again 8 triangles covering the prism.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 2, 4, 2, 3, 5, 2, 5, 4, 4, 5, 1, 4, 1, 0, 1, 5, 3 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    /////////////////////////////////////////////////////////////////
    /// <summary>
    /// 根据保存的物体属性设置，赋初始值，即：新建物体状态，赋初始值
    /// 加载进来新添加的 物体，都需要执行此函数，使属性面板的属性与游戏物体中的数据同步
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        // The live values are always reset from the saved *0 values, so any change has to go into
        // x0..rz0 first, as ApplyPropertyPanel does.
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        // Moving the root carries every child with it, the handles included, and the face meshes
        // move too because their vertices are in local space.
        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        // Needs floatDates to hold at least one entry, which Awake provides; both components get
        // the same N.
        GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];  // 配置js组件，使折射率运算正确
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0]; // 折射光线实现折射率
    }

    ////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// 运行过程及暂停过程，需要刷新物体属性
    ///  子类可覆盖此函数，在执行完母类此函数之后额外执行自己的
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        // Keeps vector3Dates in handle order 0..5 so that Start can restore the same layout.
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;

        // The current root pose is written into the *0 fields, so a later PreparObjDatasForRun
        // restores the pose as it is now; scale is not written back.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
    }

    private void SetPropertyPanel()
    {
        // The rows are added in a fixed order that ApplyPropertyPanel reads back by index: 0
        // optics header, 1 name, 2 refractive index, 3 separator, 4 position header, 5..7 x y z, 8
        // rotation header, 9..11 rx ry rz.
        Lab3D.propertySets.Clear();  // 清空属性面板中的内容
        // 300 + 标题（40）,参变量部分 + 按钮(确定、取消、应用20+5)，同时根据属性个数做自适应调整
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        // PropertyContentHeight 为参变量部分的高度，不包含标题、按钮（按钮包括 确定、取消、应用、初始化）的高度；
        // 根据 参变量的多少 动态自适应调整此高度
        Lab3D.PropertyContentHeight = 300f;  // 参变量部分
        // Neither the initialise button nor the BL button is shown on this panel.
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = ""; ps.strCenter = "光学属性"; ps.strType = "空";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = "物体名称："; ps.strEnd = ""; ps.strType = "空";
        // Empty names are rejected, and isNameOrder marks this row as the object-name row.
        ps.strPlaceholder = ""; ps.strProperty = labObj.showName; ps.isStrCannotEmpty = true; ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

		ps = new PropertySet(); // 每个物体的参数属性都需要条件
		ps.strName = "折射率："; ps.strEnd = ""; ps.strType = "浮点";
		ps.strPlaceholder = "";
		// N is rounded to two decimals through its string form, so 1.5168 shows as 1.52, and
		// applying the panel stores the rounded value.
		ps.dProperty = double.Parse(labObj.floatDates[0].ToString("F2"));
        ps.isStrCannotEmpty = true;
        // N is accepted only from 1.3 to 2.1, both ends included.
        ps.isdMinMax = true; ps.dmin = 1.3f; ps.isdminInclude = true; ps.dmax = 2.1f; ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = "分隔线";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = ""; ps.strCenter = "位置"; ps.strType = "空";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = "X 坐标："; ps.strEnd = "m【米】"; ps.strType = "浮点";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        // X is limited to -1..1 inclusive; the text comes from Lab3D.strNumberRule before being
        // parsed back to double.
        ps.isdMinMax = true; ps.dmin = -1; ps.isdminInclude = true; ps.dmax = 1; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = "Y 坐标："; ps.strEnd = "m【米】"; ps.strType = "浮点";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        // Y is limited to 0..1 inclusive.
        ps.isdMinMax = true; ps.dmin = 0; ps.isdminInclude = true; ps.dmax = 1; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = "Z 坐标："; ps.strEnd = "m【米】"; ps.strType = "浮点";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        // Z is limited to -0.75..0.75 inclusive.
        ps.isdMinMax = true; ps.dmin = -0.75; ps.isdminInclude = true; ps.dmax = 0.75; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = ""; ps.strCenter = "旋转"; ps.strType = "空";
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = "X 旋转角："; ps.strEnd = "度(°)"; ps.strType = "浮点";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        // All three rotation angles take -360..360 inclusive.
        ps.isdMinMax = true; ps.dmin = -360; ps.isdminInclude = true; ps.dmax = 360; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = "Y 旋转角："; ps.strEnd = "度(°)"; ps.strType = "浮点";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = -360; ps.isdminInclude = true; ps.dmax = 360; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet(); // 每个物体的参数属性都需要条件
        ps.strName = "Z 旋转角："; ps.strEnd = "度(°)"; ps.strType = "浮点";
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = -360; ps.isdminInclude = true; ps.dmax = 360; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
    }

	/// <summary>
	/// 应用属性面板对属性的修改，并刷新物体及运行属性
	/// </summary>
	private void ApplyPropertyPanel()
	{
		// Reads rows in the order SetPropertyPanel built them: name from row 1, N from row 2, then
		// x..z from rows 5..7 and rx..rz from rows 9..11.
		int iOrder = 1; // 第 0 项为标题
		labObj.showName = Lab3D.propertySets[iOrder++].strProperty; // 物体列表也需要随之改变（放到Update()中）
        labObj.floatDates[0] = (float)Lab3D.propertySets[iOrder++].dProperty;
        // Skips row 3 (separator) and row 4 (position header).
        iOrder++;
        iOrder++;

        labObj.x0 = Lab3D.propertySets[iOrder++].dProperty;   //接口
        labObj.y0 = Lab3D.propertySets[iOrder++].dProperty;
        labObj.z0 = Lab3D.propertySets[iOrder++].dProperty;
        // Skips row 8, the rotation header.
        iOrder++;

        labObj.rx0 = Lab3D.propertySets[iOrder++].dProperty;
        labObj.ry0 = Lab3D.propertySets[iOrder++].dProperty;
        labObj.rz0 = Lab3D.propertySets[iOrder++].dProperty;

        // The new values sit only in the *0 fields and floatDates until this call copies them onto
        // the transform and the refraction components.
        PreparObjDatasForRun(); // 前面的属性修改，需要影响到游戏物体本身，必须调用此函数
	}	
}
