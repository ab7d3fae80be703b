/*
 * A capacitor element for the circuit simulation whose capacitance is interpolated linearly
 * between a minimum and a maximum by the fraction percent. InitCircuit registers one capacitor
 * cell between two new nodes and stores the parameters in labObj.floatDates and labObj.boolDates
 * in a fixed order. Start reads them back by index and publishes three program variables prefixed
 * with showName. AfterCircuitUpdate follows percent from labObj.fSwitch1, turns the dial, writes
 * the parameters back and refreshes those variables. SetPropertyPanel and ApplyPropertyPanel share
 * the order of the five panel entries.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianRong_KeBian_S : ElectricsDevice
{
    #region 参数
    bool isBreak = false;
    /// <summary>
    /// Series resistance of the cell; Start resets it to this value whatever was stored.
    /// </summary>
    float resistance = 0.00000001f;
    /// <summary>
    /// Default range in farads, 1e-12 to 1e-3, matching the "F" unit shown in the panel.
    /// </summary>
    float capacity_min = 0.000000000001f;
    float capacity_max = 0.001f;
    /// <summary>
    /// Fraction from 0 to 1 mirrored in labObj.fSwitch1; for example 0.5 gives 1e-12 + (0.001 -
    /// 1e-12) * 0.5, about 0.0005 F.
    /// </summary>
    float percent;

    public GameObject gmeZhuanZhou;
    float angle;
    //工作电压
    float over_U;
    #endregion
    protected override void InitCircuit()
    {
        // The order here is the index order Start and AfterCircuitUpdate use: 0 min, 1 max, 2
        // percent, 3 resistance, 4 over_U.
        labObj.floatDates.Add(capacity_min);
        labObj.floatDates.Add(capacity_max);
        labObj.floatDates.Add(percent);
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_U);
        labObj.boolDates.Add(isShowParam);

        //节点
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // percent is still 0 here unless set earlier, so the cell starts at capacity_min.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.C, resistance, capacity_min + (capacity_max - capacity_min) * percent);

        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        if (!Lab3D.isLoading)
        {
            // icount is the extra offset added to the default number until no other object has the
            // same name.
            int icount = 0;
            labObj.showName = "突变电容" + (Lab3D.ObjNameNO - 1 + icount);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    icount++;
                    labObj.showName = "突变电容" + (Lab3D.ObjNameNO - 1 + icount);
                    // Setting i to -1 restarts the scan from index 0 after the loop increment, so
                    // each new candidate name is checked against every object again.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // Must equal the lengths of strMenu and iMenuState below.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "断开元件";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "改变参数";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "突变电容器设置";
        labObj.fSwitch1 = percent;
    }
    public override void Start()
    {
        base.Start();
        capacity_min = labObj.floatDates[0];
        capacity_max = labObj.floatDates[1];
        percent = labObj.floatDates[2];
        resistance = labObj.floatDates[3];
        over_U = labObj.floatDates[4];
        isShowParam = labObj.boolDates[0];

        // The stored resistance read just above is discarded in favour of the fixed value.
        resistance = 0.00000001f;
        cells[0].r = resistance;
        cells[0].value = capacity_min + (capacity_max - capacity_min) * percent;
        SetParamText();
        SetShowParam(isShowParam);
        labObj.fSwitch1 = percent;

        LabProgram.BL bl;
        bl = new LabProgram.BL();
        // Names take the form "showName- label"; AfterCircuitUpdate finds its own entries by the
        // text before the first '-' and by this suffix.
        bl.name = labObj.showName + "- 电容";
        bl.strType = "float";
        bl.strNote = "F";
        bl.strInitValue = cells[0].value.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "- 电流";
        bl.strType = "float";
        bl.strNote = "A";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = resistance.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "- 当前压降";
        bl.strType = "float";
        bl.strNote = "V";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = resistance.ToString();
        LabProgram.BLs.Add(bl);
    }
    // 因为把公共变量放在了labObj的各个列表里面，所以要把他们赋值回来
    protected override void AfterCircuitUpdate()
    {
        // fSwitch1 holds the current setting, so percent is taken from it before anything else
        // uses it.
        percent = labObj.fSwitch1;
        // The dial turns from 90 degrees at percent 0 to 270 degrees at percent 1.
        gmeZhuanZhou.transform.eulerAngles = new Vector3(0, 0, 90 + 180 * percent);
        cells[0].value = capacity_min + (capacity_max - capacity_min) * percent;

        // Writes the parameters back in the same index order as InitCircuit so a later load reads
        // current values.
        labObj.floatDates[0] = capacity_min;
        labObj.floatDates[1] = capacity_max;
        labObj.floatDates[2] = percent;
        labObj.floatDates[3] = resistance;
        labObj.floatDates[4] = over_U;
        labObj.boolDates[0] = isShowParam;

        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("-"))
            {
                continue;
            }
            // Skips entries whose prefix names a different object.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("-")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("- 电容"))
            {
                float capacity = capacity_min + (capacity_max - capacity_min) * percent;
                LabProgram.BLs[i].strValue = capacity.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("- 电流"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith("- 当前压降"))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
                continue;
            }
        }
    }
    protected override void SetParamText()
    {
        float capacity = capacity_min + (capacity_max - capacity_min) * percent;
        string str;
        // Shown in microfarads with two decimals, for example 0.0005 F becomes "500.00μF".
        str = "电容值       " + (capacity * 1000000f).ToString("f2") + "μF";
        SetParamText(str);
    }
    /// <summary>
    /// Clamps the parameters: resistance at least 1e-8, percent into 0..1, capacity_min at least
    /// 1e-12 and no greater than capacity_max, over_U into 0.3..10.
    /// </summary>
    void XiuFu()
    {
        if (resistance < 0.00000001f)
        {
            resistance = 0.00000001f;
        }
        if (percent < 0)
        {
            percent = 0;
        }
        if (percent > 1)
        {
            percent = 1;
        }
        if (capacity_min < 0.000000000001f)
        {
            capacity_min = 0.000000000001f;
        }
        if (capacity_min > capacity_max)
        {
            capacity_min = capacity_max;
        }
        if (over_U < 0.3f)
        {
            over_U = 0.3f;
        }
        if (over_U > 10f)
        {
            over_U = 10f;
        }
    }
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        // Clears the shared panel list first, so only the five entries below are present when
        // ApplyPropertyPanel reads them.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet ps;
        ps = new PropertySet();
        ps.strName = "电容器名称";
        ps.strEnd = "";
        ps.strType = "str";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "最小电容";
        ps.strEnd = "F";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.fProperty = capacity_min;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "最大电容";
        ps.strEnd = "F";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.fProperty = capacity_max;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电容量调节";
        ps.strEnd = "%";
        ps.strType = "float";
        ps.strPlaceholder = "";
        // Edited as a percentage; ApplyPropertyPanel multiplies by 0.01 to get the fraction back.
        ps.fProperty = percent * 100;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 100;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "显示参数";
        ps.strType = "bool";
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    protected override void ApplyPropertyPanel()
    {
        // pix walks the entries in the order SetPropertyPanel added them: name, min, max, percent,
        // show flag.
        int pix = 0;

        labObj.showName = Lab3D.propertySets[pix++].strProperty;
        capacity_min = Lab3D.propertySets[pix++].fProperty;
        capacity_max = Lab3D.propertySets[pix++].fProperty;
        percent = Lab3D.propertySets[pix++].fProperty * 0.01f;
        isShowParam = Lab3D.propertySets[pix++].bProperty;

        // A reversed range is swapped rather than rejected, so min 0.01 and max 0.001 become min
        // 0.001 and max 0.01.
        if (capacity_min > capacity_max)
        {
            float fcapacity = capacity_max;
            capacity_max = capacity_min;
            capacity_min = fcapacity;
        }

        // Updates fSwitch1 so the next AfterCircuitUpdate keeps the new percent instead of
        // restoring the old one.
        labObj.fSwitch1 = percent;
        gmeZhuanZhou.transform.eulerAngles = new Vector3(0, 0, 90 + 180 * percent);

        // Guards against an empty cell array before writing the new capacitance.
        if (cells.Length != 0)
        {
            cells[0].value = capacity_min + (capacity_max - capacity_min) * percent;
        }
        // Marks the circuit as changed after its cell value was edited outside the normal update.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }


}
