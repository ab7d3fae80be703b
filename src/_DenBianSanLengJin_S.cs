/*
 * Builds an editable triangular prism from six handle objects (CubLine_0 to CubLine_5), keeps five
 * mesh pieces and a convex selection hull in step with those handles, and registers the prism with
 * Lab3D's object list, context menu and LabProgram variables. Awake places the handles, centres
 * the root on them and fills a LabObjectOptics record. Start applies that record back to the
 * transform and builds the meshes. Each Update copies the live transform and handle positions into
 * the record. LateUpdate handles selection and handle dragging by mouse or VR trigger, rebuilds
 * the meshes every frame while a drag is active, and recentres the root on release. The labObj
 * record is the shared state through which the property panel, PreparObjDatasForRun and
 * DealObjDatasInUpdate_RuningAndPause exchange values.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Handles 0, 2 and 4 form the front triangle (z offset −0.1 at creation), and 1, 3 and 5 form the
/// matching back one (+0.1). Each even handle is paired with the next odd one along a prism edge,
/// and every index choice in the mesh and drag code follows that pairing.
/// </summary>
public class _DenBianSanLengJin_S : MonoBehaviour
{

    /// <summary>
    /// Mesh pieces rebuilt from handle positions. BoLi_1 to BoLi_3 are the three side quads, and
    /// BoLi_4 and BoLi_5 are the two end triangles, whose roles swap between CreatMesh and NewMesh.
    /// </summary>
    GameObject BoLi_1;
    GameObject BoLi_2;
    GameObject BoLi_3;
    GameObject BoLi_4;
    GameObject BoLi_5;
    /// <summary>
    /// ForSelect carries a convex collider spanning all six handles and is the selectable hull.
    /// EmptyGam is a scene object found by name and serves only as a temporary parent while the
    /// root is moved.
    /// </summary>
    GameObject ForSelect;
    GameObject EmptyGam;



    /// <summary>
    /// These fields are public, but Awake overwrites each one with the child whose name starts with
    /// the same text, so values assigned in the inspector are replaced.
    /// </summary>
    public GameObject CubLine_0;
    public GameObject CubLine_1;
    public GameObject CubLine_2;
    public GameObject CubLine_3;
    public GameObject CubLine_4;
    public GameObject CubLine_5;

    Vector3 OldCubLine_0;
    Vector3 OldCubLine_1;
    Vector3 OldCubLine_2;
    Vector3 OldCubLine_3;
    Vector3 OldCubLine_4;
    Vector3 OldCubLine_5;

    /// <summary>
    /// Reference median vectors, captured once in Awake in world space; each runs from the midpoint
    /// of the other two front-face handles to the named handle. With the creation offsets, Cub24_0
    /// is (0, 0.1·√3, 0), Cub02_4 is (0.15, −0.05·√3, 0) and Cub04_2 is (−0.15, −0.05·√3, 0).
    /// LateUpdate dots a current median with these to tell whether a vertex has been dragged across
    /// the opposite edge.
    /// </summary>
    Vector3 Cub24_0;
    Vector3 Cub02_4;
    Vector3 Cub04_2;

    /// <summary>
    /// obj holds the handle last picked through the VR trigger. ParentObj is the current selection
    /// as this script sees it (this root, a handle's root, or null), and it drives handle
    /// visibility at the end of LateUpdate.
    /// </summary>
    GameObject obj;
    GameObject ParentObj;

    /// <summary>
    /// Reused vertex buffers, one per mesh piece. All five BoLi buffers have eight slots, though
    /// the cap pieces fill only the first six.
    /// </summary>
    Vector3[] MeshVertices_1 = new Vector3[8];
    Vector3[] MeshVertices_2 = new Vector3[8];
    Vector3[] MeshVertices_3 = new Vector3[8];
    Vector3[] MeshVertices_4 = new Vector3[8];
    Vector3[] MeshVertices_5 = new Vector3[8];
    Vector3[] MeshVertices_Select = new Vector3[6];

    int[] MeshTriangles_1;
    int[] MeshTriangles_2;
    int[] MeshTriangles_3;
    int[] MeshTriangles_4;
    int[] MeshTriangles_5;
    int[] MeshTriangles_Select;

    List<GameObject> ChildGam;

    /// <summary>
    /// V3Dot holds the last median dot product, and DrawMash is true while a handle drag is in
    /// progress. Is2D and Is3D record which projection branch last wrote the limit types, so Update
    /// rewrites them only when Camera.main.orthographic changes. FirstCrest gates a one-time copy
    /// in Update.
    /// </summary>
    float V3Dot;
    bool DrawMash;
    bool Is2D;
    bool Is3D;
    bool FirstCrest;
    bool CubDot;

    Ray ray;
    LayerMask Mask;
    RaycastHit hit ;
    /// <summary>
    /// labObj is the shared record for this prism in Lab3D.labObjs. TC is the TCControler of the
    /// handle being dragged; it is enabled during the drag and disabled on release.
    /// </summary>
    LabObjectOptics labObj;
    TCControler TC;

    // Use this for initialization
    void Awake()
    {
        // Child lookups go by name prefix, so each child in the prefab must keep a name starting
        // with these texts.
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_1");
        BoLi_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_2");
        BoLi_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_3");
        BoLi_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_4");
        BoLi_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_5");
        ForSelect = Lab3D.GetChildGameObjectStartsWith(gameObject, "ForSelect");
        CubLine_0 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_0");
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_4");
        CubLine_5 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_5");
        EmptyGam = GameObject.Find("EmptyGam");

        // On each face the handle offsets form an equilateral triangle of side 0.2. Handles 2 and
        // 4 sit at x = ∓0.1, y = 0, and handle 0 sits at y = 0.1·√3 ≈ 0.173, so its distance to
        // either is √(0.01 + 0.03) = 0.2.
        CubLine_0.transform.position = new Vector3(0, 0.1f * Mathf.Sqrt(3), -0.1f) + gameObject.transform.position;
        CubLine_1.transform.position = new Vector3(0, 0.1f * Mathf.Sqrt(3), 0.1f) + gameObject.transform.position;
        CubLine_2.transform.position = new Vector3(-0.1f, 0, -0.1f) + gameObject.transform.position;
        CubLine_3.transform.position = new Vector3(-0.1f, 0, 0.1f) + gameObject.transform.position;
        CubLine_4.transform.position = new Vector3(0.1f, 0, -0.1f) + gameObject.transform.position;
        CubLine_5.transform.position = new Vector3(0.1f, 0, 0.1f) + gameObject.transform.position;

        // Computed after the handles are placed and before any reparenting, so these medians
        // describe the creation shape in world axes. They are never recomputed afterwards.
        Cub24_0 = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2;
        Cub02_4 = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2;
        Cub04_2 = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2;

        // Post-increment: the counter value before the increment goes into the name, and the
        // counter then advances for the next instance.
        gameObject.name = "Den±äÈý±ßÐÎËþ" + Lab3D.ObjNameNO++;
        ParentObj = gameObject;
        ParentObj.name = gameObject.name;

        // Handles are renamed with the root name as prefix. LateUpdate's VR path identifies this
        // instance's handles by comparing against exactly these names.
        CubLine_0.name = gameObject.name + "CubLine_0";
        CubLine_1.name = gameObject.name + "CubLine_1";
        CubLine_2.name = gameObject.name + "CubLine_2";
        CubLine_3.name = gameObject.name + "CubLine_3";
        CubLine_4.name = gameObject.name + "CubLine_4";
        CubLine_5.name = gameObject.name + "CubLine_5";

        // Children are detached to EmptyGam first so that moving the root next does not drag them
        // along. SetParent keeps world positions by default, so the handles stay where they are.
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

        // The root moves to the front-triangle centroid in x and y, and halfway between the two
        // faces in z. With the creation offsets, x = (0 − 0.1 + 0.1)/3 = 0, y = (0.173 + 0 + 0)/3
        // ≈ 0.058 and z = (−0.1 + 0.1)/2 = 0, so the root rises about 0.058 above where it
        // started.
        gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3f,
            (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3f,
            (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

        // Reattaching keeps world positions, so the handles end up with local offsets measured
        // from the new centre.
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

        // Mesh pieces sit at the root origin because CreatMesh writes their vertices in the root's
        // local space through InverseTransformPoint.
        BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
        BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
        ForSelect.transform.localPosition = new Vector3(0, 0, 0);

        // Position, angles and scale are stored twice: as vectors in position0, eulerAngles0 and
        // scale0, and as separate doubles further down. The doubles are what PreparObjDatasForRun
        // and the property panel read.
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;

        int a = 0;
        // showName reads the counter after the increment above, so its number is one higher than
        // the one in gameObject.name. For a counter of 5, the name ends in 5 and showName ends in
        // 6.
        labObj.showName = "Den±äÈý±ßÐÎËþ" + (Lab3D.ObjNameNO + a);
        // On a clash with another record's showName, a is bumped and b is reset to −1, so the
        // loop's b++ restarts the scan at 0. The loop ends only when a full pass finds no clash.
        for (int b = 0; b < Lab3D.labObjs.Count; b++)
        {
            if (Lab3D.labObjs[b] != labObj && labObj.showName == Lab3D.labObjs[b].showName)
            {
                a++;
                labObj.showName = "Den±äÈý±ßÐÎËþ" + (Lab3D.ObjNameNO + a);
                b = -1;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "Den±äÈý±ßÐÎ¾µÏñ";
        labObj.type = "`¢Î–";
        labObj.iSelectOrder = 1;

        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // The limit types differ between projections, and the flag set here lets Update detect a
        // later switch.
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
        // The allowed position range is the desktop box inset by 1.0 in x and 1.25 in z. In y it
        // starts 2.055 above the desktop minimum and ends 1.0 below the desktop maximum.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1.0f, Lab3D.labScene.desktopMin.y + 2.0f + 0.055f, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1.0f, Lab3D.labScene.desktopMax.y - 1.0f, Lab3D.labScene.desktopMax.z - 1.25f);
        labObj.limitEXType = 0;
        labObj.limitEYType = 0;
        labObj.limitEZType = 0;

        // floatDates[0] carries the N value of ZheSheLv_S. PreparObjDatasForRun pushes it back to
        // both that component and ForSelected_S.
        labObj.floatDates.Add(gameObject.GetComponent<ZheSheLv_S>().N);

        // vector3Dates holds the six handle world positions in handle order. Start reads indices
        // 0–5, and every Update rewrites them.
        labObj.vector3Dates.Add(CubLine_0.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_5.transform.position);

        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dWidth0 = gameObject.transform.localScale.y;
        labObj.dHeight0 = gameObject.transform.localScale.z;

        // Two menu entries, each with state 2. The dialog named below is the property panel.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0, 0, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "修改物理属性";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "修改光学参数";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "界面/设置对话框/PropertySetDialog";

        // The record is added last, after the showName scan, so that scan never compares the
        // record against itself.
        Lab3D.labObjs.Add(labObj);
    }

    
    void Start()
    {
        // This call must run first. It sets labObj.x through labObj.rz, which the variables below
        // use as initial values, and it moves the root, carrying the child handles with it.
        PreparObjDatasForRun();

        // Restores the handles to the stored world positions after the root move. Anything written
        // to vector3Dates between Awake and Start therefore decides the shape.
        CubLine_0.transform.position = labObj.vector3Dates[0];
        CubLine_1.transform.position = labObj.vector3Dates[1];
        CubLine_2.transform.position = labObj.vector3Dates[2];
        CubLine_3.transform.position = labObj.vector3Dates[3];
        CubLine_4.transform.position = labObj.vector3Dates[4];
        CubLine_5.transform.position = labObj.vector3Dates[5];

        CreatMesh();

        // Registers six program variables named showName plus a suffix, each seeded with the live
        // value as both initial and current text. The names use showName as it stands at this
        // moment.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + ".x";
        bl.strType = "";
        bl.strNote = "x×ø±ê";
        bl.strInitValue = labObj.x.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".y";
        bl.strType = "";
        bl.strNote = "y×ø±ê";
        bl.strInitValue = labObj.y.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".z";
        bl.strType = "";
        bl.strNote = "z×ø±ê";
        bl.strInitValue = labObj.z.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".rx";
        bl.strType = "";
        bl.strNote = "楗堕노";
        bl.strInitValue = labObj.rx.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".ry";
        bl.strType = "";
        bl.strNote = "φ角";
        bl.strInitValue = labObj.ry.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".rz";
        bl.strType = "";
        bl.strNote = "艸角";
        bl.strInitValue = labObj.rz.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }



    void Update()
    {
        // Runs first, so x0 through rz0 and vector3Dates reflect the transform before this frame's
        // position and velocity fixes.
        DealObjDatasInUpdate_RuningAndPause();

        // Switches the limit types when the camera projection changes after Awake. Each branch
        // flips both flags, so it fires once per switch.
        if (!Camera.main.orthographic && Is3D == true)
        {
            labObj.limitPXType = 2;
            labObj.limitPYType = 2;
            labObj.limitPZType = 2;
            Is3D = false;
            Is2D = true;
        }
        else if (Camera.main.orthographic && Is2D == true)
        {
            labObj.limitPXType = 0;
            labObj.limitPYType = 0;
            labObj.limitPZType = 0;
            Is3D = true;
            Is2D = false;
        }

        // These Lab3D calls run after the projection check, so they see the limit types written
        // above.
        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        // Runs once, on the first Update, and records the handle positions after the first
        // FixPosition and FixVelocity pass.
        if (!FirstCrest)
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
   



    void LateUpdate()
    {
        // VR path: the trigger's target is matched by name against this instance's renamed
        // handles. A handle starts a drag only if its layer is Ignore Raycast; the root itself
        // selects the prism, and anything else clears the selection.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj.name == gameObject.name + "CubLine_0" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_1" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_2" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_3" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_4" ||
                ShowLine.UseObj.name == gameObject.name + "CubLine_5")
            {
                obj = ShowLine.UseObj;
                // Looks up the root from the handle with depth argument 1, so ParentObj becomes
                // this prism's root when the handle is one of its children.
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer("Ignore Raycast"))
                {
                    DrawMash = true;
                }
            }
            else if (ShowLine.UseObj.name == gameObject.name)
            {
                // Selecting the root shows the handles without starting a drag.
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Mouse path: a hit on one of these handles that is in the Ignore Raycast layer starts
            // a drag. A hit on any other object leaves ParentObj unchanged, and only a miss falls
            // back to Lab3D.lastSelectedGmeObjName to select or clear.
            GameObject rayObj = ForRay.Obj_ForPlayercontroller;
            if (rayObj != null)
            {
                if ((rayObj == CubLine_0 || rayObj == CubLine_1 || rayObj == CubLine_2 ||
                    rayObj == CubLine_3 || rayObj == CubLine_4 || rayObj == CubLine_5) &&
                    rayObj.layer == LayerMask.NameToLayer("Ignore Raycast"))
                {
                    ParentObj = Lab3D.GetRootGameObjectFormChild(rayObj, 1);
                    DrawMash = true;
                }
            }
            else if (Lab3D.lastSelectedGmeObjName == gameObject.name)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }
        else if ((Input.GetMouseButtonUp(0) || (CameraMain_S.IsVR && ShowLine.TriggerReleasedThisFrame)) && DrawMash)
        {
            // End of a drag, by mouse release or VR trigger release. The root is recentred with
            // the same detach, move and reattach sequence as Awake, and reattaching to the root
            // also undoes the handle-under-handle parenting made during the drag.
            DrawMash = false;
            TC.enabled = false;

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

            gameObject.transform.position = new Vector3((CubLine_0.transform.position.x + CubLine_2.transform.position.x + CubLine_4.transform.position.x) / 3f,
                (CubLine_0.transform.position.y + CubLine_2.transform.position.y + CubLine_4.transform.position.y) / 3f,
                (CubLine_0.transform.position.z + CubLine_1.transform.position.z) / 2f);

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

            BoLi_1.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_2.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_3.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_4.transform.localPosition = new Vector3(0, 0, 0);
            BoLi_5.transform.localPosition = new Vector3(0, 0, 0);
            ForSelect.transform.localPosition = new Vector3(0, 0, 0);

            // The meshes are rebuilt after the recentre because vertex positions are relative to
            // the root, which has just moved.
            CreatMesh();
        }

        // Runs every frame of a drag. The grabbed handle is found by the mouse target or by obj
        // from the VR path, and its TCControler is enabled. Its partner on the other face is
        // parented under it, so the pair moves together and that prism edge stays joined.
        if (DrawMash)
        {
            if (ForRay.Obj_ForPlayercontroller == CubLine_0 || obj == CubLine_0)
            {
                TC = CubLine_0.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_1.transform.SetParent(CubLine_0.transform);
                // Handles 0 and 1 both test the front vertex CubLine_0, since the pair moves as
                // one. Likewise, 2 and 3 test CubLine_2, and 4 and 5 test CubLine_4.
                Vector3 V = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub24_0, V);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_1 || obj == CubLine_1)
            {
                TC = CubLine_1.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_0.transform.SetParent(CubLine_1.transform);
                Vector3 V = CubLine_0.transform.position - (CubLine_2.transform.position + CubLine_4.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub24_0, V);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_2 || obj == CubLine_2)
            {
                TC = CubLine_2.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_3.transform.SetParent(CubLine_2.transform);
                Vector3 V = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub04_2, V);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_3 || obj == CubLine_3)
            {
                TC = CubLine_3.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_2.transform.SetParent(CubLine_3.transform);
                Vector3 V = CubLine_2.transform.position - (CubLine_0.transform.position + CubLine_4.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub04_2, V);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_4 || obj == CubLine_4)
            {
                TC = CubLine_4.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_5.transform.SetParent(CubLine_4.transform);
                Vector3 V = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub02_4, V);
            }
            else if (ForRay.Obj_ForPlayercontroller == CubLine_5 || obj == CubLine_5)
            {
                TC = CubLine_5.GetComponent<TCControler>();
                TC.enabled = true;
                CubLine_4.transform.SetParent(CubLine_5.transform);
                Vector3 V = CubLine_4.transform.position - (CubLine_0.transform.position + CubLine_2.transform.position) / 2;
                V3Dot = Vector3.Dot(Cub02_4, V);
            }

            // A positive dot means the vertex is still on its original side of the opposite edge,
            // so the normal winding is used. A negative dot means it crossed: dragging CubLine_0
            // from y ≈ 0.173 to y = −0.05 gives V = (0, −0.05, 0) and a dot of about −0.0087, so
            // NewMesh builds the reversed layout. A dot of exactly zero rebuilds nothing that
            // frame.
            if (V3Dot > 0)
            {
                CreatMesh();
            }
            else if (V3Dot < 0)
            {
                NewMesh();
            }
        }

        // Handle visibility follows ParentObj. CubLine_1.activeSelf stands in for all six handles,
        // so SetActive runs only when the state changes.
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
        }
    }



    /// <summary>
    /// Rebuilds every mesh piece from the six handle positions, in the root's local space and in
    /// the layout used while the shape is not flipped. Each piece ends with its MeshCollider
    /// pointed at the new mesh.
    /// </summary>
    public void CreatMesh()
    {
        // Side quad on edges 0–1 and 2–3. Vertices 4–7 repeat 0–3 so the shared 36-index box list
        // fits, which collapses the box onto one quad; triangles that repeat a corner, such as
        // 0,1,5, cover no area.
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);

        // Reading .mesh gives this object its own mesh instance, so writing vertices here leaves
        // the shared asset alone. Vertices go in before triangles so the new index list is checked
        // against the eight new vertices.
        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[36] { 0, 3, 1, 0, 2, 3,
           0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6,
            5, 1, 3, 5, 3, 7};
        // The off/on toggle after assigning sharedMesh makes the collider rebuild from the
        // vertices just written.
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_1.GetComponent<MeshCollider>().enabled = true;

        //first

        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
        // Side quad on edges 2–3 and 4–5, with the same layout and index list as BoLi_1.
        MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);

        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[36] { 0, 3, 1, 0, 2, 3,
            0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1,
            3, 5, 3, 7 };
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;

        //second


        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        // Side quad on edges 0–1 and 4–5, listed as 1, 0, 5, 4 so the same index list produces
        // this face.
        MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_4.transform.position);

        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[36] { 0, 3, 1, 0, 2, 3,
            0, 1, 5, 0, 5, 4, 2, 7, 3, 2, 6, 7, 2, 0, 4, 2, 4, 6, 5, 6, 4, 5, 7, 6, 5, 1,
            3, 5, 3, 7 };
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;

        //third


        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        // Back end cap. Each back-face handle (1, 3, 5) appears twice, so of the six triangles
        // only 0,2,4 and 1,5,3 have three distinct corners. The result is the triangle 1–3–5 in
        // both windings.
        MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_5.transform.position);



        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[18] {
        0, 1, 3, 0, 1, 2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;

        //forth



        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // Front end cap from handles 0, 2 and 4, built the same way with its own index list; again
        // only two triangles, in opposite windings, have distinct corners.
        MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_4.transform.position);



        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[18] {
        0, 3, 1, 0, 2, 3, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;

        //fifth



        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // Selection hull over all six handles. Its collider is set convex, so the prism can be
        // picked as a solid.
        MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[24] {
            0, 3, 1, 0, 2, 3,
            0, 4, 2, 2, 5, 3, 2, 4, 5, 4, 1, 5, 4, 0, 1, 1, 3, 5 };
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }
    /// <summary>
    /// Uses the same vertex layout as CreatMesh and is called while V3Dot is negative. Every
    /// side-quad and hull triangle has its winding reversed, and the two end caps swap pieces:
    /// BoLi_4 takes the front handles 0, 2, 4 and BoLi_5 the back handles 1, 3, 5.
    /// </summary>
    public void NewMesh()
    {
        MeshVertices_1[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_1[4] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_1[5] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_1[6] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_1[7] = transform.InverseTransformPoint(CubLine_3.transform.position);

        BoLi_1.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_1;
        BoLi_1.GetComponent<MeshFilter>().mesh.triangles = new int[36] { 0, 1, 3, 0, 3, 2,
            0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3,
            1, 5, 7, 3 };
        BoLi_1.GetComponent<MeshCollider>().sharedMesh = BoLi_1.GetComponent<MeshFilter>().mesh;
        BoLi_1.GetComponent<MeshCollider>().enabled = false;
        BoLi_1.GetComponent<MeshCollider>().enabled = true;

        //first

        MeshVertices_2[0] = transform.InverseTransformPoint(CubLine_2.transform.position);
        // Same vertex order as in CreatMesh; only the triangle list differs.
        MeshVertices_2[1] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[2] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[3] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_2[4] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_2[5] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_2[6] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_2[7] = transform.InverseTransformPoint(CubLine_5.transform.position);

        BoLi_2.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_2;
        BoLi_2.GetComponent<MeshFilter>().mesh.triangles = new int[36] { 0, 1, 3, 0, 3, 2,
            0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3,
            1, 5, 7, 3 };
        BoLi_2.GetComponent<MeshCollider>().sharedMesh = BoLi_2.GetComponent<MeshFilter>().mesh;
        BoLi_2.GetComponent<MeshCollider>().enabled = false;
        BoLi_2.GetComponent<MeshCollider>().enabled = true;

        //second


        MeshVertices_3[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[2] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[3] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_3[4] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_3[5] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_3[6] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_3[7] = transform.InverseTransformPoint(CubLine_4.transform.position);

        BoLi_3.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_3;
        BoLi_3.GetComponent<MeshFilter>().mesh.triangles = new int[36] { 0, 1, 3, 0, 3, 2,
            0, 5, 1, 0, 4, 5, 2, 3, 7, 2, 7, 6, 2, 4, 0, 2, 6, 4, 5, 4, 6, 5, 6, 7, 5, 3,
            1, 5, 7, 3 };
        BoLi_3.GetComponent<MeshCollider>().sharedMesh = BoLi_3.GetComponent<MeshFilter>().mesh;
        BoLi_3.GetComponent<MeshCollider>().enabled = false;
        BoLi_3.GetComponent<MeshCollider>().enabled = true;

        //third


        MeshVertices_4[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // Front cap, moved here from BoLi_5, using the index list CreatMesh gives BoLi_5.
        MeshVertices_4[1] = transform.InverseTransformPoint(CubLine_0.transform.position);
        MeshVertices_4[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[3] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_4[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_4[5] = transform.InverseTransformPoint(CubLine_4.transform.position);



        BoLi_4.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_4;
        BoLi_4.GetComponent<MeshFilter>().mesh.triangles = new int[18] { 0, 1, 3, 0, 3,
            2, 0, 5, 4, 0, 1, 5, 0, 4, 2, 1, 3, 5 };
        BoLi_4.GetComponent<MeshCollider>().sharedMesh = BoLi_4.GetComponent<MeshFilter>().mesh;
        BoLi_4.GetComponent<MeshCollider>().enabled = false;
        BoLi_4.GetComponent<MeshCollider>().enabled = true;

        //forth



        MeshVertices_5[0] = transform.InverseTransformPoint(CubLine_1.transform.position);
        // Back cap, moved here from BoLi_4, using the index list CreatMesh gives BoLi_4.
        MeshVertices_5[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_5[2] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_5[4] = transform.InverseTransformPoint(CubLine_5.transform.position);
        MeshVertices_5[5] = transform.InverseTransformPoint(CubLine_5.transform.position);

        BoLi_5.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_5;
        BoLi_5.GetComponent<MeshFilter>().mesh.triangles = new int[18] { 0, 1, 3, 0, 3,
            2, 0, 4, 5, 0, 5, 1, 0, 2, 4, 1, 5, 3 };
        BoLi_5.GetComponent<MeshCollider>().sharedMesh = BoLi_5.GetComponent<MeshFilter>().mesh;
        BoLi_5.GetComponent<MeshCollider>().enabled = false;
        BoLi_5.GetComponent<MeshCollider>().enabled = true;

        //fifth


        MeshVertices_Select[0] = transform.InverseTransformPoint(CubLine_0.transform.position);
        // Same six hull vertices; the index list is CreatMesh's with each triangle reversed.
        MeshVertices_Select[1] = transform.InverseTransformPoint(CubLine_1.transform.position);
        MeshVertices_Select[2] = transform.InverseTransformPoint(CubLine_2.transform.position);
        MeshVertices_Select[3] = transform.InverseTransformPoint(CubLine_3.transform.position);
        MeshVertices_Select[4] = transform.InverseTransformPoint(CubLine_4.transform.position);
        MeshVertices_Select[5] = transform.InverseTransformPoint(CubLine_5.transform.position);
        ForSelect.GetComponent<MeshFilter>().mesh.vertices = MeshVertices_Select;
        ForSelect.GetComponent<MeshFilter>().mesh.triangles = new int[24] {
            0, 1, 3, 0, 3, 2,
            0, 2, 4, 2, 3, 5, 2, 5, 4, 4, 5, 1, 4, 1, 0, 1, 5, 3};
        ForSelect.GetComponent<MeshCollider>().sharedMesh = ForSelect.GetComponent<MeshFilter>().mesh;
        ForSelect.GetComponent<MeshCollider>().convex = true;
        ForSelect.GetComponent<MeshCollider>().enabled = false;
        ForSelect.GetComponent<MeshCollider>().enabled = true;
    }

    #region PrepareObjDatasForRun and DealObjDatasInUpdate_RuningAndPause

    /// <summary>
    /// Copies the stored values x0 through dHeight0 into the live fields and applies them to the
    /// root transform, then pushes floatDates[0] to both components. Start and ApplyPropertyPanel
    /// call it, and the child handles follow the root move.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;
        
        //eulerAngles
        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        //localScale
        labObj.dLength = labObj.dLength0;
        labObj.dWidth = labObj.dWidth0;
        labObj.dHeight = labObj.dHeight0;

        gameObject.transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        gameObject.transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        // Scale is written as (dLength, dWidth, dHeight), as Awake stores x, y, z into dLength0,
        // dWidth0, dHeight0.
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dWidth, (float)labObj.dHeight);

        //zeshelv
        gameObject.GetComponent<ZheSheLv_S>().N = labObj.floatDates[0];
        // ForSelected_S receives the same value, keeping the two components equal.
        ForSelect.GetComponent<ForSelected_S>().N = labObj.floatDates[0];
    }

    /// <summary>
    /// Runs at the start of every Update, so the *0 fields and vector3Dates always mirror the live
    /// transform and handles. Scale is not written back here.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;
        //eulerAngles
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

    #endregion
    
    #region SetPropertyPanel and ApplyPropertyPanel

    /// <summary>
    /// Builds the property form rows in a fixed order that ApplyPropertyPanel reads back by index.
    /// The order is: 0 header, 1 name, 2 N value, 3 line, 4 header, 5–7 x, y, z, 8 header, 9–11 the
    /// three angles.
    /// </summary>
    private void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        // The form is 450 by 356 with a content height of 300, and has neither the init button nor
        // the BL button.
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 356);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        PropertySet ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "属性";
        ps.strType = Lab3D.strTypeCenter;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "Ãû³Æ";
        ps.strEnd = "";
        ps.strType = Lab3D.strTypeString;
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "²´ËɵðÏÊÄÊ¸";
        ps.strEnd = "";
        ps.strType = Lab3D.strTypeDouble;
        ps.strPlaceholder = "";
        // The value is formatted to one decimal and parsed back, so 1.53 shows as 1.5. The field
        // accepts 1.3 to 2.1 inclusive.
        ps.dProperty = double.Parse(labObj.floatDates[0].ToString("0.0"));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = 1.3f; ps.isdminInclude = true; ps.dmax = 2.1f; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strType = Lab3D.strTypeLine;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "位置";
        ps.strType = Lab3D.strTypeCenter;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "x×ø±ê";
        ps.strEnd = "m";
        ps.strType = Lab3D.strTypeDouble;
        ps.strPlaceholder = "";
        // Initial values come from x0 to z0, which DealObjDatasInUpdate_RuningAndPause keeps equal
        // to the live position. x is limited to −1 to 1 m.
        ps.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = -1; ps.isdminInclude = true; ps.dmax = 1; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "y×ø±ê";
        ps.strEnd = "m";
        ps.strType = Lab3D.strTypeDouble;
        ps.strPlaceholder = "";
        // y is limited to 0 to 1 m, and z to −0.75 to 0.75 m, with both ends inclusive.
        ps.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = 0; ps.isdminInclude = true; ps.dmax = 1; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "z×ø±ê";
        ps.strEnd = "m";
        ps.strType = Lab3D.strTypeDouble;
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = -0.75; ps.isdminInclude = true; ps.dmax = 0.75; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "";
        ps.strCenter = "角度";
        ps.strType = Lab3D.strTypeCenter;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "楗堕노";
        ps.strEnd = "度";
        ps.strType = Lab3D.strTypeDouble;
        ps.strPlaceholder = "";
        // The angle rows accept −360 to 360 degrees inclusive.
        ps.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = -360; ps.isdminInclude = true; ps.dmax = 360; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "φ角";
        ps.strEnd = "度";
        ps.strType = Lab3D.strTypeDouble;
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = -360; ps.isdminInclude = true; ps.dmax = 360; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "艸角";
        ps.strEnd = "度";
        ps.strType = Lab3D.strTypeDouble;
        ps.strPlaceholder = "";
        ps.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true; ps.dmin = -360; ps.isdminInclude = true; ps.dmax = 360; ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
    }

    /// <summary>
    /// Reads the form back by position, skipping header and line rows with bare i++. Trace: index 1
    /// is the name, 2 the N value, 3 and 4 are skipped, 5–7 the position, 8 is skipped, 9–11 the
    /// angles. Inserting a row in SetPropertyPanel shifts every later index here.
    /// </summary>
    private void ApplyPropertyPanel()
    {
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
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
        // Applies the edited stored values directly to the transform and components.
        PreparObjDatasForRun();
    }

    #endregion
}
