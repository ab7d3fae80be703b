/*
 * A two-terminal resistance box in a circuit lab: InitCircuit adds one resistor cell to the shared
 * circuit, and Start restores the saved values and publishes program variables named after the
 * device. After each circuit solve, AfterCircuitUpdate saves state, pulls the cell out of the
 * circuit if the current exceeds the overload limit, and writes fresh readings back to those
 * variables. The next FixedUpdate then reads a program-set ".R" value once. The resistance can be
 * changed by five rotary knobs (TrunXuanNiu), the property panel, or a program variable, and
 * UpdateRToModel turns the knobs to match r.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _DianZu_DianZuXiang_S:ElectricsDevice
{
    #region   private 
    private float r;        //当前电阻值
    private float over_i = float.MaxValue;   //判断断路的电流阈值
    private bool burnout;   //烧坏标志

    private bool isFirstFixedUpdate;    //首次fixedupdate过程
    private bool needUpdateToModel;     // 需要更改模型
    #endregion

    protected override void InitCircuit()
    {
        // Slot order matters: floatDates[0]=r, [1]=over_i and boolDates[0]=isShowParam,
        // [1]=burnout, read back in Start and rewritten in AfterCircuitUpdate.
        labObj.floatDates.Add(r);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(burnout);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, this.r);

        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        needUpdateToModel = true;
        UpdateRToModel();
        SetParamText();

        if (!Lab3D.isLoading)
        {
            // Tries "DZX" + (ObjNameNO-1) and, on any clash, bumps the offset and rescans from the
            // start (j = -1); e.g. with ObjNameNO 3 and "DZX2" taken, the name becomes "DZX3"
            // unless that is also taken.
            int nameOffset = 0;
            labObj.showName = "DZX" + (Lab3D.ObjNameNO - 1 + nameOffset);
            for (int j = 0; j < Lab3D.labObjs.Count; j++)
            {
                if (Lab3D.labObjs[j] != labObj && labObj.showName == Lab3D.labObjs[j].showName)
                {
                    nameOffset++;
                    labObj.showName = "DZX" + (Lab3D.ObjNameNO - 1 + nameOffset);
                    j = -1;
                }
            }
        }

        //菜单
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "设置参数";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "移除元件";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "ElectricsDevice_DianZuXiang_Dialog";
    }

    // Use this for initialization
    public override void Start()
    {
        base.Start();

        r = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        burnout = labObj.boolDates[1];
        // A box saved burnt out stays out of the circuit until XiuFu adds it back.
        if (burnout)
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });

        cells[0].r = r;
        cells[0].value = r;
        needUpdateToModel = true;
        UpdateRToModel();
        SetParamText();
        SetShowParam(isShowParam);

        // Each variable is named showName plus a suffix; FixedUpdate and AfterCircuitUpdate find
        // them by the text before the first '.', so they rely on this naming.
        LabProgram.BL bl;

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".R";
        bl.strInitValue = r.ToString();
        bl.strValue = bl.strInitValue;
        bl.strType = "";
        bl.strNote = "设置电阻(Ω)";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".F";
        // Float division, so r = 0 gives Infinity here rather than an exception.
        bl.strInitValue = 1 / r + "";
        bl.strValue = bl.strInitValue;
        bl.strType = "电路量";
        bl.strNote = "开关(0断路,1闭路)";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I";
        bl.strInitValue = cells[0].i + "";
        bl.strValue = bl.strInitValue;
        bl.strType = "电路量";
        bl.strNote = "显示通过该电阻的电流(A)";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".U";
        bl.strInitValue = cells[0].u + "";
        bl.strValue = bl.strInitValue;
        bl.strType = "电路量";
        bl.strNote = "显示电阻两端电压(V)";
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".P";
        bl.strInitValue = cells[0].i * cells[0].i * r + "";
        bl.strValue = bl.strInitValue;
        bl.strType = "电路量";
        bl.strNote = "显示电阻功率(W)";
        LabProgram.BLs.Add(bl);
    }

    protected virtual void FixedUpdate()
    {
        // Runs once per circuit solve: AfterCircuitUpdate sets the flag, and the first FixedUpdate
        // after it clears it.
        if (!isFirstFixedUpdate) return;
        isFirstFixedUpdate = false;

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // The readings this device publishes are typed "电路量" and skipped. Its ".R" variable
            // is published untyped, so a program's value for it is read back into r.
            if (LabProgram.BLs[i].strType == "电路量") continue;
            if (!LabProgram.BLs[i].name.Contains(".")) continue;
            // Keeps only variables whose prefix before the first '.' equals this device's name.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf('.')) != labObj.showName) continue;
            if (!LabProgram.BLs[i].name.EndsWith(".R")) continue;

            // float.Parse throws if a program wrote non-numeric text; on success the circuit is
            // flagged to re-solve with the new resistance, and only the first matching variable is
            // used.
            r = float.Parse(LabProgram.BLs[i].strValue);
            cells[0].r = r;
            cells[0].value = r;
            RunElectrics.Circuit.hasChanged = true;
            return;
        }
    }

    protected override void Update()
    {
        base.Update();
        UpdateRToModel();
    }

    protected override void AfterCircuitUpdate()
    {
        isFirstFixedUpdate = true;
        labObj.floatDates[0] = r;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = burnout;

        //正常使用的话，检测电流
        if (!burnout && Mathf.Abs(cells[0].i) > over_i)
        {
            burnout = true;
            RunElectrics.Circuit.RemoveCell(new CircuitCell[] { cells[0] });
            // Zeroing the stored current makes the ".I" and ".P" readings published below show 0
            // for a burnt-out box.
            cells[0].i = 0;
            SetMsgText("断路：电流大于     ");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
        }

        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(".")) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf('.')) != labObj.showName) continue;

            // Every suffix is refreshed each solve, including ".R", so a program's value is
            // overwritten with the current r after it has been applied.
            if (LabProgram.BLs[i].name.EndsWith(".R"))
            {
                LabProgram.BLs[i].strValue = r.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(".F"))
            {
                LabProgram.BLs[i].strValue = (1 / r) + "";
            }
            else if (LabProgram.BLs[i].name.EndsWith(".I"))
            {
                LabProgram.BLs[i].strValue = cells[0].i + "";
            }
            else if (LabProgram.BLs[i].name.EndsWith(".U"))
            {
                LabProgram.BLs[i].strValue = cells[0].u + "";
            }
            else if (LabProgram.BLs[i].name.EndsWith(".P"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * r) + "";
            }
        }
    }

    protected override void SetParamText()
    {
        //注意内容不能为空
        string txt = "R= " + r + "Ω ";
        SetParamText(txt);
    }

    /// <summary>
    /// gear is only range-checked; the step size comes from which knob flag is given, and low means
    /// a left turn.
    /// </summary>
    public override void TrunXuanNiu(string flag, int gear, bool low)
    {
        if (gear < 0 || gear > 9)
        {
            Debug.Log("便宜档位错误<0||>9\t" + gear + "--------------------------------");
            return;
        }
        if (flag == "RXuanNiu_geWei")
        {
            Trun(0.1f, low);
            return;
        }
        if (flag == "RXuanNiu_shiWei")
        {
            Trun(1, low);
            return;
        }
        if (flag == "RXuanNiu_baiWei")
        {
            Trun(10, low);
            return;
        }
        if (flag == "RXuanNiu_qianWei")
        {
            Trun(100, low);
            return;
        }
        if (flag == "RXuanNiu_wanWei")
        {
            Trun(1000, low);
            return;
        }

        Debug.Log("便宜档位错误" + flag + "--------------------------------");
    }

    private void Trun(float gear, bool left)
    {
        // Picks out the digit under this knob from r in tenths; e.g. r = 123.4 on the 1 Ω knob
        // gives all 1234, step 10, di 3.
        int all = Mathf.RoundToInt(r * 10);
        int step = Mathf.RoundToInt(gear * 10);
        int di = all / step % 10;       //该档位当前数字

        if (left)
        {
            // Wraps so other knobs keep their digits: r = 120.4 turned left on the 1 Ω knob gives
            // di 0, so r becomes 130.4 then 129.4 instead of 119.4.
            if (di == 0)
                r += gear * 10;         //0 向左转到 9
            r -= gear;
        }
        else
        {
            // r = 129.4 turned right on the 1 Ω knob gives di 9, so r becomes 119.4 then 120.4.
            if (di == 9)
                r -= gear * 10;         //9 向右转到 0
            r += gear;
        }
        // The ToString/Parse round trip drops float drift from repeated 0.1 steps, keeping r at
        // one decimal.
        r = float.Parse(r.ToString("F1"));
        // Only the cell's value is updated here; the hasChanged flag makes the circuit re-solve.
        cells[0].value = r;
        RunElectrics.Circuit.hasChanged = true;
        UpdateRToUI();
        SetParamText();
    }

    #region 模型处理
    private void UpdateRToModel()
    {
        // Skipped unless a caller set the flag, so the per-frame call from Update costs nothing
        // when r has not been changed there.
        if (!needUpdateToModel) return;

        // For r = 1234.5, wan = 12345 splits into 1,2,3,4,5; the geWei knob gets the tenths digit
        // and wanWei the thousands, matching the 0.1 to 1000 steps in TrunXuanNiu.
        int wan = Mathf.RoundToInt(r * 10);
        int qian = wan / 10000;
        int bai = wan % 10000 / 1000;
        int shi = wan % 1000 / 100;
        int ge = wan % 100 / 10;
        int di = wan % 10;

        transform.Find("RXuanNiu_geWei").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(di);
        transform.Find("RXuanNiu_shiWei").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(ge);
        transform.Find("RXuanNiu_baiWei").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(shi);
        transform.Find("RXuanNiu_qianWei").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(bai);
        transform.Find("RXuanNiu_wanWei").GetComponent<ElectricsDevice_DianZuXian_XuanNiu_S>().SetGear(qian);

        needUpdateToModel = false;
    }
    /// <summary>
    /// 更新R至ui显示
    /// </summary>
    private void UpdateRToUI()
    {
        int wan = Mathf.RoundToInt(r * 10);
        int qian = wan / 10000;
        int bai = wan % 10000 / 1000;
        int shi = wan % 1000 / 100;
        int ge = wan % 100 / 10;
        int di = wan % 10;
    }
    #endregion

    /// <summary>
    /// Undoes a burnout: clears the flag and warning message and puts the same cell back into the
    /// circuit.
    /// </summary>
    private void XiuFu()
    {
        burnout = false;
        SetTextColor(Color.white);
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    protected override void SetPropertyPanel()
    {
        PropertySet ps;

        // Fields are added in a fixed order (name, resistance, overload current, show toggle) that
        // ApplyPropertyPanel reads back by index.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);
        Lab3D.isPropertySetsFormHasBLButton = true;

        ps = new PropertySet();
        ps.isNameOrder = true;
        ps.strName = "_设备编号";
        ps.strType = "InputField";
        ps.strEnd = "";
        ps.strProperty = labObj.showName;
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "_阻值";
        ps.strType = "InputField";
        ps.strEnd = "ω";
        ps.fProperty = r;
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        ps.dmin = 0;
        // Largest value that fits the five knobs at one decimal place.
        ps.dmax = 9999.9f;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "过载电流";
        ps.strType = "InputField";
        ps.strEnd = "A";
        ps.fProperty = over_i;
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.isdminInclude = true;
        ps.isdmaxInclude = true;
        ps.dmin = 0;
        ps.dmax = float.MaxValue;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "_是否显示参数";
        ps.strType = "Toggle";
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        // Indexes must follow the order used in SetPropertyPanel.
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        r = Lab3D.propertySets[i++].fProperty;

        over_i = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        //阻值显示
        int wan = Mathf.RoundToInt(r * 10);
        int qian = wan / 10000;
        int bai = wan % 10000 / 1000;
        int shi = wan % 1000 / 100;
        int ge = wan % 100 / 10;
        int di = wan % 10;
        r = qian * 1000f + bai * 100f + shi * 10f + ge + di * 0.1f;

        needUpdateToModel = true;
        UpdateRToModel();

        // Guards against applying before InitCircuit has created the cell array.
        if (cells.Length != 0) //确保数据已经初始完成并且实体化
            cells[0].value = r;
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
