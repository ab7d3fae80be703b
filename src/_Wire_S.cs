/*
 * Draws an electric wire between two device terminals as a spline through optional via points, and
 * ties it to a resistor-type cell in the shared circuit. A wire comes into being in one of two
 * ways. When loading, Awake creates a save record and Start rebuilds the terminals, via points and
 * spline from it. When drawn, LinkFrom, AddAcrossPoint and LinkTo run in that order, and LinkTo
 * creates the cell and the record. Every LateUpdate rebuilds the spline from start point, via
 * points and end point with extra bend points, tracks selection through the object's layer, writes
 * live positions back into the record, and moves direction arrows by the cell's current.
 */
using System.Collections.Generic;
using UnityEngine;
using System;

public class _Wire_S : MonoBehaviour
{
    /// <summary>
    /// Via points in path order between the two terminal points. Index j matches acrossPtObjs[j]
    /// and the handle's name j, which OnMouseDragHandle parses back.
    /// </summary>
    public List<Vector3> AcrossPts;
    public Color wireColor;         // 导线颜色（未选中）   
    public Color WireSelectedColor; // 导线颜色（选中）
    /// <summary>
    /// Draggable handle objects, one per via point and in the same order. Their positions are what
    /// LateUpdate saves into vector3Dates[2 + i].
    /// </summary>
    public List<GameObject> acrossPtObjs;

    /// <summary>
    /// Arrow instances, each parented to a child of CurvyClonePath. They are destroyed and
    /// recreated whenever that path's child count changes.
    /// </summary>
    public List<GameObject> gmeArrows;
    /// <summary>
    /// Each child is a path segment whose first child carries a BoxCollider. The index-named
    /// children are also what the arrows hop between.
    /// </summary>
    public GameObject CurvyClonePath;

    /// <summary>
    /// Set by LinkTo and read by the next LateUpdate, so ElectricsCommon.isOperateWire stays true
    /// until one frame after the end terminal is linked.
    /// </summary>
    private bool isCanEndOperateWire;   // 可以结束绘制导线

    /// <summary>
    /// Passed as the resistance value when the circuit cell is built in Start or LinkTo.
    /// </summary>
    private float resistance;   // 导线电阻

    public ElectricsDevicePropertyPanel PropertyPanelViewModel { get; private set; }

    /// <summary>用于存储导线起始点绑定的组件对象的引用</summary>
    public ElectricsDeviceJieXianZhuInfo JieXianZhuFrom { get; private set; }
    /// <summary>用于存储导线终止点绑定的组件对象的引用</summary>
    public ElectricsDeviceJieXianZhuInfo JieXianZhuTo { get; private set; }

    public string TypeName = "Wire";
    public CurvySpline Spline;
    public GameObject ControlPt;
    public GameObject MeshObject;
    public bool isSelected;

    // Private
    private int iFirstCreated;
    /// <summary>
    /// Save record for this wire. Awake sets it only while loading. For a drawn wire it stays null
    /// until LinkTo, and Start and the saving part of LateUpdate do nothing while it is null.
    /// </summary>
    private LabObject labObj;
    private RunElectrics_S RunElectrics;
    /// <summary>
    /// Resistor cell joining the two terminal nodes. Its current i sets arrow size and direction,
    /// and OnDestroy removes it from the circuit.
    /// </summary>
    private Lab.Electrics.Kernel.CircuitCell cell;
    /// <summary>
    /// Segment count at the last arrow rebuild. Resetting it to 0 forces a rebuild on the next
    /// eligible frame, and moving terminals or via points does this.
    /// </summary>
    private int iOldCurvyClonePath_ChildCount;
    /// <summary>
    /// Sub-step 0 to 4 within a segment. Reaching 5 wraps it to 0 and moves every arrow one segment
    /// on.
    /// </summary>
    private int iArrowStep;
    /// <summary>
    /// Arrow updates are throttled against this to one per 0.025 s of real time, except right after
    /// a rebuild.
    /// </summary>
    private float fLastRefreshArrowTime;        // 上次刷新箭头的时间 

    private bool saved;
    private void Awake()
    {
        // During loading the record is created empty here and registered with Lab3D, so Start can
        // fill this wire from its saved arrays.
        if (Lab3D.isLoading)
        {
            labObj = new LabObject();
            Lab3D.labObjs.Add(labObj);
        }

        GameObject RunElectricsObj = GameObject.Find("Scene");
        if (RunElectricsObj == null)
        {
            Debug.LogError("Lab3D.isLoading not true");
        }
        // RunElectrics provides the Circuit that cells are added to here and removed from in
        // OnDestroy.
        RunElectrics = RunElectricsObj.GetComponent<RunElectrics_S>();

        // Requires a child named "Mesh" with a MeshRenderer. Its material color shows wireColor.
        MeshObject = transform.Find("Mesh").gameObject;
        MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;

        // The clone path stays inactive until both ends are linked. Start and LinkTo switch it on.
        SetWireCollider(false);
    }
    private void Start()
    {
        int i, j;
        if (labObj == null) return;   // 仅从文件载入导线时执行

        /// 第1步  初始化菜单
        labObj.gmeObj = gameObject;
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "删除";
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu[1] = "经过点";
        labObj.labMenu.iMenuState[1] = 1;

        /// 第2步  载入导线的对象和节点
        JieXianZhuFrom = new ElectricsDeviceJieXianZhuInfo();
        // Devices are found by saved name and terminals by the "JieXianZhu" child with the
        // saved index; these must exist before this wire's Start runs.
        JieXianZhuFrom.DeviceObjcet = Lab3D.FindLabObjectByName(labObj.strDates[0]).gmeObj;
        JieXianZhuFrom.iNumber = labObj.intDates[0];
        JieXianZhuFrom.gmeJieXianZhu = Lab3D.GetChildGameObjectByName(JieXianZhuFrom.DeviceObjcet, "JieXianZhu" + JieXianZhuFrom.iNumber);
        // The circuit node comes from the device's nodes array at the same terminal index used for
        // the child's name.
        JieXianZhuFrom.Node = JieXianZhuFrom.DeviceObjcet.GetComponent<ElectricsDevice>().nodes[JieXianZhuFrom.iNumber];
        // Points[0] starts at the saved position. LateUpdate then replaces it each frame with the
        // terminal's live position.
        JieXianZhuFrom.Points.Add(labObj.vector3Dates[0]);

        JieXianZhuTo = new ElectricsDeviceJieXianZhuInfo();
        JieXianZhuTo.DeviceObjcet = Lab3D.FindLabObjectByName(labObj.strDates[1]).gmeObj;
        JieXianZhuTo.iNumber = labObj.intDates[1];
        JieXianZhuTo.gmeJieXianZhu = Lab3D.GetChildGameObjectByName(JieXianZhuTo.DeviceObjcet, "JieXianZhu" + JieXianZhuTo.iNumber);
        JieXianZhuTo.Node = JieXianZhuTo.DeviceObjcet.GetComponent<ElectricsDevice>().nodes[JieXianZhuTo.iNumber];
        JieXianZhuTo.Points.Add(labObj.vector3Dates[1]);

        /// 第3步  加载路径上的经过点，创建拖动点
        acrossPtObjs.Clear();
        AcrossPts.Clear();
        // intDates[2] holds the via point count, and those points sit at vector3Dates[2] onward.
        // For example, a count of 2 means vector3Dates[2] and [3].
        int iNum = labObj.intDates[2];

        GameObject tempControlPt;
        for (j = 0; j < iNum; j++)   // 经过点
        {
            tempControlPt = GameObject.Instantiate(ControlPt, labObj.vector3Dates[j + 2], Quaternion.identity);
            tempControlPt.transform.parent = gameObject.transform;
            // Naming the handle by its index lets the drag handler map it back to AcrossPts[j].
            tempControlPt.name = j.ToString();
            // Handles stay hidden until the wire is selected.
            tempControlPt.SetActive(false);
            acrossPtObjs.Add(tempControlPt);
            AcrossPts.Add(labObj.vector3Dates[j + 2]);
        }

        CurvySpline tempSpline = Spline;
        // Orders the points as start, via points, end. With one via point this gives
        // [vector3Dates[0], vector3Dates[2], vector3Dates[1]].
        Vector3[] pts = new Vector3[iNum + 2];
        pts[0] = labObj.vector3Dates[0];
        for (i = 0; i < iNum; i++) pts[i + 1] = labObj.vector3Dates[i + 2];
        pts[iNum + 1] = labObj.vector3Dates[1];

        // These become the initial control points. The first LateUpdate moves them, adds or
        // deletes points to match the path with its bend points.
        for (i = 0; i < pts.Length; i++)
        {
            tempSpline.Add(new Vector3[] { pts[i] });
        }

        wireColor = labObj.colorDates[0];
        GetComponent<_Wire_S>().wireColor = wireColor;
        GetComponent<_Wire_S>().MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;

        // The cell is built only after both nodes are resolved, because it joins them.
        cell = new Lab.Electrics.Kernel.CircuitCell(
            JieXianZhuFrom.Node,
            JieXianZhuTo.Node,
            Lab.Electrics.Kernel.CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(cell);

        SetWireCollider(true);
        // Starts the two-frame collider pass in LateUpdate.
        iFirstCreated = 1;

        Lab3D.UpdatePlayerAndPlayerControl();
    }
    private void LateUpdate()
    {
        int i;
        List<Vector3> tempList0;
        List<Vector3> tempList1;
        List<Vector3> tempList2;
        CurvySpline tempCurvySpline;

        // Clears the global drawing flag one frame after LinkTo.
        if (isCanEndOperateWire)
        {
            ElectricsCommon.isOperateWire = false;
            isCanEndOperateWire = false;
        }

        // With no start terminal there is nothing to draw. While drawing, with no end terminal
        // yet, the wire shows only once it has a via point.
        if (JieXianZhuFrom == null) return;
        if (JieXianZhuTo == null && AcrossPts.Count == 0) return;

        // A wire whose start or end device is gone or tagged removed destroys itself; OnDestroy then
        // takes its cell out of the circuit.
        if (JieXianZhuFrom.DeviceObjcet == null || JieXianZhuFrom.DeviceObjcet.tag == "DeviceRemoved" ||
            (JieXianZhuTo != null && (JieXianZhuTo.DeviceObjcet == null || JieXianZhuTo.DeviceObjcet.tag == "DeviceRemoved")))
        {
            Debug.Log("Wire device missing, destroy wire");
            Destroy(gameObject);
            return;
        }

        #region 更新导线

        if (JieXianZhuFrom != null)
        {
            tempList0 = JieXianZhuFrom.Points;  // 起点元件
        }
        else
        {
            tempList0 = new List<Vector3>(0);
        }

        // While drawing, JieXianZhuTo is null and the path ends at the last via point.
        if (JieXianZhuTo != null)
        {
            tempList1 = JieXianZhuTo.Points;    // 终点元件
        }
        else
        {
            tempList1 = new List<Vector3>(0);
        }

        // Raw path: start terminal points, then via points, then end terminal points.
        tempList2 = new List<Vector3>();
        tempList2.AddRange(tempList0);
        tempList2.AddRange(AcrossPts);
        tempList2.AddRange(tempList1);

        // With exactly two points, a bend is inserted midway in x and z at the higher of the two
        // heights. For example, (0,0,0) and (2,1,4) give (1,1,2), so the wire arcs instead of
        // lying flat.
        if (tempList2.Count == 2)
        {
            #region 两端点之间加入拐点

            Vector3 temp_p0 = tempList2[0];
            Vector3 temp_p1 = tempList2[tempList2.Count - 1];

            float x = (temp_p0.x + temp_p1.x) / 2;
            float z = (temp_p0.z + temp_p1.z) / 2;
            float y;
            if (temp_p0.y > temp_p1.y)
            {
                y = temp_p0.y;
            }
            else
            {
                y = temp_p1.y;
            }
            Vector3 tempMiddle = new Vector3(x, y, z);

            tempList2.Clear();
            tempList2.Add(temp_p0);
            tempList2.Add(tempMiddle);
            tempList2.Add(temp_p1);
            #endregion
        }
        else if (tempList2.Count > 2)
        {
            #region 起点、终点附近加入拐点

            Vector3 temp_p0;
            Vector3 temp_p1;
            float x, y, z;

            // The end heights are read before the start branch may rebuild the list.
            float fLastY = tempList2[tempList2.Count - 1].y;
            float fSecondLastY = tempList2[tempList2.Count - 2].y;

            List<Vector3> tempMiddleList = new List<Vector3>();
            List<Vector3> tempEndMiddleList = new List<Vector3>();

            // A start bend is added only when the start is higher than the next point. The bend
            // sits midway in x and z at the start's height.
            if (tempList2[0].y > tempList2[1].y)
            {
                temp_p0 = tempList2[0];
                temp_p1 = tempList2[1];

                x = (temp_p0.x + temp_p1.x) / 2;
                z = (temp_p0.z + temp_p1.z) / 2;
                if (temp_p0.y > temp_p1.y)
                {
                    y = temp_p0.y;
                }
                else
                {
                    y = temp_p1.y;
                }
                tempMiddleList.Add(new Vector3(x, y, z));

                // Rebuilds the list as start, start bend, via points, end.
                tempList2.Clear();
                tempList2.AddRange(tempList0);
                tempList2.AddRange(tempMiddleList);
                tempList2.AddRange(AcrossPts);
                tempList2.AddRange(tempList1);
            }

            // For a list of three or more points, the last two points are the same pair whether or
            // not the start bend was inserted, so the earlier heights still apply.
            if (fLastY > fSecondLastY)
            {
                temp_p0 = tempList2[tempList2.Count - 1];
                temp_p1 = tempList2[tempList2.Count - 2];

                x = (temp_p0.x + temp_p1.x) / 2;
                z = (temp_p0.z + temp_p1.z) / 2;
                if (temp_p0.y > temp_p1.y)
                {
                    y = temp_p0.y;
                }
                else
                {
                    y = temp_p1.y;
                }

                tempEndMiddleList.Clear();
                tempEndMiddleList.Add(new Vector3(x, y, z));

                tempList2.Clear();
                tempList2.AddRange(tempList0);
                tempList2.AddRange(tempMiddleList);
                tempList2.AddRange(AcrossPts);
                // Objects named starting with "WireNo" get no end bend. A name from LinkTo with
                // the default TypeName begins "WireWireNo" and so does get one.
                if (!gameObject.name.StartsWith("WireNo"))
                {
                    tempList2.AddRange(tempEndMiddleList);
                }
                tempList2.AddRange(tempList1);
            }
            #endregion
        }

        #region 经过点坐标变化时，同步修改控制点和曲线
        tempCurvySpline = Spline;

        // Existing control points are moved in place. Then the spline is extended, or trimmed from
        // the last index downward so that lower indices stay valid during deletion.
        for (i = 0; i < tempList2.Count && i < tempCurvySpline.ControlPointCount; i++)
        {
            tempCurvySpline.ControlPoints[i].Position = tempList2[i];
        }

        if (tempList2.Count > tempCurvySpline.ControlPointCount)
        {
            for (; i < tempList2.Count; i++)
            {
                tempCurvySpline.Add(new Vector3[] { tempList2[i] });
            }
        }
        else
        {
            for (int id = tempCurvySpline.ControlPointCount - 1; id >= tempList2.Count; id--)
            {
                tempCurvySpline.Delete(tempCurvySpline.ControlPoints[id]);
            }
        }
        #endregion

        #endregion

        #region 选中状态

        // Selection follows the "WireSelected" layer. isSelected remembers the last seen state, so
        // the switch work runs once per change rather than every frame.
        if (gameObject.layer == LayerMask.NameToLayer("WireSelected"))
        {
            if (!isSelected)
            {
                isSelected = true;

                foreach (GameObject go in acrossPtObjs)
                {
                    go.SetActive(true);
                }
                // While selected, every segment collider is off and the via point handles are
                // shown.
                foreach (Transform child in CurvyClonePath.transform)
                {
                    child.GetChild(0).GetComponent<BoxCollider>().enabled = false;
                }
                MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;
            }
        }
        else if (isSelected)
        {
            isSelected = false;

            foreach (GameObject go in acrossPtObjs)
            {
                go.SetActive(false);
            }
            // On deselect, inner segments get their colliders back while the first and last stay
            // off. The same pattern is applied after creation further down.
            for (int id = 0; id < CurvyClonePath.transform.childCount; id++)
            {
                if (id == 0 || id == (CurvyClonePath.transform.childCount - 1))   // 导线第1个和最后一个拐点
                {
                    CurvyClonePath.transform.GetChild(id).GetChild(0).GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    CurvyClonePath.transform.GetChild(id).GetChild(0).GetComponent<BoxCollider>().enabled = true;
                }
            }
            MeshObject.GetComponent<MeshRenderer>().material.color = wireColor;
        }
        #endregion

        // iFirstCreated goes 1 to 2, then 2 to 3 and back to 0, so the collider pattern is applied
        // on exactly two frames after Start or LinkTo.
        if (iFirstCreated == 1 || iFirstCreated == 2)
        {
            iFirstCreated++;
            if (iFirstCreated == 3)
            {
                iFirstCreated = 0;
            }

            for (int id = 0; id < CurvyClonePath.transform.childCount; id++)
            {
                if (id == 0 || id == (CurvyClonePath.transform.childCount - 1))   // 导线第1个和最后一个拐点
                {
                    CurvyClonePath.transform.GetChild(id).GetChild(0).GetComponent<BoxCollider>().enabled = false;
                }
                else
                {
                    CurvyClonePath.transform.GetChild(id).GetChild(0).GetComponent<BoxCollider>().enabled = true;
                }
            }
        }

        // A wire still being drawn has no record, so it skips saving, width updates and arrows.
        if (labObj == null) return;

        #region 保存数据

        // Only x and y are compared, so a terminal that moves only in z does not force an arrow
        // rebuild.
        if (JieXianZhuFrom.Points[0].x != JieXianZhuFrom.gmeJieXianZhu.transform.position.x ||
            JieXianZhuFrom.Points[0].y != JieXianZhuFrom.gmeJieXianZhu.transform.position.y ||
            JieXianZhuTo.Points[0].x != JieXianZhuTo.gmeJieXianZhu.transform.position.x ||
            JieXianZhuTo.Points[0].y != JieXianZhuTo.gmeJieXianZhu.transform.position.y)
        {
            iOldCurvyClonePath_ChildCount = 0;      // 该值等于0时，线路会刷新
        }

        // The ends follow their terminals, so moving a device reshapes the wire on the next frame.
        JieXianZhuFrom.Points[0] = JieXianZhuFrom.gmeJieXianZhu.transform.position;
        JieXianZhuTo.Points[0] = JieXianZhuTo.gmeJieXianZhu.transform.position;

        // Overwrites entries in the layout LinkTo created without resizing. vector3Dates must
        // therefore already hold 2 + acrossPtObjs.Count entries.
        labObj.strDates[0] = JieXianZhuFrom.DeviceObjcet.name;
        labObj.strDates[1] = JieXianZhuTo.DeviceObjcet.name;
        labObj.vector3Dates[0] = JieXianZhuFrom.Points[0];
        labObj.vector3Dates[1] = JieXianZhuTo.Points[0];
        labObj.intDates[0] = JieXianZhuFrom.iNumber;
        labObj.intDates[1] = JieXianZhuTo.iNumber;
        labObj.intDates[2] = acrossPtObjs.Count;

        for (i = 0; i < acrossPtObjs.Count; i++)
        {
            labObj.vector3Dates[i + 2] = acrossPtObjs[i].transform.position;
        }

        labObj.colorDates[0] = wireColor;
        #endregion

        // fWidthWire is scaled by 0.001, so 5 gives a cap width of 0.005. The mesh is rebuilt only
        // when the width is off by more than 1e-5.
        if (Mathf.Abs(MeshObject.GetComponent<SplinePathMeshBuilder>().CapWidth - ElectricsCommon.fWidthWire * 0.001f) > 1e-05)
        {
            MeshObject.GetComponent<SplinePathMeshBuilder>().CapWidth = ElectricsCommon.fWidthWire * 0.001f;
            MeshObject.GetComponent<SplinePathMeshBuilder>().Refresh();
        }

        #region 导线上的箭头 

        bool isArrowsRebuilt = false;

        // Arrows show only when iDirectIShowType is 1. Otherwise they are destroyed, and the count
        // reset makes them rebuild when arrows are turned back on.
        if (ElectricsCommon.iDirectIShowType != 1)
        {
            #region 删除箭头
            if (gmeArrows.Count > 0)
            {
                foreach (GameObject go in gmeArrows)
                {
                    DestroyImmediate(go);
                }
                gmeArrows.Clear();

                iOldCurvyClonePath_ChildCount = 0;
            }
            #endregion
            return;
        }

        // Rebuilds when the segment count changed, or was reset to 0 by a moved point.
        if (CurvyClonePath.transform.childCount != iOldCurvyClonePath_ChildCount)
        {
            #region 重新生成箭头
            isArrowsRebuilt = true;
            iOldCurvyClonePath_ChildCount = CurvyClonePath.transform.childCount;

            foreach (GameObject go in gmeArrows)
            {
                DestroyImmediate(go);
            }
            gmeArrows.Clear();

            for (int id = 0; id < iOldCurvyClonePath_ChildCount; id++)
            {
                // Places an arrow on every fourth segment but never on the last two. With 10
                // segments, arrows go on 0 and 4, and 8 is skipped because 8 >= 10 - 2.
                if (id % 4 != 0) continue;
                if (id >= iOldCurvyClonePath_ChildCount - 2) continue;

                GameObject goArrow = Instantiate(Resources.Load("Prefabs/ElectricsObjects/wire_dir_arrow_1"), CurvyClonePath.transform.GetChild(id).position, Quaternion.identity) as GameObject;
                goArrow.transform.SetParent(CurvyClonePath.transform.GetChild(id));
                goArrow.transform.eulerAngles = CurvyClonePath.transform.GetChild(id).eulerAngles;

                gmeArrows.Add(goArrow);     // 把每个箭头添加到箭头列表中
            }
            #endregion
        }

        // Between rebuilds, arrows advance at most once per 0.025 s of real time.
        if (!((Time.realtimeSinceStartup - fLastRefreshArrowTime) > 0.025f) && !isArrowsRebuilt)
        {
            return;
        }

        fLastRefreshArrowTime = Time.realtimeSinceStartup;

        #region 根据电流设置箭头大小和方向
        float fArrowScale = 1f;
        bool isNextSegment = false;

        // iArrowStep runs 1, 2, 3, 4, then 0, and the wrap to 0 sends every arrow to the next
        // segment.
        iArrowStep++;
        if (iArrowStep == 5)
        {
            iArrowStep = 0;
            isNextSegment = true;
        }

        // Above fMaxDirectI the scale is a full 1 or -1 by sign, and below fMinDirectI arrows are
        // hidden. Between them the scale is linear, so i = 0.3 with a maximum of 0.6 gives 0.5. A
        // negative scale mirrors the arrow.
        if (Mathf.Abs(cell.i) > ElectricsCommon.fMaxDirectI)
        {
            if (cell.i > 0)
            {
                fArrowScale = 1f;
            }
            else
            {
                fArrowScale = -1f;
            }
        }
        else if (Mathf.Abs(cell.i) < ElectricsCommon.fMinDirectI)
        {
            fArrowScale = 0f;
        }
        else
        {
            fArrowScale = cell.i / ElectricsCommon.fMaxDirectI; // 箭头大小与电流成比例
        }

        for (i = 0; i < gmeArrows.Count; i++)
        {
            if (fArrowScale == 0f)
            {
                gmeArrows[i].SetActive(false);
                gmeArrows[i].transform.position = new Vector3(10000, 10000, 10000);
                continue;
            }

            gmeArrows[i].SetActive(true);
            gmeArrows[i].transform.localScale = new Vector3(fArrowScale, fArrowScale, fArrowScale);

            // The segment index comes from the first four characters of the parent segment's name.
            // Those characters must parse as an integer, or int.Parse throws.
            int iClone = int.Parse(gmeArrows[i].transform.parent.name.Substring(0, 4));
            if (isNextSegment)
            {
                if (cell.i > 0)
                {
                    iClone++;
                }
                else
                {
                    iClone--;
                }
            }

            // Wraps past either end, so arrows circulate along the wire.
            if (iClone >= CurvyClonePath.transform.childCount)
            {
                iClone = 0;
            }
            else if (iClone == -1)
            {
                iClone = CurvyClonePath.transform.childCount - 1;
            }

            gmeArrows[i].transform.SetParent(CurvyClonePath.transform.GetChild(iClone));

            // Places the arrow iArrowStep * 0.2 of the way toward the next segment in the
            // current's direction, so step 3 is 60% along. The end segments extrapolate using the
            // previous segment's direction, and 0.01 lifts the arrow above the wire.
            if (iClone < CurvyClonePath.transform.childCount - 1 && cell.i > 0)
            {
                gmeArrows[i].transform.position = CurvyClonePath.transform.GetChild(iClone).position + iArrowStep * 0.2f *
                        (CurvyClonePath.transform.GetChild(iClone + 1).position - CurvyClonePath.transform.GetChild(iClone).position) + new Vector3(0, 0.01f, 0);
            }
            else if (iClone == CurvyClonePath.transform.childCount - 1 && cell.i > 0)
            {
                gmeArrows[i].transform.position = CurvyClonePath.transform.GetChild(iClone).position + iArrowStep * 0.2f *
                        (CurvyClonePath.transform.GetChild(iClone).position - CurvyClonePath.transform.GetChild(iClone - 1).position) + new Vector3(0, 0.01f, 0);
            }
            else if (iClone >= 1 && cell.i < 0)
            {
                gmeArrows[i].transform.position = CurvyClonePath.transform.GetChild(iClone).position + iArrowStep * 0.2f *
                        (CurvyClonePath.transform.GetChild(iClone - 1).position - CurvyClonePath.transform.GetChild(iClone).position) + new Vector3(0, 0.01f, 0);
            }
            else if (iClone == 0 && cell.i < 0)
            {
                gmeArrows[i].transform.position = CurvyClonePath.transform.GetChild(iClone).position + iArrowStep * 0.2f *
                        (CurvyClonePath.transform.GetChild(iClone).position - CurvyClonePath.transform.GetChild(iClone + 1).position) + new Vector3(0, 0.01f, 0);
            }

            gmeArrows[i].transform.eulerAngles = CurvyClonePath.transform.GetChild(iClone).eulerAngles;
            // SendMessage with default options requires some component on the arrow to receive
            // "OnArrowMoved".
            gmeArrows[i].SendMessage("OnArrowMoved");
        }
        #endregion

        #endregion
    }
    private void OnDestroy()
    {
        // Removes this wire's resistor from the circuit and clears the drawing flag, whatever
        // state the wire is in.
        RunElectrics.Circuit.RemoveCell(cell);
        ElectricsCommon.isOperateWire = false;
    }

    /// <summary>
    /// 导线起点连接时，初始化JieXianZhuFrom
    /// </summary>
    public void LinkFrom(ElectricsDeviceJieXianZhuInfo jie_xian_zhu)
    {
        // First step of drawing. LateUpdate starts showing the wire once at least one via point
        // exists.
        JieXianZhuFrom = jie_xian_zhu;

        base.GetComponent<_Wire_S>().wireColor = ElectricsCommon.colWire;

        base.GetComponent<_Wire_S>().MeshObject.GetComponent<MeshRenderer>().material.color = ElectricsCommon.colWire;

        // Uses the same 0.001 scale that LateUpdate checks against each frame.
        MeshObject.GetComponent<SplinePathMeshBuilder>().CapWidth = ElectricsCommon.fWidthWire * 0.001f;
    }
    /// <summary>
    /// 导线终点连接时，初始化JieXianZhuTo
    /// </summary>
    public void LinkTo(ElectricsDeviceJieXianZhuInfo jie_xian_zhu)
    {
        Debug.Log("LinkTo");

        JieXianZhuTo = jie_xian_zhu;

        // Lets the next LateUpdate end the drawing mode.
        isCanEndOperateWire = true;

        #region 创建经过点
        if (ControlPt != null)
        {
            GameObject tempControlPt;
            // Handles are appended to acrossPtObjs, one per via point. Each is named by its index,
            // tagged "AcrossPoint" and hidden until the wire is selected.
            for (int j = 0; j < AcrossPts.Count; j++)
            {
                tempControlPt = GameObject.Instantiate(ControlPt, AcrossPts[j], Quaternion.identity);
                tempControlPt.transform.parent = gameObject.transform;
                tempControlPt.name = j.ToString();
                tempControlPt.tag = "AcrossPoint";
                tempControlPt.AddComponent<VRGameObject>();
                tempControlPt.SetActive(false);
                acrossPtObjs.Add(tempControlPt);
            }
        }
        else
        {
            Debug.Log("ControlPt is null");
        }
        #endregion

        cell = new Lab.Electrics.Kernel.CircuitCell(
                JieXianZhuFrom.Node,
                JieXianZhuTo.Node,
                Lab.Electrics.Kernel.CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(cell);

        // The post-increment gives each wire a distinct number. A counter of 7 yields
        // "WireWireNo7" and leaves the counter at 8.
        base.gameObject.name = TypeName + "WireNo" + Lab3D.ObjNameNO++;

        #region 设置预制体数据

        labObj = new LabObject();
        labObj.gmeObj = base.gameObject;
        labObj.name = base.gameObject.name;
        labObj.parentName = "";
        labObj.prefabName = Lab3D.ResPath_ElectricsObjects + "/" + TypeName;
        labObj.type = TypeName;

        labObj.position0 = base.transform.position;
        labObj.eulerAngles0 = base.transform.eulerAngles;
        labObj.scale0 = base.transform.localScale;

        labObj.isCastShadows = false;
        labObj.isRigidbody = false;
        labObj.isUseGravity = false;
        labObj.isKinematic = true;

        Lab3D.labObjs.Add(labObj);

        #region 保存数据

        // [0]、[1] 起止设备的名称
        labObj.strDates.Add(JieXianZhuFrom.DeviceObjcet.name);
        // Fixed layout that Start and LateUpdate index directly: strDates[0..1],
        // vector3Dates[0..1] then via points, intDates[0..2], colorDates[0].
        labObj.strDates.Add(JieXianZhuTo.DeviceObjcet.name);

        // [0]起点、[1]终点，其后为经过点
        labObj.vector3Dates.Add(JieXianZhuFrom.Points[0]);
        labObj.vector3Dates.Add(JieXianZhuTo.Points[0]);

        // [0]、[1]设备上的接线柱索引，[2]经过点个数
        labObj.intDates.Add(JieXianZhuFrom.iNumber);
        labObj.intDates.Add(JieXianZhuTo.iNumber);
        // This count equals the number of via point vectors appended next, as Start expects when
        // loading.
        labObj.intDates.Add(acrossPtObjs.Count);

        int i;
        for (i = 0; i < acrossPtObjs.Count; i++)
        {
            labObj.vector3Dates.Add(acrossPtObjs[i].transform.position);
        }

        labObj.colorDates.Add(wireColor);
        #endregion

        #endregion

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "删除";
        labObj.labMenu.iMenuState[0] = 1;
        labObj.labMenu.strMenu[1] = "经过点";
        labObj.labMenu.iMenuState[1] = 1;

        // Applies the recorded transform back to the object, then lets Lab3D adjust its position
        // and velocity.
        labObj.gmeObj.transform.position = labObj.position0;
        labObj.gmeObj.transform.rotation = Quaternion.identity;
        labObj.gmeObj.transform.Rotate(labObj.eulerAngles0);
        labObj.gmeObj.transform.localScale = labObj.scale0;
        if (labObj.isRigidbody)
        {
            labObj.gmeObj.GetComponent<Rigidbody>().useGravity = labObj.isUseGravity;
            labObj.gmeObj.GetComponent<Rigidbody>().isKinematic = labObj.isKinematic;
        }

        Lab3D.FixPosition(labObj);
        Lab3D.FixVelocity(labObj);

        SetWireCollider(true);
        iFirstCreated = 1;

        // Rebuilds the clone path right after it is activated, so its segments exist for the
        // collider and arrow passes.
        CurvyClonePath.GetComponent<SplinePathCloneBuilder>().Refresh(true);

        Lab3D.UpdatePlayerAndPlayerControl();
    }

    public void AddAcrossPoint(Vector3 point)
    {
        // During drawing only the point is stored. LinkTo later creates handles for all stored
        // points.
        AcrossPts.Add(point);
    }
    /// <summary>
    /// 删除最后一个经过点
    /// </summary>
    public void RemoveLastAcrossPoint()
    {
        // Does nothing when there are no via points.
        if (AcrossPts.Count > 0)
        {
            AcrossPts.RemoveAt(AcrossPts.Count - 1);
        }
    }

    #region ObjectProperty

    private void OnMouseDownHandle(string flag)
    {
        // The drag layer stays active between mouse down and mouse up.
        ElectricsCommon.isOperateWire = true;

        RunElectrics.gmeObjLayerForCreateElecWire.SetActive(true);
    }
    private void OnMouseUpHandle(string flag)
    {
        ElectricsCommon.isOperateWire = false;

        RunElectrics.gmeObjLayerForCreateElecWire.SetActive(false);
    }
    /// <param name="flag">经过点序号</param>
    private void OnMouseDragHandle(string flag)
    {
        int i;
        RaycastHit hitInfo;

        // flag is the handle's name, which is its index in AcrossPts and acrossPtObjs. A
        // non-numeric name is ignored.
        if (!int.TryParse(flag, out i)) return;

        // 射线检测，是否点在平板上
        if (!Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitInfo, 100, LayerMask.GetMask("Plane"))) return;

        // As with the terminals, only x and y changes reset the arrow count.
        if (AcrossPts[i].x != hitInfo.point.x || AcrossPts[i].y != hitInfo.point.y)
        {
            iOldCurvyClonePath_ChildCount = 0;      // 该值等于0时，线路会刷新
        }

        // The point and its handle are kept in step. LateUpdate saves the handle position into the
        // record.
        AcrossPts[i] = hitInfo.point;
        acrossPtObjs[i].transform.position = hitInfo.point;
    }

    #endregion


    /// <summary>
    /// 打开或关闭线路的碰撞器
    /// </summary>
    private void SetWireCollider(bool open)
    {
        // Switches the whole clone path object, and with it the segment colliders and any arrows
        // parented under it.
        if (open)
        {
            CurvyClonePath.SetActive(true);
        }
        else
        {
            CurvyClonePath.SetActive(false);
        }
    }
}
