/*
 * Models a battery as one circuit cell with internal resistance and a negated EMF, joined between
 * two fresh nodes and registered with the shared RunElectrics circuit. InitCircuit names the
 * object, builds its menu, and appends its parameters to labObj.floatDates and boolDates. Start
 * reads them back by index and AfterCircuitUpdate writes them again, so all three rely on the same
 * slot order. Start also publishes five named variables in LabProgram.BLs; WriteBLToObj reads the
 * editable R and U back, and AfterCircuitUpdate refreshes all five. If the current magnitude
 * passes the limit, the cell is removed and the Set methods keep it out until XiuFu clears the
 * burnout flag and adds it back.
 */
using UnityEngine;

public class _DianYuan_GanDianChi_1D5V_4_S : ElectricsDevice
{
    float resistance;
    float voltage;
    /// <summary>
    /// Starts at float.MaxValue, so no current can trip burnout until a finite limit is set through
    /// SetOverI.
    /// </summary>
    float over_current = float.MaxValue;
    bool isBurnout;

    protected override void InitCircuit()
    {
        // Skipped while loading, so a saved showName is kept as it is.
        if (!Lab3D.isLoading)
        {
            int nameNO = 0;
            // Candidate suffix is Lab3D.ObjNameNO - 1 plus nameNO, which grows by one on each
            // clash.
            labObj.showName = "GanDianChi" + (Lab3D.ObjNameNO - 1 + nameNO);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj)
                {
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        nameNO++;
                        labObj.showName = "GanDianChi" + (Lab3D.ObjNameNO - 1 + nameNO);
                        // Setting i to -1 restarts the scan at 0 after the loop increment, so the
                        // final name differs from every other object's name. Example: with
                        // ObjNameNO 3 and another object already named GanDianChi2, the name moves
                        // on to GanDianChi3 and the whole list is checked again.
                        i = -1;
                    }
                }
            }
        }
        //菜单
        labObj.labMenu = new LabMenu();
        {
            labObj.labMenu.iCount = 3;
            labObj.labMenu.strMenu = new string[3];
            labObj.labMenu.iMenuState = new int[3];
            labObj.labMenu.isShowing = false;
            labObj.labMenu.strMenu[0] = "实验元件";
            labObj.labMenu.iMenuState[0] = 2;
            labObj.labMenu.strMenu[1] = "其它参数";
            labObj.labMenu.iMenuState[1] = 2;
            labObj.labMenu.strMenu[2] = "重置元件";
            labObj.labMenu.iMenuState[2] = 2;
            labObj.settingDialogName = "干电池";
            labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        }

        labObj.isMenuEnable = true;

        //其他参数
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);

        labObj.boolDates.Add(isBurnout);

        //电路模型
        nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        //初始化器件参数
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.U, resistance, -voltage);
        // The cell joins the circuit here; Start removes it again if the loaded state says the
        // battery is burnt out.
        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();
    }
    public override void Start()
    {
        base.Start();
        //参数
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];
        if (isBurnout)
            RunElectrics.Circuit.RemoveCell(cells[0]);
        // The cell was built with the field values of that moment, so the loaded values are copied
        // into it here.
        cells[0].r = resistance;
        cells[0].value = -voltage;
        SetParamText();
        SetShowParam(isShowParam);
        //BLs
        {
            {
                LabProgram.BL BL = new LabProgram.BL();
                // Each variable name is showName, a dot and a suffix; WriteBLToObj and
                // AfterCircuitUpdate find entries by the text before the first dot and by that
                // suffix.
                BL.name = labObj.showName + ".R";
                BL.strType = "";
                BL.strNote = "内阻(Ω)";
                BL.strValue = BL.strInitValue = resistance.ToString();
                LabProgram.BLs.Add(BL);
            }
            {
                LabProgram.BL BL = new LabProgram.BL();
                BL.name = labObj.showName + ".U";
                BL.strType = "";
                BL.strNote = "电动势(V)";
                BL.strValue = BL.strInitValue = voltage.ToString();
                LabProgram.BLs.Add(BL);
            }
            {
                LabProgram.BL BL = new LabProgram.BL();
                BL.name = labObj.showName + ".I";
                // Entries typed 计算 are outputs: WriteBLToObj skips them and AfterCircuitUpdate
                // overwrites them.
                BL.strType = "计算";
                BL.strNote = "电流(A)";
                BL.strValue = BL.strInitValue = cells[0].i.ToString();
                LabProgram.BLs.Add(BL);
            }
            {
                LabProgram.BL BL = new LabProgram.BL();
                BL.name = labObj.showName + ".Uab";
                BL.strType = "计算";
                BL.strNote = "端电压(V)";
                BL.strValue = BL.strInitValue = cells[0].u.ToString();
                LabProgram.BLs.Add(BL);
            }
            {
                LabProgram.BL BL = new LabProgram.BL();
                BL.name = labObj.showName + ".P";
                BL.strType = "计算";
                BL.strNote = "功率(W)";
                // Power lost in the internal resistance, i² times r; for example 0.5 A through 2 Ω
                // gives 0.5 W.
                BL.strValue = BL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
                LabProgram.BLs.Add(BL);
            }
        }
    }

    /// <summary>
    /// Copies the editable R and U variables of this battery into the fields and the cell.
    /// float.Parse throws a FormatException if a value is not a number.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        //引脚上的元件参数发生了改变
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "计算")//通过计算得到
                continue;
            if (!LabProgram.BLs[i].name.Contains("."))//不是本元件的引脚
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName)//本元件的引脚
            {
                if (LabProgram.BLs[i].name.EndsWith(".R"))
                {
                    resistance = float.Parse(LabProgram.BLs[i].strValue);
                    // A negative resistance is clamped to 0; voltage has no such clamp.
                    if (resistance < 0)
                        resistance = 0.0f;
                    cells[0].r = resistance;
                    cells[0].value = -voltage;
                }
                else if (LabProgram.BLs[i].name.EndsWith(".U"))
                {
                    voltage = float.Parse(LabProgram.BLs[i].strValue);
                    cells[0].r = resistance;
                    cells[0].value = -voltage;
                }
            }
        }
        // Raised after the loop, even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        //基本参数更新
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;

        //参数
        labObj.floatDates[2] = over_current;

        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isBurnout;

        //过流判断
        if (isBurnout)
        {
            // The menu state of entry 1 depends on burnout: 2 while burnt out, 0 otherwise.
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            // Absolute value, so reverse current counts too, and only a strict excess trips it.
            // Example: with a 2 A limit, -2.5 A burns the battery but exactly 2 A does not.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                SetMsgText("超过最大电流，电源异点!");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                // Once removed, the cell stays out of the circuit; SetR, SetU and SetOverI only
                // add it back while isBurnout is false.
                RunElectrics.Circuit.RemoveCell(cells[0]);
            }
        }
        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))//不是本元件的引脚
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)//不是本元件的引脚
                continue;

            if (LabProgram.BLs[i].name.EndsWith(".R"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".U"))
            {
                LabProgram.BLs[i].strValue = voltage.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".I"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".Uab"))
            {
                // Negated to match the negated source value of the cell.
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".P"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                continue;
            }
        }
    }

    /// <summary>
    /// Undoes a burnout: clears the flag, hides the warning, resets the text color and returns the
    /// cell to the circuit.
    /// </summary>
    void XiuFu()
    {
        isBurnout = false;
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    public bool SetR(float r, out string msg)
    {
        // No range check here; any value is accepted and the method always returns true.
        resistance = r;
        SetParamText();

        // The cell is removed and, unless burnt out, added again around each change so the solver
        // picks up the new values.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].r = resistance;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);

        msg = "";
        return true;
    }
    public bool SetU(float voltage, out string msg)
    {
        // The parameter shadows the field, so this. is needed to store it.
        this.voltage = voltage;
        SetParamText();

        RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].value = -voltage;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);

        msg = "";
        return true;
    }
    public bool SetOverI(float i, out string msg)
    {
        // Zero and negative limits are refused with a message, and over_current keeps its previous
        // value.
        if (i <= 0)
        {
            msg = "最大电流必须大于0";
            return false;
        }
        over_current = i;

        // No cell value changes here; the cell is only removed and, unless burnt out, added again.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);

        msg = "";
        return true;
    }

    public bool IsBurnout()
    {
        return isBurnout;
    }

    protected override void SetParamText()
    {
        string str;

        //电动势
        {
            str = "电动势 U = " + voltage.ToString() + "" + ";\n";
        }
        //内阻
        {
            // The resistance line is wrapped in a Unity rich-text color tag so it shows in yellow.
            str = str + "<color=yellow>" + "内阻 r = " + resistance.ToString() + " Ω" + ";" + "</color>";
        }
        SetParamText(str);
    }

    protected override void SetPropertyPanel()
    {
        // Entries are added in a fixed order (name, EMF, resistance, current limit, show flag)
        // that ApplyPropertyPanel reads back by position.
        Lab3D.propertySets.Clear();

        //模型
        {
            PropertySet propertySet;
            propertySet = new PropertySet();
            propertySet.strName = "模型";
            propertySet.strEnd = "";
            propertySet.strType = "Text";
            propertySet.strPlaceholder = "";
            propertySet.strProperty = labObj.showName;
            propertySet.isStrCannotEmpty = true;
            propertySet.isNameOrder = true;
            Lab3D.propertySets.Add(propertySet);
        }
        //基本参数
        {
            PropertySet propertySet;
            propertySet = new PropertySet();
            propertySet.fProperty = voltage;
            propertySet.strName = "电动势";
            propertySet.strType = "InputField";
            propertySet.strEnd = "(V)";
            propertySet.isStrCannotEmpty = true;
            propertySet.strPlaceholder = "";
            propertySet.isdMinMax = true;
            // EMF, resistance and current limit all allow the range 0 to float.MaxValue, both ends
            // included.
            propertySet.dmin = 0.0;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.fProperty = resistance;
            propertySet.strName = "内阻";
            propertySet.strType = "InputField";
            propertySet.strEnd = "(Ω)";
            propertySet.isStrCannotEmpty = true;
            propertySet.strPlaceholder = "";
            propertySet.isdMinMax = true;
            propertySet.dmin = 0.0;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);

            propertySet = new PropertySet();
            propertySet.fProperty = over_current;
            propertySet.strName = "最大电流";
            propertySet.strType = "InputField";
            propertySet.strEnd = "(A)";
            propertySet.isStrCannotEmpty = true;
            propertySet.strPlaceholder = "";
            propertySet.isdMinMax = true;
            propertySet.dmin = 0.0;
            propertySet.isdminInclude = true;
            propertySet.dmax = float.MaxValue;
            propertySet.isdmaxInclude = true;
            Lab3D.propertySets.Add(propertySet);
        }
        {
            PropertySet propertySet;
            propertySet = new PropertySet();
            propertySet.bProperty = isShowParam;
            propertySet.strName = "是否显示参数";
            propertySet.strType = "Bool";
            Lab3D.propertySets.Add(propertySet);
        }

        Lab3D.isPropertySetsFormHasBLButton = true;

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
    }
    protected override void ApplyPropertyPanel()
    {
        string msg;
        int i;
        i = 0;
        msg = "";
        //模型
        {
            // Sets showName directly; the BL entries created in Start keep the name they were
            // given then.
            labObj.showName = Lab3D.propertySets[i++].strProperty;
        }
        //基本参数
        {
            // The panel values are written to the fields here and then passed again through the
            // Set methods, which update the cell and its circuit membership.
            voltage = Lab3D.propertySets[i++].fProperty;

            resistance = Lab3D.propertySets[i++].fProperty;

            float overI = Lab3D.propertySets[i++].fProperty;

            isShowParam = Lab3D.propertySets[i++].bProperty;
            SetShowParam(isShowParam);

            // The returned messages are ignored. SetOverI rejects zero, so a 0 A limit entered in
            // the panel leaves over_current at its previous value.
            SetU(voltage, out msg);
            SetOverI(overI, out msg);
            SetR(resistance, out msg);
        }
    }
}
