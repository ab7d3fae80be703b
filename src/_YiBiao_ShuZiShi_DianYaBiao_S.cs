/*
 * Models a digital voltmeter in a lab circuit as one resistive cell between two nodes, where the
 * resistance is the meter's internal resistance. InitCircuit builds the nodes and the cell, sets
 * up the menu and a unique display name, and seeds labObj's saved lists. Start reads those lists
 * back and publishes four program variables named after showName. After each circuit update,
 * AfterCircuitUpdate shows the voltage, drives the overload lamp, saves state and refreshes those
 * variables. WriteBLToObj pulls a new resistance back from the "檔" variable, and the property
 * panel edits the name, resistance, current limit and display flag.
 */
using System;
using UnityEngine;
using Lab.Electrics.Kernel;


public class _YiBiao_ShuZiShi_DianYaBiao_S : ElectricsDevice
{
    /// <summary>
    /// Display found under the child "xianshi"; it receives the reading after scaling by unit.
    /// </summary>
    Common_Digit_4_S Digit_4_S;
    /// <summary>
    /// In AfterCircuitUpdate, 2 multiplies the displayed reading by 1000, 3 divides it by 1000, and
    /// any other value leaves it unscaled.
    /// </summary>
    int unit;//单位
    /// <summary>
    /// Overload lamp found at "deng/GuoZai"; it is recoloured red or grey after each circuit
    /// update.
    /// </summary>
    GameObject ZhiShiDeng_GuoZai;
    /// <summary>
    /// Its Light component is enabled only while the current exceeds over_i;
    /// GetComponent&lt;Light&gt;() is used without a null check.
    /// </summary>
    public GameObject gmePointLight;

    //参数
    float resistance;//内阻
    float voltage;//电压
    /// <summary>
    /// Limit in mA, compared against |i| × 1000; at float.MaxValue the lamp cannot light until a
    /// smaller limit is entered.
    /// </summary>
    float over_i = float.MaxValue;//过流值

    #region 内部功能代码


    /// <summary>
    /// 【主要用于】初始化电路，为电路中的cells，nodes和并为cell，node赋值。每个小物件添加脚本后自动执行
    /// </summary>
    protected override void InitCircuit()
    {
        // These two nodes become the ends of the single cell created below.
        this.nodes = new CircuitNode[2];
        this.nodes[0] = new CircuitNode();
        this.nodes[1] = new CircuitNode();//添加节点

        // Transform.Find returns null for a missing path, so a missing child makes these lines
        // throw.
        ZhiShiDeng_GuoZai = transform.Find("deng/GuoZai").gameObject;
        Digit_4_S = transform.Find("xianshi").GetComponent<Common_Digit_4_S>();


        //菜单设置
        labObj.settingDialogName = "YanZhengBiao-S";

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();

        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = "测量电压";
        labObj.labMenu.strMenu[1] = "测量内阻";

        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;

        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.isShowing = false;

        PropertyPanelViewModel.Title = "数字电压表-S";

        //根据此物件累计添加数量，重新设置showName等
        if (!Lab3D.isLoading)
        {
            // Tries YZBS(ObjNameNO−1), then +1 and so on until no other object has the name; e.g.
            // with ObjNameNO 3 and YZBS2 taken, it settles on YZBS3.
            for (int i = 0; ; i++)
            {
                labObj.showName = "YZBS" + (Lab3D.ObjNameNO - 1 + i);

                bool ShowName_Duplicate = false;//是否存在重复名称		
                for (int j = 0; j < Lab3D.labObjs.Count; j++)//求labObjs的数量
                {
                    if (Lab3D.labObjs[j] == labObj)
                        continue;
                    else if (labObj.showName == Lab3D.labObjs[j].showName)//如果不跟去掉自身后所有物体的名称相同，则将showName传参
                    {
                        ShowName_Duplicate = true;
                        break;
                    }
                }
                if (ShowName_Duplicate)//如果存在重复名称，则重新执行一次for语句，改变名称加1
                    continue;
                else//不存在重复名称，则跳出循环
                    break;
            }
        }

        // The order of these adds fixes the indices: floatDates[0] is resistance, [1] is over_i,
        // boolDates[0] is isShowParam; Start and AfterCircuitUpdate use the same indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);

        cells = new CircuitCell[1];
        // resistance is still 0 here; Start overwrites r and value with the saved value.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }


    /// <summary>
    /// 对参数文本赋值
    /// </summary>
    protected override void SetParamText()
    {
        string _params = "内阻：" + resistance.ToString() + "Ω";
        // With the default limit this prints float.MaxValue.
        _params += "\r\n" + "过流值：" + over_i.ToString() + "mA";
        SetParamText(_params);
    }

    /// <summary>
    /// 一类物件在转变为运行模式后被调用，用于初始化数据
    /// </summary>
    public override void Start()
    {
        base.Start();
        LabProgram.BL BL;

        //提取数据

        resistance = labObj.floatDates[0];
        // Reads the indices written in InitCircuit or restored from a saved file.
        over_i = labObj.floatDates[1];

        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);

        //物理量添加
        #region 物理量赋值

        BL = new LabProgram.BL();
        // The name is showName, '.' and "檔" (LabProgram.BLSplit), so a rename carries it over
        // (LabProgram.Change_Name_In_BLs). Write-back finds this variable by taking the text
        // before the first ".檔" and comparing it with showName. For example, YZBS3 gives
        // "YZBS3.檔".
        BL.name = labObj.showName + ".檔";
        BL.strNote = "_" + "YanZhengBiao_S" + "_档位";
        // Only this variable has type "I"; WriteBLToObj skips type "U", so this is the only one
        // that can be written back.
        BL.strType = "I";
        BL.strInitValue = resistance.ToString();
        BL.strValue = BL.strInitValue;

        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".读数-电流 I";
        BL.strNote = "_" + "YanZhengBiao_S" + "_电流";
        BL.strType = "U";
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;

        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".读数-电压 U";
        BL.strNote = "_" + "YanZhengBiao_S" + "_电压";
        BL.strType = "U";
        BL.strInitValue = cells[0].u.ToString();
        BL.strValue = BL.strInitValue;

        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".过载指示灯";
        BL.strNote = "_" + "YanZhengBiao_S" + "_过载指示灯";
        BL.strType = "U";
        // Power dissipated in the internal resistance, i²R.
        BL.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        BL.strValue = BL.strInitValue;

        LabProgram.BLs.Add(BL);

        #endregion
    }

    /// <summary>
    /// Finds this meter's "檔" variable and applies its value as the internal resistance, then flags
    /// the circuit as changed.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        //对逻辑变量赋值
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "U")
                continue;

            if ((LabProgram.BLs[i].name.Contains(".檔")) && ((LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".檔"))) == labObj.showName) && LabProgram.BLs[i].name.EndsWith("檔"))
            {
                // float.Parse throws on non-numeric text; a negative result is clamped to 0 below.
                resistance = float.Parse(LabProgram.BLs[i].strValue);

                if (resistance < 0)
                {
                    resistance = 0;
                }
                cells[0].r = resistance;

                cells[0].value = resistance;

                // Stops at the first matching variable.
                break;
            }
        }

        // Set even when no variable matched.
        ElectricsCommon.hasChanged = true;
    }

    /// <summary>
    /// 在所有节点值更新后执行，包括钩子函数
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        LabProgram.BL BL;
        float p;

        //保存数据
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;

        // Reading is Node2 minus Node1; e.g. Node1 at 1 V and Node2 at 6 V gives 5.
        p = -(cells[0].Node1.v - cells[0].Node2.v);
        voltage = p;
        // With unit 2, a 5 V reading shows 5000; with 3 it shows 0.005.
        switch (unit)
        {
            case 2:
                p *= 1000;
                break;
            case 3:
                p /= 1000;
                break;
        }
        Digit_4_S.Value = p;//仅为了显示，不为系统赋值

        // Current is in amps, so 0.02 A becomes 20 mA; with over_i at 10 the lamp turns red.
        if (Mathf.Abs(cells[0].i) * 1000f > over_i)
        {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1f, 0.2f, 0.2f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(1f, 0f, 0f));
            gmePointLight.GetComponent<Light>().enabled = true;
        }
        else
        {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(233f / 255f, 233f / 255f, 233f / 255f);
            ZhiShiDeng_GuoZai.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.01f, 0.01f, 0.01f));
            gmePointLight.GetComponent<Light>().enabled = false;
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Current and voltage are published negated, consistent with the sign used for the
        // display.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // The name must start with showName and '.'. The suffix then selects which of the four
            // variables created in Start gets updated.
            if (LabProgram.BLs[i].name.StartsWith(labObj.showName + ".", System.StringComparison.Ordinal))
            {
                string strSuffix = LabProgram.BLs[i].name.Substring(labObj.showName.Length + 1);
                if (strSuffix == "檔")
                {
                    BL = LabProgram.BLs[i];
                    p = resistance;
                    BL.strValue = p.ToString();
                }
                else if (strSuffix == "读数-电流 I")
                {
                    BL = LabProgram.BLs[i];
                    p = -cells[0].i;
                    BL.strValue = p.ToString();
                }
                else if (strSuffix == "读数-电压 U")
                {
                    BL = LabProgram.BLs[i];
                    p = -cells[0].u;
                    BL.strValue = p.ToString();
                }
                else if (strSuffix == "过载指示灯")
                {
                    BL = LabProgram.BLs[i];
                    // Taken as an absolute value, unlike the initial value set in Start.
                    p = Mathf.Abs(cells[0].i * cells[0].i * resistance);
                    BL.strValue = p.ToString();
                }
            }
        }
    }


    /// <summary>
    /// 打开属性面板时执行
    /// </summary>
    protected override void SetPropertyPanel()
    {
        PropertySet propertySet;

        // Four entries are added in a fixed order; ApplyPropertyPanel reads them back by position.
        Lab3D.propertySets.Clear();

        //窗体设置
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 155f);

        Lab3D.isPropertySetsFormHasBLButton = true;

        propertySet = new PropertySet();
        propertySet.strName = "_名称:";
        propertySet.strEnd = "";
        propertySet.strType = "[S]";
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "内阻R:";
        propertySet.strType = "[F]";
        propertySet.strPlaceholder = "";
        propertySet.fProperty = resistance;
        propertySet.isdMinMax = true;
        // Lower bound 0 keeps entered resistance non-negative.
        propertySet.dmin = 0;
        propertySet.dmax = float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strEnd = "Ω";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "过流 I:";
        propertySet.strType = "[F]";
        propertySet.strPlaceholder = "";
        // Shown and edited in mA, matching the comparison in AfterCircuitUpdate.
        propertySet.fProperty = over_i;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.dmax = float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strEnd = "mA";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "是否显示参数：";
        propertySet.strType = "[B]";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// 属性面板点击应用时执行，用于将窗体内设置的属性设置到主程序里
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        int i = 0;

        // Indices follow the order used in SetPropertyPanel: name, resistance, limit, display
        // flag.
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        resistance = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        //更新cell值
        if (cells.Length > 0)
        {
            cells[0].r = resistance;
            cells[0].value = resistance;
        }

        // Marks the circuit as changed so the new resistance is picked up.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }

    #endregion
}
