/*
 * Models a three-phase star-connected voltage source. Three voltage cells share one center node,
 * each drives its own terminal node, and all have the same internal resistance. InitCircuit builds
 * the nodes and cells, registers them with the solver, stores the editable parameters in labObj's
 * float and bool lists, and gives the object a unique display name. Start reads those lists back
 * and publishes named variables in LabProgram.BLs. Each AfterCircuitUpdate copies state back to
 * the lists, drives three sine voltages and spins the magnet while switched on, and refreshes the
 * variable values; the property panel and WriteBLToObj are the routes by which parameters change.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using System;

/// <summary>
/// 电压源，三相星行连接
/// </summary>
public class _DianYuan_SanXiangXing_S : ElectricsDevice {

    //一些参数
    private float time;            //时间
    /// <summary>
    /// Frequency in hertz; it scales both the sine phase of the three cells and the magnet's
    /// rotation speed.
    /// </summary>
    private float fHZ=50;          //频率
    private float resistance=1000; //电阻 ohm
    private float ratedVoltage=10; //额定电压
    private bool isOn;             //开关是否闭合
    /// <summary>
    /// Found by child name in InitCircuit; AfterCircuitUpdate rotates it only while isOn, so it
    /// must exist whenever the switch is on.
    /// </summary>
    private Transform gmeObjCiTieTF;//磁铁Transform


    /// <summary>
    /// 初始化电路图结构
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected override void InitCircuit() {

        //找到电源的磁铁
        gmeObjCiTieTF = transform.Find("磁铁");

        //托管的变量，驱动之后的可改变的变量
        labObj.floatDates.Add(resistance);
        // The positions in floatDates (0 resistance, 1 voltage, 2 frequency) and boolDates (0
        // isOn, 1 isShowParam) are fixed by this Add order; Start and AfterCircuitUpdate index
        // them by the same numbers, so all three places must change together.
        labObj.floatDates.Add(ratedVoltage);
        labObj.floatDates.Add(fHZ);
        labObj.boolDates.Add(isOn);
        labObj.boolDates.Add(isShowParam);

        //0:中心点
        //1:源1
        //2:源2
        //3:源3

        nodes = new CircuitNode[4];
        // Node 0 is the shared star point; nodes 1 to 3 are the three phase terminals.
        for (int i = 0; i < 4; i++) {
            nodes[i] = new CircuitNode();
        }
        
        // Each cell is a U-type element from the star point to one terminal, with the internal
        // resistance and a starting value of 0; Start and AfterCircuitUpdate replace that value
        // later.
        cells = new CircuitCell[3];

        //0:中心点
        //1:源1

        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0f);

        //0:中心点
        //2:源2

        cells[1] = new CircuitCell(nodes[0], nodes[2], CircuitCellType.U, resistance, 0f);

        //0:中心点
        //3:源3

        cells[2] = new CircuitCell(nodes[0], nodes[3], CircuitCellType.U, resistance, 0f);

        // The cells must be registered with the solver before it can compute their current i and
        // terminal voltage u, which the later readouts use.
        RunElectrics.Circuit.AddCell(cells);

        SetParamText();

       //克隆之后改名字，同一个电路图中，不允许有同名的物体
        if (!Lab3D.isLoading) {
            // Naming starts at Lab3D.ObjNameNO - 1 and bumps j on any clash with another object;
            // setting i to -1 restarts the scan from the first object after each rename. Example:
            // with ObjNameNO 3 and an existing 电压源2, the name becomes 电压源3 and the whole list is
            // checked again. This is skipped while loading, so saved names are kept.
            int j = 0;
            labObj.showName = "电压源" + (Lab3D.ObjNameNO - 1 + j);
            for (int i = 0; i < Lab3D.labObjs.Count; i++) {
                if (Lab3D.labObjs[i] == labObj) {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName) {
                    j++;
                    labObj.showName = "电压源" + (Lab3D.ObjNameNO - 1 + j);
                    i = -1;
                }
            }
        }

        //用于菜单
        labObj.isMenuEnable = true;
        // Two menu entries, both with state 2, are placed at a fixed screen offset; no settings
        // dialog is named.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30.0f, 30.0f, 0.0f);
        //一个开关，分为正常打开，和紧急打开
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "正常断开";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "紧急断开";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "";
    }

    //第一次初始化
   [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public override void Start() {
        // base.Start runs before the lists are read. The values come from labObj rather than from
        // the field defaults, so a loaded object gets its saved parameters.
        base.Start();

        //读取托管的变量
        resistance = labObj.floatDates[0];
        ratedVoltage = labObj.floatDates[1];
        fHZ = labObj.floatDates[2];
        isOn = labObj.boolDates[0];
        isShowParam = labObj.boolDates[1];

        //驱动源
        cells[0].r = resistance;
        cells[0].value = -ratedVoltage;
        cells[1].r = resistance;
        cells[1].value = -ratedVoltage;
        cells[2].r = resistance;
        cells[2].value = -ratedVoltage;

        SetParamText();
        SetShowParam(isShowParam);

        //建立变量表
        LabProgram.BL BL;
        //电阻
        BL = new LabProgram.BL();
        // Each variable is named showName plus a fixed suffix, which is how WriteBLToObj and
        // AfterCircuitUpdate find this object's entries. The two entries with an empty strType are
        // the writable ones; the 浮点数 entries are readouts.
        BL.name = labObj.showName + "电阻";
        BL.strType = "";
        BL.strNote = "单个电阻的阻值";
        BL.strInitValue = resistance.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "额定电压";
        BL.strType = "";
        BL.strNote = "额定电压";
        BL.strInitValue = ratedVoltage.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "电流1";
        BL.strType = "浮点数";
        BL.strNote = "电流1";
        // The currents and voltages are whatever the cells hold at Start, before any driven
        // update.
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "电流2";
        BL.strType = "浮点数";
        BL.strNote = "电流2";
        BL.strInitValue = cells[1].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "电流3";
        BL.strType = "浮点数";
        BL.strNote = "电流3";
        BL.strInitValue = cells[2].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "电压1";
        BL.strType = "浮点数";
        BL.strNote = "端电压1";
        BL.strInitValue = cells[0].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "电压2";
        BL.strType = "浮点数";
        BL.strNote = "端电压2";
        BL.strInitValue = cells[1].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "电压3";
        BL.strType = "浮点数";
        BL.strNote = "端电压3";
        BL.strInitValue = cells[2].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "功率1";
        BL.strType = "浮点数";
        BL.strNote = "电阻消耗的功率";
        // Power is i squared times resistance; e.g. 0.01 A through 1000 ohm gives 0.1.
        BL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "功率2";
        BL.strType = "浮点数";
        BL.strNote = "电阻消耗的功率";
        BL.strInitValue = (cells[1].i * cells[1].i * resistance).ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + "功率3";
        BL.strType = "浮点数";
        BL.strNote = "电阻消耗的功率";
        BL.strInitValue = (cells[2].i * cells[2].i * resistance).ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
    }

    //回退读取存档
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public void WriteBLToObj(string strSubBL) {

        // Only entries whose strType is not 浮点数 are applied, so the readouts written by
        // AfterCircuitUpdate never feed back into the parameters.
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            //跳过浮点数类型的变量
            if (LabProgram.BLs[i].strType == "浮点数") {
                continue;
            }
            // An entry belongs to this object only if its name is showName followed by one of the
            // two writable suffixes.
            if (LabProgram.BLs[i].name.StartsWith(labObj.showName, StringComparison.Ordinal)) {
                // The remainder after showName must equal a suffix exactly. With showName 电压源1,
                // the entry 电压源1电阻 matches, while 电压源10电阻 leaves 0电阻 and is skipped.
                if (Array.IndexOf(new string[] { "电阻", "额定电压" }, LabProgram.BLs[i].name.Substring(labObj.showName.Length)) >= 0) {
                    if (LabProgram.BLs[i].name.EndsWith("电阻")) {
                        // float.Parse throws on text it cannot read. A negative result is clamped
                        // to 0 and copied into all three cells at once.
                        resistance = float.Parse(LabProgram.BLs[i].strValue);
                        if (resistance < 0) {
                            resistance = 0;
                        }
                        cells[0].r = resistance;
                        cells[1].r = resistance;
                        cells[2].r = resistance;
                    } else if (LabProgram.BLs[i].name.EndsWith("额定电压")) {
                        // Only the field changes here; the cells get the new amplitude at the next
                        // AfterCircuitUpdate while switched on.
                        ratedVoltage = float.Parse(LabProgram.BLs[i].strValue);
                    }
                }
            }
        }
        // Flagging a change makes the circuit be solved again with the new values.
        ElectricsCommon.hasChanged = true;
    }

    //CS电路刷新并更新后的操作
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected override void AfterCircuitUpdate() {

        //托管的变量
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = ratedVoltage;
        labObj.floatDates[2] = fHZ;
        labObj.boolDates[0] = isOn;
        labObj.boolDates[1] = isShowParam;

        //驱动的源
        if (isOn) {
            // When the switch is off, nothing below runs: the cells keep their last values and the
            // magnet stays where it was.
            time = Lab3D.fTimeUpdate;
            Vector3 e = gmeObjCiTieTF.localRotation.eulerAngles;

            //每帧转过的弧度
            float fStep = fHZ * 2 * Mathf.PI * Lab3D.fdeltaTime * 1;
            float fx;
            // When the per-frame angle exceeds the threshold in either direction, the magnet turns
            // a fixed 50 degrees per frame instead of following the phase; e.g. 50 Hz at a 0.02 s
            // frame gives an fStep of about 6.28. Otherwise its y angle is set straight from the
            // elapsed time, as fHZ times 2π times time converted to degrees.
            if (fStep > 0.43633235f) {
                fx = 50;
                gmeObjCiTieTF.localRotation = Quaternion.Euler(e.x, gmeObjCiTieTF.localEulerAngles.y + fx, e.z);
            } else if (fStep < -0.43633235f) {
                fx = -50;
                gmeObjCiTieTF.localRotation = Quaternion.Euler(e.x, gmeObjCiTieTF.localEulerAngles.y + fx, e.z);
            } else {
                //磁铁绕着轴心y右转
                float ft = fHZ * 2 * Mathf.PI * time * (1 * Mathf.Rad2Deg);
                gmeObjCiTieTF.localRotation = Quaternion.Euler(e.x, ft, e.z);
            }

            // The peak value is ratedVoltage times √2, so the default 10 gives about 14.14. The
            // three phases are offset by 0, 2π/3 and 4π/3 on the same time base.
            cells[0].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * time);
            // Phase 2 uses the same amplitude and sign as phase 1. A constant phase offset is added
            // after the product with frequency.
            cells[1].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * time + (2 / (float)3) * Mathf.PI);
            cells[2].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * time + (4 / (float)3) * Mathf.PI);
            // Setting the flag on every driven frame makes the solver recompute with the new
            // instantaneous voltages.
            ElectricsCommon.hasChanged = true;
        }

        //更新变量
        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes every entry named showName plus one of the eleven suffixes. Because the suffix
        // match is exact, each EndsWith branch selects only its own entry.
        for (int i = 0; i < LabProgram.BLs.Count; i++) {
            if (LabProgram.BLs[i].name.StartsWith(labObj.showName, StringComparison.Ordinal)) {
                if (Array.IndexOf(new string[] { "电阻", "额定电压", "电流1", "电流2", "电流3", "电压1", "电压2", "电压3", "功率1", "功率2", "功率3" }, LabProgram.BLs[i].name.Substring(labObj.showName.Length)) >= 0) {
                    if (LabProgram.BLs[i].name.EndsWith("电阻")) {
                        LabProgram.BLs[i].strValue = resistance.ToString();
                    } else if (LabProgram.BLs[i].name.EndsWith("额定电压")) {
                        LabProgram.BLs[i].strValue = ratedVoltage.ToString();

                    } else if (LabProgram.BLs[i].name.EndsWith("电流1")) {
                        LabProgram.BLs[i].strValue = cells[0].i.ToString();
                    } else if (LabProgram.BLs[i].name.EndsWith("电流2")) {
                        LabProgram.BLs[i].strValue = cells[1].i.ToString();
                    } else if (LabProgram.BLs[i].name.EndsWith("电流3")) {
                        LabProgram.BLs[i].strValue = cells[2].i.ToString();
                    } else if (LabProgram.BLs[i].name.EndsWith("电压1")) {
                        LabProgram.BLs[i].strValue = cells[0].u.ToString();

                    } else if (LabProgram.BLs[i].name.EndsWith("电压2")) {
                        LabProgram.BLs[i].strValue = cells[1].u.ToString();

                    } else if (LabProgram.BLs[i].name.EndsWith("电压3")) {
                        LabProgram.BLs[i].strValue = cells[2].u.ToString();

                    } else if (LabProgram.BLs[i].name.EndsWith("功率1")) {
                        // Power is recomputed from the solved current, as in Start.
                        LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * resistance).ToString();
                    } else if (LabProgram.BLs[i].name.EndsWith("功率2")) {
                        LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * resistance).ToString();
                    } else if (LabProgram.BLs[i].name.EndsWith("功率3")) {
                        LabProgram.BLs[i].strValue = (cells[2].i * cells[2].i * resistance).ToString();
                    }
                }
            }
        }
    }

    /// <summary>
    /// 设置物体的文本
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected override void SetParamText() {
        // Builds three lines for voltage, resistance and frequency with CR LF breaks, and passes
        // them to the base SetParamText overload.
        string strText = "额定电压=" + ratedVoltage + "V\r\n";

        strText += "电阻=" + resistance + "ohm\r\n";
        strText += "频率=" + fHZ + "hz\r\n";
        SetParamText(strText);
    }

    //修复函数
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] private void XiuFu() {
    }

    //设置面板
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected override void SetPropertyPanel() {
        PropertySet PS;
        //确认关闭后，清空菜单中设置的字段
        Lab3D.propertySets.Clear();
        // Earlier entries are cleared first. The order of the Adds below (name, voltage,
        // resistance, frequency, switch, display) is the order ApplyPropertyPanel reads with its
        // counter, so both methods must change together.
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 205f);
        //可以弹出BL表
        Lab3D.isPropertySetsFormHasBLButton = true;

        //名字
        PS = new PropertySet();
        PS.strName = "名称";
        PS.strEnd = "";
        PS.strType = "类别1";
        PS.strPlaceholder = "新物体";
        PS.strProperty = labObj.showName;
        PS.isStrCannotEmpty = true;
        PS.isNameOrder = true;
        Lab3D.propertySets.Add(PS);

        //额定电压
        PS = new PropertySet();
        PS.strName = "额定电压";
        PS.strEnd = "Volt 0°";
        PS.strType = "类别1";
        PS.strPlaceholder = "";
        PS.fProperty = ratedVoltage;
        PS.isStrCannotEmpty = true;
        // Voltage, resistance and frequency each accept any value from 0 inclusive up to
        // float.MaxValue.
        PS.isdMinMax = true;
        PS.dmin = 0;
        PS.isdminInclude = true;
        PS.dmax = float.MaxValue;
        PS.isdmaxInclude= true;
        Lab3D.propertySets.Add(PS);

        //电阻
        PS = new PropertySet();
        PS.strName = "电阻";
        PS.strEnd = "ohm";
        PS.strType = "类别1";
        PS.strPlaceholder = "";
        PS.fProperty = resistance;
        PS.isStrCannotEmpty = true;
        PS.isdMinMax = true;
        PS.dmin = 0;
        PS.isdminInclude = true;
        PS.dmax = float.MaxValue;
        PS.isdmaxInclude = true;
        Lab3D.propertySets.Add(PS);

        //频率
        PS = new PropertySet();
        PS.strName = "频率";
        PS.strEnd = "Hz";
        PS.strType = "类别1";
        PS.strPlaceholder = "";
        PS.fProperty = fHZ;
        PS.isStrCannotEmpty = true;
        PS.isdMinMax = true;
        PS.dmin = 0;
        PS.isdminInclude = true;
        PS.dmax = float.MaxValue;
        PS.isdmaxInclude = true;
        Lab3D.propertySets.Add(PS);

        //开关
        PS = new PropertySet();
        PS.strName = "开关";
        PS.strEnd = "";
        PS.strType = "类别1";
        PS.strPlaceholder = "";
        // The switch is a dropdown whose text, On or Off, maps to isOn.
        PS.dropdownLists.Add("On");
        PS.dropdownLists.Add("Off");
        if (isOn) {
            PS.strProperty = "On";
        } else {
            PS.strProperty = "Off";
        }
        Lab3D.propertySets.Add(PS);

        //是否显示参数
        PS = new PropertySet();
        PS.strName = "显示参数";
        PS.strType = "类别1";
        PS.bProperty = isShowParam;
        Lab3D.propertySets.Add(PS);
    }






    //应用设置后，写入物体中
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] protected override void ApplyPropertyPanel() {
        // s advances once per read, so each property comes from the slot SetPropertyPanel filled
        // in the same order.
        int s = 0;

        //名字
        labObj.showName = Lab3D.propertySets[s++].strProperty;

        //额定电压
        ratedVoltage = Lab3D.propertySets[s++].fProperty;

        //电阻
        resistance = Lab3D.propertySets[s++].fProperty;

        //频率
        fHZ = Lab3D.propertySets[s++].fProperty;

        //开关
        if (Lab3D.propertySets[s++].strProperty == "On") {
            isOn = true;
        } else {
            isOn = false;
        }

        //是否显示参数
        isShowParam = Lab3D.propertySets[s++].bProperty;

          // As in Start, each cell gets the new resistance and a constant -ratedVoltage; the sine
          // drive resumes in AfterCircuitUpdate if the switch is on. The circuit is then flagged
          // so it is solved again.
          cells[0].r = resistance;
          cells[0].value = -ratedVoltage;
          cells[1].r = resistance;
          cells[1].value = -ratedVoltage;
          cells[2].r = resistance;
          cells[2].value = -ratedVoltage;
          RunElectrics.Circuit.hasChanged = true;

        //更新参数文本
        SetParamText();
        // The parameter text is rebuilt after the fields change, so the displayed values match.
        SetShowParam(isShowParam);
    }
}
