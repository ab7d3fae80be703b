/*
 * Builds an editable box out of six flat panels whose shape follows eight draggable corner
 * handles, and registers it with the lab's shared object list and program variables. Awake lays
 * the handles out around the object, moves the pivot to the box centre and fills a LabObjectOptics
 * record. Start restores the stored pose and handle positions, then builds the meshes. Each frame
 * Update copies the live pose and handle positions back into that record. LateUpdate reacts to
 * mouse or VR-trigger picks: dragging a handle moves the handles that share its x or y plane and
 * rebuilds every mesh, and releasing recentres the pivot. The handles are shown when this box is
 * picked and hidden when nothing is picked.
 */
using UnityEngine;


public class _BoLiZhuang_S : MonoBehaviour
{
    /// <summary>
    /// The six panel objects. CreatMesh gives each one a quad mesh over four corner handles and a
    /// BoxCollider that is flat along the axis that quad faces.
    /// </summary>
    private GameObject BoLi_1;
    private GameObject BoLi_2;
    private GameObject BoLi_3;
    private GameObject BoLi_4;
    private GameObject BoLi_5;
    private GameObject BoLi_6;
    /// <summary>
    /// Child whose mesh and BoxCollider cover the whole eight-corner box; PreparObjDatasForRun also
    /// copies floatDates[0] into its ForSelected_S.N.
    /// </summary>
    private GameObject ForSelect;
    /// <summary>
    /// Scene object found by name in Awake. Children are parked under it while the root moves, so
    /// their world positions stay where they are.
    /// </summary>
    private GameObject EmptyGam;
    /// <summary>
    /// The eight corner handles. After Awake, handles 0–3 share the smaller local x and 4–7 the
    /// larger; 0, 1, 6, 7 form the top and 2–5 the bottom; even indices share the smaller z and odd
    /// ones the larger. Their names get the root's name as a prefix so picks can be matched to this
    /// box.
    /// </summary>
    private GameObject CubLine_0;
    private GameObject CubLine_1;
    private GameObject CubLine_2;
    private GameObject CubLine_3;
    private GameObject CubLine_4;
    private GameObject CubLine_5;
    private GameObject CubLine_6;
    private GameObject CubLine_7;
    /// <summary>
    /// Handle currently picked; the drag block in LateUpdate reads its name to choose which handles
    /// follow it.
    /// </summary>
    private GameObject obj;
    /// <summary>
    /// Current pick as this box sees it: the root, a handle's root, or null. It decides at the end
    /// of LateUpdate whether the handles are shown.
    /// </summary>
    private GameObject ParentObj;
    /// <summary>
    /// Scratch vertex buffers, one per panel. Slots 4–7 repeat slots 0–3, so each panel mesh holds
    /// only four distinct points.
    /// </summary>
    private Vector3[] MeshVertices_0 = new Vector3[8];
    private Vector3[] MeshVertices_1 = new Vector3[8];
    private Vector3[] MeshVertices_2 = new Vector3[8];
    private Vector3[] MeshVertices_3 = new Vector3[8];
    private Vector3[] MeshVertices_4 = new Vector3[8];
    private Vector3[] MeshVertices_5 = new Vector3[8];
    private Vector3[] MeshVertices_6;
    /// <summary>
    /// Vertex buffer for ForSelect, holding all eight handles in handle order.
    /// </summary>
    private Vector3[] MeshVertices_Select = new Vector3[8];
    private int[] MeshTriangles_0;
    private int[] MeshTriangles_1;
    private int[] MeshTriangles_2;
    private int[] MeshTriangles_3;
    private int[] MeshTriangles_4;
    private int[] MeshTriangles_5;
    private int[] MeshTriangles_6;
    private int[] MeshTriangles_Select;
    /// <summary>
    /// Track which limit mode was last written to labObj, so Update rewrites the limitP*Type fields
    /// only when Camera.main.orthographic changes. An orthographic camera sets Is3D.
    /// </summary>
    private bool Is2D;
    private bool Is3D;
    /// <summary>
    /// True while a handle is being dragged. It is set by a pick of a handle on the Point layer and
    /// cleared on release.
    /// </summary>
    private bool DrawMash;
    /// <summary>
    /// Record added to Lab3D.labObjs. It holds the pose, ZheSheLv_S.N in floatDates[0], and the
    /// eight handle world positions in vector3Dates, indexed by handle number.
    /// </summary>
    private LabObjectOptics labObj;
    /// <summary>
    /// TCControler of the handle being dragged. It is enabled on each drag frame and disabled on
    /// release.
    /// </summary>
    private TCControler TC;

    // Awake is called when the script instance is being loaded.
    void Awake()
    {
        // Offset added to the name counter when building a unique showName. It stays 0 unless the
        // scan below finds a clash.
        int iNameAdd = 0;
        // Children are found by name prefix. Each result is used below without a null test, so the
        // prefab must contain a child starting with each of these fifteen names.
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_1");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_2");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_3");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_4");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_5");
        BoLi_6 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_6");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_5");
        CubLine_6 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_6");
        CubLine_7 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_7");
        // EmptyGam must exist in the scene, because it serves as the temporary parent below.
        EmptyGam = GameObject.Find("EmptyGam");
        // Lays the handles out as an axis-aligned box 0.04 wide in x, 0.15 tall in y and 0.15 deep
        // in z, with the root's position at the centre of the bottom face. The offsets are added
        // in world space, so the root's rotation and scale do not affect them.
        CubLine_0.transform.position = new Vector3(-0.02f, 0.15f, -0.075f) + gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(-0.02f, 0.15f, 0.075f) + gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.02f, 0f, -0.075f) + gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.02f, 0f, 0.075f) + gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0.02f, 0f, -0.075f) + gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.02f, 0f, 0.075f) + gameObject.transform.position;
        CubLine_6.transform.position = new Vector3(0.02f, 0.15f, -0.075f) + gameObject.transform.position;
        CubLine_7.transform.position = new Vector3(0.02f, 0.15f, 0.075f) + gameObject.transform.position;
        // The postfix ++ names this box with the counter's old value. For example, with ObjNameNO
        // at 5 the box becomes BoLiZhuang_5 and the counter moves to 6.
        gameObject.name = "BoLiZhuang_" + Lab3D.ObjNameNO++;
        ParentObj = gameObject;
        ParentObj.name = gameObject.name;
        // LateUpdate uses this prefix to tell this box's handles apart from another box's handles.
        CubLine_0.name = gameObject.name + "CubLine_0";
        CubLine_1.name = gameObject.name + "CubLine_1";
        CubLine_2.name = gameObject.name + "CubLine_2";
        CubLine_3.name = gameObject.name + "CubLine_3";
        CubLine_4.name = gameObject.name + "CubLine_4";
        CubLine_5.name = gameObject.name + "CubLine_5";
        CubLine_6.name = gameObject.name + "CubLine_6";
        CubLine_7.name = gameObject.name + "CubLine_7";
        // Detaching every child, with SetParent keeping world positions by default, lets the root
        // move without carrying the children along.
        BoLi_1.transform.SetParent(EmptyGam.transform);
        BoLi_2.transform.SetParent(EmptyGam.transform);
        BoLi_3.transform.SetParent(EmptyGam.transform);
        BoLi_4.transform.SetParent(EmptyGam.transform);
        BoLi_5.transform.SetParent(EmptyGam.transform);
        BoLi_6.transform.SetParent(EmptyGam.transform);
        CubLine_0.transform.SetParent(EmptyGam.transform);
        CubLine_1.transform.SetParent(EmptyGam.transform);
        CubLine_2.transform.SetParent(EmptyGam.transform);
        CubLine_3.transform.SetParent(EmptyGam.transform);
        CubLine_4.transform.SetParent(EmptyGam.transform);
        CubLine_5.transform.SetParent(EmptyGam.transform);
        CubLine_6.transform.SetParent(EmptyGam.transform);
        CubLine_7.transform.SetParent(EmptyGam.transform);
        ForSelect.transform.SetParent(EmptyGam.transform);
        // Moves the root to the box centre: the midpoint in x of handles 0 and 6, in y of handles
        // 0 and 2, and in z of handles 0 and 1. With the layout above only y changes, rising by
        // 0.075; for example, a root at (0, 1, 0) ends at (0, 1.075, 0).
        gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2f, (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
        // Reattaching keeps world positions, so the handles stay in place but their local
        // positions are now measured from the centre.
        BoLi_1.transform.SetParent(gameObject.transform);
        BoLi_2.transform.SetParent(gameObject.transform);
        BoLi_3.transform.SetParent(gameObject.transform);
        BoLi_4.transform.SetParent(gameObject.transform);
        BoLi_5.transform.SetParent(gameObject.transform);
        BoLi_6.transform.SetParent(gameObject.transform);
        CubLine_0.transform.SetParent(gameObject.transform);
        CubLine_1.transform.SetParent(gameObject.transform);
        CubLine_2.transform.SetParent(gameObject.transform);
        CubLine_3.transform.SetParent(gameObject.transform);
        CubLine_4.transform.SetParent(gameObject.transform);
        CubLine_5.transform.SetParent(gameObject.transform);
        CubLine_6.transform.SetParent(gameObject.transform);
        CubLine_7.transform.SetParent(gameObject.transform);
        ForSelect.transform.SetParent(gameObject.transform);
        // Panels and ForSelect sit at the root's origin so their mesh space matches the root's
        // local space, which is the space CreatMesh writes vertices in.
        BoLi_1.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_2.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_3.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_4.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_5.transform.localPosition = new Vector3(0f, 0f, 0f);
        BoLi_6.transform.localPosition = new Vector3(0f, 0f, 0f);
        ForSelect.transform.localPosition = new Vector3(0f, 0f, 0f);

        // Builds and registers the record the lab uses to save, select and limit this object.
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;
        // Uses the counter after the increment above. For example, if the name became
        // BoLiZhuang_5, showName starts as 箱形罩_6.
        labObj.showName = "箱形罩_" + (Lab3D.ObjNameNO + iNameAdd);
        int i = 0;
        // On any clash with another registered object, iNameAdd grows and the scan restarts from index
        // 0, so the chosen name differs from every entry in the list. With n objects this can take
        // O(n²) comparisons.
        while (i < Lab3D.labObjs.Count)
        {
            if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
            {
                iNameAdd++;
                labObj.showName = "箱形罩_" + (Lab3D.ObjNameNO + iNameAdd);
                i = 0;
            }
            else
            {
                i++;
            }
        }
        labObj.parentName = "";
        labObj.prefabName = "BoLiZhuang";
        labObj.type = "无相关性的物体";
        labObj.iSelectOrder = 1;
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;
        labObj.isCastShadows = true;
        labObj.isRigidbody = false;
        // An orthographic main camera selects limit type 0 on all three axes and marks Is3D. A
        // perspective camera selects type 2 and marks Is2D. Update keeps this choice in step
        // later.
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
        // Position bounds are the desktop bounds pulled inward. x moves in by 1 on both sides and
        // z by 1.25 on both sides; y rises by 2.075 at the bottom and drops by 1 at the top.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1f, Lab3D.labScene.desktopMin.y + 2.075f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1f, Lab3D.labScene.desktopMax.y - 1f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;
        // floatDates[0] holds ZheSheLv_S.N, so the root must carry a ZheSheLv_S component.
        // PreparObjDatasForRun and the property panel read and write this slot.
        labObj.floatDates.Add(gameObject.GetComponent<ZheSheLv_S>().N);
        // vector3Dates[i] holds handle i's world position. Start and
        // DealObjDatasInUpdate_RuningAndPause rely on this index order.
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);
        labObj.vector3Dates.Add(CubLine_6.transform.position);
        labObj.vector3Dates.Add(CubLine_7.transform.position);
        // The *0 fields are the stored pose that PreparObjDatasForRun applies. Update overwrites
        // them each frame with the live transform.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;
        // Scale is recorded as length = x, width = y and height = z.
        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        // iCount, strMenu and iMenuState must agree on the count, which is two entries here.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "转化为装置";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "转化为物";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "BoLiZhuang_S";
        // The record joins the shared list only after it is filled in, and the uniqueness scan
        // above compares against entries already there.
        Lab3D.labObjs.Add(labObj);
    }

    // Start is called on the frame when a script is enabled just before any of the Update methods are called the first time.
    void Start()
    {
        // Applies the stored pose first, because moving the root drags the child handles along
        // with it. The handles are then put back at their stored world positions.
        PreparObjDatasForRun();
        // Restores each handle from vector3Dates. Awake added these in handle order, so the index
        // here must stay the handle number.
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];
        CubLine_6.transform.position = labObj.vector3Dates[6];
        CubLine_7.transform.position = labObj.vector3Dates[7];
        // Builds the panel and ForSelect meshes from the restored handles.
        CreatMesh();
        // Registers six program variables for this box's pose. Their initial values come from
        // labObj.x, y, z, rx, ry and rz, which PreparObjDatasForRun has just copied from the
        // stored pose, so that call must stay first. Each variable name starts with the showName
        // held at this moment.
        LabProgram.BL bL = new LabProgram.BL();
        bL.strType = "物.装置CType2.CubeLineStart.x";
        bL.name = labObj.showName + "的起点x坐标";
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        bL.strNote = "输入数字";
        LabProgram.BLs.Add(bL);
        LabProgram.BL bL2 = new LabProgram.BL();
        bL2.strType = "物.装置CType2.CubeLineStart.y";
        bL2.name = labObj.showName + "的起点y坐标";
        bL2.strInitValue = labObj.y.ToString();
        bL2.strValue = bL2.strInitValue;
        bL2.strNote = "输入数字";
        LabProgram.BLs.Add(bL2);
        LabProgram.BL bL3 = new LabProgram.BL();
        bL3.strType = "物.装置CType2.CubeLineStart.z";
        bL3.name = labObj.showName + "的起点z坐标";
        bL3.strInitValue = labObj.z.ToString();
        bL3.strValue = bL3.strInitValue;
        bL3.strNote = "输入数字";
        LabProgram.BLs.Add(bL3);
        // The three rotation entries follow the same pattern, using labObj.rx, ry and rz.
        LabProgram.BL bL4 = new LabProgram.BL();
        bL4.strType = "物.装置CType2.CubeLineStart.rx";
        bL4.name = labObj.showName + "的起点绕x轴角度";
        bL4.strInitValue = labObj.rx.ToString();
        bL4.strValue = bL4.strInitValue;
        bL4.strNote = "输入数字";
        LabProgram.BLs.Add(bL4);
        LabProgram.BL bL5 = new LabProgram.BL();
        bL5.strType = "物.装置CType2.CubeLineStart.ry";
        bL5.name = labObj.showName + "的起点绕y轴角度";
        bL5.strInitValue = labObj.ry.ToString();
        bL5.strValue = bL5.strInitValue;
        bL5.strNote = "输入数字";
        LabProgram.BLs.Add(bL5);
        LabProgram.BL bL6 = new LabProgram.BL();
        bL6.strType = "物.装置CType2.CubeLineStart.rz";
        bL6.name = labObj.showName + "的起点绕z轴角度";
        bL6.strInitValue = labObj.rz.ToString();
        bL6.strValue = bL6.strInitValue;
        bL6.strNote = "输入数字";
        LabProgram.BLs.Add(bL6);
    }

    // Update is called once per frame
    void Update()
    {
        // Copies the live pose and handle positions into labObj before the limit handling below.
        DealObjDatasInUpdate_RuningAndPause();
        // Switches the position limit type only when the camera projection flips. Perspective
        // after orthographic writes type 2, and orthographic after perspective writes type 0,
        // matching the choice made in Awake.
        if (!Camera.main.orthographic)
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
        else if (Is2D)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }
        // Lab3D applies the record's limits. Both calls run every frame whether or not anything
        // changed.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    // LateUpdate is called every frame, if the Behaviour is enabled.
    void LateUpdate()
    {
        // A VR trigger press picks from ShowLine.UseObj. A pick of one of this box's handles
        // starts a drag only if that handle is on the Point layer; a pick of the root selects the
        // box; any other pick clears ParentObj.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            string useName = ShowLine.UseObj.name;
            if (useName == gameObject.name + "CubLine_0"
                || useName == gameObject.name + "CubLine_1"
                || useName == gameObject.name + "CubLine_2"
                || useName == gameObject.name + "CubLine_3"
                || useName == gameObject.name + "CubLine_4"
                || useName == gameObject.name + "CubLine_5"
                || useName == gameObject.name + "CubLine_6"
                || useName == gameObject.name + "CubLine_7")
            {
                obj = ShowLine.UseObj;
                if (obj.layer == LayerMask.NameToLayer("Point"))
                {
                    // In this path ParentObj is set only for a Point-layer handle. The mouse path
                    // below sets it before the layer test.
                    ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                    DrawMash = true;
                }
            }
            else if (useName == gameObject.name)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }
        // A mouse press picks by Lab3D.lastSelectedGmeObjName. The handle is looked up under the
        // root by its full prefixed name.
        if (UnityEngine.Input.GetMouseButtonDown(0))
        {
            string selectedName = Lab3D.lastSelectedGmeObjName;
            if (selectedName == gameObject.name + "CubLine_0"
                || selectedName == gameObject.name + "CubLine_1"
                || selectedName == gameObject.name + "CubLine_2"
                || selectedName == gameObject.name + "CubLine_3"
                || selectedName == gameObject.name + "CubLine_4"
                || selectedName == gameObject.name + "CubLine_5"
                || selectedName == gameObject.name + "CubLine_6"
                || selectedName == gameObject.name + "CubLine_7")
            {
                obj = Lab3D.GetChildGameObjectByName(gameObject, selectedName);
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer("Point"))
                {
                    DrawMash = true;
                }
            }
            else if (selectedName == gameObject.name)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }
        else if (UnityEngine.Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame))
        {
            // A release ends the drag. The release is either mouse button up or, when
            // CameraMain_S.IsVR is set, a trigger release.
            if (DrawMash)
            {
                DrawMash = false;
                // Stops the dragged handle's TCControler, which the drag block stored in TC on an
                // earlier frame.
                TC.enabled = false;
                // Same recentring as in Awake: park the children, move the root to the new box
                // centre, reattach them, and zero the panel and ForSelect offsets. Without this
                // step the root would stay where it was after the box is resized.
                BoLi_1.transform.SetParent(EmptyGam.transform);
                BoLi_2.transform.SetParent(EmptyGam.transform);
                BoLi_3.transform.SetParent(EmptyGam.transform);
                BoLi_4.transform.SetParent(EmptyGam.transform);
                BoLi_5.transform.SetParent(EmptyGam.transform);
                BoLi_6.transform.SetParent(EmptyGam.transform);
                CubLine_0.transform.SetParent(EmptyGam.transform);
                CubLine_1.transform.SetParent(EmptyGam.transform);
                CubLine_2.transform.SetParent(EmptyGam.transform);
                CubLine_3.transform.SetParent(EmptyGam.transform);
                CubLine_4.transform.SetParent(EmptyGam.transform);
                CubLine_5.transform.SetParent(EmptyGam.transform);
                CubLine_6.transform.SetParent(EmptyGam.transform);
                CubLine_7.transform.SetParent(EmptyGam.transform);
                ForSelect.transform.SetParent(EmptyGam.transform);
                // Uses world positions of handles 0/6 for x, 0/2 for y and 0/1 for z. For example,
                // a top at world y 1.275 and a bottom at 1.0 put the root at y 1.1375.
                gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_6.transform.position.x) / 2f, (CubLine_0.transform.position.y + CubLine_2.transform.position.y) / 2f, (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);
                BoLi_1.transform.SetParent(gameObject.transform);
                BoLi_2.transform.SetParent(gameObject.transform);
                BoLi_3.transform.SetParent(gameObject.transform);
                BoLi_4.transform.SetParent(gameObject.transform);
                BoLi_5.transform.SetParent(gameObject.transform);
                BoLi_6.transform.SetParent(gameObject.transform);
                CubLine_0.transform.SetParent(gameObject.transform);
                CubLine_1.transform.SetParent(gameObject.transform);
                CubLine_2.transform.SetParent(gameObject.transform);
                CubLine_3.transform.SetParent(gameObject.transform);
                CubLine_4.transform.SetParent(gameObject.transform);
                CubLine_5.transform.SetParent(gameObject.transform);
                CubLine_6.transform.SetParent(gameObject.transform);
                CubLine_7.transform.SetParent(gameObject.transform);
                ForSelect.transform.SetParent(gameObject.transform);
                BoLi_1.transform.localPosition = new Vector3(0f, 0f, 0f);
                BoLi_2.transform.localPosition = new Vector3(0f, 0f, 0f);
                BoLi_3.transform.localPosition = new Vector3(0f, 0f, 0f);
                BoLi_4.transform.localPosition = new Vector3(0f, 0f, 0f);
                BoLi_5.transform.localPosition = new Vector3(0f, 0f, 0f);
                BoLi_6.transform.localPosition = new Vector3(0f, 0f, 0f);
                ForSelect.transform.localPosition = new Vector3(0f, 0f, 0f);
                // Rebuilds the meshes because their vertices are in the root's local space, which
                // has just shifted.
                CreatMesh();
            }
        }
        // While dragging, the handle named in obj drives the others each frame. Handles sharing
        // its x plane take its local x, and handles sharing its y plane take its local y; every
        // branch copies only x and y and never writes z. For example, dragging handle 0 to local
        // (-0.05, 0.1) sets x = -0.05 on handles 1, 2, 3 and y = 0.1 on handles 1, 6, 7, while 4
        // and 5 stay put.
        if (DrawMash)
        {
            if (obj.name == gameObject.name + "CubLine_0")
            {
                // GetComponent runs on every drag frame. TC keeps the last result so the release
                // branch can disable it.
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_1.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_2.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_1")
            {
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;
                // Handle 1 mirrors handle 0's case: it shares x with 0, 2, 3 and y with 0, 6, 7.
                CubLine_0.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_2.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_2")
            {
                // Bottom handles 2 and 3 send their y to bottom handles 4 and 5 instead of to the
                // top handles.
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_2.transform.localPosition.y, CubLine_5.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_3")
            {
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_0.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_1.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_2.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_3.transform.localPosition.y, CubLine_5.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_4")
            {
                // Handles 4–7 form the larger-x side. Handle 4's x goes to 5, 6, 7 and its y goes
                // to the bottom handles 2, 3, 5.
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_5.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_4.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_5")
            {
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.localPosition = new Vector3(CubLine_2.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_2.transform.localPosition.z);
                CubLine_3.transform.localPosition = new Vector3(CubLine_3.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_3.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_6.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_5.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_6")
            {
                // Top handle 6 sends its y to 0, 1, 7 and its x to 4, 5, 7; handle 7 below does
                // the same with 6 in place of 7.
                TC = CubLine_6.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_5.transform.localPosition.z);
                CubLine_7.transform.localPosition = new Vector3(CubLine_6.transform.localPosition.x, CubLine_6.transform.localPosition.y, CubLine_7.transform.localPosition.z);
            }
            else if (obj.name == gameObject.name + "CubLine_7")
            {
                TC = CubLine_7.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.localPosition = new Vector3(CubLine_0.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_0.transform.localPosition.z);
                CubLine_1.transform.localPosition = new Vector3(CubLine_1.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_1.transform.localPosition.z);
                CubLine_4.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_4.transform.localPosition.y, CubLine_4.transform.localPosition.z);
                CubLine_5.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_5.transform.localPosition.y, CubLine_5.transform.localPosition.z);
                CubLine_6.transform.localPosition = new Vector3(CubLine_7.transform.localPosition.x, CubLine_7.transform.localPosition.y, CubLine_6.transform.localPosition.z);
            }
            // Rebuilds every panel on each drag frame so the meshes follow the moved handles.
            CreatMesh();
        }
        // Handle visibility: hidden with no pick, shown when the pick is this root (matched by
        // name), and for any other pick hidden unless Lab3D.iShowModalLevel is 1. Handle 1's
        // activeSelf stands in for all eight, so the SetActive calls run only when the state
        // changes.
        if (ParentObj == null)
        {
            if (CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(false);
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
                CubLine_5.SetActive(false);
                CubLine_6.SetActive(false);
                CubLine_7.SetActive(false);
            }
        }
        else if (ParentObj.name == gameObject.name)
        {
            if (!CubLine_1.activeSelf)
            {
                CubLine_0.SetActive(true);
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
                CubLine_5.SetActive(true);
                CubLine_6.SetActive(true);
                CubLine_7.SetActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1 && CubLine_1.activeSelf)
        {
            CubLine_0.SetActive(false);
            CubLine_1.SetActive(false);
            CubLine_2.SetActive(false);
            CubLine_3.SetActive(false);
            CubLine_4.SetActive(false);
            CubLine_5.SetActive(false);
            CubLine_6.SetActive(false);
            CubLine_7.SetActive(false);
        }
    }

    /// <summary>
    /// Rebuilds all six panel meshes and ForSelect's mesh from the handles' current world
    /// positions, converted into the root's local space, and resizes each BoxCollider to match. It
    /// is called from Start, on each drag frame, and after the recentring on release.
    /// </summary>
    public void CreatMesh()
    {
        // Shared index list for the panels. With vertices 4–7 repeating 0–3, triangles
        // (0,3,1),(0,2,3) and (5,6,4),(5,7,6) cover the same quad with opposite windings, so each
        // panel shows from both sides; the other triangles reuse a vertex and have no area. This
        // works because each panel lists opposite corners at slots 0 and 3, and at 1 and 2.
        int[] triangles = new int[]
        {
            0,
            3,
            1,
            0,
            2,
            3,
            0,
            1,
            5,
            0,
            5,
            4,
            2,
            7,
            3,
            2,
            6,
            7,
            2,
            0,
            4,
            2,
            4,
            6,
            5,
            6,
            4,
            5,
            7,
            6,
            5,
            1,
            3,
            5,
            3,
            7
        };
        // Panel BoLi_1 spans handles 0–3, the smaller-x side.
        MeshVertices_0[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_0[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_0[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_0[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_0[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_0[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_0[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_0[7] = transform.InverseTransformPoint(CubLine_3.transform.position);
        // Vertices are assigned before triangles so every index up to 7 refers to an existing
        // vertex when the triangles are set. Reading MeshFilter.mesh gives each panel its own mesh
        // instance.
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_0;
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = triangles;
        float sumY_1 = CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y;
        float sumZ_1 = CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z;
        // The collider centre uses local coordinates: the side's x, plus midpoints in y and z. Its
        // size has zero thickness in x, the measured world height in y, and a fixed z depth of
        // 0.15, the depth of the layout from Awake.
        BoLi_1.GetComponent<BoxCollider>().center = new Vector3(CubLine_0.transform.localPosition.x, sumY_1 / 2f, sumZ_1 / 2f);
        float sizeY_1 = Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position);
        BoLi_1.GetComponent<BoxCollider>().size = new Vector3(0f, sizeY_1, 0.15f);
        // BoLi_2 spans handles 4–7, the larger-x side. Its collider is built the same way from
        // handles 6, 4 and 7.
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_7.transform.position);
        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = triangles;
        float sumY_2 = CubLine_6.transform.localPosition.y + CubLine_4.transform.localPosition.y;
        float sumZ_2 = CubLine_6.transform.localPosition.z + CubLine_7.transform.localPosition.z;
        BoLi_2.GetComponent<BoxCollider>().center = new Vector3(CubLine_6.transform.localPosition.x, sumY_2 / 2f, sumZ_2 / 2f);
        float sizeY_2 = Vector3.Distance(CubLine_6.transform.position, CubLine_4.transform.position);
        BoLi_2.GetComponent<BoxCollider>().size = new Vector3(0f, sizeY_2, 0.15f);
        // BoLi_3 spans the larger-z handles 1, 7, 3, 5, and its collider is flat in z.
        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = triangles;
        float sumY_3 = CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y;
        float sumX_3 = CubLine_2.transform.localPosition.x + CubLine_4.transform.localPosition.x;
        BoLi_3.GetComponent<BoxCollider>().center = new Vector3(sumX_3 / 2f, sumY_3 / 2f, CubLine_2.transform.localPosition.z);
        float sizeX_3 = Vector3.Distance(CubLine_2.transform.position, CubLine_4.transform.position);
        float sizeY_3 = Vector3.Distance(CubLine_2.transform.position, CubLine_0.transform.position);
        BoLi_3.GetComponent<BoxCollider>().size = new Vector3(sizeX_3, sizeY_3, 0f);
        // BoLi_4 spans the smaller-z handles 6, 0, 4, 2, and its collider is flat in z.
        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_2.transform.position);
        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = triangles;
        float sumY_4 = CubLine_3.transform.localPosition.y + CubLine_1.transform.localPosition.y;
        float sumX_4 = CubLine_3.transform.localPosition.x + CubLine_5.transform.localPosition.x;
        BoLi_4.GetComponent<BoxCollider>().center = new Vector3(sumX_4 / 2f, sumY_4 / 2f, CubLine_3.transform.localPosition.z);
        float sizeX_4 = Vector3.Distance(CubLine_3.transform.position, CubLine_5.transform.position);
        float sizeY_4 = Vector3.Distance(CubLine_3.transform.position, CubLine_1.transform.position);
        BoLi_4.GetComponent<BoxCollider>().size = new Vector3(sizeX_4, sizeY_4, 0f);
        // BoLi_5 is the top face (handles 6, 7, 0, 1), and its collider is flat in y.
        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_7.transform.position);
        MeshVertices_4[6] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[7] = transform.InverseTransformPoint(CubLine_1.transform.position);
        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = triangles;
        float sumZ_5 = CubLine_1.transform.localPosition.z + CubLine_0.transform.localPosition.z;
        float sumX_5 = CubLine_1.transform.localPosition.x + CubLine_7.transform.localPosition.x;
        BoLi_5.GetComponent<BoxCollider>().center = new Vector3(sumX_5 / 2f, CubLine_1.transform.localPosition.y, sumZ_5 / 2f);
        float sizeX_5 = Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position);
        float sizeZ_5 = Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position);
        BoLi_5.GetComponent<BoxCollider>().size = new Vector3(sizeX_5, 0f, sizeZ_5);
        // BoLi_6 is the bottom face (handles 2–5), and its collider is flat in y. Its x and z
        // sizes are measured between top handles 1 and 7, and between 1 and 0.
        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[7] = transform.InverseTransformPoint(CubLine_5.transform.position);
        BoLi_6.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_6.GetComponent<MeshFilter>().mesh.triangles = triangles;
        float sumZ_6 = CubLine_4.transform.localPosition.z + CubLine_5.transform.localPosition.z;
        float sumX_6 = CubLine_4.transform.localPosition.x + CubLine_2.transform.localPosition.x;
        BoLi_6.GetComponent<BoxCollider>().center = new Vector3(sumX_6 / 2f, CubLine_4.transform.localPosition.y, sumZ_6 / 2f);
        float sizeX_6 = Vector3.Distance(CubLine_1.transform.position, CubLine_7.transform.position);
        float sizeZ_6 = Vector3.Distance(CubLine_1.transform.position, CubLine_0.transform.position);
        BoLi_6.GetComponent<BoxCollider>().size = new Vector3(sizeX_6, 0f, sizeZ_6);
        // ForSelect gets all eight handles in handle order and its own index list: twelve
        // triangles, two per side of the box.
        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_Select[6] = transform.InverseTransformPoint(CubLine_6.transform.position);
        MeshVertices_Select[7] = transform.InverseTransformPoint(CubLine_7.transform.position);
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[]
        {
            0,
            3,
            1,
            0,
            2,
            3,
            0,
            4,
            2,
            0,
            6,
            4,
            0,
            1,
            7,
            0,
            7,
            6,
            2,
            5,
            3,
            2,
            4,
            5,
            5,
            4,
            6,
            5,
            6,
            7,
            5,
            7,
            1,
            5,
            1,
            3
        };
        // ForSelect's collider encloses the whole box, padded by 0.001 on each axis. For example,
        // the initial 0.04 × 0.15 × 0.15 box gets a 0.041 × 0.151 × 0.151 collider.
        float sumX_Select = CubLine_0.transform.localPosition.x + CubLine_6.transform.localPosition.x;
        float sumY_Select = CubLine_0.transform.localPosition.y + CubLine_2.transform.localPosition.y;
        float sumZ_Select = CubLine_0.transform.localPosition.z + CubLine_1.transform.localPosition.z;
        ForSelect.GetComponent<BoxCollider>().center = new Vector3(sumX_Select / 2f, sumY_Select / 2f, sumZ_Select / 2f);
        float sizeX_Select = Vector3.Distance(CubLine_0.transform.position, CubLine_6.transform.position);
        float sizeY_Select = Vector3.Distance(CubLine_0.transform.position, CubLine_2.transform.position);
        float sizeZ_Select = Vector3.Distance(CubLine_0.transform.position, CubLine_1.transform.position);
        ForSelect.GetComponent<BoxCollider>().size = new Vector3(sizeX_Select + 0.001f, sizeY_Select + 0.001f, sizeZ_Select + 0.001f);
    }

    /// <summary>
    /// Applies the stored pose, scale and N value to the live objects. It copies the *0 fields into
    /// the running fields, then sets position, rotation and scale from them; Start and
    /// ApplyPropertyPanel call it.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;
        // Setting the root's transform moves every child along with it, handles included, so
        // vector3Dates picks up the new handle positions on the next Update.
        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;
        // localScale is built as (length, width, height), as Awake recorded dWidth0 from
        // scale.y and dHeight0 from scale.z.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);
        // The root's ZheSheLv_S and ForSelect's ForSelected_S both get N from floatDates[0], so
        // the two values stay equal.
        gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }

    /// <summary>
    /// Runs first in every Update. It makes the stored pose and vector3Dates follow the live
    /// transform and handles, so the property panel and Start read current values; scale and
    /// floatDates are not touched here.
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
        labObj.vector3Dates[6] = CubLine_6.transform.position;
        labObj.vector3Dates[7] = CubLine_7.transform.position;
    }

    /// <summary>
    /// Fills Lab3D.propertySets with twelve rows in a fixed order: title, name, N value, line,
    /// title, x, y, z, title, rx, ry, rz. ApplyPropertyPanel reads them back by index, so any row
    /// added, removed or moved here must be matched there.
    /// </summary>
    private void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 450f, 356f);
        Lab3D.PropertyContentHeight = 300f;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;
        PropertySet psTitle = new PropertySet();
        psTitle.strName = "";
        psTitle.strCenter = "属性";
        psTitle.strType = "Title";
        Lab3D.propertySets.Add(psTitle);
        PropertySet psName = new PropertySet();
        psName.strName = "名称";
        psName.strEnd = "";
        psName.strType = "String";
        psName.strPlaceholder = "";
        psName.strProperty = labObj.showName;
        psName.isStrCannotEmpty = true;
        psName.isNameOrder = true;
        Lab3D.propertySets.Add(psName);
        PropertySet psRefraction = new PropertySet();
        psRefraction.strName = "折射率";
        psRefraction.strEnd = "";
        psRefraction.strType = "Double";
        psRefraction.strPlaceholder = "";
        // Shows N rounded to three decimals; for example, 1.5f becomes 1.5. ToString and
        // double.Parse both use the current culture, so the round trip agrees.
        psRefraction.dProperty = double.Parse(labObj.floatDates[0].ToString("0.000"));
        psRefraction.isStrCannotEmpty = true;
        psRefraction.isdMinMax = true;
        // The bounds 1.2999999523162842 and 2.0999999046325684 are the float values 1.3f and 2.1f
        // widened to double, and both ends are inclusive.
        psRefraction.dmin = 1.2999999523162842;
        psRefraction.isdminInclude = true;
        psRefraction.dmax = 2.0999999046325684;
        psRefraction.isdmaxInclude = true;
        Lab3D.propertySets.Add(psRefraction);
        PropertySet psLine = new PropertySet();
        psLine.strType = "Line";
        Lab3D.propertySets.Add(psLine);
        PropertySet psPositionTitle = new PropertySet();
        psPositionTitle.strName = "";
        psPositionTitle.strCenter = "位置";
        psPositionTitle.strType = "Title";
        Lab3D.propertySets.Add(psPositionTitle);
        PropertySet psX = new PropertySet();
        psX.strName = "x坐标";
        psX.strEnd = "米";
        psX.strType = "Double";
        psX.strPlaceholder = "";
        // Pose rows come from the *0 values that Update keeps in step with the transform,
        // formatted by Lab3D.strNumberRule. x is limited to [-1, 1], y to [0, 1] and z to [-0.75,
        // 0.75].
        psX.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        psX.isStrCannotEmpty = true;
        psX.isdMinMax = true;
        psX.dmin = -1.0;
        psX.isdminInclude = true;
        psX.dmax = 1.0;
        psX.isdmaxInclude = true;
        Lab3D.propertySets.Add(psX);
        PropertySet psY = new PropertySet();
        psY.strName = "y坐标";
        psY.strEnd = "米";
        psY.strType = "Double";
        psY.strPlaceholder = "";
        psY.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        psY.isStrCannotEmpty = true;
        psY.isdMinMax = true;
        psY.dmin = 0.0;
        psY.isdminInclude = true;
        psY.dmax = 1.0;
        psY.isdmaxInclude = true;
        Lab3D.propertySets.Add(psY);
        PropertySet psZ = new PropertySet();
        psZ.strName = "z坐标";
        psZ.strEnd = "米";
        psZ.strType = "Double";
        psZ.strPlaceholder = "";
        psZ.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        psZ.isStrCannotEmpty = true;
        psZ.isdMinMax = true;
        psZ.dmin = -0.75;
        psZ.isdminInclude = true;
        psZ.dmax = 0.75;
        psZ.isdmaxInclude = true;
        Lab3D.propertySets.Add(psZ);
        PropertySet psRotationTitle = new PropertySet();
        psRotationTitle.strName = "";
        psRotationTitle.strCenter = "角度";
        psRotationTitle.strType = "Title";
        Lab3D.propertySets.Add(psRotationTitle);
        // Each rotation row is limited to [-360, 360] degrees, both ends included.
        PropertySet psRX = new PropertySet();
        psRX.strName = "绕x轴角度";
        psRX.strEnd = "度";
        psRX.strType = "Double";
        psRX.strPlaceholder = "";
        psRX.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        psRX.isStrCannotEmpty = true;
        psRX.isdMinMax = true;
        psRX.dmin = -360.0;
        psRX.isdminInclude = true;
        psRX.dmax = 360.0;
        psRX.isdmaxInclude = true;
        Lab3D.propertySets.Add(psRX);
        PropertySet psRY = new PropertySet();
        psRY.strName = "绕y轴角度";
        psRY.strEnd = "度";
        psRY.strType = "Double";
        psRY.strPlaceholder = "";
        psRY.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        psRY.isStrCannotEmpty = true;
        psRY.isdMinMax = true;
        psRY.dmin = -360.0;
        psRY.isdminInclude = true;
        psRY.dmax = 360.0;
        psRY.isdmaxInclude = true;
        Lab3D.propertySets.Add(psRY);
        PropertySet psRZ = new PropertySet();
        psRZ.strName = "绕z轴角度";
        psRZ.strEnd = "度";
        psRZ.strType = "Double";
        psRZ.strPlaceholder = "";
        psRZ.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        psRZ.isStrCannotEmpty = true;
        psRZ.isdMinMax = true;
        psRZ.dmin = -360.0;
        psRZ.isdminInclude = true;
        psRZ.dmax = 360.0;
        psRZ.isdmaxInclude = true;
        Lab3D.propertySets.Add(psRZ);
    }

    /// <summary>
    /// The i steps skip title and line rows. Each i++ without a read must match a non-data row
    /// added in SetPropertyPanel.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        // Index trace against SetPropertyPanel: 0 title (skipped), 1 name, 2 N, 3 line and 4 title
        // (skipped), 5–7 x, y, z, 8 title (skipped), 9–11 rx, ry, rz.
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        // The panel's double is narrowed back to float for floatDates[0].
        labObj.floatDates[0] = (float)Lab3D.propertySets[i++].dProperty;
        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;
        // Only the stored fields are written above. PreparObjDatasForRun then moves, turns and
        // rescales the box and sets N on both components.
        PreparObjDatasForRun();
    }

}
