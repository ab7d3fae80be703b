/*
 * Simulates a three-phase AC supply as three independent voltage cells, each with the same
 * internal resistance, registered with RunElectrics.Circuit. Resistance, rated voltage, frequency,
 * the on flag and the show-parameter flag are stored in labObj's float and bool lists at fixed
 * indices; Start reads them back and publishes named entries in LabProgram.BLs. WriteBLToObj pulls
 * edited entries from that list into the fields. On every AfterCircuitUpdate, while isOn, the cell
 * voltages follow phase-shifted sines, the CiTie child is rotated, and all published entries are
 * refreshed. SetPropertyPanel and ApplyPropertyPanel build and read back one ordered property
 * list.
 */
using UnityEngine;
using Lab.Electrics;
using Lab.Electrics.Kernel;

public class _DianYuan_SanXiangJiaoLiu_S : ElectricsDevice
{
    /// <summary>
    /// Holds Lab3D.fTimeUpdate captured while isOn and is used as t in both the rotation angle and
    /// the sine voltages.
    /// </summary>
    private float time;
    /// <summary>
    /// All three cells share these values. They are persisted at floatDates index 0 (resistance), 1
    /// (ratedVoltage) and 2 (fHZ).
    /// </summary>
    private float fHZ, resistance, ratedVoltage;
    private bool isOn;
    /// <summary>
    /// Must resolve to an existing child, because AfterCircuitUpdate rotates it on every update
    /// while isOn.
    /// </summary>
    private Transform gmeObjCiTieTF;

    protected override void InitCircuit()
    {
        gmeObjCiTieTF = transform.Find("CiTie");
        // The order of these Adds fixes the indices that Start, AfterCircuitUpdate read and write,
        // so any reordering must be matched in all three methods.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(ratedVoltage);
        labObj.floatDates.Add(fHZ);
        labObj.boolDates.Add(isOn);
        labObj.boolDates.Add(isShowParam);

        // Six nodes give two per cell, and no node is shared, so each phase has its own separate
        // pair of terminals.
        nodes = new CircuitNode[6];
        for (int i = 0; i < 6; i++)
        { nodes[i] = new CircuitNode(); }

        cells = new CircuitCell[3];
        // The cells start with value 0 and the current field resistance. Start later overwrites r
        // and value from the persisted data.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0);
        cells[1] = new CircuitCell(nodes[2], nodes[3], CircuitCellType.U, resistance, 0);
        cells[2] = new CircuitCell(nodes[4], nodes[5], CircuitCellType.U, resistance, 0);
        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

        // 器件命名
        if (!Lab3D.isLoading)
        {
            int iNameNO = 0;
            // The candidate number starts at ObjNameNO - 1. For example, with ObjNameNO 3 the
            // first try is SanXiangJiaoLiu2, and each clash with another object's name bumps the
            // suffix by one.
            labObj.showName = "SanXiangJiaoLiu" + (Lab3D.ObjNameNO - 1 + iNameNO);
            for (int j = 0; j < Lab3D.labObjs.Count; j++)
            {
                if (!ReferenceEquals(Lab3D.labObjs[j], labObj) && labObj.showName == Lab3D.labObjs[j].showName)
                {
                    iNameNO++;
                    labObj.showName = "SanXiangJiaoLiu" + (Lab3D.ObjNameNO - 1 + iNameNO);
                    // Resetting j to -1 restarts the scan from the first object, so every new
                    // candidate name is checked against all objects again.
                    j = -1;
                }
            }
        }

        // 菜单配置
        labObj.isMenuEnable = true;
        // Two menu entries are created, one per menu path string, and both are given menu state 2.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[] { "开源仿真实验室/实验一/定性/IO-006.1.ylsav", "开源仿真实验室/实验一/定量/IO-006.2.ylsav" };
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "SanXiangJiaoLiuSetting";
    }

    public override void Start()
    {
        base.Start();

        // Reading back at the same indices that InitCircuit filled restores the saved parameters
        // into the fields. This needs cells to already exist, because they are assigned just
        // below.
        resistance = labObj.floatDates[0];
        ratedVoltage = labObj.floatDates[1];
        fHZ = labObj.floatDates[2];
        isOn = labObj.boolDates[0];
        isShowParam = labObj.boolDates[1];

        cells[0].r = resistance;
        // Each cell keeps -ratedVoltage as a constant value until AfterCircuitUpdate replaces it
        // with the sine while isOn.
        cells[0].value = -ratedVoltage;
        cells[1].r = resistance;
        cells[1].value = -ratedVoltage;
        cells[2].r = resistance;
        cells[2].value = -ratedVoltage;

        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL bl;

        // 电阻
        bl = new LabProgram.BL();
        // Every entry name is showName plus a suffix. WriteBLToObj and AfterCircuitUpdate find an
        // entry by the text before its first "_" and by this suffix.
        bl.name = labObj.showName + "_R1";
        bl.strType = "";
        bl.strNote = "Ω";
        bl.strValue = bl.strInitValue = resistance.ToString();
        LabProgram.BLs.Add(bl);

        // 电源电压 读数
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_V_DY";
        bl.strType = "";
        bl.strNote = "V";
        bl.strValue = bl.strInitValue = ratedVoltage.ToString();
        LabProgram.BLs.Add(bl);

        // 电流表1 读数
        bl = new LabProgram.BL();
        // Entries typed "仪表" are readings. WriteBLToObj skips them, so only _R1 and _V_DY can be
        // written back into the device.
        bl.strType = "仪表";
        bl.name = labObj.showName + "_B";
        bl.strValue = bl.strInitValue = cells[0].i.ToString();
        bl.strNote = "A";
        LabProgram.BLs.Add(bl);

        // 电流表2 读数
        bl = new LabProgram.BL();
        bl.strType = "仪表";
        bl.name = labObj.showName + "_B2";
        bl.strValue = bl.strInitValue = cells[1].i.ToString();
        bl.strNote = "A";
        LabProgram.BLs.Add(bl);

        // 电流表3 读数
        bl = new LabProgram.BL();
        bl.strType = "仪表";
        bl.name = labObj.showName + "_B3";
        bl.strValue = bl.strInitValue = cells[2].i.ToString();
        bl.strNote = "A";
        LabProgram.BLs.Add(bl);

        // 电压表1 读数
        bl = new LabProgram.BL();
        bl.strType = "仪表";
        bl.name = labObj.showName + "_V";
        bl.strValue = bl.strInitValue = cells[0].u.ToString();
        bl.strNote = "V";
        LabProgram.BLs.Add(bl);

        // 电压表2 读数
        bl = new LabProgram.BL();
        bl.strType = "仪表";
        bl.name = labObj.showName + "_V2";
        bl.strValue = bl.strInitValue = cells[1].u.ToString();
        bl.strNote = "V";
        LabProgram.BLs.Add(bl);

        // 电压表3 读数
        bl = new LabProgram.BL();
        bl.strType = "仪表";
        bl.name = labObj.showName + "_V3";
        bl.strValue = bl.strInitValue = cells[2].u.ToString();
        bl.strNote = "V";
        LabProgram.BLs.Add(bl);

        // 电阻1 功率
        bl = new LabProgram.BL();
        bl.strType = "仪表";
        bl.name = labObj.showName + "_X1";
        // Power is computed as i²·R. For example, 2 A through 10 Ω gives 40 W.
        bl.strValue = bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strNote = "W";
        LabProgram.BLs.Add(bl);

        // 电阻2 功率
        bl = new LabProgram.BL();
        bl.strType = "仪表";
        bl.name = labObj.showName + "_X2";
        bl.strValue = bl.strInitValue = (cells[1].i * cells[1].i * resistance).ToString();
        bl.strNote = "W";
        LabProgram.BLs.Add(bl);

        // 电阻3 功率
        bl = new LabProgram.BL();
        bl.strType = "仪表";
        bl.name = labObj.showName + "_X3";
        bl.strValue = bl.strInitValue = (cells[2].i * cells[2].i * resistance).ToString();
        bl.strNote = "W";
        LabProgram.BLs.Add(bl);
    }

    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Skipping the reading entries means that edits to ammeter, voltmeter or power values
            // never reach the device.
            if (LabProgram.BLs[i].strType == "仪表")
            { continue; }
            if (!LabProgram.BLs[i].name.Contains("_"))
            { continue; }
            // The prefix before the first "_" must equal showName, which keeps other devices'
            // entries from being applied here.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
            { continue; }

            // 电阻
            if (LabProgram.BLs[i].name.EndsWith("_R1"))
            {
                // float.Parse throws on text that is not a number. A negative result is clamped to
                // 0 and then copied to all three cells.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0)
                { resistance = 0; }
                cells[0].r = resistance;
                cells[1].r = resistance;
                cells[2].r = resistance;
                continue;
            }
            // 电源电压 读数
            if (LabProgram.BLs[i].name.EndsWith("_V_DY"))
            { ratedVoltage = float.Parse(LabProgram.BLs[i].strValue); continue; }
        }
        // Flags the circuit for a re-solve so that the new resistance takes effect.
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        // The current fields are written back to labObj on every update, so the persisted data
        // always matches the live parameters.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = ratedVoltage;
        labObj.floatDates[2] = fHZ;
        labObj.boolDates[0] = isOn;
        labObj.boolDates[1] = isShowParam;

        if (isOn)
        {
            time = Lab3D.fTimeUpdate;

            // 电机动画
            Vector3 v3 = gmeObjCiTieTF.localRotation.eulerAngles;
            // This is the angle step for this frame, in radians: 2π·f·dt. For example, f = 1 and
            // dt = 0.02 give about 0.126.
            float fdeltaJiaoDu = fHZ * 2 * Mathf.PI * Lab3D.fdeltaTime * 1.0f;
            // If the step's magnitude exceeds 0.43633235, the rotation advances by a fixed 50
            // degrees per frame (for example, f = 50 and dt = 0.02 give a step of about 6.28).
            // Otherwise the angle is set directly to 2π·f·t in degrees, so f = 1 at t = 0.5 gives
            // 180°.
            if (fdeltaJiaoDu < -0.43633235f)
            {
                gmeObjCiTieTF.localRotation = Quaternion.Euler(v3.x, gmeObjCiTieTF.localEulerAngles.y - 50.0f, v3.z);
            }
            else if (fdeltaJiaoDu > 0.43633235f)
            {
                gmeObjCiTieTF.localRotation = Quaternion.Euler(v3.x, gmeObjCiTieTF.localEulerAngles.y + 50.0f, v3.z);
            }
            else
            { gmeObjCiTieTF.localRotation = Quaternion.Euler(v3.x, fHZ * 2 * Mathf.PI * time * 1.0f * Mathf.Rad2Deg, v3.z); }

            // 指示电压变化
            for (int j = 0; j < 3; j++)
            {
                // Each phase is -V·√2·sin(2πft + j·2.0943952). For example, V = 220, f = 50, t =
                // 0.005 and j = 0 give sin(π/2) = 1, so the value is about -311.13.
                float v = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * Mathf.PI * 2 * time + j * 2.0943952f);
                cells[j].value = v;
            }
            // The cell values change every frame while isOn, so the circuit is flagged for a
            // re-solve each time.
            ElectricsCommon.hasChanged = true;
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Unlike WriteBLToObj, this loop does not skip "仪表" entries, so it refreshes both the
        // readings and the _R1 and _V_DY parameters.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
            { continue; }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_")) != labObj.showName)
            { continue; }

            // 电阻1 读数
            if (LabProgram.BLs[i].name.EndsWith("_X1"))
            {
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                continue;
            }
            // 电阻2 读数
            if (LabProgram.BLs[i].name.EndsWith("_X2"))
            {
                LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * resistance).ToString();
                continue;
            }
            // 电阻3 读数
            if (LabProgram.BLs[i].name.EndsWith("_X3"))
            {
                LabProgram.BLs[i].strValue = (cells[2].i * cells[2].i * resistance).ToString();
                continue;
            }
            // 电流表1 读数
            if (LabProgram.BLs[i].name.EndsWith("_B"))
            {
                // EndsWith compares the whole tail, so "_B" does not match the _B2 or _B3 names.
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
                continue;
            }
            // 电流表2 读数
            if (LabProgram.BLs[i].name.EndsWith("_B2"))
            {
                LabProgram.BLs[i].strValue = cells[1].i.ToString();
                continue;
            }
            // 电流表3 读数
            if (LabProgram.BLs[i].name.EndsWith("_B3"))
            {
                LabProgram.BLs[i].strValue = cells[2].i.ToString();
                continue;
            }
            // 电阻
            if (LabProgram.BLs[i].name.EndsWith("_R1"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
                continue;
            }
            // 电源电压 读数
            if (LabProgram.BLs[i].name.EndsWith("_V_DY"))
            {
                LabProgram.BLs[i].strValue = ratedVoltage.ToString();
                continue;
            }
            // 电压表1 读数
            if (LabProgram.BLs[i].name.EndsWith("_V"))
            {
                // A _V_DY name ends in "_DY", not "_V", and it is handled earlier anyway, so only
                // the first voltmeter entry lands here.
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
                continue;
            }
            // 电压表2 读数
            if (LabProgram.BLs[i].name.EndsWith("_V2"))
            {
                LabProgram.BLs[i].strValue = cells[1].u.ToString();
                continue;
            }
            // 电压表3 读数
            if (LabProgram.BLs[i].name.EndsWith("_V3"))
            {
                LabProgram.BLs[i].strValue = cells[2].u.ToString();
                continue;
            }
        }
    }

    protected override void SetParamText()
    {
        string strParam;
        // The parameter text lists rated voltage, resistance and frequency with their units, one
        // per line.
        strParam = "额定电压：" + ratedVoltage + " V\n";
        strParam += "电阻：" + resistance + " Ω\n";
        strParam += "交流电流频率：" + fHZ + " Hz";
        SetParamText(strParam);
    }

    void XiuFu()
    {
    }

    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        // The property list is global and shared, so it is cleared before this device's entries
        // are added. ApplyPropertyPanel depends on the exact order in which they are added below.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasBLButton = true;


        propertySet = new PropertySet();
        propertySet.strType = "Group";
        propertySet.strName = "器件属性";
        propertySet.strEnd = "";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "Float";
        propertySet.strName = "额定电压";
        propertySet.strPlaceholder = "在此输入电压";
        propertySet.strEnd = "V";
        propertySet.fProperty = ratedVoltage;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        // With an inclusive lower bound of 0, the voltage, resistance and frequency fields each
        // accept any value from 0 to float.MaxValue.
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "Float";
        propertySet.strName = "电阻";
        propertySet.fProperty = resistance;
        propertySet.strPlaceholder = "在此输入阻值";
        propertySet.strEnd = "Ω";
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "Float";
        propertySet.strName = "交流电流频率";
        propertySet.strPlaceholder = "在此输入频率";
        propertySet.strEnd = "Hz";
        propertySet.fProperty = fHZ;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0f;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "Dropdown";
        propertySet.strName = "开关";
        propertySet.strEnd = "";
        propertySet.strPlaceholder = "";
        propertySet.dropdownLists.Add("显示");
        propertySet.dropdownLists.Add("隐藏");
        // The on flag is shown as a two-option dropdown, where "显示" stands for isOn true and "隐藏"
        // for false.
        propertySet.strProperty = isOn ? "显示" : "隐藏";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "Bool";
        propertySet.strName = "显示参数";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    protected override void ApplyPropertyPanel()
    {
        int ipropertySet = 0;
        // Entries are consumed by index in the order SetPropertyPanel added them: name, voltage,
        // resistance, frequency, switch, then show-parameter.
        labObj.showName = Lab3D.propertySets[ipropertySet++].strProperty;
        ratedVoltage = Lab3D.propertySets[ipropertySet++].fProperty; ;
        resistance = Lab3D.propertySets[ipropertySet++].fProperty; ;
        fHZ = Lab3D.propertySets[ipropertySet++].fProperty; ;
        // Any option other than "显示" turns the source off.
        isOn = Lab3D.propertySets[ipropertySet++].strProperty == "显示" ? true : false;
        isShowParam = Lab3D.propertySets[ipropertySet++].bProperty;

        cells[0].value = -ratedVoltage;
        cells[0].r = resistance;
        cells[1].value = -ratedVoltage;
        cells[1].r = resistance;
        cells[2].value = -ratedVoltage;
        cells[2].r = resistance;
        // The cells are reset to the constant -ratedVoltage and flagged for a re-solve, so a
        // source that is switched off keeps that steady value.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
