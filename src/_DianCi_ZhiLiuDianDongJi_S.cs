/*
 * Models a DC motor as a single resistive circuit cell between two nodes and turns a rotor child
 * object according to the solved current. Five float settings and one bool are kept in
 * labObj.floatDates and labObj.boolDates by fixed index: InitCircuit appends them, Start reads
 * them back into fields, and AfterCircuitUpdate writes them again on each update. Start publishes
 * four LabProgram.BLs entries named showName plus a suffix; AfterCircuitUpdate refreshes them, and
 * WriteBLToObj copies the resistance entry back into the cell. Once the current magnitude exceeds
 * over_current, the cell is removed from the circuit and the device stays burnt until XiuFu adds
 * it back.
 */
using Lab.Electrics.Kernel;
using System;
using UnityEngine;
using UnityEngine.UI;


public class _DianCi_ZhiLiuDianDongJi_S : ElectricsDevice
{
    private float resistance;//电阻
    private float fTpower;//指示指针速度系数
    private float fZaShu;//带动转轮转动的阻尼大小
    /// <summary>
    /// Starts at float.MaxValue, so no current can exceed it until a smaller limit is loaded or
    /// entered.
    /// </summary>
    private float over_current = float.MaxValue;//过流报警定义
    /// <summary>
    /// Accumulated rotor angle in degrees, kept within -720 to 720 by AfterCircuitUpdate.
    /// </summary>
    private float angle = 0;//转子转动的角度，优化动画先
    /// <summary>
    /// Minimum current magnitude at which the rotor starts turning.
    /// </summary>
    private float QiZhuangI;//启动电流
    /// <summary>
    /// While true, AfterCircuitUpdate skips the current checks and the animation.
    /// </summary>
    private bool isBurnout = false;//是否烧毁


    private GameObject gmeObjZhuanZi;


    protected override void InitCircuit()
    {
        // transform.Find returns null when there is no child named ZhuanZi, and reading
        // .gameObject then throws.
        gmeObjZhuanZi = this.transform.Find("ZhuanZi").gameObject;

        // The order of these adds fixes indices 0 to 4 that Start reads and AfterCircuitUpdate
        // rewrites, so a new setting must be added at the same position in all three places.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(fTpower);
        labObj.floatDates.Add(fZaShu);
        labObj.floatDates.Add(QiZhuangI);
        labObj.floatDates.Add(over_current);

        labObj.boolDates.Add(isShowParam);

        /*********设置元件的入口与出口结点**********/
        nodes = new CircuitNode[2];
        //入口结点0
        nodes[0] = new CircuitNode();
        //出口结点1
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        // resistance still holds its field value here; Start replaces r and value with
        // floatDates[0].
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
        RunElectrics.Circuit.AddCell(cells);

        //重名不能放置
        if (!Lab3D.isLoading)
        {
            // Picks a unique name. For example, with ObjNameNO 5 the name is DCDJ4; if another
            // object already uses it, nNo becomes 1 and the name becomes DCDJ5. Setting i to -1
            // restarts the scan, so every other object is checked against the new name.
            int nNo = 0;
            labObj.showName = "DCDJ" + (Lab3D.ObjNameNO - 1 + nNo);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (labObj == Lab3D.labObjs[i])
                    continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    nNo++;
                    labObj.showName = "DCDJ" + (Lab3D.ObjNameNO - 1 + nNo);
                    i = -1;
                }
            }
        }

        //初始化设备开关菜单为关闭
        labObj.isMenuEnable = true;
        // All three menu entries start as Normal (2); AfterCircuitUpdate later hides or shows
        // entry 1 depending on isBurnout.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;

        /*
            iMenuState
            定义菜单的初始状态，
            0：Hidden ——隐藏不显示,
            1：Pressed——显示并按下
            2：Normal——显示未按下的状态
        */
        labObj.labMenu.strMenu[0] = "9b46e373cc430d42419f4406d18de0023f9fe9a11c9dffba8eeffcb8e74ba89c8b55c1a08d7a1d66bbb7ee04de0ea9c1802f313bbf7537805fd95c00d3a8ee8e83e3d304072c3bb0d4";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "会读d39b285b115d471ef8b0daad43732bbf3bafa0f09cb20ff62854e9fdff2d9a650ff6b127cb3864ac";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "9b46e373cc430d42419f4406d18de002eac78820ac941c3e2c4adf971fe9982b2aa03cbca32d6feb179a7c90b7f368d52b78a28cc1dd36a4ed4d883a7b20cfef9fd7e3df88d04c161bf066a99afb66";
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "_DianCi_ZhiLiuDianDongJi_SettingDialog";
    }


    public override void Start()
    {
        LabProgram.BL param;

        base.Start();

        // These indices must match the order of the adds in InitCircuit.
        resistance = labObj.floatDates[0];
        fTpower = labObj.floatDates[1];
        fZaShu = labObj.floatDates[2];
        QiZhuangI = labObj.floatDates[3];
        over_current = labObj.floatDates[4];
        isShowParam = labObj.boolDates[0];

        // r and value are always set together wherever resistance changes.
        cells[0].r = resistance;
        cells[0].value = resistance;

        //设置初始阻值显示
        SetParamText();
        SetShowParam(isShowParam);

        // Only this resistance entry has an empty strType. The other three are "llc2", which
        // WriteBLToObj skips, so only R can be written back.
        param = new LabProgram.BL();
        param.name = labObj.showName + "电阻R";
        param.strType = "";
        param.strNote = "Ω";
        param.strInitValue = resistance.ToString();
        param.strValue = param.strInitValue;
        LabProgram.BLs.Add(param);

        param = new LabProgram.BL();
        param.name = labObj.showName + "电流I";
        param.strType = "llc2";
        param.strNote = "A";
        param.strInitValue = cells[0].i.ToString();
        param.strValue = param.strInitValue;
        LabProgram.BLs.Add(param);

        param = new LabProgram.BL();
        param.name = labObj.showName + "未知参数B";
        param.strType = "llc2";
        param.strNote = "V";
        param.strInitValue = cells[0].u.ToString();
        param.strValue = param.strInitValue;
        LabProgram.BLs.Add(param);

        param = new LabProgram.BL();
        param.name = labObj.showName + "未知参数A";
        param.strType = "llc2";
        param.strNote = "W";
        // Power as i²·R, using the current at startup.
        param.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        param.strValue = param.strInitValue;
        LabProgram.BLs.Add(param);
    }

    /// <summary>
    /// Uses the first non-llc2 entry named exactly showName plus 电阻R. For example, with showName
    /// DCDJ4, the name DCDJ4电阻R matches, while DCDJ41电阻R is skipped because its prefix is DCDJ41. A
    /// negative value is clamped to 0.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "llc2")
                continue;
            if (!LabProgram.BLs[i].name.Contains("电阻R"))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("电阻R")) != labObj.showName)
                continue;
            if (LabProgram.BLs[i].name.EndsWith("电阻R"))
            {
                // float.Parse throws a FormatException when strValue is not numeric.
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0)
                    resistance = 0;

                cells[0].r = resistance;
                cells[0].value = resistance;
                break;
            }
        }

        // Set even when no entry matched, so the circuit is marked as changed either way.
        ElectricsCommon.hasChanged = true;

    }

    /// <summary>
    /// 正常显示过程需要计算的参数
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        float cosOmegat;
        int j;

        // Stores the current field values back by index, so the saved data follows edits made
        // through the panel or the BL entries.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = fTpower;
        labObj.floatDates[2] = fZaShu;
        labObj.floatDates[3] = QiZhuangI;
        labObj.floatDates[4] = over_current;
        labObj.boolDates[0] = isShowParam;

        if (isBurnout)   //烧毁后状态，与烧毁前有区别，参数显示为烧毁
        {
            // While burnt, menu entry 1 is shown as Normal; otherwise it is hidden (0).
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            SetTextColor(Color.white);

            // The over-current check comes first. A current exactly equal to over_current does not
            // burn the motor, and it also fails the strict check below, so the rotor does not
            // turn.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                // After removal, later updates see isBurnout as true and leave the cell out.
                RunElectrics.Circuit.RemoveCell(cells);
                SetMsgText("烧毁");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else if (Mathf.Abs(cells[0].i) >= QiZhuangI)  //启动电流判断
            {
                if (Mathf.Abs(cells[0].i) < over_current)
                {
                    //定义转轮转动角速度，优化动画仿真过程
                    cosOmegat = -(fTpower * fZaShu * cells[0].i) * Time.deltaTime * 100;

                    if (cosOmegat < -50)
                        cosOmegat = -50;
                    else if (cosOmegat > 50)
                        cosOmegat = 50;

                    angle += cosOmegat;

                    // The wrap keeps the angle within ±720; for example, 730 becomes 10.
                    while (angle > 720)      //角度控制（正方向）
                        angle -= 720;
                    while (angle < -720)    //转子最大转动角度（负方向）720°，可以理解为2整圈，再大动画可能会出现问题
                        angle += 720;

                    // Rotates only about the local X axis.
                    gmeObjZhuanZi.transform.localEulerAngles = new Vector3(angle, 0, 0);
                }
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Publishes current and voltage negated; the fourth value is i²·R wrapped in Abs.
        for (j = 0; j < LabProgram.BLs.Count; j++)
        {
            if (!LabProgram.BLs[j].name.StartsWith(labObj.showName))
                continue;
            // Requires an exact suffix after showName, so entries of another device whose name
            // only begins with this one, such as DCDJ41 for DCDJ4, are not overwritten.
            if (Array.IndexOf(new string[] { "电阻R", "电流I", "未知参数B", "未知参数A" }, LabProgram.BLs[j].name.Substring(labObj.showName.Length)) < 0)
                continue;

            if (LabProgram.BLs[j].name.EndsWith("电阻R"))
            {
                LabProgram.BLs[j].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[j].name.EndsWith("电流I"))
            {
                LabProgram.BLs[j].strValue = (-cells[0].i).ToString();
            }
            else if (LabProgram.BLs[j].name.EndsWith("未知参数B"))
            {
                LabProgram.BLs[j].strValue = (-cells[0].u).ToString();
            }
            else if (LabProgram.BLs[j].name.EndsWith("未知参数A"))
            {
                LabProgram.BLs[j].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }


    /// <summary>
    /// 重置电路中的烧毁元器件
    /// </summary>
    private void XiuFu()
    {
        // Adds the same cell object back, so its resistance values are kept.
        SetShowMsg(false);
        isBurnout = false;
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }
    protected override void SetParamText()
    {
        string sParam = "";

        // Rich-text size tags, one line for each of resistance, starting current and over-current
        // limit.
        sParam = sParam + "<size=8>R:" + resistance.ToString() + "Ω\n";
        sParam = sParam + "<size=8>启动电流:" + QiZhuangI.ToString() + "A\n";
        sParam = sParam + "<size=8>过流报警:" + over_current.ToString() + "A\n";
        SetParamText(sParam);
    }

    /// <summary>
    /// 设置直流电动机特有的属性面板
    /// </summary>
    protected override void SetPropertyPanel()
    {
        PropertySet sp;

        // Clears the shared list before building this device's entries.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 230);
        //把静态参数放到初始参数对话框显示
        Lab3D.isPropertySetsFormHasBLButton = true;

        //设置元器件名称
        sp = new PropertySet();
        // The order of the entries added here must match the positional reads in
        // ApplyPropertyPanel.
        sp.strName = "设备编号";
        sp.strEnd = "";
        sp.strType = "s";
        sp.strPlaceholder = "";
        sp.strProperty = labObj.showName;
        sp.isStrCannotEmpty = true;
        sp.isNameOrder = true;
        Lab3D.propertySets.Add(sp);

        //设置电阻值对话框
        sp = new PropertySet();
        sp.strName = "电阻";
        sp.strEnd = "Ω";
        sp.strType = "d";
        sp.strPlaceholder = "";
        sp.fProperty = resistance;
        sp.isStrCannotEmpty = true;
        // Resistance is accepted from 0 inclusive up to float.MaxValue.
        sp.isdMinMax = true;
        sp.dmin = 0.0d;
        sp.isdminInclude = true;
        sp.dmax = float.MaxValue;
        sp.isdmaxInclude = true;
        Lab3D.propertySets.Add(sp);

        //设置指示指针速度系数对话框
        sp = new PropertySet();
        sp.strName = "指示指针速度系数";
        sp.strEnd = "";
        sp.strType = "f";
        sp.strPlaceholder = "";
        sp.fProperty = fTpower;
        sp.isStrCannotEmpty = true;
        sp.isdMinMax = true;
        // Accepted from 1 to 9 inclusive; the damping coefficient below uses the same range.
        sp.dmin = 1.0d;
        sp.isdminInclude = true;
        sp.dmax = 9.0d;
        sp.isdmaxInclude = true;
        Lab3D.propertySets.Add(sp);

        //设置带动转动速度阻尼系数对话框
        sp = new PropertySet();
        sp.strName = "带动转动速度阻尼系数";
        sp.strEnd = "";
        sp.strType = "f";
        sp.strPlaceholder = "";
        sp.fProperty = fZaShu;
        sp.isStrCannotEmpty = true;
        sp.isdMinMax = true;
        sp.dmin = 1.0d;
        sp.isdminInclude = true;
        sp.dmax = 9.0d;
        sp.isdmaxInclude = true;
        Lab3D.propertySets.Add(sp);

        //设置启动电流对话框
        sp = new PropertySet();
        sp.strName = "启动电流";
        sp.strEnd = "A";
        sp.strType = "d";
        sp.strPlaceholder = "";
        sp.fProperty = QiZhuangI;
        sp.isStrCannotEmpty = true;
        sp.isdMinMax = true;
        sp.dmin = 0.0d;
        sp.isdminInclude = true;
        sp.dmax = float.MaxValue;
        sp.isdmaxInclude = true;
        Lab3D.propertySets.Add(sp);

        //设置过流报警值对话框
        sp = new PropertySet();
        sp.strName = "过流报警值";
        sp.strEnd = "A";
        sp.strType = "d";
        sp.strPlaceholder = "";
        sp.fProperty = over_current;
        sp.isStrCannotEmpty = true;
        sp.isdMinMax = true;
        sp.dmin = 0.0d;
        sp.isdminInclude = true;
        sp.dmax = float.MaxValue;
        sp.isdmaxInclude = true;
        Lab3D.propertySets.Add(sp);

        //设置是否显示参数
        sp = new PropertySet();
        sp.strName = "显示参数";
        sp.strType = "b";
        sp.bProperty = isShowParam;
        Lab3D.propertySets.Add(sp);
    }

    protected override void ApplyPropertyPanel()
    {
        int nP = 0;
        // Reads the panel entries by position, so reordering them in SetPropertyPanel would assign
        // values to the wrong fields.
        labObj.showName = Lab3D.propertySets[nP++].strProperty;
        resistance = Lab3D.propertySets[nP++].fProperty;
        fTpower = Lab3D.propertySets[nP++].fProperty;
        fZaShu = Lab3D.propertySets[nP++].fProperty;
        QiZhuangI = Lab3D.propertySets[nP++].fProperty;
        over_current = Lab3D.propertySets[nP++].fProperty;
        isShowParam = Lab3D.propertySets[nP++].bProperty;
        cells[0].r = resistance;
        cells[0].value = resistance;
        // Set after the cell values are updated, so the next circuit solve uses the new
        // resistance.
        ElectricsCommon.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);

    }
}
