/*
 * Simulates a sliding rheostat whose slider position splits one total resistance between two
 * resistor cells in the shared circuit. InitCircuit picks defaults from the object's name, builds
 * the cells, menu and unique display name, and stores state in labObj's float and bool lists.
 * Start reads that state back by index, so the order used in both places must match. Update
 * follows the dragged slider and re-splits the resistance. AfterCircuitUpdate saves state, burns
 * the device out on overcurrent and publishes outputs to LabProgram.BLs, while WriteBLToObj reads
 * back the one input entry.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using System;

public class _DianZu_HuaDongBianZuQi_S : ElectricsDevice
{
    /// <summary>
    /// resistance is the total in ohms, max_current the rated current, and position the slider
    /// fraction from 0 to 1 that divides resistance between the two cells.
    /// </summary>
    float resistance,
        max_current,
        position;
    /// <summary>
    /// While true, cells 0 and 1 are out of the circuit and UpdateResistance leaves them alone.
    /// </summary>
    bool isBurnout;

    /// <summary>
    /// The slider's Transform; its local x is the only source of position during dragging.
    /// </summary>
    Transform tfHuaKuai;

    protected override void InitCircuit()
    {
        // The name prefix selects default ratings; if no prefix matches, resistance and
        // max_current stay 0.
        if (name.StartsWith("DianZu_huadongbiazhen"))
        {
            resistance = 100f;
            max_current = 25f;
        }
        else if (name.StartsWith("DianZu_huadongbixian"))
        {
            resistance = 50f;
            max_current = 20f;
        }
        else if (name.StartsWith("DianZu_huadongbizuo"))
        {
            resistance = 20f;
            max_current = 10f;
        }

        // Slots are fixed: floats are resistance, max_current, position and bools are isShowParam,
        // isBurnout; Start and AfterCircuitUpdate use these indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(max_current);
        labObj.floatDates.Add(position);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isBurnout);
        labObj.settingDialogName = "Unit_HuaDongBianZuQi";
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.isShowing = false;
        labObj.labMenu.iCount = 3;
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.strMenu = new string[3];

        tfHuaKuai = transform.Find("Unit_HuadongHuakuai");

        // Four separate nodes give the device two independent resistor segments plus a link
        // between them.
        nodes = new CircuitNode[4];
        for (int i = 0; i < 4; i++)
            nodes[i] = new CircuitNode();

        cells = new CircuitCell[3];
        // Cell 0 spans nodes 0–1 with resistance·position, cell 1 spans nodes 2–3 with the
        // remainder, and cell 2 joins nodes 1 and 2 with zero resistance; for example 100 Ω at
        // position 0.3 gives 30 Ω and 70 Ω.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance * position);
        cells[1] = new CircuitCell(nodes[2], nodes[3], CircuitCellType.R, 0, resistance * (1 - position));
        cells[2] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0, 0);

        RunElectrics.Circuit.AddCell(cells);

        labObj.labMenu.strMenu[0] = "使用要求";
        labObj.labMenu.strMenu[1] = "恢复状态";
        labObj.labMenu.strMenu[2] = "运动描述";
        // All three menu entries start in state 2; AfterCircuitUpdate later switches entry 1
        // between 2 and 0 as the device burns out or not.
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iMenuState[2] = 2;

        SetParamText();

        // Converts the 0–1 fraction to the percent that ResetHuaKuaiPositon expects.
        ResetHuaKuaiPositon(position * 100);

        // While a saved scene loads, the stored showName is kept and no new name is generated.
        if (Lab3D.isLoading)
            return;

        // Tries the suffix ObjNameNO-1+j and raises j on each clash; resetting i to -1 rescans
        // every object, so the final name matches no other object. With ObjNameNO 5, "...4" is
        // tried first, then "...5" if taken.
        int j = 0;
        labObj.showName = "Unit_HuaDongBianZuQi" + (Lab3D.ObjNameNO - 1 + j);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (labObj == Lab3D.labObjs[i])
                continue;

            if (labObj.showName == Lab3D.labObjs[i].showName)
            {
                j++;
                labObj.showName = "Unit_HuaDongBianZuQi" + (Lab3D.ObjNameNO - 1 + j);
                i = -1;
            }
        }
    }
    public override void Start()
    {
        LabProgram.BL bl;
        base.Start();

        // On load these are the saved values; otherwise they are the defaults InitCircuit just
        // stored.
        resistance = labObj.floatDates[0];
        max_current = labObj.floatDates[1];
        position = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];
        isBurnout = labObj.boolDates[1];
        // A rheostat saved burnt out stays out of the circuit until XiuFu adds it back.
        if (isBurnout)
            RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);

        // Both r and value are set so the cells match the stored position before the slider is
        // placed.
        cells[0].r = resistance * position;
        cells[0].value = cells[0].r;
        cells[1].r = resistance * (1 - position);
        cells[1].value = cells[1].r;

        // item_pos_changed makes Update keep snapping the slider to this percent until the user
        // grabs it.
        fItemPosition = position * 100;
        item_pos_changed = true;
        ResetHuaKuaiPositon(fItemPosition);
        UpdateResistance();
        SetParamText();
        SetShowParam(isShowParam);

        // Registers one input and eight outputs named showName plus a suffix; the ".电源开关" input
        // carries the total resistance, and WriteBLToObj and AfterCircuitUpdate find entries by
        // that prefix and suffix.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".电源开关";
        bl.strType = "Input";
        bl.strNote = "开：1Ω以上；关：0Ω";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".正向电阻";
        bl.strType = "Output";
        bl.strNote = "正向电阻";
        bl.strInitValue = cells[0].r.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".反向电阻";
        bl.strType = "Output";
        bl.strNote = "反向电阻";
        bl.strInitValue = cells[1].r.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".Ω上电流";
        bl.strType = "Output";
        bl.strNote = "往测电流";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".R1上电流";
        bl.strType = "Output";
        bl.strNote = "返测电流";
        bl.strInitValue = cells[1].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".正向电压";
        bl.strType = "Output";
        bl.strNote = "正向电压";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".反向电压";
        bl.strType = "Output";
        bl.strNote = "反向电压";
        bl.strInitValue = cells[1].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".Ω上电流平方";
        bl.strType = "Output";
        bl.strNote = "正向电路上的电流的平方";
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".R1上电流平方";
        bl.strType = "Output";
        bl.strNote = "反向电路上的电流的平方";
        bl.strInitValue = (cells[1].i * cells[1].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    override protected void Update()
    {
        base.Update();

        if (item_pos_changed)
            ResetHuaKuaiPositon(fItemPosition);

        // The drag controller is enabled only while the slider is on the "VRButtonCollisionText"
        // layer; being on that layer also clears item_pos_changed, so the user's drag is no longer
        // overwritten.
        if (tfHuaKuai.gameObject.layer != LayerMask.NameToLayer("VRButtonCollisionText"))
        {
            tfHuaKuai.transform.GetComponent<TranslateControler>().enabled = false;
        }
        else
        {
            item_pos_changed = false;
            tfHuaKuai.transform.GetComponent<TranslateControler>().enabled = true;
        }

        // Runs every frame but returns at once unless the slider's x has moved.
        CalculationPostion();
    }
    public void WriteBLToObj(string strSubBL)
    {
        // Scans only input entries; the first one with this object's prefix and ".电源开关" suffix
        // sets the total resistance, negatives are raised to 0, and both cells are re-split at the
        // current position. float.Parse throws FormatException on a non-numeric value.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "Output")
                continue;

            if (LabProgram.BLs[i].name.Contains(".") &&
              LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) == labObj.showName && LabProgram.BLs[i].name.EndsWith(".电源开关"))
            {
                resistance = float.Parse(LabProgram.BLs[i].strValue);
                if (resistance < 0)
                    resistance = 0;
                cells[0].r = resistance * position;
                cells[0].value = cells[0].r;
                cells[1].r = resistance * (1 - position);
                cells[1].value = cells[1].r;
                break;
            }
        }
        // The circuit is flagged for recalculation whether or not a matching entry was found.
        ElectricsCommon.hasChanged = true;
    }

    override protected void AfterCircuitUpdate()    //AfterCircuitUpdate 方法:运行仿真电路之后需要运行的方法
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = max_current;
        labObj.floatDates[2] = position;    //滑块位置写入对象浮点
        labObj.boolDates[0] = isShowParam;  //养护开关写入对象
        labObj.boolDates[1] = isBurnout;    //烧坏开关写入对象

        if (isBurnout)
            labObj.labMenu.iMenuState[1] = 2;
        else
            labObj.labMenu.iMenuState[1] = 0;

        // Either cell's current magnitude above 1.3 times the rating burns the device out; with 25
        // A rated, 32.5 A is the limit. Removed cells stay out because UpdateResistance skips
        // while isBurnout holds.
        if (Mathf.Abs(cells[0].i) > max_current * 1.3f || Mathf.Abs(cells[1].i) > max_current * 1.3f)
        {             //电流大于最大电流1.3倍则烧坏
            isBurnout = true;
            RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);    //断开电路
            SetMsgText("变阻板被烧坏了。\n按下右键菜单”恢复状态“，重新使用" +
                "\n变阻板。");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
        }

        SetParamText(); //刷新对象参数面板数值

        SetShowParam(isShowParam);  //刷新面板参数

        // Only entries whose name before the first dot equals showName are updated; currents and
        // voltages are written as magnitudes, and the squared entries hold i²·R for each cell.
        for (int i = 0; i < LabProgram.BLs.Count; i++)       //输出量写入BL
        {
            if (!LabProgram.BLs[i].name.Contains(".") ||
              LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith(".电源开关"))
                LabProgram.BLs[i].strValue = resistance.ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".正向电阻"))
                LabProgram.BLs[i].strValue = cells[0].value.ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".反向电阻"))
                LabProgram.BLs[i].strValue = cells[1].value.ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".Ω上电流"))
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".R1上电流"))
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[1].i).ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".正向电压"))
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".反向电压"))
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[1].u).ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".Ω上电流平方"))
                LabProgram.BLs[i].strValue = (cells[0].i * cells[0].i * cells[0].value).ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".R1上电流平方"))
                LabProgram.BLs[i].strValue = (cells[1].i * cells[1].i * cells[1].value).ToString();
        }
    }

    /// <summary>
    /// Maps percent to local x linearly: 0 gives -0.0489, 50 gives 0, 100 gives 0.0489. The input
    /// is not clamped here.
    /// </summary>
    private void ResetHuaKuaiPositon(float persent)
    {
        Vector3 v3 = tfHuaKuai.localPosition;
        v3.x = 0.0978f * persent / 100 - 0.0489f;
        tfHuaKuai.localPosition = v3;
    }

    /// <summary>
    /// rememberedPosX starts at 0, so a slider first found exactly at x=0 counts as unmoved until
    /// it is dragged.
    /// </summary>
    float rememberedPosX = 0;
    float fItemPosition = 0;
    bool item_pos_changed;
    private void CalculationPostion()
    {
        if (tfHuaKuai == null)
            return;

        if (Mathf.Abs(tfHuaKuai.localPosition.x - rememberedPosX) < 0.000001f)
        {
            return;
        }

        rememberedPosX = tfHuaKuai.localPosition.x;

        // Inverse of ResetHuaKuaiPositon, clamped to 0–1; x=0.0245 gives about 0.75, and any x
        // beyond the track ends becomes 0 or 1.
        float ls = (rememberedPosX + 0.0489f) / 0.0978f;

        if (ls < 0)
            ls = 0;
        else if (ls > 1)
            ls = 1;

        position = ls;
        fItemPosition = ls * 100;

        UpdateResistance();
        SetParamText();
    }

    /// <summary>
    /// The two cells are removed and re-added so the circuit takes up the new values; skipping this
    /// while burnt keeps a burnt device disconnected.
    /// </summary>
    private void UpdateResistance()
    {
        if (isBurnout)
            return;

        RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);

        cells[0].value = resistance * position;
        cells[1].value = resistance * (1 - position);

        RunElectrics.Circuit.AddCell(cells[0], cells[1]);
    }

    protected override void SetParamText()
    {
        float r1, r2;
        string info = "";

        // Shows "R:total/rating" then both segments to two decimals; 100 Ω at 0.3 shows
        // "30.00/70.00".
        r1 = resistance * position;
        r2 = resistance * (1 - position);
        info = "R:" + resistance + "/" + max_current + "\n";
        info = info + "0Ω" + ":" + r1.ToString("0.00") + "/" + r2.ToString("0.00") + "\n";

        SetParamText(info);
    }

    /// <summary>
    /// 恢复仿真电路
    /// </summary>
    private void XiuFu()
    {
        // Clears burn-out and reconnects cells 0 and 1 with the values they already hold.
        SetShowMsg(false);
        isBurnout = false;
        RunElectrics.Circuit.AddCell(cells[0], cells[1]);
    }
    protected override void SetPropertyPanel()
    {
        PropertySet ps;
        // Five entries in fixed order, display name, resistance, rated current, slider percent and
        // show switch; ApplyPropertyPanel reads them back by that index order.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;
        ps = new PropertySet();
        ps.strName = "清空";
        ps.strEnd = "";
        ps.strType = "[S]";
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "电阻";
        ps.strEnd = "(欧)";
        ps.strType = "[F]";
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
        ps.strName = "安全电流";
        ps.strEnd = "(安)";
        ps.strType = "[F]";
        ps.strPlaceholder = "";
        ps.fProperty = max_current;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "滑块位置";
        ps.strEnd = "(%)";
        ps.strType = "[F]";
        ps.strPlaceholder = "";
        ps.isStrCannotEmpty = true;
        ps.fProperty = position * 100;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = 100;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);
        ps = new PropertySet();
        ps.strName = "养护开关";
        ps.strType = "[B]";
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        resistance = Lab3D.propertySets[i++].fProperty;
        max_current = Lab3D.propertySets[i++].fProperty;
        // The panel limits the percent to 0–100, which becomes a 0–1 fraction here.
        position = Lab3D.propertySets[i++].fProperty * 0.01f;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        fItemPosition = position * 100;
        item_pos_changed = true;
        ResetHuaKuaiPositon(fItemPosition);
        UpdateResistance();
        SetParamText();

        SetShowParam(isShowParam);
    }
}
