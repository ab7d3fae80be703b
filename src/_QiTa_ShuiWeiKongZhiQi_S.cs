/*
 * Simulates a water-level controller as a single resistor between two circuit nodes: its
 * resistance value doubles as the level setpoint, and whether it sits in the circuit depends on
 * the height of a water-plane object. InitCircuit appends the persisted values and builds the cell
 * and right-click menu. Start reads those values back by index, positions the plane and registers
 * four program variables named after the object. After each circuit update the plane height is
 * saved, the cell is added to or removed from the circuit by comparing it with posOn, and the
 * variables are refreshed. WriteBLToObj pushes the writable setpoint back into the cell, and the
 * property panel edits the name, setpoint and display flag.
 */
using System;
using UnityEngine;
using Lab.Electrics.Kernel;
using System.Linq;
using UnityEngine.UI;


/*
 * 提供水位仿真功能初始化，更新，读取，写入，电路更新后刷新数据
 */
public class _QiTa_ShuiWeiKongZhiQi_S : ElectricsDevice
{
    /// <summary>
    /// Serves both as the cell's resistance and as the setpoint shown in the panel, the parameter
    /// text and the writable program variable; it is persisted at floatDates[0].
    /// </summary>
    private float resistance;
    /// <summary>
    /// Last read height of the water plane, persisted at floatDates[1] and restored onto the plane
    /// in Start.
    /// </summary>
    private float posY;
    private float posMixY;
    private float posMaxY;
    /// <summary>
    /// Threshold compared with posY after each circuit update: at or above it the cell is in the
    /// circuit, below it the cell is removed.
    /// </summary>
    public float posOn;
    public GameObject gmeWaterPlane;

    //电路初始化
    protected override void InitCircuit()
    {
        // The append order fixes the indexes Start and AfterCircuitUpdate rely on: resistance at
        // 0, posY at 1, and the display flag at bool index 0.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(posY);
        labObj.boolDates.Add(isShowParam);

        //电路初始化
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1],
            CircuitCellType.R, 0f, resistance);

        // Only the one resistor cell is registered here; AfterCircuitUpdate later adds or removes
        // the same array depending on the water height.
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
        //电路实时数据显示初始化
        SetParamText();

        // Unique naming is skipped while loading, so loaded objects keep their stored names.
        if (!Lab3D.isLoading)
        {
            //生成不与其他物体重名的名称
            int nameOffset = 0;
            labObj.showName = "水位控制器S" + (Lab3D.ObjNameNO - 1 + nameOffset);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    nameOffset++;
                    labObj.showName = "水位控制器S" + (Lab3D.ObjNameNO - 1 + nameOffset);
                    // Setting i to -1 restarts the scan at index 0 after the loop increment, so
                    // each new name is checked against every object again; with ObjNameNO 5 and
                    // another object already using suffix 4, the offset becomes 1 and suffix 5 is
                    // tried.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        //设置右键菜单项目数量，初始化菜单，位置
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        //设置右键菜单元素数量
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new String[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        //设置菜单显示的每一个字符串 与 对应的菜单状态
        labObj.labMenu.strMenu[0] = "水杯模型";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "电机模型";
        labObj.labMenu.iMenuState[1] = 2;

        //弹出设置面板
        labObj.settingDialogName = "_QiTa_ShuiWeiKongZhiQi_setting";
    }

    public override void Start()
    {
        base.Start();

        // Reads back by the indexes InitCircuit appended, so these are either the fresh defaults
        // or loaded data.
        resistance = labObj.floatDates[0];
        posY = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;
        gmeWaterPlane.transform.localPosition = new Vector3(
            gmeWaterPlane.transform.localPosition.x, posY,
            gmeWaterPlane.transform.localPosition.z);

        SetParamText();
        SetShowParam(isShowParam);

        //仿真参数：水位设定值
        LabProgram.BL BL_QiTa_ShuiWeiKongZhiQi = new LabProgram.BL();
        // Each variable name is the show name, a space and a suffix; WriteBLToObj and
        // AfterCircuitUpdate find this object's variables by the text before the first space and
        // then by the suffix.
        BL_QiTa_ShuiWeiKongZhiQi.name = labObj.showName + " 常驻";
        BL_QiTa_ShuiWeiKongZhiQi.strType = "int";
        BL_QiTa_ShuiWeiKongZhiQi.strNote = "2000-3000 表示水位设定值";
        BL_QiTa_ShuiWeiKongZhiQi.strInitValue = resistance.ToString();
        BL_QiTa_ShuiWeiKongZhiQi.strValue = BL_QiTa_ShuiWeiKongZhiQi.strInitValue;
        LabProgram.BLs.Add(BL_QiTa_ShuiWeiKongZhiQi);

        //仿真参数：电流
        BL_QiTa_ShuiWeiKongZhiQi = new LabProgram.BL();
        BL_QiTa_ShuiWeiKongZhiQi.name = labObj.showName + " 电流表";
        BL_QiTa_ShuiWeiKongZhiQi.strType = "只读";
        BL_QiTa_ShuiWeiKongZhiQi.strNote = "电流值";
        BL_QiTa_ShuiWeiKongZhiQi.strInitValue = cells[0].i.ToString();
        BL_QiTa_ShuiWeiKongZhiQi.strValue = BL_QiTa_ShuiWeiKongZhiQi.strInitValue;
        LabProgram.BLs.Add(BL_QiTa_ShuiWeiKongZhiQi);

        //仿真参数：电压
        BL_QiTa_ShuiWeiKongZhiQi = new LabProgram.BL();
        BL_QiTa_ShuiWeiKongZhiQi.name = labObj.showName + " 水位显示";
        BL_QiTa_ShuiWeiKongZhiQi.strType = "只读";
        BL_QiTa_ShuiWeiKongZhiQi.strNote = "电压值";
        BL_QiTa_ShuiWeiKongZhiQi.strInitValue = cells[0].u.ToString();
        BL_QiTa_ShuiWeiKongZhiQi.strValue = BL_QiTa_ShuiWeiKongZhiQi.strInitValue;
        LabProgram.BLs.Add(BL_QiTa_ShuiWeiKongZhiQi);

        //仿真参数：功率
        BL_QiTa_ShuiWeiKongZhiQi = new LabProgram.BL();
        BL_QiTa_ShuiWeiKongZhiQi.name = labObj.showName + " 功率表";
        BL_QiTa_ShuiWeiKongZhiQi.strType = "只读";
        BL_QiTa_ShuiWeiKongZhiQi.strNote = "功率值";
        // Power is i squared times resistance; for i = 0.1 and resistance 2000 this gives 20.
        BL_QiTa_ShuiWeiKongZhiQi.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        BL_QiTa_ShuiWeiKongZhiQi.strValue = BL_QiTa_ShuiWeiKongZhiQi.strInitValue;
        LabProgram.BLs.Add(BL_QiTa_ShuiWeiKongZhiQi);
    }

    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            //只读参数不写入
            if (LabProgram.BLs[i].strType == "只读")
            {
                continue;
            }
            // Names without a space cannot be split into owner and suffix, and IndexOf would
            // return -1 for Substring, so they are passed over first.
            if (!LabProgram.BLs[i].name.Contains(" "))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(" ")) != labObj.showName)
            {
                continue;
            }
            // Only the setpoint suffix is written back; the loop stops at the first match, and
            // float.Parse throws on text that is not a number.
            if (LabProgram.BLs[i].name.EndsWith(" 常驻"))
            {
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = resistance;
                break;
            }
        }

        // Set after the loop whether or not a matching variable was found.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        //仿真实现
        posY = gmeWaterPlane.transform.localPosition.y;

        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = posY;
        labObj.boolDates[0] = isShowParam;

        // With posOn 0.5, a height of 0.6 puts the resistor in the circuit and 0.4 takes it out.
        if (posY >= posOn)
        {
            RunElectrics.Circuit.AddCell(cells);
        }
        else
        {
            RunElectrics.Circuit.RemoveCell(cells);
        }

        SetParamText();
        SetShowParam(isShowParam);

        //更新电路中反馈的数值
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(" "))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(" ")) == labObj.showName)
            {
                if (LabProgram.BLs[i].name.EndsWith(" 常驻"))
                {
                    LabProgram.BLs[i].strValue = resistance.ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(" 电流表"))
                {
                    // Absolute values are published, so the sign of current, voltage and power
                    // from the solver does not reach the program variables.
                    LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(" 水位显示"))
                {
                    LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
                }
                else if (LabProgram.BLs[i].name.EndsWith(" 功率表"))
                {
                    LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
                }
            }
        }
    }

    // 设置实时参数值
    protected override void SetParamText()
    {
        // Only the setpoint varies in this text; the second line is fixed.
        string strDsp = "水位允许范围上限：" + resistance.ToString() + "\n持续下蹲的高度：3";
        SetParamText(strDsp);
    }

    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        PropertySet propertySet = new PropertySet();
        propertySet.strName = "名称";
        propertySet.strEnd = "";
        propertySet.strType = "str";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "恒定水位";
        propertySet.strEnd = "mm";
        propertySet.strType = "float";
        propertySet.strPlaceholder = "";
        propertySet.fProperty = resistance;
        propertySet.isStrCannotEmpty = true;
        // The setpoint is accepted from 0 inclusive up to float.MaxValue.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0.0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);
        propertySet = new PropertySet();
        propertySet.strName = "显示参数";
        propertySet.strType = "bool";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
        // Sizes the property form for the three entries added above.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 130); 
        Lab3D.isPropertySetsFormHasBLButton = true; 
    }

    protected override void ApplyPropertyPanel()
    {
        int jj = 0;
        // Entries are read by position, so this order must match the order SetPropertyPanel added
        // them: name, setpoint, display flag.
        labObj.showName = Lab3D.propertySets[jj++].strProperty;
        resistance = Lab3D.propertySets[jj++].fProperty;
        isShowParam = Lab3D.propertySets[jj++].bProperty;

        SetParamText();
        SetShowParam(isShowParam);

        // The guard leaves the cell untouched when the cell array is empty.
        if (cells.Length != 0)
        {
            cells[0].r = resistance;
            cells[0].value = resistance;
        }
    }
}
