/*
 * Models a two-terminal DC source with an internal resistance as one voltage-source circuit cell,
 * whose parameters are kept in labObj's float and bool lists. InitCircuit seeds those lists,
 * builds the cell between two new nodes, registers it with the circuit, picks a unique display
 * name and builds a three-entry menu. Start then reloads the saved values into the fields and the
 * cell, and publishes named entries to LabProgram.BLs. After each circuit solve,
 * AfterCircuitUpdate writes the fields back, takes the cell out of the circuit once the current
 * exceeds over_current, and refreshes the published values. Every method that reads or writes
 * floatDates (R, U, over-current) or boolDates (show-param, burnout) relies on that same index
 * order.
 */
using System;
using UnityEngine;
using Lab;

using Lab.Electrics.Kernel;

/// <summary>
///该物理学模型继承自带电学特性物理学模型基类。
///模型依附关系，前一节为其父类
/// 变量以小写字母开头，函数以大写字母开头
/// </summary>
public class _DianYuan_XuDianChi_3_S : ElectricsDevice
{
    // 将不会被实例记忆的局部全局变量声明在此
    float resistance;
    float voltage;
    /// <summary>
    /// Starting at float.MaxValue means no current can trip the burnout check until a real limit is
    /// set.
    /// </summary>
    float over_current = float.MaxValue;
    /// <summary>
    /// While true, the cell stays out of the circuit: the setters skip re-adding it, and only XiuFu
    /// sets it back to false and adds the cell again.
    /// </summary>
    bool isBurnout;

    /// <summary>
    /// 初始化电路连接,在此函数内声明这个物理学模型所使用的电路连接及操控性功能
    /// </summary>
    protected override void InitCircuit()
    {
        //添加物理器件浮动参数
        labObj.floatDates.Add(resistance);
        // Add order fixes the indices 0, 1 and 2 that Start reads back and AfterCircuitUpdate
        // overwrites.
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        // The cell's value is the negated voltage, the same sign convention used in Start,
        // WriteBLToObj and SetU. Both fields still hold their defaults here, and Start replaces
        // them with the saved values.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, -voltage);

        // The cell is registered straight away; Start removes it again if the saved state says the
        // device is burnt out.
        RunElectrics.Circuit.AddCell(cells);
        SetParamText();

        //给物理器件起名
        if (!Lab3D.isLoading)
        {
            int no = 0;
            // Tries nameDY plus (ObjNameNO - 1). On each clash with another object it bumps the
            // suffix and sets i to -1, so the loop's i++ rescans from 0. For example, if the base
            // is 3 and the name with 3 is taken, the name with 4 is tried against the whole list
            // again. The block is skipped while loading, so loaded objects keep their saved name.
            labObj.showName = ElectricsCommon.nameDY + (Lab3D.ObjNameNO - 1 + no);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj == Lab3D.labObjs[i])
                    continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    no++;
                    labObj.showName = ElectricsCommon.nameDY + (Lab3D.ObjNameNO - 1 + no);
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // Three entries, all starting in state 2; AfterCircuitUpdate switches entry 1 between 2
        // (burnt out) and 0.
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "角度";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "属性设置";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "打绒操作";
        labObj.labMenu.iMenuState[2] = 2;
        labObj.settingDialogName = "属性设置";
    }
    /// <summary>
    /// Start()函数读取保存的参数
    /// 并为电路生成程序变量
    /// </summary>
    public override void Start()
    {
        // Fields are reloaded after base.Start, using the same indices that InitCircuit used when
        // adding them.
        base.Start();

        //读取保存的参数
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];
        // A device saved as burnt out loses the cell that InitCircuit registered, so it carries no
        // current.
        if (isBurnout)
            RunElectrics.Circuit.RemoveCell(cells);

        // The cell was built with pre-load values, so its resistance and negated voltage are
        // reapplied from the loaded fields.
        cells[0].r = resistance;
        cells[0].value = -voltage;

        SetParamText();
        SetShowParam(isShowParam);
        SetParamText();
        SetShowParam(isShowParam);

        //读取限流电阻
        LabProgram.BL bl = new LabProgram.BL();
        // Publishes five entries named showName plus a suffix. R1 and U1 have an empty strType, so
        // WriteBLToObj reads them back. The "order" entries are only written, by
        // AfterCircuitUpdate.
        bl.name = labObj.showName + ".R1";
        bl.strType = "";
        bl.strNote = "Ideal DC Resistance - R";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".U1";
        bl.strType = "";
        bl.strNote = "Ideal DC Voltage Source - U";
        bl.strInitValue = voltage.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I";
        bl.strType = "order";
        bl.strNote = "待参照文件修改";
        bl.strInitValue = (cells[0].i).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".U2";
        bl.strType = "order";
        bl.strNote = "Ideal DC Voltage Source - U";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".power";
        bl.strType = "order";
        bl.strNote = "功耗";
        // Power is i²·R; for example, i = 0.5 A and R = 2 Ω give 0.5.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// WriteBLToObj(string strSubBL)使用程序变量改写物理器件对象成员变量
    /// </summary>
    /// <param name="strSubBL">来自BLForm的数据</param>
    public void WriteBLToObj(string strSubBL)
    {
        // An entry is used only if it is not "order", contains a dot, and the text before its
        // first dot equals showName. For example, "DY1.R1" matches a device named "DY1".
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "order")
                continue;
            if (!LabProgram.BLs[i].name.Contains("."))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
                continue;
            if (LabProgram.BLs[i].name.EndsWith(".R1"))
            {
                // float.Parse throws on text that is not a number. A negative result is clamped to
                // 0 before it reaches the cell.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0)
                {
                    resistance = 0f;
                }
                cells[0].r = resistance;
                cells[0].value = -voltage;
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".U1"))
            {
                voltage = float.Parse(LabProgram.BLs[i].strValue);
                cells[0].r = resistance;
                cells[0].value = -voltage;
                continue;
            }
        }
        // The cell is not removed and re-added here; only its fields change, and the change is
        // flagged through hasChanged.
        ElectricsCommon.hasChanged = true;
    }
    /// <summary>
    /// AfterCircuitUpdate()在电路计算之后保存参数、检查过流并更新程序变量
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        // Mirrors the current fields into the saved lists after every solve, so the saved state
        // follows the latest edits.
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
            // The magnitude is compared, so current in either direction trips the check. With
            // over_current at 2 A, i = -2.5 trips it. This happens once, because later calls take
            // the isBurnout branch.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                SetMsgText("电容烧毁请换电容");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
                RunElectrics.Circuit.RemoveCell(cells);
            }
        }
        SetParamText();
        SetShowParam(isShowParam);
        // Unlike WriteBLToObj, this loop also updates the "order" entries, with the values from
        // the latest solve.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
                continue;
            if (LabProgram.BLs[i].name.EndsWith(".R1"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".U1"))
            {
                LabProgram.BLs[i].strValue = voltage.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".I"))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".U2"))
            {
                LabProgram.BL bl = LabProgram.BLs[i];
                // U2 is published as the negated cell voltage.
                bl.strValue = (-cells[0].u).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".power"))
            {
                LabProgram.BL bl = LabProgram.BLs[i];
                bl.strValue = (cells[0].i * cells[0].i * resistance).ToString();
                continue;
            }
        }
    }
    public float GetR()
    {
        return resistance;
    }
    public bool SetR(float r, out string msg)
    {
        msg = "";
        // The cell is removed and re-added so the circuit picks up the new r; a burnt-out cell
        // stays removed. The method always returns true with an empty msg.
        RunElectrics.Circuit.RemoveCell(cells);
        resistance = r;
        cells[0].r = resistance;
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells);
        SetParamText();
        return true;

    }
    public bool SetU(float voltage, out string msg)
    {
        msg = "";
        this.voltage = voltage;
        // The cell value is set before the remove/add cycle, using the same negated convention as
        // InitCircuit.
        cells[0].value = -voltage;
        RunElectrics.Circuit.RemoveCell(cells);
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells);
        SetParamText();
        return true;
    }
    public bool SetOverI(float i, out string msg)
    {
        msg = "";
        // Zero or a negative value is rejected with a message, leaving over_current and the
        // circuit unchanged.
        if (i <= 0)
        {
            msg = "过量的取值要大于0";
            return false;
        }
        over_current = i;
        RunElectrics.Circuit.RemoveCell(cells);
        if (!isBurnout)
            RunElectrics.Circuit.AddCell(cells);
        return true;
    }
    public bool IsBurnout()
    {
        return isBurnout;
    }
    protected override void SetParamText()
    {
        // For example, U = 1.5 and R = 0.2 give "U=1.5V\nR=0.2Ω".
        string s = "U=" + voltage.ToString() + "V\n";
        s += "R=" + resistance.ToString() + "Ω";
        base.SetParamText(s);
    }
    void XiuFu()
    {
        // Clears the burnout state, hides the message, restores the white text and puts the cell
        // back into the circuit.
        isBurnout = false;
        SetShowMsg(false);
        SetTextColor(Color.white);
        RunElectrics.Circuit.AddCell(cells);
    }

    // 基础的属性栏需要一些属性设置
    protected override void SetPropertyPanel()
    {
        // Entry order (name, U, R, over-current, show-param) must match the positional reads in
        // ApplyPropertyPanel.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet ps;
        ps = new PropertySet();
        ps.strName = "序列号";
        ps.strEnd = "";
        ps.strType = "string";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "电压U";
        ps.strEnd = "V";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.fProperty = voltage;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        // The voltage range runs from 0 to float.MaxValue, with both ends included.
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "限流R";
        ps.strEnd = "Ω";
        ps.strType = "float";
        ps.strPlaceholder = "";
        ps.fProperty = resistance;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "过量I";
        ps.strEnd = "A";
        ps.strType = "float";
        ps.strPlaceholder = "";
        // The panel allows 0 here, but SetOverI rejects values of 0 or below, so entering 0 keeps
        // the previous limit.
        ps.fProperty = over_current;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();
        ps.strName = "显示参数";
        ps.strType = "bool";
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    /// <summary>
    /// ApplyPropertyPanel() 用来应用属性面板的修改
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int index = 0;
        string msg = "";
        // Reads the entries by position, in the order SetPropertyPanel added them.
        labObj.showName = Lab3D.propertySets[index++].strProperty;
        voltage = Lab3D.propertySets[index++].fProperty;
        resistance = Lab3D.propertySets[index++].fProperty;
        float overI = Lab3D.propertySets[index++].fProperty;
        isShowParam = Lab3D.propertySets[index++].bProperty;
        SetShowParam(isShowParam);
        // Each setter removes and re-adds the cell unless it is burnt out. The returned messages
        // are discarded, so a rejected over-current value is dropped without notice.
        SetU(voltage, out msg);
        SetOverI(overI, out msg);
        SetR(resistance, out msg);
    }

}
