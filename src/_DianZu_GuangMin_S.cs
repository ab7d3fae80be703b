/*
 * Models a light-dependent resistor as a single two-node resistor cell in the circuit simulation.
 * Its resistance follows the brightness of nearby light sources, and it burns out when its current
 * exceeds a limit. InitCircuit seeds the object's saved value lists and builds the cell. Start
 * reads those lists back by fixed index and registers five program variables named after the
 * device. Each AfterCircuitUpdate writes the state back into the same slots, checks for
 * overcurrent, recomputes resistance from light, and refreshes the variables. The property panel
 * methods build and read five rows in one shared order.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

using Lab.Electrics.Kernel;

public class _DianZu_GuangMin_S : ElectricsDevice
{
    float resistanceMin;    // 光敏电阻阻值（光照最强）
    float resistanceMax;    // 光敏电阻阻值（黑暗）
    /// <summary>
    /// Starts at float.MaxValue, so no current can trip burnout until a real limit is loaded or
    /// entered.
    /// </summary>
    float over_i = float.MaxValue;           // 过流电流
    bool burnout;           // 烧毁状态
    /// <summary>
    /// Light level used for the last resistance calculation. It starts at 0, which matches the dark
    /// resistance Start assigns, so an unlit device does not trigger a recalculation.
    /// </summary>
    float fOldLux;

    /// <summary>
    /// Slot order matters: floatDates holds min, max and the overcurrent limit at 0 to 2, and
    /// boolDates holds show-param then burnout at 0 to 1. Start and AfterCircuitUpdate use these
    /// indices.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        //可操作光敏电阻的最小阻值
        labObj.floatDates.Add(resistanceMin);

        //可操作光敏电阻的最大阻值
        labObj.floatDates.Add(resistanceMax);

        labObj.floatDates.Add(over_i);

        labObj.boolDates.Add(isShowParam);

        labObj.boolDates.Add(burnout);

        nodes = new CircuitNode[2];

        nodes[0] = new CircuitNode();

        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];

        // The resistor starts at its dark value, resistanceMax.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistanceMax);

        //电路添加光敏电阻
        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        //修改名字
        if (!Lab3D.isLoading)
        {
            // Picks a display name not used by any other object. Each clash bumps the number and
            // restarts the scan from the first object. For example, with ObjNameNO 3 the first try
            // ends in 2, and if that is taken the next try ends in 3.
            int no = 0;

            labObj.showName = $"光敏电阻{ Lab3D.ObjNameNO - 1 + no}";

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
                {
                    no++;

                    labObj.showName = $"光敏电阻{ Lab3D.ObjNameNO - 1 + no}";

                    // Setting i to -1 makes the loop restart at 0, so the new name is checked
                    // against every object again.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();

        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);

        //菜单个数
        labObj.labMenu.iCount = 2;

        labObj.labMenu.strMenu = new string[2];

        //菜单状态
        labObj.labMenu.iMenuState = new int[2];

        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314);

        //设置菜单的状态
        labObj.labMenu.iMenuState[0] = 2;

        labObj.labMenu.strMenu[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);

        labObj.labMenu.iMenuState[1] = 2;

        //菜单设置对话框
        labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();

        // Restores persisted values in the same slot order that InitCircuit used when adding them.
        resistanceMin = labObj.floatDates[0];

        resistanceMax = labObj.floatDates[1];

        over_i = labObj.floatDates[2];

        isShowParam = labObj.boolDates[0];

        burnout = labObj.boolDates[1];

        // A device saved as burnt out starts disconnected from the circuit, with zero current.
        if (burnout)
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);
            cells[0].i = 0;
        }

        // Resistance is reset to the dark value. This matches fOldLux being 0, so no light means
        // no recalculation.
        cells[0].r = resistanceMax;

        cells[0].value = resistanceMax;

        SetParamText();

        SetShowParam(isShowParam);


        LabProgram.BL bl;

        bl = new LabProgram.BL();

        // Variable names are the display name, the separator and a fixed suffix. AfterCircuitUpdate finds
        // them again by this prefix and suffix, so renaming the object stops the old variables
        // from updating.
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234) + "额定电阻值";

        bl.strType = "Double";

        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(38736);

        bl.strInitValue = resistanceMax.ToString();

        bl.strValue = bl.strInitValue;

        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();

        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234) + "额定阻值倒数";

        bl.strType = "Double";

        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(38672);

        bl.strInitValue = (1.0f / cells[0].r).ToString();

        bl.strValue = bl.strInitValue;

        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();

        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234) + "额定电流";

        bl.strType = "Double";

        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33462);

        bl.strInitValue = cells[0].i.ToString();

        bl.strValue = bl.strInitValue;

        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();

        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234) + "额定电压";

        bl.strType = "Double";

        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33478);

        bl.strInitValue = cells[0].u.ToString();

        bl.strValue = bl.strInitValue;

        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();

        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234) + "额定功率";

        bl.strType = "Double";

        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33494);

        bl.strInitValue = (cells[0].i * cells[0].i * resistanceMax).ToString();

        bl.strValue = bl.strInitValue;

        LabProgram.BLs.Add(bl);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // Builds the two-line label showing the minimum and maximum resistance, each line ending
        // in CRLF.
        string str = "";

        str = str + "最小阻值:" + resistanceMin + "Ω" + "\r\n";

        str = str + "最大阻值:" + resistanceMax + "Ω" + "\r\n";

        SetParamText(str);
    }

    /// <summary>
    /// 每次电路更新后根据光照更新阻值和显示
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        float lux = 0;       // 光照度

        // Mirrors the live fields into the saved slots on every update, so a saved scene reloads
        // the latest settings and burnout state.
        labObj.floatDates[0] = resistanceMin;

        labObj.floatDates[1] = resistanceMax;

        labObj.floatDates[2] = over_i;

        labObj.boolDates[0] = isShowParam;

        labObj.boolDates[1] = burnout;

        if (!burnout)
        {
            // Burnout latches. Once set, this whole branch is skipped, and only XiuFu clears the
            // flag and re-adds the cell.
            if (Mathf.Abs(cells[0].i) > over_i)    //过流断电
            {
                burnout = true;      //将烧毁状态锁定
                RunElectrics.Circuit.RemoveCell(cells[0]);
                cells[0].i = 0;
                //文字显示
                SetMsgText(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34330));
                SetTextColor(Color.yellow);

                SetShowMsg(true);
            }
            else
            {
                // Sums light from the shared light-source list. Null entries are removed in place
                // while iterating.
                for (int i = 0; i < ElectricsCommon.QiTa_GuangYuans.Count; i++)
                {
                    float d = 0;

                    if (ElectricsCommon.QiTa_GuangYuans[i] == null)
                    {
                        ElectricsCommon.QiTa_GuangYuans.RemoveAt(i);
                        i--;
                    }
                    if (i < 0)
                    {
                        continue;
                    }

                    // Distance uses only the horizontal x and z axes, so height is ignored.
                    d = Mathf.Sqrt((transform.position.x - ElectricsCommon.QiTa_GuangYuans[i].transform.position.x) *
                        (transform.position.x - ElectricsCommon.QiTa_GuangYuans[i].transform.position.x) +
                            (transform.position.z - ElectricsCommon.QiTa_GuangYuans[i].transform.position.z) *
                            (transform.position.z - ElectricsCommon.QiTa_GuangYuans[i].transform.position.z));

                    // Only sources within 0.05 contribute. The weight falls linearly from
                    // intensity at d = 0 to nothing at d = 0.05. For example, intensity 2 at d =
                    // 0.025 adds 2 × 0.025 × 20 = 1.
                    if (d < 0.05f)
                    {
                        lux += ElectricsCommon.QiTa_GuangYuans[i].GetComponent<_QiTa_GuanYuan_S>().Spotlight.intensity * (0.05f - d) * 20;

                    }
                }

                // Clamps light to 2.35, the level at which the formulas below give resistanceMin.
                if (lux > 2.35f)
                {
                    lux = 2.35f;
                }

                //根据光照度计算光敏电阻阻值
                if (Mathf.Abs(lux - fOldLux) > 0.01f)
                {
                    fOldLux = lux;

                    // Uses the inverse curve r = a1 / (lux + b1), which gives resistanceMax at lux
                    // 0 and resistanceMin at lux 2.35. For example, with min 100 and max 1000, a1
                    // ≈ 261.11 and b1 ≈ 0.2611. Lux 2.35 then gives 100, and lux 1.175 gives about
                    // 181.8.
                    if (resistanceMax > resistanceMin)
                    {
                        float a1 = 2.35f * resistanceMin * resistanceMax / (resistanceMax - resistanceMin);

                        float b1 = 2.35f * resistanceMin / (resistanceMax - resistanceMin);
                        cells[0].r = a1 / (lux + b1);
                    }
                    else
                    {
                        // When max is not above min, r moves linearly from resistanceMax at lux 0
                        // to resistanceMin at lux 2.35. Equal limits give a constant value.
                        float k = (resistanceMin - resistanceMax) / 2.35f;
                        cells[0].r = k * lux + resistanceMax;
                    }

                    cells[0].value = cells[0].r;

                    // Sets the shared changed flag after the cell's resistance has been altered.
                    ElectricsCommon.hasChanged = true;
                }
            }
        }

        SetParamText();

        SetShowParam(isShowParam);

        //保存光敏电阻的数据
        string separator = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234);

        // Finds this device's variables. The text before the first separator must equal the
        // current display name, and the fixed suffix selects which reading to write.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(separator))
            {
                continue;
            }

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(separator)) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith("额定电阻值"))
            {
                LabProgram.BLs[i].strValue = cells[0].r.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("额定阻值倒数"))
            {

                LabProgram.BLs[i].strValue = (1.0f / cells[0].r).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("额定电流"))
            {

                LabProgram.BLs[i].strValue = cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("额定电压"))
            {

                LabProgram.BLs[i].strValue = cells[0].u.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("额定功率"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * cells[0].r).ToString();
            }
        }
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    /// <summary>
    /// 元件出现故障后的修复
    /// </summary>
    void XiuFu()
    {
        // Clears the latch and hides the warning message. Re-adding the cell reconnects the
        // resistor that burnout removed.
        burnout = false;

        SetTextColor(Color.white);

        SetShowMsg(false);

        RunElectrics.Circuit.AddCell(cells[0]);
    }


    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        //设置属性面板

        Lab3D.propertySets.Clear();

        // Lists five rows in the order that ApplyPropertyPanel reads back by index. Reordering or
        // inserting rows here must be mirrored there.
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);

        PropertySet ps = new PropertySet();

        ps.strName = "名称";

        ps.strProperty = labObj.showName;

        ps.strPlaceholder = "";

        ps.strType = "string";

        ps.strEnd = "";

        ps.isStrCannotEmpty = true;

        ps.isNameOrder = true;

        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();

        ps.strName = "最小电阻";

        // Both resistance fields accept 0 up to float.MaxValue inclusive. Nothing here requires
        // min to be below max, and the update code handles either order.
        ps.fProperty = resistanceMin;

        ps.strPlaceholder = "";

        ps.strType = "Double";

        ps.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33566);

        ps.dmax = float.MaxValue;

        ps.dmin = 0;

        ps.isdmaxInclude = true;

        ps.isdminInclude = true;

        ps.isdMinMax = true;

        ps.isStrCannotEmpty = true;

        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();

        ps.strName = "最大电阻";

        ps.fProperty = resistanceMax;

        ps.strPlaceholder = "";

        ps.strType = "Double";

        ps.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33566);

        ps.dmax = float.MaxValue;

        ps.dmin = 0;

        ps.isdmaxInclude = true;

        ps.isdminInclude = true;

        ps.isdMinMax = true;

        ps.isStrCannotEmpty = true;

        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();

        ps.strName = "过流界限";

        // The overcurrent limit uses the same inclusive range, 0 up to float.MaxValue.
        ps.fProperty = over_i;

        ps.strPlaceholder = "";

        ps.strType = "Double";

        ps.strEnd = "A";

        ps.dmax = float.MaxValue;

        ps.dmin = 0;

        ps.isdmaxInclude = true;

        ps.isdminInclude = true;

        ps.isdMinMax = true;

        ps.isStrCannotEmpty = true;

        Lab3D.propertySets.Add(ps);


        ps = new PropertySet();

        ps.strName = "显示参数";

        ps.bProperty = isShowParam;

        ps.strType = "Bool";

        Lab3D.propertySets.Add(ps);

        Lab3D.isPropertySetsFormHasBLButton = true;

    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int index = 0;

        // Reads the rows back strictly by position, matching the order built in SetPropertyPanel.
        labObj.showName = Lab3D.propertySets[index++].strProperty;

        resistanceMin = Lab3D.propertySets[index++].fProperty;

        resistanceMax = Lab3D.propertySets[index++].fProperty;

        over_i = Lab3D.propertySets[index++].fProperty;

        isShowParam = Lab3D.propertySets[index++].bProperty;

        // value is set to resistanceMax here, and fOldLux is reset so the next update recomputes
        // r and value from the present light for the new range.
        if (cells.Length != 0)
        {
            cells[0].value = resistanceMax;
            fOldLux = float.MaxValue;
        }

        // Flags the circuit as changed after new settings are applied.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);

    }
}
