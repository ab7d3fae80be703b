/*
 * Models a two-terminal resistor whose resistance changes with heat from the nearest heat source
 * in front of it, and which leaves the circuit when its current grows too large. InitCircuit
 * builds one resistor cell between two nodes and stores the parameters in labObj's float and bool
 * lists. Start reads them back by index and registers program variables for r, g, i, u and power.
 * AfterCircuitUpdate runs each loop: it writes state back to those lists, checks for burnout,
 * turns heat into a new resistance and refreshes the matching variables. The property panel builds
 * and reads its entries in one fixed order.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianZu_ReMin_S : ElectricsDevice
{
    public GameObject gmeQuad1;
    public GameObject gmeQuad2;

    //param
    //statement
    private float resistanceMin;
    /// <summary>
    /// Together with resistanceMin, this sets the curve: resistanceMax is the value at zero heat
    /// and resistanceMin the value at full heat (80). Either may be the larger, and which one is
    /// larger picks the formula in AfterCircuitUpdate.
    /// </summary>
    private float resistanceMax;
    // if i > over_i, 电阻丝会烧掉 unit: A
    private float over_i = 4.5f;
    /// <summary>
    /// Set when the current passes over_i. While it is true the cell is out of the circuit and no
    /// heat or resistance update runs.
    /// </summary>
    private bool burnout = false;

    /// <summary>
    /// Heat level (0 to 80) last used to compute r. r is recomputed only when the heat moves more
    /// than 0.01 away from it.
    /// </summary>
    private float fOldHot;

    //init things
    protected override void InitCircuit()
    {
        //floatDates.Add
        labObj.floatDates.Add(resistanceMin);
        // Slots are fixed: float 0 is min, 1 is max, 2 is over_i; bool 0 is isShowParam, 1 is
        // burnout. Start and AfterCircuitUpdate use these indices, so the Add order must not
        // change.
        labObj.floatDates.Add(resistanceMax);
        labObj.floatDates.Add(over_i);

        //boolDates.Add
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(burnout);

        //电路元件对象
        //节点数据初始化
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        //电路元件数据初始化
        cells = new CircuitCell[1];

        //创建电路连接
        cells[0] = new CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0, resistanceMax);
        // The cell starts at resistanceMax, the zero-heat value, and joins the shared circuit at
        // once. Start removes it again if the stored state is burnt out.
        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        // Builds a display name that no other lab object uses. The first try is the name label
        // plus Lab3D.ObjNameNO - 1, and the suffix is raised until no clash remains.
        if (!Lab3D.isLoading)
        {
            //先确定名称数字唯一的值
            int ObjNameNO = 0;
            labObj.showName = vars.电阻元件名称 + (Lab3D.ObjNameNO - 1 + ObjNameNO);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj) continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    ObjNameNO++;
                    labObj.showName = vars.电阻元件名称 + (Lab3D.ObjNameNO - 1 + ObjNameNO);
                    // Setting i to -1 restarts the scan at 0 after the loop increment, so each new
                    // candidate is checked against every object again. E.g. with ObjNameNO 3 the
                    // first try ends in 2; a clash gives 3, and so on.
                    i = -1;
                }
            }
        }

        //labMenu data
        labObj.isMenuEnable = true;
        // Two menu entries, each with a label and a state. iCount and both array sizes must agree.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = VI.Biaoqian(1150604);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = VI.Biaoqian(1150605);
        labObj.labMenu.iMenuState[1] = 2;

        //setting
        labObj.settingDialogName = VI.Biaoqian(1150154);
    }


    //program stuff
    public override void Start()
    {
        // The lines after base.Start reread the parameters from labObj by the slot indices set in
        // InitCircuit, so values stored there replace the field defaults.
        base.Start();

        //
        resistanceMin = labObj.floatDates[0];
        resistanceMax = labObj.floatDates[1];
        over_i = labObj.floatDates[2];

        //
        isShowParam = labObj.boolDates[0];
        burnout = labObj.boolDates[1];
        // A thermistor saved burnt out stays out of the circuit until XiuFu adds it back.
        if (burnout)
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);
        }

        //除了可获取 labBl 的数值，还可以直接设置某一 cell 的数值
        cells[0].r = resistanceMax;
        // r and value both start at resistanceMax. The heat-driven value comes from the first
        // AfterCircuitUpdate whose heat differs from fOldHot by more than 0.01.
        cells[0].value = resistanceMax;

        //
        SetParamText();
        SetShowParam(isShowParam);

        //lables
        LabProgram.BL newBL;
        //r
        //热敏电阻电阻大小
        newBL = new LabProgram.BL();
        // Each variable name starts with showName. AfterCircuitUpdate finds its own entries by the
        // text before the first "Shij" and by the name's ending, so these names and that loop must
        // stay in step.
        newBL.name = labObj.showName + vars.Rname;
        newBL.strType = vars.ftype;
        newBL.strNote = vars.Rnameq;
        newBL.strInitValue = resistanceMax.ToString();
        newBL.strValue = newBL.strInitValue;
        LabProgram.BLs.Add(newBL);
        //g
        //热敏电阻电阻的倒数
        newBL = new LabProgram.BL();
        newBL.name = labObj.showName + "Shij" + "GZhi";
        newBL.strType = vars.ftype;
        newBL.strNote = vars.Gnameq;
        newBL.strInitValue = (1 / cells[0].r).ToString();
        newBL.strValue = newBL.strInitValue;
        LabProgram.BLs.Add(newBL);
        //i
        //经过热敏电阻的电流大小
        newBL = new LabProgram.BL();
        newBL.name = labObj.showName + vars.Iname;
        newBL.strType = vars.ftype;
        newBL.strNote = vars.Inameq;
        newBL.strInitValue = cells[0].i.ToString();
        newBL.strValue = newBL.strInitValue;
        LabProgram.BLs.Add(newBL);
        //u
        //热敏电阻两端电压大小
        newBL = new LabProgram.BL();
        newBL.name = labObj.showName + vars.Uname;
        newBL.strType = vars.ftype;
        newBL.strNote = vars.Unameq;
        newBL.strInitValue = cells[0].u.ToString();
        newBL.strValue = newBL.strInitValue;
        LabProgram.BLs.Add(newBL);
        //p
        //热敏电阻实时功率
        newBL = new LabProgram.BL();
        newBL.name = labObj.showName + "Shij" + "Power" + vars.Pname;
        newBL.strType = vars.ftype;
        newBL.strNote = vars.Pnameq;
        // The initial power is i*i times resistanceMax. The update loop uses the present r and
        // takes the absolute value.
        newBL.strInitValue = (cells[0].i * cells[0].i * resistanceMax).ToString();
        newBL.strValue = newBL.strInitValue;
        LabProgram.BLs.Add(newBL);
    }
    /// <summary>
    /// Builds two lines, minimum resistance and then maximum resistance, each after its label from
    /// vars, and hands them to the base overload.
    /// </summary>
    protected override void SetParamText()
    {
        string paramText = vars.ftose + resistanceMin.ToString() + "\n"
            + vars.ftoj + resistanceMax.ToString() + "\n";
        SetParamText(paramText);


    }

    //loop stuff
    protected override void AfterCircuitUpdate() // 放在 loop 里
    {
        // Copies the fields back into their slots on every update so labObj holds the present
        // values.
        labObj.floatDates[0] = resistanceMin;
        labObj.floatDates[1] = resistanceMax;
        labObj.floatDates[2] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = burnout;

        if (!burnout)
        {
            // The current is compared by magnitude, so current in either direction counts: with
            // over_i at 4.5, a current of -5 A burns it out. The cell is removed and its current
            // set to zero so the variables below show 0. The yellow message stays until XiuFu.
            if (Mathf.Abs(cells[0].i) > over_i)
            {
                burnout = true;
                RunElectrics.Circuit.RemoveCell(cells[0]);
                cells[0].i = 0;

                SetMsgText(VI.Biaoqian(1150606));
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else
            {
                // Looks for the nearest heat source in a narrow strip in front of this device: x
                // within 0.05 of this one and z greater by less than 0.3. minDistance starts at
                // 100, far above any distance the strip allows (under about 0.31).
                float hot = 0;
                float minDistance = 100;
                int nearest = -1;

                for (int i = 0; i < ElectricsCommon.QiTa_ReYuans.Count; i++)
                {
                    if (ElectricsCommon.QiTa_ReYuans[i] == null)
                    {
                        // Destroyed sources are dropped from the shared list here. The i-- keeps
                        // the loop from skipping the entry that shifts into slot i.
                        ElectricsCommon.QiTa_ReYuans.RemoveAt(i);
                        i--;
                        continue;
                    }

                    if (Mathf.Abs(transform.position.x - ElectricsCommon.QiTa_ReYuans[i].transform.position.x) >= 0.05f)
                        continue;
                    if (!(transform.position.z < ElectricsCommon.QiTa_ReYuans[i].transform.position.z))
                        continue;
                    if (!(ElectricsCommon.QiTa_ReYuans[i].transform.position.z - transform.position.z < 0.3f))
                        continue;

                    // The z difference must be strictly positive, so d is never 0 and the division
                    // below is defined.
                    float d = Mathf.Sqrt((transform.position.x - ElectricsCommon.QiTa_ReYuans[i].transform.position.x) * (transform.position.x - ElectricsCommon.QiTa_ReYuans[i].transform.position.x)
                        + (transform.position.z - ElectricsCommon.QiTa_ReYuans[i].transform.position.z) * (transform.position.z - ElectricsCommon.QiTa_ReYuans[i].transform.position.z));

                    if (d < minDistance)
                    {
                        minDistance = d;
                        nearest = i;
                    }
                }

                if (nearest != -1)
                {
                    // Heat falls off inversely with distance and scales with the source's
                    // spotlight intensity. E.g. d = 0.1 and intensity 2 give 0.064 / 0.1 * 2 =
                    // 1.28.
                    hot = 0.064f / minDistance * ElectricsCommon.QiTa_ReYuans[nearest].GetComponent<_QiTa_ReYuan_S>().Spotlight.intensity;
                }

                if (hot > 4.5f)
                {
                    hot = 4.5f;
                }
                // Heat is capped at 4.5 and then mapped onto 0..80, so 1.28 becomes 1.28 / 4.5 *
                // 80 ≈ 22.8. No source in range gives 0.
                hot = hot / 4.5f * 80;

                if (Mathf.Abs(hot - fOldHot) > 0.01f)
                {
                    fOldHot = hot;

                    // Uses a hyperbolic curve through both limits: hot = 0 gives numerator /
                    // offset = max, and hot = 80 gives min. E.g. min 10 and max 50 give numerator
                    // 1000 and offset 20, so hot 0 → 50, hot 20 → 25, hot 80 → 10.
                    if (resistanceMax > resistanceMin)
                    {
                        float numerator = 80 * resistanceMin * resistanceMax / (resistanceMax - resistanceMin);
                        float offset = 80 * resistanceMin / (resistanceMax - resistanceMin);
                        cells[0].r = numerator / (hot + offset);
                    }
                    else
                    {
                        // When max is not above min, r goes linearly from max at hot 0 to min at
                        // hot 80. Equal limits give a constant, which keeps the branch above from
                        // dividing by zero.
                        cells[0].r = ((resistanceMin - resistanceMax) / 80) * hot + resistanceMax;
                    }
                    cells[0].value = cells[0].r;

                    // Marks the circuit for re-solving only when r was actually recomputed.
                    ElectricsCommon.hasChanged = true;
                }

                // gmeQuad1 shows when max is at least min; gmeQuad2 shows when min is larger.
                // SetActive is called only when the state must change.
                if (resistanceMax >= resistanceMin)
                {
                    if (!gmeQuad1.activeSelf)
                    {
                        gmeQuad1.SetActive(true);
                    }
                    if (gmeQuad2.activeSelf)
                    {
                        gmeQuad2.SetActive(false);
                    }
                }
                else
                {
                    if (gmeQuad1.activeSelf)
                    {
                        gmeQuad1.SetActive(false);
                    }
                    if (!gmeQuad2.activeSelf)
                    {
                        gmeQuad2.SetActive(true);
                    }
                }
            }
        }

        //
        SetParamText();
        SetShowParam(isShowParam);

        //先遍历找到 labBl
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Only entries that contain "Shij" and whose text before the first "Shij" equals
            // showName are updated, so other objects' variables are left alone. The name's ending
            // then picks the quantity.
            if (!LabProgram.BLs[i].name.Contains("Shij"))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("Shij")) != labObj.showName)
            {
                continue;
            }
            //find quantity 找到对应本物体对应的物理量
            //r
            //热敏电阻电阻大小
            if (LabProgram.BLs[i].name.EndsWith(vars.Rname))
            {
                LabProgram.BLs[i].strValue = cells[0].r.ToString();
            }
            //g
            //热敏电阻电阻的倒数
            else if (LabProgram.BLs[i].name.EndsWith("GZhi"))
            {
                LabProgram.BLs[i].strValue = (1 / cells[0].r).ToString();
            }
            //i
            //经过热敏电阻的电流大小
            //在电路计算中，i为正，如果是负数，可能是方向问题
            else if (LabProgram.BLs[i].name.EndsWith(vars.Iname))
            {
                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            //u
            //热敏电阻两端电压大小
            else if (LabProgram.BLs[i].name.EndsWith(vars.Uname))
            {
                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            //p
            //热敏电阻实时功率
            else if (LabProgram.BLs[i].name.EndsWith("Power" + vars.Pname))
            {
                // Uses the live r, unlike the initial value set in Start.
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * cells[0].r).ToString();
            }
        }
    }
    /// <summary>
    /// Clears burnout, hides the message and re-adds the cell, so the next AfterCircuitUpdate
    /// resumes the current check and the heat-driven resistance.
    /// </summary>
    private void XiuFu()
    {
        burnout = false;
        SetTextColor(Color.white);

        SetShowMsg(false);

        RunElectrics.Circuit.AddCell(cells[0]);
    }

    //expand expand_functions
    #region expand_property
    protected override void SetPropertyPanel()
    {
        // Entries are added in the order name, maximum, minimum, safe current, show-parameter.
        // ApplyPropertyPanel reads them back by position in that same order.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet newPropertySet;

        //名字
        newPropertySet = new PropertySet();
        newPropertySet.strName = "名称";
        newPropertySet.strEnd = "";
        newPropertySet.strType = "str";
        newPropertySet.strPlaceholder = "";
        newPropertySet.strProperty = labObj.showName;
        newPropertySet.isStrCannotEmpty = true;
        newPropertySet.isNameOrder = true;
        Lab3D.propertySets.Add(newPropertySet);

        //(最大值)电阻控制
        newPropertySet = new PropertySet();
        newPropertySet.strName = "最大电阻";
        newPropertySet.strEnd = "Ω";
        newPropertySet.strType = "float";
        newPropertySet.strPlaceholder = "";
        newPropertySet.fProperty = resistanceMax;
        newPropertySet.isStrCannotEmpty = true;
        // Resistance bounds run from 0 inclusive up to float.MaxValue. Max does not have to be
        // above min here, because AfterCircuitUpdate handles either order.
        newPropertySet.isdMinMax = true;
        newPropertySet.dmin = 0;
        newPropertySet.isdminInclude = true;
        newPropertySet.dmax = float.MaxValue;
        newPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(newPropertySet);

        //(最小值)电阻控制
        newPropertySet = new PropertySet();
        newPropertySet.strName = "最小电阻";
        newPropertySet.strEnd = "Ω";
        newPropertySet.strType = "float";
        newPropertySet.strPlaceholder = "";
        newPropertySet.fProperty = resistanceMin;
        newPropertySet.isStrCannotEmpty = true;
        newPropertySet.isdMinMax = true;
        newPropertySet.dmin = 0;
        newPropertySet.isdminInclude = true;
        newPropertySet.dmax = float.MaxValue;
        newPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(newPropertySet);

        //最大安全电流
        newPropertySet = new PropertySet();
        newPropertySet.strName = "Max Safe Current";
        newPropertySet.strEnd = "A";
        newPropertySet.strType = "float";
        newPropertySet.strPlaceholder = "";
        newPropertySet.fProperty = over_i;
        newPropertySet.isStrCannotEmpty = true;
        newPropertySet.isdMinMax = true;
        newPropertySet.dmin = 0;
        newPropertySet.isdminInclude = true;
        newPropertySet.dmax = float.MaxValue;
        newPropertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(newPropertySet);

        //显示参数
        newPropertySet = new PropertySet();
        newPropertySet.strName = vars.isShowLDnr;
        newPropertySet.strType = "bool";
        newPropertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(newPropertySet);


    }
    protected override void ApplyPropertyPanel()
    {
        // i advances once per entry, matching the add order in SetPropertyPanel. Swapping entries
        // there would cross max and min.
        int i = 0;
        //名字
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        //
        resistanceMax = Lab3D.propertySets[i++].fProperty;
        resistanceMin = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;
        //
        isShowParam = Lab3D.propertySets[i++].bProperty;

        //电阻数值改写
        if (cells.Length > 0)
        {
            // value is reset here, and clearing fOldHot makes the next update recompute r from
            // the new limits and the present heat.
            cells[0].value = resistanceMax;
            fOldHot = -1f;
        }

        //
        RunElectrics.Circuit.hasChanged = true;
        //
        SetParamText();
        SetShowParam(isShowParam);
    }
    #endregion
}
