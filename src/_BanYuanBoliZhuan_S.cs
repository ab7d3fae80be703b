/*
 * Manages a lab-scene object that can be resized by dragging its child handles. Awake collects the
 * handles and markers, names the object uniquely, and appends a LabObjectOptics record (with menu,
 * position limits and N value) to Lab3D.labObjs. Each frame, Update copies the live transform and
 * handle data into the record's 0-suffixed stored fields. LateUpdate picks a handle or the object
 * by mouse or VR trigger, and while a handle is dragged it rescales the object uniformly about the
 * opposite handle. PreparObjDatasForRun works in the other direction: it pushes the stored fields
 * back onto the scene, and Start and ApplyPropertyPanel call it. SetPropertyPanel and
 * ApplyPropertyPanel share Lab3D.propertySets by fixed index, so their entry orders must stay in
 * step.
 */
#define DotNet45
#define UseVectorCross
#define UseVector
#define StudentCorn
#define MaxMin
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Valve.VR.InteractionSystem;

/// <summary>
/// Every instance appends to the same static state: the counter Lab3D.ObjNameNO and the lists
/// Lab3D.labObjs and LabProgram.BLs.
/// </summary>
public class _BanYuanBoliZhuan_S : MonoBehaviour
{
    /// <summary>
    /// Current selection as this instance sees it: this object, the root resolved from a picked
    /// handle, or null. LateUpdate shows the four handles only while this object's name matches.
    /// </summary>
    GameObject ParentObj;
    /// <summary>
    /// Four drag handles, paired 1 with 3 and 2 with 4. Dragging one rescales the object about its
    /// partner.
    /// </summary>
    GameObject CubLine_1;
    GameObject CubLine_2;
    GameObject CubLine_3;
    GameObject CubLine_4;
    /// <summary>
    /// Markers that all four handles are set back onto after each drag frame.
    /// </summary>
    GameObject CubLinePos_1;
    GameObject CubLinePos_2;
    GameObject CubLinePos_3;
    GameObject CubLinePos_4;
    /// <summary>
    /// Child that is unparented and re-parented around each move of the root, so the root's pivot
    /// can shift without moving this child. The handles hang under it whenever no drag is active.
    /// </summary>
    GameObject BanYuanBoLiZhuan;
    GameObject BoLi_1;
    /// <summary>
    /// Marker whose position the root takes when a drag ends.
    /// </summary>
    GameObject Localpos;
    /// <summary>
    /// Handle picked last; it selects which drag branch runs in LateUpdate.
    /// </summary>
    GameObject obj;
    /// <summary>
    /// Handle spacing per unit of localScale.x, fixed in Awake. A drag sets the scale to Dis /
    /// Ratio.
    /// </summary>
    float Ratio;
    float Dis;
    /// <summary>
    /// Root z recorded at a mouse pick and restored at mouse release; the VR path never sets it.
    /// </summary>
    float Pos_Z;
    /// <summary>
    /// Record which position-limit set is applied so the limits are switched only on a camera mode
    /// change. Exactly one of the two is true after Awake.
    /// </summary>
    bool Is2D, Is3D;
    /// <summary>
    /// True from a handle pick on the strVBTKLayer layer until release. While set, LateUpdate
    /// rescales the object every frame.
    /// </summary>
    bool DrawMash;
    /// <summary>
    /// Lets the first drag frame configure TC once; it is reset to true on release.
    /// </summary>
    bool InOnce = true;
    LabObjectOptics labObj;
    /// <summary>
    /// TCControler of the dragged handle, assigned on the first drag frame and disabled on release.
    /// </summary>
    TCControler TC;

    void Awake()
    {
        // Children are found by name prefix. Every later use of these fields assumes each lookup
        // found an object.
        CubLine_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_1");
        CubLine_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_2");
        CubLine_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_3");
        CubLine_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLine_4");

        CubLinePos_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLinePos_1");
        CubLinePos_2 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLinePos_2");
        CubLinePos_3 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLinePos_3");
        CubLinePos_4 = Lab3D.GetChildGameObjectStartsWith(gameObject, "CubLinePos_4");

        BanYuanBoLiZhuan = Lab3D.GetChildGameObjectStartsWith(gameObject, "BanYuanBoLiZhuan");
        BoLi_1 = Lab3D.GetChildGameObjectStartsWith(gameObject, "BoLi_1");
        Localpos = Lab3D.GetChildGameObjectStartsWith(gameObject, "Localpos");

        // Example: handles 1 and 3 placed 0.6 apart at localScale.x 0.3 give Ratio 2. A later drag
        // to 0.9 apart then gives scale 0.45 on all three axes. A zero localScale.x makes Ratio
        // infinite, or NaN if the distance is also zero.
        Dis = Vector3.Distance(CubLine_1.transform.position, CubLine_3.transform.position);
        Ratio = Dis / (gameObject.transform.localScale.x);

        // The name uses the counter before it is bumped, so showName starts from the next number.
        // With ObjNameNO at 3, the object is named _3 and its showName tries _4 first.
        gameObject.name = "BanYuanBoLiZhuan_" + Lab3D.ObjNameNO;
        Lab3D.ObjNameNO = Lab3D.ObjNameNO + 1;

        ParentObj = gameObject;
        ParentObj.name = gameObject.name;

        // Prefixing handle names with the object's name keeps handles distinct between instances.
        CubLine_1.name = gameObject.name + "CubLine_1";
        CubLine_2.name = gameObject.name + "CubLine_2";
        CubLine_3.name = gameObject.name + "CubLine_3";
        CubLine_4.name = gameObject.name + "CubLine_4";

        //======================光学元器件=======================
        labObj = new LabObjectOptics();
        labObj.gmeObj = gameObject;
        labObj.name = gameObject.name;

        // The scan restarts from index 0 after each bump, so every new candidate is checked
        // against all entries again. For example, if _4 and _5 are taken, the loop ends at _6.
        // This record joins labObjs only at the end of Awake.
        int nameAdd = 0;
        labObj.showName = "BanYuanBoLiZhuan_" + (Lab3D.ObjNameNO + nameAdd);
        int index = 0;
        while (index < Lab3D.labObjs.Count)
        {
            if (Lab3D.labObjs[index] != labObj && labObj.showName == Lab3D.labObjs[index].showName)
            {
                nameAdd++;
                labObj.showName = "BanYuanBoLiZhuan_" + (Lab3D.ObjNameNO + nameAdd);
                index = 0;
            }
            else
            {
                index++;
            }
        }

        labObj.parentName = "";
        labObj.prefabName = "光学元器件/凸透镜";
        labObj.type = "BanYuanBoLiZhuan_5ae9fd4c-7eb1-4d52-a946-0c2ee5e216a9";//唯一的类型

        labObj.iSelectOrder = 1;

        // position0, eulerAngles0 and scale0 keep the placement at wake time, and this class never
        // refreshes them. The x0 to dWidth0 fields below are refreshed every frame.
        labObj.position0 = transform.position;
        labObj.eulerAngles0 = transform.eulerAngles;
        labObj.scale0 = transform.localScale;

        labObj.isCastShadows = true;
        labObj.isRigidbody = false;

        // An orthographic camera gets no position limits and sets Is3D; a perspective camera gets
        // min/max limits and sets Is2D. Update repeats the same choice whenever the mode changes.
        if (Camera.main.orthographic)
        {
            labObj.limitPXType = LabObject.LabLimitPosition.POSITION_NONE;
            labObj.limitPYType = LabObject.LabLimitPosition.POSITION_NONE;
            labObj.limitPZType = LabObject.LabLimitPosition.POSITION_NONE;
            Is3D = true;
        }
        else
        {
            labObj.limitPXType = LabObject.LabLimitPosition.POSITION_LESS_AND_GREATER;
            labObj.limitPYType = LabObject.LabLimitPosition.POSITION_LESS_AND_GREATER;
            labObj.limitPZType = LabObject.LabLimitPosition.POSITION_LESS_AND_GREATER;
            Is2D = true;
        }
        // The bounds are inset from the desktop box: 1 on each side in x, 2 above the minimum y
        // and 1 below the maximum y, and 1.25 on each side in z.
        labObj.limitMinPosition = new Vector3(Lab3D.labScene.desktopMin.x + 1, Lab3D.labScene.desktopMin.y + 2, Lab3D.labScene.desktopMin.z + 1.25f);
        labObj.limitMaxPosition = new Vector3(Lab3D.labScene.desktopMax.x - 1, Lab3D.labScene.desktopMax.y - 1, Lab3D.labScene.desktopMax.z - 1.25f);

        labObj.limitEXType = LabObject.LabLimitEuler.EULER_NONE;
        labObj.limitEYType = LabObject.LabLimitEuler.EULER_NONE;
        labObj.limitEZType = LabObject.LabLimitEuler.EULER_NONE;

        // Formatting with Lab3D.strNumberRule and parsing back stores N rounded to that format's
        // precision.
        labObj.zheSheLv0 = double.Parse(BanYuanBoLiZhuan.GetComponent<ZheSheLv_S>().N.ToString(Lab3D.strNumberRule));

        // Layout of vector3Dates, which Start, PreparObjDatasForRun and
        // DealObjDatasInUpdate_RuningAndPause index into: entries 0 to 3 are handle world
        // positions, entries 4 to 7 are handle local scales.
        labObj.vector3Dates.Add(CubLine_1.transform.position);
        labObj.vector3Dates.Add(CubLine_2.transform.position);
        labObj.vector3Dates.Add(CubLine_3.transform.position);
        labObj.vector3Dates.Add(CubLine_4.transform.position);
        labObj.vector3Dates.Add(CubLine_1.transform.localScale);
        labObj.vector3Dates.Add(CubLine_2.transform.localScale);
        labObj.vector3Dates.Add(CubLine_3.transform.localScale);
        labObj.vector3Dates.Add(CubLine_4.transform.localScale);

        // The 0-suffixed fields hold the stored values; PreparObjDatasForRun copies them into the
        // running fields without the suffix.
        labObj.x0 = gameObject.transform.position.x;
        labObj.y0 = gameObject.transform.position.y;
        labObj.z0 = gameObject.transform.position.z;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        //菜单=============================================
        labObj.isMenuEnable = true;
        // Two menu entries, each with state 2. iCount equals the length of both arrays.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(0f, 0f, 0f);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "入射光线";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "折射光线";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "ShowObjSetting";

        //将该脚本创建的物体挂在Lab3D的数组里
        Lab3D.labObjs.Add(labObj);
    }

    // Use this for initialization
    void Start()
    {
        LabProgram.BL bL;

        // Stored values are reapplied first. Handle positions are set afterwards because
        // PreparObjDatasForRun restores only the handle scales.
        PreparObjDatasForRun();

        CubLine_1.transform.position = labObj.vector3Dates[0];
        CubLine_2.transform.position = labObj.vector3Dates[1];
        CubLine_3.transform.position = labObj.vector3Dates[2];
        CubLine_4.transform.position = labObj.vector3Dates[3];

        // Appends six entries named showName plus X, Y, Z, RX, RY and RZ, each using the running
        // value as both initial and current value. The names use showName as it is at Start.
        bL = new LabProgram.BL();
        bL.name = labObj.showName + " X";
        bL.strType = "";
        bL.strNote = "类型：符点数 \r\n" +
            "输入数字类型";
        bL.strInitValue = labObj.x.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + " Y";
        bL.strType = "";
        bL.strNote = "类型：符点数 \r\n" +
            "输入数字类型";
        bL.strInitValue = labObj.y.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + " Z";
        bL.strType = "";
        bL.strNote = "类型：符点数 \r\n" +
            "输入数字类型";
        bL.strInitValue = labObj.z.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + " RX";
        bL.strType = "";
        bL.strNote = "类型：角度/-360到360 \r\n" +
            "输入角度类型";
        bL.strInitValue = labObj.rx.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + " RY";
        bL.strType = "";
        bL.strNote = "类型：角度/-360到360 \r\n" +
            "输入角度类型";
        bL.strInitValue = labObj.ry.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
        bL = new LabProgram.BL();
        bL.name = labObj.showName + " RZ";
        bL.strType = "";
        bL.strNote = "类型：角度/-360到360 \r\n" +
            "输入角度类型";
        bL.strInitValue = labObj.rz.ToString();
        bL.strValue = bL.strInitValue;
        LabProgram.BLs.Add(bL);
    }

    // Update is called once per frame
    void Update()
    {
        // Copying the live transform into the stored fields first means saved and panel values
        // follow whatever the user last moved.
        DealObjDatasInUpdate_RuningAndPause();

        // Awake sets one of Is2D and Is3D to match the starting camera mode.
        // They only flip on a camera mode change, so the limits are reassigned
        // once per switch and not every frame.
        if (Camera.main.orthographic)
        {
            if (Is2D)
            {
                labObj.limitPXType = LabObject.LabLimitPosition.POSITION_NONE;
                labObj.limitPYType = LabObject.LabLimitPosition.POSITION_NONE;
                labObj.limitPZType = LabObject.LabLimitPosition.POSITION_NONE;
                Is3D = true;
                Is2D = false;
            }
        }
        else if (Is3D)
        {
            labObj.limitPXType = LabObject.LabLimitPosition.POSITION_LESS_AND_GREATER;
            labObj.limitPYType = LabObject.LabLimitPosition.POSITION_LESS_AND_GREATER;
            labObj.limitPZType = LabObject.LabLimitPosition.POSITION_LESS_AND_GREATER;
            Is3D = false;
            Is2D = true;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);
    }

    void LateUpdate()
    {
        // VR pick: a handle starts a drag only when its layer is strVBTKLayer. Picking the root
        // selects it, and picking anything else clears the selection. Pos_Z is not recorded on
        // this path.
        if (ShowLine.TriggerPressedThisFrame && ShowLine.UseObj != null)
        {
            if (ShowLine.UseObj == CubLine_1 || ShowLine.UseObj == CubLine_2 || ShowLine.UseObj == CubLine_3 || ShowLine.UseObj == CubLine_4)
            {
                obj = ShowLine.UseObj;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer(Lab3D.strVBTKLayer))
                {
                    DrawMash = true;
                }
            }
            else if (ShowLine.UseObj == gameObject)
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }

        // Mouse pick uses the object under ForRay. When no handle of this instance is under the
        // pointer, the outcome depends on this object's own layer rather than on what was clicked.
        if (Input.GetMouseButtonDown(0) == true)
        {
            if (ForRay.Obj_ForPlayercontroller == CubLine_1 || ForRay.Obj_ForPlayercontroller == CubLine_2 || ForRay.Obj_ForPlayercontroller == CubLine_3 || ForRay.Obj_ForPlayercontroller == CubLine_4)
            {
                obj = ForRay.Obj_ForPlayercontroller;
                ParentObj = Lab3D.GetRootGameObjectFormChild(obj, 1);
                if (obj.layer == LayerMask.NameToLayer(Lab3D.strVBTKLayer))
                {
                    // Stores the root z before the drag moves the root onto a partner handle.
                    DrawMash = true;
                    Pos_Z = gameObject.transform.position.z;
                }
            }
            else if (gameObject.layer == LayerMask.NameToLayer(Lab3D.strVBTKLayer))
            {
                ParentObj = gameObject;
            }
            else
            {
                ParentObj = null;
            }
        }

        // Ending a drag restores the resting hierarchy: the mesh child is detached, the handles go
        // back under it, the root moves to Localpos, and the mesh is re-attached. SetParent keeps
        // world positions, so the mesh and handles stay put and only the root's pivot moves.
        if (Input.GetMouseButtonUp(0) == true)
        {
            if (DrawMash == true)
            {
                DrawMash = false;
                TC.enabled = false;
                InOnce = true;
                BanYuanBoLiZhuan.transform.SetParent(null);
                CubLine_1.transform.SetParent(BanYuanBoLiZhuan.transform);//guan lian 
                CubLine_2.transform.SetParent(BanYuanBoLiZhuan.transform);//guan lian 
                CubLine_3.transform.SetParent(BanYuanBoLiZhuan.transform);//guan lian
                CubLine_4.transform.SetParent(BanYuanBoLiZhuan.transform);//guan lian
                gameObject.transform.position = Localpos.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);//guan lian
                // Restores the z recorded at pick, so only the x and y of Localpos are kept.
                gameObject.transform.position = new Vector3(gameObject.transform.position.x, gameObject.transform.position.y, Pos_Z);
            }
        }
        else if (CameraMain_S.IsVR == true)
        {
            if (ShowLine.TriggerReleasedThisFrame && DrawMash == true)
            {
                DrawMash = false;
                TC.enabled = false;
                InOnce = true;
                BanYuanBoLiZhuan.transform.SetParent(null);
                CubLine_1.transform.SetParent(BanYuanBoLiZhuan.transform);//guan lian 
                CubLine_2.transform.SetParent(BanYuanBoLiZhuan.transform);//guan lian 
                CubLine_3.transform.SetParent(BanYuanBoLiZhuan.transform);//guan lian
                CubLine_4.transform.SetParent(BanYuanBoLiZhuan.transform);//guan lian
                gameObject.transform.position = Localpos.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);//guan lian
            }
        }

        // While dragging, each branch pins the root on the partner handle (1 with 3, 2 with 4), so
        // scaling grows or shrinks the object away from that fixed point.
        if (DrawMash == true)
        {
            if (obj == CubLine_1)
            {
                // Detaching the mesh before moving the root and re-attaching it afterwards shifts
                // the pivot without moving the mesh, because SetParent keeps world positions.
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_3.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);//guan lian
                // Handles are unparented so the rescale below does not carry them. Testing only
                // CubLine_1 works because all four are always parented together.
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                // First drag frame only. Once unparented, the partner's localPosition equals its
                // world position, so the line runs from 10 to 0.01 units along +x from CubLine_3.
                // The rotation uses the root's current yaw.
                if (InOnce)
                {
                    TC = CubLine_1.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90, transform.eulerAngles.y, 0);
                    TC.lineBegin = CubLine_3.transform.localPosition + new Vector3(10f, 0f, 0f);
                    TC.lineEnd = CubLine_3.transform.localPosition + new Vector3(0.01f, 0f, 0f);
                    TC.Refresh();
                    InOnce = false;
                }
                // Example: with Ratio 2 and handles 0.8 apart, the scale becomes 0.4 on every
                // axis. All four handles, the dragged one included, are then set back onto their
                // markers.
                Dis = Vector3.Distance(CubLine_1.transform.position, CubLine_3.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
            else if (obj == CubLine_2)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_4.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);//guan lian
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_2.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90, transform.eulerAngles.y, 0);
                    TC.lineBegin = CubLine_4.transform.localPosition + new Vector3(10f, 0f, 0f);
                    TC.lineEnd = CubLine_4.transform.localPosition + new Vector3(0.01f, 0f, 0f);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_2.transform.position, CubLine_4.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
            else if (obj == CubLine_3)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_1.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);//guan lian
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_3.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90, transform.eulerAngles.y, 0);
                    TC.lineBegin = CubLine_1.transform.localPosition + new Vector3(-10f, 0f, 0f);
                    TC.lineEnd = CubLine_1.transform.localPosition - new Vector3(0.01f, 0f, 0f);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_3.transform.position, CubLine_1.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
            else if (obj == CubLine_4)
            {
                BanYuanBoLiZhuan.transform.SetParent(null);
                gameObject.transform.position = CubLine_2.transform.position;
                BanYuanBoLiZhuan.transform.SetParent(gameObject.transform);//guan lian
                if (CubLine_1.transform.parent != null)
                {
                    CubLine_1.transform.SetParent(null);
                    CubLine_2.transform.SetParent(null);
                    CubLine_3.transform.SetParent(null);
                    CubLine_4.transform.SetParent(null);
                }
                if (InOnce)
                {
                    TC = CubLine_4.GetComponent<TCControler>();
                    TC.enabled = true;
                    TC.tcRotate = new Vector3(90, transform.eulerAngles.y, 0);
                    TC.lineBegin = CubLine_2.transform.localPosition + new Vector3(-10f, 0f, 0f);
                    TC.lineEnd = CubLine_2.transform.localPosition - new Vector3(0.01f, 0f, 0f);
                    TC.Refresh();
                    InOnce = false;
                }
                Dis = Vector3.Distance(CubLine_4.transform.position, CubLine_2.transform.position);
                gameObject.transform.localScale = new Vector3(Dis / Ratio, Dis / Ratio, Dis / Ratio);
                CubLine_1.transform.position = CubLinePos_1.transform.position;
                CubLine_2.transform.position = CubLinePos_2.transform.position;
                CubLine_3.transform.position = CubLinePos_3.transform.position;
                CubLine_4.transform.position = CubLinePos_4.transform.position;
            }
        }

        //下面逻辑保证个体在运动过程中不会移除可编辑状态
        if (ParentObj == null)
        {
            if (CubLine_1.activeSelf)
            {
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
            }
        }
        else if (ParentObj.name == gameObject.name)
        {
            if (!CubLine_1.activeSelf)
            {
                CubLine_1.SetActive(true);
                CubLine_2.SetActive(true);
                CubLine_3.SetActive(true);
                CubLine_4.SetActive(true);
            }
        }
        else if (Lab3D.iShowModalLevel != 1)
        {
            if (CubLine_1.activeSelf)
            {
                CubLine_1.SetActive(false);
                CubLine_2.SetActive(false);
                CubLine_3.SetActive(false);
                CubLine_4.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Copies every stored 0-field into its running counterpart and applies it to the scene:
    /// rotation, scale, position, then N on three ZheSheLv_S components, then handle scales from
    /// vector3Dates entries 4 to 7. Handle positions are left alone, since Start sets those itself.
    /// </summary>
    public virtual void PreparObjDatasForRun()
    {
        labObj.zheSheLv = labObj.zheSheLv0;

        labObj.x = labObj.x0;
        labObj.y = labObj.y0;
        labObj.z = labObj.z0;

        labObj.rx = labObj.rx0;
        labObj.ry = labObj.ry0;
        labObj.rz = labObj.rz0;

        labObj.dLength = labObj.dLength0;
        labObj.dHeight = labObj.dHeight0;
        labObj.dWidth = labObj.dWidth0;

        transform.eulerAngles = new Vector3((float)labObj.rx, (float)labObj.ry, (float)labObj.rz);
        gameObject.transform.localScale = new Vector3((float)labObj.dLength, (float)labObj.dHeight, (float)labObj.dWidth);
        transform.position = new Vector3((float)labObj.x, (float)labObj.y, (float)labObj.z);
        // The same value goes to this object, the mesh child and BoLi_1, so all three stay equal.
        gameObject.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;
        BanYuanBoLiZhuan.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;
        BoLi_1.GetComponent<ZheSheLv_S>().N = (float)labObj.zheSheLv;

        CubLine_1.transform.localScale = labObj.vector3Dates[4];
        CubLine_2.transform.localScale = labObj.vector3Dates[5];
        CubLine_3.transform.localScale = labObj.vector3Dates[6];
        CubLine_4.transform.localScale = labObj.vector3Dates[7];
    }

    /// <summary>
    /// Reverse of PreparObjDatasForRun, run every frame from Update: the stored fields and
    /// vector3Dates entries 0 to 7 take the live values. The running fields and the N values are
    /// not touched. Assigning by index requires the eight entries that Awake added.
    /// </summary>
    public virtual void DealObjDatasInUpdate_RuningAndPause()
    {
        labObj.x0 = gameObject.transform.position.x ;
        labObj.y0 = gameObject.transform.position.y ;
        labObj.z0 = gameObject.transform.position.z ;

        labObj.rx0 = gameObject.transform.eulerAngles.x;
        labObj.ry0 = gameObject.transform.eulerAngles.y;
        labObj.rz0 = gameObject.transform.eulerAngles.z;

        labObj.dLength0 = gameObject.transform.localScale.x;
        labObj.dHeight0 = gameObject.transform.localScale.y;
        labObj.dWidth0 = gameObject.transform.localScale.z;

        labObj.vector3Dates[0] = CubLine_1.transform.position;
        labObj.vector3Dates[1] = CubLine_2.transform.position;
        labObj.vector3Dates[2] = CubLine_3.transform.position;
        labObj.vector3Dates[3] = CubLine_4.transform.position;

        labObj.vector3Dates[4] = CubLine_1.transform.localScale;
        labObj.vector3Dates[5] = CubLine_2.transform.localScale;
        labObj.vector3Dates[6] = CubLine_3.transform.localScale;
        labObj.vector3Dates[7] = CubLine_4.transform.localScale;
    }

    //菜单响应
    void SetPropertyPanel()
    {
        // Rebuilds the shared Lab3D.propertySets from scratch. Entries 0, 4 and 8 carry only
        // strCenter text and entry 3 only a strType. Entry 1 is the name, 2 is N, 5 to 7 are X Y
        // Z, and 9 to 11 are RX RY RZ, which is the order ApplyPropertyPanel reads back.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 450, 350 + 6);
        Lab3D.PropertyContentHeight = 300;
        Lab3D.isPropertySetsFormHasInitButton = false;
        Lab3D.isPropertySetsFormHasBLButton = false;

        //添加各种操作的属性面板元件,与物体创建初始的顺序一样
        PropertySet pSet = new PropertySet();
        pSet.strName = "";
        pSet.strCenter = "属性";
        pSet.strType = "标签";
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "名 称";//这一条要保留，和代码耦合  20200116
        pSet.strEnd = "";
        pSet.strType = Lab3D.ctInputField;
        pSet.strPlaceholder = "";
        pSet.strProperty = labObj.showName;
        pSet.isStrCannotEmpty = true;
        pSet.isNameOrder = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "折射率";
        pSet.strEnd = "";
        pSet.strType = "输入框[数值]";
        pSet.strPlaceholder = "";
        // Like the position and angle entries below, the value is read from the stored field and
        // rounded through Lab3D.strNumberRule, the same way Awake rounds N.
        pSet.dProperty = double.Parse(labObj.zheSheLv0.ToString(Lab3D.strNumberRule));
        pSet.isStrCannotEmpty = true;
        // Accepts 1.3 to 2.1, with both ends included.
        pSet.isdMinMax = true;
        pSet.dmin = 1.3f;
        pSet.isdminInclude = true;
        pSet.dmax = 2.1f;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strType = "分割线";
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "";
        pSet.strCenter = "位置";
        pSet.strType = "标签";
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "X";
        pSet.strEnd = "米";
        pSet.strType = "输入框[数值]";
        pSet.strPlaceholder = "";
        pSet.dProperty = double.Parse(labObj.x0.ToString(Lab3D.strNumberRule));
        pSet.isStrCannotEmpty = true;
        pSet.isdMinMax = true;
        // X accepts -1 to 1, Y 0 to 1 and Z -0.75 to 0.75, all inclusive. These panel bounds are
        // separate from limitMinPosition and limitMaxPosition set in Awake.
        pSet.dmin = -1;
        pSet.isdminInclude = true;
        pSet.dmax = 1;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "Y";
        pSet.strEnd = "米";
        pSet.strType = "输入框[数值]";
        pSet.strPlaceholder = "";
        pSet.dProperty = double.Parse(labObj.y0.ToString(Lab3D.strNumberRule));
        pSet.isStrCannotEmpty = true;
        pSet.isdMinMax = true;
        pSet.dmin = 0;
        pSet.isdminInclude = true;
        pSet.dmax = 1;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "Z";
        pSet.strEnd = "米";
        pSet.strType = "输入框[数值]";
        pSet.strPlaceholder = "";
        pSet.dProperty = double.Parse(labObj.z0.ToString(Lab3D.strNumberRule));
        pSet.isStrCannotEmpty = true;
        pSet.isdMinMax = true;
        pSet.dmin = -0.75;
        pSet.isdminInclude = true;
        pSet.dmax = 0.75;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "";
        pSet.strCenter = "角度";
        pSet.strType = "标签";
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "RX";
        pSet.strEnd = "度";
        pSet.strType = "输入框[数值]";
        pSet.strPlaceholder = "";
        pSet.dProperty = double.Parse(labObj.rx0.ToString(Lab3D.strNumberRule));
        pSet.isStrCannotEmpty = true;
        pSet.isdMinMax = true;
        // Angles accept -360 to 360, while the stored values come from eulerAngles, which Unity
        // reports in the range 0 to 360.
        pSet.dmin = -360;
        pSet.isdminInclude = true;
        pSet.dmax = 360;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "RY";
        pSet.strEnd = "度";
        pSet.strType = "输入框[数值]";
        pSet.strPlaceholder = "";
        pSet.dProperty = double.Parse(labObj.ry0.ToString(Lab3D.strNumberRule));
        pSet.isStrCannotEmpty = true;
        pSet.isdMinMax = true;
        pSet.dmin = -360;
        pSet.isdminInclude = true;
        pSet.dmax = 360;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "RZ";
        pSet.strEnd = "度";
        pSet.strType = "输入框[数值]";
        pSet.strPlaceholder = "";
        pSet.dProperty = double.Parse(labObj.rz0.ToString(Lab3D.strNumberRule));
        pSet.isStrCannotEmpty = true;
        pSet.isdMinMax = true;
        pSet.dmin = -360;
        pSet.isdminInclude = true;
        pSet.dmax = 360;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);
    }

    //菜单响应
    void ApplyPropertyPanel()
    {
        // Reads entries in the index order SetPropertyPanel built. The bare i++ steps skip entries
        // 0, 3, 4 and 8, so the name comes from entry 1, N from 2, X Y Z from 5 to 7, and RX RY RZ
        // from 9 to 11. Adding or moving an entry in one method but not the other shifts every
        // later field.
        int i = 0;
        i++;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        labObj.zheSheLv0 = Lab3D.propertySets[i++].dProperty;
        i++;
        i++;
        labObj.x0 = Lab3D.propertySets[i++].dProperty;
        labObj.y0 = Lab3D.propertySets[i++].dProperty;
        labObj.z0 = Lab3D.propertySets[i++].dProperty;
        i++;
        labObj.rx0 = Lab3D.propertySets[i++].dProperty;
        labObj.ry0 = Lab3D.propertySets[i++].dProperty;
        labObj.rz0 = Lab3D.propertySets[i++].dProperty;

        // Applies the new stored values to the transform and the ZheSheLv_S components at once.
        // The next Update then copies the transform back into the same fields.
        this.PreparObjDatasForRun();
    }
}
