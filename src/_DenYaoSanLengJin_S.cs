/*
 * Builds and edits a triangular prism from six draggable corner handles, five panel meshes and a
 * convex selection mesh, and registers the prism with Lab3D's object list and LabProgram's
 * variable list. Awake places the handles, re-centres the pivot and fills a LabObjectOptics
 * record. Start restores the transform and handles from that record, builds the meshes and adds
 * six BL entries. Each frame, Update copies the transform and handle positions back into the
 * record. LateUpdate tracks selection from the mouse or VR pointer, moves the dragged handle
 * together with its twin, and rebuilds the meshes with a winding chosen by which side of the
 * opposite edge the dragged corner lies. On release it re-centres the pivot and rebuilds;
 * SetPropertyPanel and ApplyPropertyPanel exchange values with the property dialog through a fixed
 * row order.
 */
using UnityEngine;

/// <summary>
/// Handles 0, 2 and 4 form the triangle on the -z face and 1, 3 and 5 its copy on the +z face. The
/// pairs 0/1, 2/3 and 4/5 are the three long edges, and every mesh here is built from these six
/// positions.
/// </summary>
public class _DenYaoSanLengJin_S : MonoBehaviour
{  
    /// <summary>
    /// Five panel children: BoLi_1 to BoLi_3 become the three side quads and BoLi_4 and BoLi_5 the
    /// two triangular end caps, all rebuilt in this object's local space.
    /// </summary>
    private GameObject BoLi_1;
    private GameObject BoLi_2;
    private GameObject BoLi_3;
    private GameObject BoLi_4;
    private GameObject BoLi_5;
    /// <summary>
    /// ForSelect carries the closed convex prism used as the pick collider; EmptyGam is a scene
    /// object used as a temporary parent while the pivot is moved.
    /// </summary>
    private GameObject ForSelect;
    private GameObject EmptyGam;
    /// <summary>
    /// Public, but Awake overwrites each handle with the child found by name, so inspector
    /// assignments do not survive.
    /// </summary>
    public GameObject CubLine_0;
    public GameObject CubLine_1;
    public GameObject CubLine_2;
    public GameObject CubLine_3;
    public GameObject CubLine_4;
    public GameObject CubLine_5;
    private Vector3 OldCubLine_0;
    private Vector3 OldCubLine_1;
    private Vector3 OldCubLine_2;
    private Vector3 OldCubLine_3;
    private Vector3 OldCubLine_4;
    private Vector3 OldCubLine_5;
    /// <summary>
    /// Reference directions fixed in Awake, each from the midpoint of the opposite edge of the -z
    /// triangle to one corner: Cub24_0 to corner 0, Cub02_4 to corner 4 and Cub04_2 to corner 2.
    /// LateUpdate dots them with the current direction to detect a corner dragged across its
    /// opposite edge.
    /// </summary>
    private Vector3 Cub24_0;
    private Vector3 Cub02_4;
    private Vector3 Cub04_2;
    /// <summary>
    /// obj is the handle picked through the VR pointer. ParentObj is the current selection root,
    /// null when nothing of this prism is selected, and it drives handle visibility at the end of
    /// LateUpdate.
    /// </summary>
    private GameObject obj;
    private GameObject ParentObj;  
    /// <summary>
    /// Vertex buffers reused by every rebuild. The panel buffers hold eight entries so the
    /// box-shaped index lists fit, with the second four repeating the first four positions. The cap
    /// buffers use only six entries, and the selection buffer holds one vertex per corner.
    /// </summary>
    private Vector3[] MeshVertices_1 = new Vector3[8];
    private Vector3[] MeshVertices_2 = new Vector3[8];
    private Vector3[] MeshVertices_3 = new Vector3[8];
    private Vector3[] MeshVertices_4 = new Vector3[8];
    private Vector3[] MeshVertices_5 = new Vector3[8];
    private Vector3[] MeshVertices_Select = new Vector3[6];
    private int[] MeshTriangles_1;
    private int[] MeshTriangles_2;
    private int[] MeshTriangles_3;
    private int[] MeshTriangles_4;
    private int[] MeshTriangles_5;
    private int[] MeshTriangles_Select;
    /// <summary>
    /// Holds the last dot product between a reference direction and the dragged corner's current
    /// direction; its sign picks CreatMesh or NewMesh.
    /// </summary>
    private float V3Dot;
    /// <summary>
    /// True while a handle on the Ray layer is being dragged.
    /// </summary>
    private bool DrawMash;
    /// <summary>
    /// Record which camera projection the position limits were last set for, so Update rewrites the
    /// limits only when the projection changes.
    /// </summary>
    private bool Is2D;
    private bool Is3D;
    /// <summary>
    /// False until the first Update has copied the handle positions into labObj.
    /// </summary>
    private bool FirstCrest;
    private bool CubDot;
    private Ray ray;
    private LayerMask Mask;
    private RaycastHit hit;
    /// <summary>
    /// The record registered with Lab3D.labObjs; TC is the TCControler on the handle being dragged,
    /// enabled during the drag and disabled on release.
    /// </summary>
    private LabObjectOptics labObj;
    private TCControler TC;

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1822:函数要标记为静态")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:删除未使用的参数")]
    void Awake()
    {      
        // Children are found by name prefix under this object, so the prefab needs children whose
        // names start with these strings; EmptyGam is looked up across the scene by exact name.
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_1"); BoLi_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_2");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_3"); BoLi_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_4");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_5"); ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_0"); CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_2"); CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_4"); CubLine_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_5");
        EmptyGam = GameObject.Find("EmptyGam");

        // Handles are laid out relative to the object's current position. Corners 0, 2 and 4 sit
        // at z = -0.1 and 1, 3 and 5 at z = +0.1. Handles 2/3 and 4/5 are at x = -0.1 and x = +0.1
        // on y = 0, and 0/1 are raised to y = 0.1/√3 ≈ 0.0577.
        CubLine_0.transform.position = new Vector3(0f, 0.1f / Mathf.Sqrt(3f), -0.1f) + gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(0f, 0.1f / Mathf.Sqrt(3f), 0.1f) + gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.1f, 0f, -0.1f) + gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.1f, 0f, 0.1f) + gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0.1f, 0f, -0.1f) + gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.1f, 0f, 0.1f) + gameObject.transform.position;
        // With the layout above these come out in world axes as Cub24_0 = (0, 0.0577, 0), Cub02_4
        // = (0.15, -0.0289, 0) and Cub04_2 = (-0.15, -0.0289, 0), captured once and never updated.
        Cub24_0 = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2;
        Cub02_4 = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2;
        Cub04_2 = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2;
        // ObjNameNO is post-incremented, so this object takes the current counter value and the
        // counter moves on by one. Handle names get this name as a prefix, so LateUpdate can tell
        // this prism's handles from another instance's by exact name match.
        gameObject.name = "CrestObj" + Lab3D.ObjNameNO++;
        ParentObj = gameObject;
        ParentObj.name = gameObject.name;
        CubLine_0.name = gameObject.name + "CubLine_0";
        CubLine_1.name = gameObject.name + "CubLine_1";
        CubLine_2.name = gameObject.name + "CubLine_2";
        CubLine_3.name = gameObject.name + "CubLine_3";
        CubLine_4.name = gameObject.name + "CubLine_4";
        CubLine_5.name = gameObject.name + "CubLine_5";
        // To move the pivot, every child is first parked under EmptyGam so that changing this
        // object's position does not carry them along, then re-attached. SetParent keeps world
        // positions by default, so the handles end up where they were.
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
        // The new pivot takes x and y from the centroid of the -z triangle and z from the midpoint
        // of handles 0 and 1. For a fresh layout around the origin this gives (0, 0.0192, 0),
        // since (0.0577 + 0 + 0) / 3 ≈ 0.0192.
        gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x)/3, (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y)/3, (CubLine_0.transform.position.z + CubLine_1.transform.position.z)/2);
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
        // The panels and selection object sit at local zero because CreatMesh and NewMesh write
        // their vertices in this object's local space.
        BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);

        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;
        // showName starts from the already incremented counter, so its number can be one above the
        // one in gameObject.name. On a clash the suffix grows and i = -1 restarts the scan at
        // entry 0 after the loop's increment, so the loop ends only when no other entry shares the
        // showName. Example: with the counter now at 4 and an entry already named CrestObj4,
        // showName becomes CrestObj5 and the list is checked again from the start.
        int iNameNO = 0;
        labObj.showName = "CrestObj" + (Lab3D.ObjNameNO + iNameNO);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj) { continue; }
            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameNO++;
                labObj.showName = "CrestObj" + (Lab3D.ObjNameNO + iNameNO);
                i = -1;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "_DenYaoSanLengJin_S";
        labObj.type = "TwoDimenInertia";
        labObj.iSelectOrder = 1;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // An orthographic main camera gives position limit types 0 and sets Is3D; a perspective
        // one gives types 2 and sets Is2D. Update switches between the two when the projection
        // changes.
        if (UnityEngine.Camera.main.orthographic == true)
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
        // The allowed position box is the scene desktop bounds pulled in by 1 on x and by 1.25 on
        // z. On y it starts 2.02 above the minimum and ends 1 below the maximum.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2f + 0.02f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;           
        // The record keeps the ZheSheLv_S value at floatDates[0] and the six handle world
        // positions at vector3Dates[0] to [5] in handle order; Start, Update and the property
        // panel all rely on these indices.
        labObj.floatDates.Add(gameObject.GetComponent<ZheSheLv_S>().N);
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);
        // x0 to rz0 and the size fields form the stored snapshot that PreparObjDatasForRun copies
        // into the live values and applies to the transform.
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
        // Context menu with two entries, both given state 2; iCount and both array lengths are 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "查看属性";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "滑块调整";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "锥子扫略界";
        // The record is appended only after the showName scan, so it is not yet in the list while
        // the scan runs.
        Lab3D.labObjs.Add(labObj);
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1822:函数要标记为静态")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:删除未使用的参数")]
    void Start()
    {
        LabProgram.BL BLDate = null;
        // Order matters: PreparObjDatasForRun first moves and rotates this object from the
        // snapshot, which drags the child handles along. Only then are the handles put back at the
        // world positions in vector3Dates, so a stored handle layout wins over where the parent
        // carried them.
        PreparObjDatasForRun();
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];
        // The meshes are built only after the handles are in their final places, always with
        // CreatMesh's winding here.
        CreatMesh();
        // Six BL entries are registered, named showName plus X, Y, Z, Rx, Ry and Rz. Each starts
        // from the live value PreparObjDatasForRun has just set, and each uses a new BL object
        // through the one local variable.
        BLDate = new LabProgram.BL(); BLDate.name = labObj.showName + "X"; BLDate.strType = ""; BLDate.strNote = "BoLi_1,_2绕BoLi_3(CubLine_2_Cub04_2).扫略路径,BoLi_4,_5绕BoLi_3(CubLine_4_Cub24_0).扫略路径"; BLDate.strInitValue = labObj.x.ToString(); BLDate.strValue = BLDate.strInitValue; LabProgram.BLs.Add(BLDate);
        BLDate = new LabProgram.BL(); BLDate.name = labObj.showName + "Y"; BLDate.strType = ""; BLDate.strNote = "BoLi_4绕BoLi_1(CubLine_0_Cub04_2).扫略路径,BoLi_5绕BoLi_1(CubLine_0_Cub24_0).扫略路径"; BLDate.strInitValue = labObj.y.ToString(); BLDate.strValue = BLDate.strInitValue; LabProgram.BLs.Add(BLDate);
        BLDate = new LabProgram.BL(); BLDate.name = labObj.showName + "Z"; BLDate.strType = ""; BLDate.strNote = "在Z方向上平移物体"; BLDate.strInitValue = labObj.z.ToString(); BLDate.strValue = BLDate.strInitValue; LabProgram.BLs.Add(BLDate);
        BLDate = new LabProgram.BL(); BLDate.name = labObj.showName + "Rx"; BLDate.strType = ""; BLDate.strNote = "在X方向上的旋转角度"; BLDate.strInitValue = labObj.rx.ToString(); BLDate.strValue = BLDate.strInitValue; LabProgram.BLs.Add(BLDate);
        BLDate = new LabProgram.BL(); BLDate.name = labObj.showName + "Ry"; BLDate.strType = ""; BLDate.strNote = "在Y方向上的旋转角度(不是原来的位置上直接旋转，在新平面上计算位置)"; BLDate.strInitValue = labObj.ry.ToString(); BLDate.strValue = BLDate.strInitValue; LabProgram.BLs.Add(BLDate);
        BLDate = new LabProgram.BL(); BLDate.name = labObj.showName + "Rz"; BLDate.strType = ""; BLDate.strNote = "在Z方向上的旋转角度"; BLDate.strInitValue = labObj.rz.ToString(); BLDate.strValue = BLDate.strInitValue; LabProgram.BLs.Add(BLDate);
    }

    void Update()
    {
        // Runs first, so the snapshot in labObj holds the transform and handles as they stand
        // before Lab3D.FixPosition and FixVelocity see the record this frame.
        DealObjDatasInUpdate_RuningAndPause();
        // Only a change of projection since the last write triggers a branch, and each branch
        // flips both flags, so it runs once per change.
        if ((Camera.main.orthographic == false) && (Is3D == true))
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false; Is2D = true;
        }
        else if ((Camera.main.orthographic == true) && (Is2D == true))
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true; Is2D = false;
        }
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
        // A one-time copy of the handle positions into vector3Dates on the first frame; FirstCrest
        // then stays true for the life of the component.
        if (FirstCrest == false)
        {
            labObj.vector3Dates[0] = CubLine_0.transform.position;
            labObj.vector3Dates[1] = CubLine_1.transform.position;
            labObj.vector3Dates[2] = CubLine_2.transform.position;
            labObj.vector3Dates[3] = CubLine_3.transform.position;
            labObj.vector3Dates[4] = CubLine_4.transform.position;
            labObj.vector3Dates[5] = CubLine_5.transform.position;
            FirstCrest = true;
        }
    }

    [System.Diagnostics.CodeAnalysis.SuppressMessage("Performance", "CA1822:函数要标记为静态")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Style", "IDE0060:删除未使用的参数")]
    void LateUpdate()
    {
        // VR pointer path: on the frame the trigger is pressed, the pointed object is compared by
        // name with this prism's six handle names and with its own name.
        if ((ShowLine.TriggerPressedThisFrame == true) && (ShowLine.UseObj != null))
        {
            if ((ShowLine.UseObj.name == gameObject.name + "CubLine_0") || (ShowLine.UseObj.name == gameObject.name + "CubLine_1")
                || (ShowLine.UseObj.name == gameObject.name + "CubLine_2") || (ShowLine.UseObj.name == gameObject.name + "CubLine_3")
                || (ShowLine.UseObj.name == gameObject.name + "CubLine_4") || (ShowLine.UseObj.name == gameObject.name + "CubLine_5"))
            {
                obj = ShowLine.UseObj;
                // A handle press selects the root found from that handle, and starts a drag only
                // when the handle is on the Ray layer. Pressing on the prism itself selects it
                // without a drag, and pressing on anything else clears the selection.
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer("Ray")) { DrawMash = true; }
            }
            else if (ShowLine.UseObj.name == gameObject.name) { ParentObj = gameObject; }
            else { ParentObj = null; }
        }

        if (Input.GetMouseButtonDown(0) == true)
        {
            // Mouse path: the object under the player-controller ray is compared by reference with
            // the handles. A handle off the Ray layer changes nothing. Otherwise selection falls
            // back to whether Lab3D.lastSelectedGmeObjName equals this object's name.
            if ((ForRay.Obj_ForPlayercontroller == CubLine_0) || (ForRay.Obj_ForPlayercontroller == CubLine_1)
                || (ForRay.Obj_ForPlayercontroller == CubLine_2) || (ForRay.Obj_ForPlayercontroller == CubLine_3)
                || (ForRay.Obj_ForPlayercontroller == CubLine_4) || (ForRay.Obj_ForPlayercontroller == CubLine_5))
            {
                if (ForRay.Obj_ForPlayercontroller.layer == LayerMask.NameToLayer("Ray"))
                {
                    ParentObj = Lab3D.GetRootGameObjectFormChild(ForRay.Obj_ForPlayercontroller, 1);
                    DrawMash = true;
                }
            }
            else if (Lab3D.lastSelectedGmeObjName == gameObject.name) { ParentObj = gameObject; }
            else { ParentObj = null; }
        }
        else if (((Input.GetMouseButtonUp(0) == true) || ((CameraMain_S.IsVR == true) && (ShowLine.TriggerReleasedThisFrame == true))) && (DrawMash == true))
        {
            DrawMash = false;
            // TC is assigned in the drag block below on the frame the drag starts, so it refers to
            // the handle that was dragged.
            TC.enabled = false;
            // Parking every child under EmptyGam also undoes the twin-handle parenting made during
            // the drag, because each handle is then re-attached directly to this object. The pivot
            // is re-centred exactly as in Awake.
            BoLi_1.transform.SetParent(EmptyGam.transform);
            BoLi_2.transform.SetParent(EmptyGam.transform);
            BoLi_3.transform.SetParent(EmptyGam.transform);
            BoLi_4.transform.SetParent(EmptyGam.transform);
            BoLi_5.transform.SetParent(EmptyGam.transform);
            CubLine_0.transform.SetParent(EmptyGam.transform); CubLine_1.transform.SetParent(EmptyGam.transform);
            CubLine_2.transform.SetParent(EmptyGam.transform); CubLine_3.transform.SetParent(EmptyGam.transform);
            CubLine_4.transform.SetParent(EmptyGam.transform); CubLine_5.transform.SetParent(EmptyGam.transform);
            ForSelect.transform.SetParent(EmptyGam.transform);
            gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3, (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2);
            BoLi_1.transform.SetParent(gameObject.transform);
            BoLi_2.transform.SetParent(gameObject.transform);
            BoLi_3.transform.SetParent(gameObject.transform);
            BoLi_4.transform.SetParent(gameObject.transform);
            BoLi_5.transform.SetParent(gameObject.transform);
            CubLine_0.transform.SetParent(gameObject.transform); CubLine_1.transform.SetParent(gameObject.transform);
            CubLine_2.transform.SetParent(gameObject.transform); CubLine_3.transform.SetParent(gameObject.transform);
            CubLine_4.transform.SetParent(gameObject.transform); CubLine_5.transform.SetParent(gameObject.transform);
            ForSelect.transform.SetParent(gameObject.transform);
            BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
            ForSelect.transform.localPosition = new Vector3(0, 0, 0);
            // After release the meshes are rebuilt with CreatMesh's winding at the new pivot,
            // whatever the sign of V3Dot was during the drag.
            CreatMesh();
        }

        // While dragging, the handle is matched through the mouse-ray object or through obj from
        // the VR pointer, and the first matching branch wins. Its TCControler is enabled and its
        // twin on the other face (0/1, 2/3, 4/5) is parented to it, so the whole edge moves
        // together. If no branch matches, V3Dot keeps its old value.
        if (DrawMash == true)
        {
            if ((ForRay.Obj_ForPlayercontroller == CubLine_0) || (obj == CubLine_0))
            {
                TC = CubLine_0.GetComponent<TCControler>(); TC.enabled = true;
                CubLine_1.transform.SetParent(CubLine_0.transform);
                // The dot product compares the reference direction with the current direction from
                // the opposite edge's midpoint to the -z corner of the dragged edge. The branches
                // for handles 1, 3 and 5 measure that -z corner too, since it follows them as a
                // child.
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2);
            }
            else if ((ForRay.Obj_ForPlayercontroller == CubLine_1) || (obj == CubLine_1))
            {
                TC = CubLine_1.GetComponent<TCControler>(); TC.enabled = true;
                CubLine_0.transform.SetParent(CubLine_1.transform);
                V3Dot = Vector3.Dot(Cub24_0, CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2);
            }
            else if ((ForRay.Obj_ForPlayercontroller == CubLine_2) || (obj == CubLine_2))
            {
                TC = CubLine_2.GetComponent<TCControler>(); TC.enabled = true;
                CubLine_3.transform.SetParent(CubLine_2.transform);
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2);
            }
            else if ((ForRay.Obj_ForPlayercontroller == CubLine_3) || (obj == CubLine_3))
            {
                TC = CubLine_3.GetComponent<TCControler>(); TC.enabled = true;
                CubLine_2.transform.SetParent(CubLine_3.transform);
                V3Dot = Vector3.Dot(Cub04_2, CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2);
            }
            else if ((ForRay.Obj_ForPlayercontroller == CubLine_4) || (obj == CubLine_4))
            {
                TC = CubLine_4.GetComponent<TCControler>(); TC.enabled = true;
                CubLine_5.transform.SetParent(CubLine_4.transform);
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2);
            }
            else if ((ForRay.Obj_ForPlayercontroller == CubLine_5) || (obj == CubLine_5))
            {
                TC = CubLine_5.GetComponent<TCControler>(); TC.enabled = true;
                CubLine_4.transform.SetParent(CubLine_5.transform);
                V3Dot = Vector3.Dot(Cub02_4, CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2);
            }
            // Positive means the corner is still on its original side of the opposite edge, so
            // CreatMesh's winding applies; negative means it has crossed and NewMesh runs.
            // Example: dragging handle 0 from 0.0577 to -0.02 above the midpoint of 2 and 4 gives
            // (0, -0.02, 0) · (0, 0.0577, 0) ≈ -0.0012. Exactly zero rebuilds nothing this frame.
            if (V3Dot > 0)
            {
                CreatMesh();
            }
            else if (V3Dot < 0)
            {
                NewMesh();
            }
        }

        // Handle visibility follows the selection. CubLine_1's active flag stands for all six, so
        // the set is toggled together only when it is out of step.
        if (ParentObj == null)
        {
            if (CubLine_1.activeSelf == true)
            {
                CubLine_0.SetActive(false); CubLine_1.SetActive(false); CubLine_2.SetActive(false); CubLine_3.SetActive(false); CubLine_4.SetActive(false); CubLine_5.SetActive(false);
            }
        }
        else if (ParentObj.name == gameObject.name)
        {
            if (CubLine_1.activeSelf == false)
            {
                CubLine_0.SetActive(true); CubLine_1.SetActive(true); CubLine_2.SetActive(true); CubLine_3.SetActive(true); CubLine_4.SetActive(true); CubLine_5.SetActive(true);
            }
        }
        else if ((Lab3D.iShowModalLevel != 1) && (CubLine_1.activeSelf == true))
        {
            CubLine_0.SetActive(false); CubLine_1.SetActive(false); CubLine_2.SetActive(false); CubLine_3.SetActive(false); CubLine_4.SetActive(false); CubLine_5.SetActive(false);
        }
    }


    /// <summary>
    /// Rebuilds all five panels and the selection mesh from the handles' current world positions,
    /// converted to local space with InverseTransformPoint, so the meshes follow later transform
    /// moves without a rebuild. Called from Start, on each drag frame with a positive V3Dot, and on
    /// release.
    /// </summary>
    public void CreatMesh()
    {
        // BoLi_1 spans edges 0-1 and 2-3. Positions 4 to 7 repeat 0 to 3, so the box index list
        // collapses: triangles mixing both halves have zero area, and the four that remain form
        // the quad twice with opposite windings, making it visible from both sides.
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position); MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position); MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);
        // Reading MeshFilter.mesh gives this object's own mesh instance, so the writes do not
        // alter a shared mesh asset. Vertex counts never change between rebuilds, so assigning
        // vertices before triangles never leaves the old index list out of range.
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;        
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };
        // The collider takes the rebuilt mesh and is toggled off and on, which re-registers it
        // with the physics scene.
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh; 
        BoLi_1.GetComponent<MeshCollider>().enabled = false; BoLi_1.GetComponent<MeshCollider>().enabled = true;
        // BoLi_2 spans edges 2-3 and 4-5 with the same index pattern as BoLi_1.
        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_4.transform.position); MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_4.transform.position); MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1, 3, 5, 3, 7 };  
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh; 
        BoLi_2.GetComponent<MeshCollider>().enabled = false; BoLi_2.GetComponent<MeshCollider>().enabled = true;
        // BoLi_3 spans edges 0-1 and 4-5, listed as 1, 0, 5, 4 so the same index pattern applies.
        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_1.transform.position); MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_5.transform.position); MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_1.transform.position); MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_5.transform.position); MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3,  0, 1, 5, 0, 5, 4,  2, 7, 3, 2, 6, 7,  2, 0, 4, 2, 4, 6,  5, 6, 4, 5, 7, 6,  5, 1, 3, 5, 3, 7 };
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh; 
        BoLi_3.GetComponent<MeshCollider>().enabled = false; BoLi_3.GetComponent<MeshCollider>().enabled = true;
        // BoLi_4 caps the +z triangle 1, 3, 5. Each corner appears twice, and only triangles 0,2,4
        // and 1,5,3 have area, giving one triangle with both windings. Buffer entries 6 and 7 are
        // not referenced.
        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_1.transform.position); MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_3.transform.position); MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_5.transform.position); MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;      
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 1, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh; 
        BoLi_4.GetComponent<MeshCollider>().enabled = false; BoLi_4.GetComponent<MeshCollider>().enabled = true;
        // BoLi_5 caps the -z triangle 0, 2, 4, built the same way.
        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_0.transform.position); MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_4.transform.position); MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false; BoLi_5.GetComponent<MeshCollider>().enabled = true;
        // Each selection corner moves 0.001 along world axes, outward for the initial layout; for
        // example, handle 2 at (-0.1, 0, -0.1) moves by (-0.001, -0.001, -0.001). This puts the
        // pick collider just outside the panels.
        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position + new Vector3(0f * 0.001f, 1f * 0.001f, -1f * 0.001f)); MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position + new Vector3(0 * 0.001f, 1f * 0.001f, 1f * 0.001f));
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position + new Vector3(-1f * 0.001f, -1f * 0.001f, -1f * 0.001f)); MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position + new Vector3(-1f * 0.001f, -1f * 0.001f, 1f * 0.001f));
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position + new Vector3(1f * 0.001f, -1f * 0.001f, -1f * 0.001f)); MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position + new Vector3(1f * 0.001f, -1f * 0.001f, 1f * 0.001f));
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;        
        // Eight triangles close the prism: two for each of the three side quads and one per end
        // cap; the collider is marked convex.
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 3, 1, 0, 2, 3, 0, 4, 2, 2, 5, 3, 2, 4, 5, 4, 1, 5, 4, 0, 1, 1, 3, 5 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh; ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false; ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    /// <summary>
    /// Same rebuild as CreatMesh for a corner dragged across its opposite edge. Every side-panel
    /// triangle has its winding reversed and the two caps swap panels. The selection mesh uses the
    /// exact corners without the 0.001 offset, again with reversed winding.
    /// </summary>
    public void NewMesh()
    {
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position); MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position); MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_1.GetComponent<MeshCollider>().enabled = false; BoLi_1.GetComponent<MeshCollider>().enabled = true;
        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_4.transform.position); MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_4.transform.position); MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().enabled = false; BoLi_2.GetComponent<MeshCollider>().enabled = true;
        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_1.transform.position); MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_5.transform.position); MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_1.transform.position); MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_5.transform.position); MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3, 1, 5, 7, 3 };
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().enabled = false; BoLi_3.GetComponent<MeshCollider>().enabled = true;
        // BoLi_4 now caps the -z triangle 0, 2, 4, swapped with BoLi_5 compared to CreatMesh.
        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_0.transform.position); MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_2.transform.position); MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_4.transform.position); MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_4.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().enabled = false; BoLi_4.GetComponent<MeshCollider>().enabled = true;
        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_1.transform.position); MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_3.transform.position); MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_5.transform.position); MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false; BoLi_5.GetComponent<MeshCollider>().enabled = true;

        // No outward offset here, so the selection collider coincides with the corner positions.
        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[] { 0, 1, 3, 0, 3, 2, 0, 2, 4, 2, 3, 5, 2, 5, 4, 4, 5, 1, 4, 1, 0, 1, 5, 3 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh; ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false; ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    /// <summary>
    /// Copies the stored snapshot into the live values and applies them to the transform; the
    /// handles and panels, as children, move and rotate with it. It also pushes floatDates[0] into
    /// ZheSheLv_S on this object and ForSelected_S on ForSelect, so both components must be
    /// present.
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
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // The scale axes are filled in the order length, width, height.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }

    /// <summary>
    /// Runs each Update and writes the transform's current position and Euler angles back into the
    /// snapshot, plus the six handle world positions into vector3Dates. This keeps the record in
    /// step with the scene, but scale and floatDates are not refreshed here.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x; 
        labObj.y0 = gameObject.transform.position.y; 
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        labObj.vector3Dates[0] = CubLine_0.transform.position;
        labObj.vector3Dates[1] = CubLine_1.transform.position;
        labObj.vector3Dates[2] = CubLine_2.transform.position;
        labObj.vector3Dates[3] = CubLine_3.transform.position;
        labObj.vector3Dates[4] = CubLine_4.transform.position;
        labObj.vector3Dates[5] = CubLine_5.transform.position;
    }

    /// <summary>
    /// Fills Lab3D.propertySets with twelve rows in a fixed order: header, name, the floatDates[0]
    /// value limited to 1.3–2.1, a separator line, header, X in [-1, 1], Y in [0, 1], Z in [-0.75,
    /// 0.75], header, and three rotations in [-360, 360]. ApplyPropertyPanel reads the rows back by
    /// position, so both must change together.
    /// </summary>
    private void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        PropertySet propertySetDate = new PropertySet(); propertySetDate.strName = ""; propertySetDate.strCenter = "Coon"; propertySetDate.strType = "strCenter"; Lab3D.propertySets.Add(propertySetDate);
        propertySetDate = new PropertySet(); propertySetDate.strName = "名称"; propertySetDate.strEnd = ""; propertySetDate.strType = "strProperty"; propertySetDate.strPlaceholder = ""; propertySetDate.strProperty = labObj.showName; propertySetDate.isStrCannotEmpty = true; propertySetDate.isNameOrder = true; Lab3D.propertySets.Add(propertySetDate);
        // The value is formatted to two decimals and parsed back, so the dialog shows it rounded;
        // 1.333 becomes 1.33.
        propertySetDate = new PropertySet(); propertySetDate.strName = "Coon曲线各点系数终值2"; propertySetDate.strEnd = ""; propertySetDate.strType = "dProperty"; propertySetDate.strPlaceholder = ""; propertySetDate.dProperty = double.Parse(labObj.floatDates[0].ToString("0.00")); propertySetDate.isStrCannotEmpty = true; propertySetDate.isdMinMax = true; propertySetDate.dmin = 1.3f; propertySetDate.isdminInclude = true; propertySetDate.dmax = 2.1f; propertySetDate.isdmaxInclude = true; Lab3D.propertySets.Add(propertySetDate);
        propertySetDate = new PropertySet(); propertySetDate.strType = "line"; Lab3D.propertySets.Add(propertySetDate);
        propertySetDate = new PropertySet(); propertySetDate.strName = ""; propertySetDate.strCenter = "位置"; propertySetDate.strType = "strCenter"; Lab3D.propertySets.Add(propertySetDate);
        // Position and angle rows are formatted with Lab3D.strNumberRule and parsed back, so they
        // show the snapshot rounded by that rule.
        propertySetDate = new PropertySet(); propertySetDate.strName = "X轴"; propertySetDate.strEnd = "米"; propertySetDate.strType = "dProperty"; propertySetDate.strPlaceholder = ""; propertySetDate.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule)); propertySetDate.isStrCannotEmpty = true; propertySetDate.isdMinMax = true; propertySetDate.dmin = -1d; propertySetDate.isdminInclude = true; propertySetDate.dmax = 1d; propertySetDate.isdmaxInclude = true; Lab3D.propertySets.Add(propertySetDate);
        propertySetDate = new PropertySet(); propertySetDate.strName = "Y轴"; propertySetDate.strEnd = "米"; propertySetDate.strType = "dProperty"; propertySetDate.strPlaceholder = ""; propertySetDate.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule)); propertySetDate.isStrCannotEmpty = true; propertySetDate.isdMinMax = true; propertySetDate.dmin = 0d; propertySetDate.isdminInclude = true; propertySetDate.dmax = 1d; propertySetDate.isdmaxInclude = true; Lab3D.propertySets.Add(propertySetDate);
        propertySetDate = new PropertySet(); propertySetDate.strName = "Z轴"; propertySetDate.strEnd = "米"; propertySetDate.strType = "dProperty"; propertySetDate.strPlaceholder = ""; propertySetDate.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule)); propertySetDate.isStrCannotEmpty = true; propertySetDate.isdMinMax = true; propertySetDate.dmin = -0.75; propertySetDate.isdminInclude = true; propertySetDate.dmax = 0.75; propertySetDate.isdmaxInclude = true; Lab3D.propertySets.Add(propertySetDate);
        propertySetDate = new PropertySet(); propertySetDate.strName = ""; propertySetDate.strCenter = "角度"; propertySetDate.strType = "strCenter"; Lab3D.propertySets.Add(propertySetDate);
        propertySetDate = new PropertySet(); propertySetDate.strName = "X轴转动量"; propertySetDate.strEnd = "角度°"; propertySetDate.strType = "dProperty"; propertySetDate.strPlaceholder = ""; propertySetDate.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule)); propertySetDate.isStrCannotEmpty = true; propertySetDate.isdMinMax = true; propertySetDate.dmin = -360d; propertySetDate.isdminInclude = true; propertySetDate.dmax = 360d; propertySetDate.isdmaxInclude = true; Lab3D.propertySets.Add(propertySetDate);
        propertySetDate = new PropertySet(); propertySetDate.strName = "Y轴转动量"; propertySetDate.strEnd = "角度°"; propertySetDate.strType = "dProperty"; propertySetDate.strPlaceholder = ""; propertySetDate.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule)); propertySetDate.isStrCannotEmpty = true; propertySetDate.isdMinMax = true; propertySetDate.dmin = -360d; propertySetDate.isdminInclude = true; propertySetDate.dmax = 360d; propertySetDate.isdmaxInclude = true; Lab3D.propertySets.Add(propertySetDate);
        propertySetDate = new PropertySet(); propertySetDate.strName = "Z轴转动量"; propertySetDate.strEnd = "角度°"; propertySetDate.strType = "dProperty"; propertySetDate.strPlaceholder = ""; propertySetDate.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule)); propertySetDate.isStrCannotEmpty = true; propertySetDate.isdMinMax = true; propertySetDate.dmin = -360d; propertySetDate.isdminInclude = true; propertySetDate.dmax = 360d; propertySetDate.isdmaxInclude = true; Lab3D.propertySets.Add(propertySetDate);
    }

    /// <summary>
    /// Reads the rows in the order SetPropertyPanel wrote them, stepping over headers and the
    /// separator with bare increments: name from row 1, floatDates[0] from row 2, X to Z from rows
    /// 5 to 7 and the angles from rows 9 to 11. The final PreparObjDatasForRun applies the edited
    /// snapshot to the transform and both N values.
    /// </summary>
    private void ApplyPropertyPanel()
    {int j = 0;
        // Row 0 is the first header.
        j++;
        labObj.showName = Lab3D.propertySets[j++].strProperty;
        labObj.floatDates[0] = (float)(Lab3D.propertySets[j++].dProperty);
        // Rows 3 and 4 are the separator line and the position header.
        j++; j++;
        labObj.x0 = Lab3D.propertySets[j++].dProperty;
        labObj.y0 = Lab3D.propertySets[j++].dProperty;
        labObj.z0 = Lab3D.propertySets[j++].dProperty;
        // Row 8 is the angle header.
        j++;
        labObj.rx0 = Lab3D.propertySets[j++].dProperty;
        labObj.ry0 = Lab3D.propertySets[j++].dProperty;
        labObj.rz0 = Lab3D.propertySets[j++].dProperty;
        PreparObjDatasForRun();
    }
}
