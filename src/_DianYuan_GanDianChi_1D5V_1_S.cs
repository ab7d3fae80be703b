/*
 * Simulates a two-node source element that carries a resistance and a voltage, and marks it burnt
 * out when its current exceeds a limit. InitCircuit stores the field defaults in labObj's float
 * and bool lists, builds the single circuit cell and sets up the name and menu. Start then reads
 * those lists back and registers named program variables. On each update, WriteBLToObj pulls the
 * writable variables into the cell, and AfterCircuitUpdate saves state, checks for overcurrent and
 * publishes readings. The property panel is filled and read by index, so SetPropertyPanel and
 * ApplyPropertyPanel must keep the same entry order.
 */
using UnityEngine;
using Lab;
using Lab.Electrics.Kernel;

public class _DianYuan_GanDianChi_1D5V_1_S : ElectricsDevice
{
    private float resistance;
    private float voltage;
    /// <summary>
    /// The float.MaxValue default means the overcurrent check in AfterCircuitUpdate cannot trip
    /// until a finite limit is set.
    /// </summary>
    private float over_current = float.MaxValue;
    private bool isBurnout;

    protected override void InitCircuit()
    {
        // The list positions are fixed: floats are resistance 0, voltage 1, limit 2; bools are
        // isShowParam 0, isBurnout 1. Start and AfterCircuitUpdate index them the same way.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // The cell value holds the negated voltage; Start, WriteBLToObj and SetU all keep this
        // sign when they update it.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);

        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        if (!Lab3D.isLoading)
        {
            // Picks a unique display name: start from ObjNameNO - 1, and on any clash bump the
            // number and rescan every object. For example, with ObjNameNO 5 the name ends in 4,
            // and if another object already uses that, it ends in 5 and the scan restarts.
            int iNO = 0;
            labObj.showName = "恒流电路" + (Lab3D.ObjNameNO - 1 + iNO);
            int i = 0;
            for (i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iNO++;
                    labObj.showName = "恒流电路" + (Lab3D.ObjNameNO - 1 + iNO);
                    // Setting -1 lets the loop's increment bring the scan back to index 0, so
                    // earlier objects are rechecked against the new name.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30);
        // The three menu arrays must stay the same length as iCount; AfterCircuitUpdate changes
        // the state of entry 1 depending on burnout.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "显示/隐藏参数";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "关闭";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "图表";
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "恒定电流场实验-电路示意图-1.5V1Ω电源";
    }

    public override void Start()
    {
        base.Start();

        // Whatever the lists hold once base.Start has run replaces the field defaults, so a stored
        // burnout or limit is restored here.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];
        if (isBurnout)
        {
            // A burnt-out source is taken out of the circuit so it carries no current.
            RunElectrics.Circuit.RemoveCell(cells[0]);
        }
        cells[0].r = resistance;
        cells[0].value = -voltage;
        SetParamText();
        SetShowParam(isShowParam);

        // Each variable is named "<showName>.<suffix>", and later code matches it by the prefix
        // before the first dot plus EndsWith on the suffix. Only the resistance and voltage
        // entries lack the read-only type, so only they can be written back.
        LabProgram.BL bl;
        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + ".电阻";
            bl.strType = "";
            bl.strNote = "可调";
            bl.strInitValue = resistance.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }

        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + ".电压";
            bl.strType = "";
            bl.strNote = "设定";
            bl.strInitValue = voltage.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }

        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + ".电流";
            bl.strType = "只读";
            bl.strNote = "绘图";
            bl.strInitValue = cells[0].i.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }

        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + ".端电压";
            bl.strType = "只读";
            bl.strNote = "绘图";
            bl.strInitValue = cells[0].u.ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }

        {
            bl = new LabProgram.BL();
            bl.name = labObj.showName + ".功率";
            bl.strType = "只读";
            bl.strNote = "绘图";
            // Power is I²R, so a current of 0.5 through resistance 1 gives 0.25.
            bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
            bl.strValue = bl.strInitValue;
            LabProgram.BLs.Add(bl);
        }
    }

    /// <summary>
    /// Skips read-only entries, names without a dot and names whose prefix differs from this
    /// object's showName, then applies resistance or voltage to the cell.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        int i;
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "只读")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".电阻"))
            {
                // float.Parse throws on text that is not a number. A negative result is clamped to
                // 0, but voltage below is taken as parsed, negatives included.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0)
                {
                    resistance = 0;
                }
                cells[0].r = resistance;
                cells[0].value = -voltage;
                RunElectrics.Circuit.hasChanged = true;
            }
            else if (LabProgram.BLs[i].name.EndsWith(".电压"))
            {
                voltage = float.Parse(LabProgram.BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = -voltage;
                RunElectrics.Circuit.hasChanged = true;
            }
        }
        // Both the circuit's flag and the shared ElectricsCommon flag are raised, the latter even
        // when no entry matched.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        // Writes the state back on every update so the lists always mirror the current fields.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            // Abs lets current in either direction trip the strict comparison: with a limit of 2,
            // -2.1 trips and exactly 2 does not. Once burnt, this branch is skipped until
            // isBurnout is cleared.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                SetMsgText("电源被损坏");
                SetTextColor(Color.yellow);
                RunElectrics.Circuit.RemoveCell(cells[0]);
                SetShowMsg(true);
            }
        }
        SetParamText();
        SetShowParam(isShowParam);

        int i = 0;
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".电阻"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".电压"))
            {
                LabProgram.BLs[i].strValue = voltage.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".电流"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".端电压"))
            {
                // The sign of u is flipped here, unlike the initial value registered in Start.
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".功率"))
            {
                // Uses the same I²R formula as Start, so a burnt-out source whose cell is removed
                // shows whatever current the cell still holds.
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }

    /// <summary>
    /// Accepts any value and always returns true; only the panel's minimum of 0 keeps negatives out
    /// on that path.
    /// </summary>
    public bool SetR(float r, out string msg)
    {
        resistance = r;
        {
            SetParamText();
        }
        // Removing and then re-adding only when not burnt means a burnt-out source stays out of
        // the circuit after the change.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].r = resistance;
        if (!isBurnout)
        {
            RunElectrics.Circuit.AddCell(cells[0]);
        }
        msg = "";
        return true;
    }

    public bool SetU(float voltage, out string msg)
    {
        this.voltage = voltage;
        {
            SetParamText();
        }
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].value = -voltage;
        if (!isBurnout)
        {
            RunElectrics.Circuit.AddCell(cells[0]);
        }
        msg = "";
        return true;
    }

    public bool SetOverI(float i, out string msg)
    {
        // Zero and negative limits are refused with a message, and the old limit stays in place.
        if (i <= 0)
        {
            msg = "电流上限必须大于0";
            return false;
        }
        {
            msg = "";
        }
        over_current = i;
        RunElectrics.Circuit.RemoveCell(cells[0]);
        if (!isBurnout)
        {
            RunElectrics.Circuit.AddCell(cells[0]);
        }
        return true;
    }

    public bool IsBurnout()
    {
        return isBurnout;
    }

    protected override void SetParamText()
    {
        string str;
        // Produces text such as "电压=1.5V|电阻=1Ω", with the pipe separating the two parts.
        str = "电压=" + voltage + "V";
        str = str + "|" + "电阻=" + resistance + "Ω";
        SetParamText(str);
    }

    /// <summary>
    /// Clears burnout, hides the message, restores the text colour and puts the cell back into the
    /// circuit.
    /// </summary>
    private void XiuFu()
    {
        isBurnout = false;
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        // Five entries are added in a fixed order of name, voltage, resistance, limit and show
        // flag, and ApplyPropertyPanel reads them back by that position.
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet pd = new PropertySet();
        pd.strName = "名称";
        pd.strEnd = "";
        pd.strType = "属性";
        pd.strPlaceholder = "";
        pd.strProperty = labObj.showName;
        pd.isStrCannotEmpty = true;
        pd.isNameOrder = true;
        Lab3D.propertySets.Add(pd);

        pd = new PropertySet();
        pd.strName = "电位差";
        pd.strEnd = "V";
        pd.strType = "浮点";
        pd.strPlaceholder = "";
        pd.fProperty = voltage;
        pd.isStrCannotEmpty = true;
        pd.isdMinMax = true;
        pd.dmin = 0;
        pd.isdminInclude = true;
        pd.dmax = float.MaxValue;
        pd.isdmaxInclude = true;
        Lab3D.propertySets.Add(pd);

        pd = new PropertySet();
        pd.strName = "电阻";
        pd.strEnd = "Ω";
        pd.strType = "浮点";
        pd.strPlaceholder = "";
        pd.fProperty = resistance;
        pd.isStrCannotEmpty = true;
        pd.isdMinMax = true;
        pd.dmin = 0;
        pd.isdminInclude = true;
        pd.dmax = float.MaxValue;
        pd.isdmaxInclude = true;
        Lab3D.propertySets.Add(pd);

        pd = new PropertySet();
        pd.strName = "最大电流";
        pd.strEnd = "A";
        pd.strType = "浮点";
        pd.strPlaceholder = "";
        pd.fProperty = over_current;
        pd.isStrCannotEmpty = true;
        pd.isdMinMax = true;
        pd.dmin = 0;
        pd.isdminInclude = true;
        pd.dmax = float.MaxValue;
        pd.isdmaxInclude = true;
        Lab3D.propertySets.Add(pd);

        pd = new PropertySet();
        pd.strName = "显示参数";
        pd.strType = "下拉列表";
        pd.bProperty = isShowParam;
        Lab3D.propertySets.Add(pd);
    }

    protected override void ApplyPropertyPanel()
    {
        int iii = 0;
        string str;
        str = "";
        // The counter walks the entries in the order SetPropertyPanel added them; adding or
        // reordering an entry there shifts every read here.
        labObj.showName = Lab3D.propertySets[iii++].strProperty;
        voltage = Lab3D.propertySets[iii++].fProperty;
        resistance = Lab3D.propertySets[iii++].fProperty;
        float overI = Lab3D.propertySets[iii++].fProperty;
        isShowParam = Lab3D.propertySets[iii++].bProperty;
        SetShowParam(isShowParam);

        // SetU runs before SetR, so each parameter is applied to the cell on its own. A limit of 0
        // from the panel is rejected by SetOverI, and over_current keeps its previous value.
        SetU(voltage, out str);
        SetOverI(overI, out str);
        SetR(resistance, out str);
    }
}
