/*
 * Models a direct-current source as one circuit cell of type U with an internal resistance, and
 * trips it out of the circuit when its current exceeds a limit. InitCircuit stores default values
 * in labObj's float and bool lists, builds the cell and picks a unique display name. Start reads
 * those lists back and publishes five named watch variables. After each solve, AfterCircuitUpdate
 * writes state back to the lists, checks for overcurrent and refreshes the watch values. The
 * property panel, the watch-variable writes and the SetR/SetU/SetOverI setters all change the same
 * resistance, voltage and limit fields that feed the cell.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using Valve.VR.InteractionSystem;

public class _DianYuan_GanDianChi_1D5V_2_S : ElectricsDevice
{
    private float resistance;//内阻
    private float voltage;//电压
    /// <summary>
    /// Starts at float.MaxValue, so the overcurrent check in AfterCircuitUpdate cannot trip until a
    /// finite limit is set.
    /// </summary>
    private float over_current = float.MaxValue;//过流值
    /// <summary>
    /// While true, the cell stays out of the circuit, and the setters do not add it back.
    /// </summary>
    private bool isBurnout;//是否损坏
    protected override void InitCircuit()
    {
        // Index order matters: floats are 0 resistance, 1 voltage, 2 over_current; bools are 0
        // isShowParam, 1 isBurnout. Start and AfterCircuitUpdate read and write these same
        // positions.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);

        cells = new CircuitCell[1];
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        // The cell stores the negated voltage, and the parameter text states that the actual
        // output is -V.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U,
            resistance, -voltage);
        RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();

        // Each pass tries "可变电源" plus (ObjNameNO - 1 + a) and raises a on a clash. For example,
        // with ObjNameNO 5 it tries 可变电源4, then 可变电源5, and stops at the first name no other object
        // uses.
        if (!Lab3D.isLoading)
        {
            //这样可以保证几个器件的名字不重复然后在代码里能方便判断是那个器件，不知道有没有用
            int a = 0;
            bool isRepeat = true;
            while (isRepeat)
            {
                labObj.showName = "可变电源" + (Lab3D.ObjNameNO - 1 + a);
                isRepeat = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    if (Lab3D.labObjs[i] == labObj)
                        continue;
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        isRepeat = true;
                        a++;
                        break;
                    }
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        // Each of the three menu entries starts in state 2. AfterCircuitUpdate switches entry 1
        // between 2 (burnt out) and 0.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "电压值";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "三乐朗中华电池 1.5V ";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "电流值";
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "电源参数设置";
    }

    public override void Start()
    {
        base.Start();
        LabProgram.BL bl;


        // The stored lists override the field defaults here, so a loaded object gets back its
        // saved resistance, voltage, limit and flags.
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];
        // A device saved in the burnt-out state is taken out of the circuit again when it loads.
        if (isBurnout)
            RunElectrics.Circuit.RemoveCell(cells[0]);
        cells[0].r = resistance;
        cells[0].value = -voltage;

        SetParamText();
        SetShowParam(isShowParam);

        //可变电源（内阻）
        bl = new LabProgram.BL();
        // Every watch name is showName, then "_", then a fixed suffix. WriteBLToObj and
        // AfterCircuitUpdate find these entries by the text before the first "_" and by that
        // suffix.
        bl.name = labObj.showName + "_可变电源(内阻)";
        bl.strType = "双精度";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "可变电源的内阻,> 0";
        LabProgram.BLs.Add(bl);

        //可变电源（电压）
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_可变电源(电压)";
        bl.strType = "双精度";
        bl.strInitValue = voltage.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "可变电源的电压,+ > -";
        LabProgram.BLs.Add(bl);

        //可变电源（电源内部电流）
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_可变电源(电源内部电流)";
        bl.strType = "双精度(只读)";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "设该项为a，实际电流为-a";
        LabProgram.BLs.Add(bl);

        //可变电源（电源两端电压）
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_可变电源(电源两端电压)";
        bl.strType = "双精度(只读)";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "电源两端的电压";
        LabProgram.BLs.Add(bl);

        //可变电源（电源内部功率）
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_可变电源(电源内部功率)";
        bl.strType = "双精度(只读)";
        // Power is I²R. For example, i = 0.5 and resistance = 2 gives 0.5.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        bl.strNote = "根据I(可变电源内部电流)和R(可变电源内阻)计算值";
        LabProgram.BLs.Add(bl);

    }

    /// <summary>
    /// Copies the two writable watch values, resistance and voltage, back into the fields and the
    /// cell. Read-only entries, entries without "_" and entries whose prefix is a different
    /// showName are skipped.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        //给BL赋值到模拟对象参数上
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "双精度(只读)")
                continue;
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_可变电源(内阻)"))
            {
                // float.Parse throws FormatException on non-numeric text, and the exception leaves
                // this method before hasChanged is set.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                //内阻为负时，设为不断开导线状态
                if (resistance < 0)
                {
                    // For example, a value of "-2" becomes a resistance of 0.
                    resistance = 0;
                }
                cells[0].r = resistance;
                cells[0].value = -voltage;

            }
            else if (LabProgram.BLs[i].name.EndsWith("_可变电源(电压)"))
            {
                voltage = float.Parse(LabProgram.BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = -voltage;
            }

        }
        // Set even when no entry matched, so the circuit is flagged as changed after every call.
        ElectricsCommon.hasChanged = true;
    }

    /// <summary>
    /// Runs after the circuit is solved. It saves state, applies overcurrent protection and pushes
    /// the latest results into the watch variables.
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        // These values are saved before the overcurrent check, so a burnout detected below reaches
        // boolDates[1] only on the next call.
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
            // Uses the current's magnitude, so a reverse flow counts too. For example, a limit of
            // 2 and i = -2.5 trips because 2.5 > 2.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                SetMsgText("内部电流过大，短路保护");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                // Once removed, the cell stays out until XiuFu runs, because the setters skip
                // AddCell while isBurnout is true.
                RunElectrics.Circuit.RemoveCell(cells[0]);
            }
        }

        SetParamText();
        //显示模拟对象参数
        SetShowParam(isShowParam);

        //给BL赋值
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_可变电源(内阻)"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_可变电源(电压)"))
            {
                LabProgram.BLs[i].strValue = voltage.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_可变电源(电源内部电流)"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_可变电源(电源两端电压)"))
            {
                // Publishes the negated terminal voltage, which matches the cell storing -voltage.
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_可变电源(电源内部功率)"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }
    /// <summary>
    /// 设置电阻值
    /// </summary>
    /// <param name="r"></param>
    /// <param name="msg">异常信息</param>
    public bool SetR(float r, out string msg)
    {
        // Takes the cell out of the circuit, changes its resistance, and puts it back only if the
        // device is not burnt out. There is no range check, and the method always returns true.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        resistance = r;
        cells[0].r = resistance;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
        msg = "";
        return true;
    }

    /// <summary>
    /// 设置电压值
    /// </summary>
    /// <param name="voltage"></param>
    /// <param name="msg">异常信息</param>
    public bool SetU(float voltage, out string msg)
    {
        // Uses the same remove, change and re-add steps as SetR, storing the negated voltage in
        // the cell.
        RunElectrics.Circuit.RemoveCell(cells[0]);
        this.voltage = voltage;
        cells[0].value = -voltage;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);
        SetParamText();
        msg = "";
        return true;
    }

    /// <summary>
    /// 设置过流值
    /// </summary>
    /// <param name="i"></param>
    /// <param name="msg">异常信息</param>
    public bool SetOverI(float i, out string msg)
    {
        // A zero or negative limit is rejected before anything changes. For example, i = 0 returns
        // false with the message, and over_current and the cell stay as they were.
        if (i <= 0)
        {
            msg = "过流值不能小于等于0";
            return false;
        }
        RunElectrics.Circuit.RemoveCell(cells[0]);
        over_current = i;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells[0]);
        msg = "";
        return true;
    }

    /// <summary>
    /// Read by other components to show or check the tripped state.
    /// </summary>
    public bool IsBurnout()
    {
        return isBurnout;
    }
    /// <summary>
    /// 设置参数文本  
    /// </summary>
    protected override void SetParamText()
    {
        // Builds two lines: the voltage, with a note that the output is its negative, and the
        // internal resistance.
        string msg = "";
        msg += "可变电压值(V):" + voltage.ToString() + "（实际输出电压为-V）" + "\n";
        msg += "内部电阻值(Ω)：" + resistance.ToString() + "\n";
        SetParamText(msg);
    }

    /// <summary>
    /// Undoes the trip from AfterCircuitUpdate: clears the flag, hides the warning, returns the
    /// cell to the circuit and restores white text.
    /// </summary>
    private void XiuFu()
    {
        isBurnout = false;
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(cells[0]);
        SetTextColor(Color.white);
    }
    /// <summary>
    /// 设置属性选項
    /// </summary>
    protected override void SetPropertyPanel()
    {
        // Fills the shared propertySets list in a fixed order: name, voltage, resistance, limit,
        // show flag. ApplyPropertyPanel reads entries back by that same index order, so adding or
        // reordering entries must change both methods.
        PropertySet pSet;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);

        pSet = new PropertySet();
        pSet.strName = "器材编号";
        pSet.strProperty = labObj.showName;
        pSet.strEnd = "";
        pSet.strType = "string";
        pSet.strPlaceholder = "";
        pSet.isStrCannotEmpty = true;
        pSet.isNameOrder = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "电压值";
        pSet.fProperty = voltage;
        pSet.strEnd = "V";
        pSet.strType = "double";
        pSet.strPlaceholder = "";
        pSet.isStrCannotEmpty = true;
        pSet.isdMinMax = true;
        pSet.dmin = 0;
        pSet.isdminInclude = true;
        pSet.dmax = float.MaxValue;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "内阻值";
        pSet.fProperty = resistance;
        pSet.strEnd = "Ω";
        pSet.strType = "double";
        pSet.strPlaceholder = "";
        pSet.isStrCannotEmpty = true;
        pSet.isdMinMax = true;
        pSet.dmin = 0;
        pSet.isdminInclude = true;
        pSet.dmax = float.MaxValue;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "过流值";
        pSet.fProperty = over_current;
        pSet.strEnd = "A";
        pSet.strType = "double";
        pSet.strPlaceholder = "";
        pSet.isStrCannotEmpty = true;
        pSet.isdMinMax = true;
        // Zero passes this panel range, but SetOverI rejects it, so entering 0 keeps the previous
        // limit.
        pSet.dmin = 0.0;
        pSet.isdminInclude = true;
        pSet.dmax = float.MaxValue;
        pSet.isdmaxInclude = true;
        Lab3D.propertySets.Add(pSet);

        pSet = new PropertySet();
        pSet.strName = "显示属性";
        pSet.bProperty = isShowParam;
        pSet.strType = "bool";
        Lab3D.propertySets.Add(pSet);

        Lab3D.isPropertySetsFormHasBLButton = true;
    }

    /// <summary>
    /// Applies the panel in the order that SetPropertyPanel built it.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int ii = 0;
        string msg = "";
        // The new showName is also written into the prefix of the watch variables created in
        // Start, so they keep matching the prefix checks.
        string oldName = labObj.showName;
        labObj.showName = Lab3D.propertySets[ii++].strProperty;
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            string blName = LabProgram.BLs[i].name;
            if (blName.Contains("_") && blName.Substring(0, blName.IndexOf("_")) == oldName)
                LabProgram.BLs[i].name = labObj.showName + blName.Substring(oldName.Length);
        }
        voltage = Lab3D.propertySets[ii++].fProperty;
        resistance = Lab3D.propertySets[ii++].fProperty;
        float overI = Lab3D.propertySets[ii++].fProperty;
        isShowParam = Lab3D.propertySets[ii++].bProperty;
        SetShowParam(isShowParam);
        // Each setter returns its msg, but the msg is overwritten and never shown. If the SetOverI
        // call fails, over_current keeps its previous value.
        SetU(voltage, out msg);
        SetOverI(overI, out msg);
        SetR(resistance, out msg);
    }
}
