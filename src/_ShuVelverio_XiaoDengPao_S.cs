/*
 * Models a small lamp as one resistor cell between two circuit nodes and drives its light and
 * filament visuals from the power it draws. InitCircuit picks rated values from the object's name
 * prefix, stores them in labObj's float and bool lists, builds the cell and the menu. Start reads
 * those lists back, so saved values replace the name-based defaults. FixedUpdate samples voltage,
 * current and power into ring buffers and averages the last 0.1 s of samples to decide burnout and
 * resistance. AfterCircuitUpdate reuses the same buffers for light intensity and colour, and the
 * two property-panel methods must keep the same entry order.
 */
using Lab.Electrics.Kernel;
using System;
using UnityEngine;

public class _ShuVelverio_XiaoDengPao_S : ElectricsDevice
{
    /// <summary>
    /// Set by AfterCircuitUpdate one pass after isSetToBurnOut becomes true; while set, the broken
    /// filament is shown. Only XiuFu clears it.
    /// </summary>
    bool burnout;

    // 额定电压
    float rated_voltage = 2.5f;
    // 额定功率
    float rated_power = 1.14f;
    // 额定电阻
    float rated_r;

    // 底部玻璃
    public GameObject gmeObjGlass;
    // 点光源组件
    public Light PointLight;
    // 灯丝  对象
    public GameObject gmeObjDengSi;

    // 灯丝断开  对象
    public GameObject gmeObjDengSiBreak;

    // 输入属性项： 电压
    ElecPropertyItemInputFloat itemV;
    // 输入属性项： 功率
    ElecPropertyItemInputFloat itemW;

    // 电阻函数系数
    float fParameterA;

    /// <summary>
    /// When true, resistance stays at rated_r; when false, it follows the averaged voltage. Stored
    /// as boolDates[1].
    /// </summary>
    bool isLiXiang = true;

    // 过流自毁 电流
    float over_i = 1;
    // 电阻
    float resistance;
    // 烧毁电流
    float burnouto_current = -1;

    // 最小发光颜色
    private Color minColor = new Color(0.662745f, 0.298135f, 0.0f);
    // 最小发光功率
    private float minPow = 0.09F;
    // 最小发光强度
    private float minIntensity = 0.8F;

    // 最大发光颜色
    private Color maxColor = new Color(0, 0.778302f, 1);
    // 最大发光功率
    private float maxPow = 0.75F;
    // 最大发光强度
    private float maxIntensity = 12F;

    /// <summary>
    /// Ring buffers written once per physics step at slot index; readers walk backward from index
    /// and stop at a slot whose time is 0 (never written) or older than 0.1 s.
    /// </summary>
    private float[] fUs = new float[1000];                 // 临时数组变量
    private float[] fIs = new float[1000];                 // 临时数组变量
    private float[] fPowers = new float[1000];             // 临时数组变量
    private float[] fPowerTimes = new float[1000];         // 最近写入数据的时间
    /// <summary>
    /// Slot of the newest sample; FixedUpdate advances it before writing, so the first sample lands
    /// in slot 1.
    /// </summary>
    private int index = 0;

    /// <summary>
    /// Set by FixedUpdate when a limit is exceeded; from then on samples are still recorded but no
    /// limit check or resistance update runs until XiuFu clears it.
    /// </summary>
    private bool isSetToBurnOut;
    private Color col;

    /// <summary>
    /// InitCircuit sets rated values and derived limits, records them for saving, creates and
    /// registers the cell, names the object and builds its menu.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // A name matching none of the three prefixes keeps the field defaults of 2.5 V and 1.14 W.
        if (name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40744)))
        {
            rated_voltage = 2.5f;
            rated_power = 0.75f;
        }
        else if (name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31960)))
        {
            rated_voltage = 3.8f;
            rated_power = 1.14f;
        }
        else if (name.StartsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40790)))
        {
            rated_voltage = 6.3f;
            rated_power = 0.95f;
        }

        // Rated resistance is V²/P; for 3.8 V and 1.14 W that is 14.44 / 1.14 ≈ 12.67 Ω.
        rated_r = rated_voltage * rated_voltage / rated_power;
        resistance = rated_r;

        // 大功率： 电阻小 分压 大
        fParameterA = rated_voltage * 25 / (rated_r * rated_r * 16);
        // Limit current is 1.5 times rated current, e.g. 1.14 / 3.8 × 1.5 = 0.45 A; it passes
        // through a formatted string and back, so only the precision that format keeps survives.
        over_i = float.Parse((rated_power / rated_voltage * 1.5f).ToString(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7640)));

        // Positions matter: floatDates 0, 1, 2 hold voltage, power and over_i, boolDates 0 and 1
        // hold isShowParam and isLiXiang; Start and AfterCircuitUpdate index these slots directly.
        labObj.floatDates.Add(rated_voltage);
        labObj.floatDates.Add(rated_power);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(isLiXiang);

        // Two fresh nodes joined by one resistor cell that starts at rated resistance.
        nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0.0f, resistance);
        RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });

        SetParamText();

        // Outside loading, the default display name is a prefix plus a number from
        // Lab3D.ObjNameNO; on any clash with another object the number is bumped and the scan
        // restarts.
        if (!Lab3D.isLoading)
        {
            int nameNo = 0;
            labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40734) + (Lab3D.ObjNameNO - 1 + nameNo);
            for (int c = 0; c < Lab3D.labObjs.Count; c++)
            {
                if (Lab3D.labObjs[c] != labObj && labObj.showName == Lab3D.labObjs[c].showName)
                {
                    nameNo++;
                    labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40734) + (Lab3D.ObjNameNO - 1 + nameNo);
                    // Set to -1 so the loop increment restarts the scan at 0 with the new name.
                    c = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        # region 菜单设置
        // Three entries, all starting in state 2; AfterCircuitUpdate switches entry 1 to 0 while
        // the lamp is intact and back to 2 once burnt.
        labObj.labMenu = new LabMenu(); //菜单对象
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314);
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33344);
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);
        labObj.labMenu.iMenuState[2] = 2;
        # endregion

        labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);
    }

    /// <summary>
    /// Start restores saved settings, recomputes resistance and registers five parameter-panel
    /// entries.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start()
    {
        gmeObjGlass.GetComponent<MeshRenderer>().material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40836), 0.625f);
        gmeObjGlass.GetComponent<MeshRenderer>().material.SetFloat(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(21150), 0.833f);

        base.Start();

        // Values come from labObj's lists, so loaded data overrides what InitCircuit derived from
        // the name.
        rated_voltage = labObj.floatDates[0];
        rated_power = labObj.floatDates[1];
        over_i = labObj.floatDates[2];

        isShowParam = labObj.boolDates[0];
        // A list with only one bool gets the current isLiXiang appended so index 1 exists before
        // it is read.
        if (labObj.boolDates.Count == 1)
            labObj.boolDates.Add(isLiXiang);
        isLiXiang = labObj.boolDates[1];

        rated_r = rated_voltage * rated_voltage / rated_power;
        fParameterA = rated_voltage * 25 / (rated_r * rated_r * 16);

        // The non-ideal formula reduces to rated_r/5 + sqrt(|U|/A); at 3.8 V it gives 2.53 +
        // sqrt(102.7) ≈ 12.67 Ω, the rated value, and smaller voltages give less. Near-zero
        // voltage uses rated_r to avoid dividing by zero.
        if (isLiXiang)
            resistance = rated_r;
        else if (Mathf.Abs(cells[0].u) < 1E-07)
            resistance = rated_r;
        else
            resistance = rated_r / 5 + Mathf.Abs(cells[0].u) / Mathf.Sqrt(Mathf.Abs(cells[0].u) * fParameterA);

        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);

        # region 添加设置界面参数
        // Five entries per lamp, named showName plus a suffix: resistance, its reciprocal,
        // current, voltage and power. AfterCircuitUpdate finds them again by that prefix and
        // suffix.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432);
        bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40858);
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(38080);
        bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40874);
        bl.strInitValue = (1f / resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454);
        bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33462);
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470);
        bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33478);
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        // 功率
        bl = new LabProgram.BL();
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33486);
        bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33494);
        // The power entry starts from the absolute product of the cell's current and voltage.
        bl.strInitValue = (Mathf.Abs(cells[0].i * cells[0].u)).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
        # endregion
    }

    /// <summary>
    /// FixedUpdate records one sample per physics step, then either trips burnout or updates
    /// resistance from the recent average.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected virtual void FixedUpdate()
    {
        // Wraps from 999 back to 0, overwriting the oldest slot.
        index++;
        if (index == 1000)
            index = 0;

        fUs[index] = Mathf.Abs(cells[0].u);
        fIs[index] = Mathf.Abs(cells[0].i);
        // Power keeps the sign of i·u, while voltage and current are stored as absolute values.
        fPowers[index] = cells[0].i * cells[0].u;
        fPowerTimes[index] = Time.fixedTime;

        if (isSetToBurnOut)
            return;

        float totalI = 0;
        float totalPow = 0;
        int count = 0;
        float currentTime = fPowerTimes[index];
        int x = index;
        // Walks newest to oldest, wrapping -1 to 999; with a 0.02 s step about five or six samples
        // fall inside the 0.1 s window.
        for (int t = 0; t <= 1000; t++, x--)
        {
            if (x == -1)
                x = 999;
            if (fPowerTimes[x] == 0 || currentTime - fPowerTimes[x] > 0.1f)
                break;
            totalI += fIs[x];
            totalPow += fPowers[x];
            count++;
        }
        float I = totalI / count;

        // 超电流烧毁判断
        if ((totalPow / count > rated_power * 2 || I > over_i) && !ElectricsCommon.hasObjBurnout)
        {
            isSetToBurnOut = true;
            ElectricsCommon.hasObjBurnout = true;
            // The cell leaves the circuit and its current is zeroed; the global flag stops any
            // other object from tripping.
            RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });
            cells[0].i = 0;
        }
        else
        {
            // The same window, now over absolute voltage, feeds the resistance formula.
            float totalV = 0;
            int y = 0;
            currentTime = fPowerTimes[index];
            x = index;
            for (int t = 0; t <= 1000; t++, x--)
            {
                if (x == -1)
                    x = 999;
                if (fPowerTimes[x] == 0 || currentTime - fPowerTimes[x] > 0.1f)
                    break;
                totalV += fUs[x];
                y++;
            }
            float vx = totalV / y;

            if (isLiXiang)
                resistance = rated_r;
            else if (vx < 1E-07)
                resistance = rated_r;
            else
                resistance = rated_r / 5 + vx / Mathf.Sqrt(vx * fParameterA);
        }

        // The circuit is flagged as changed only when the resistance actually moved.
        if (cells[0].r != resistance || cells[0].value != resistance)
        {
            cells[0].r = resistance;
            cells[0].value = resistance;
            RunElectrics.Circuit.hasChanged = true;
        }
    }

    /// <summary>
    /// AfterCircuitUpdate saves state, updates filament, glass and light from averaged power, and
    /// refreshes the parameter-panel values.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        int x;

        // Current settings are written back into the saved lists on every pass.
        labObj.floatDates[0] = rated_voltage;
        labObj.floatDates[1] = rated_power;
        labObj.floatDates[2] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = isLiXiang;

        // 顶部灯丝状态
        if (burnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
            // The renderer's enabled flag guards the swap, so the broken-filament visuals are
            // applied once.
            if (gmeObjDengSi.GetComponent<MeshRenderer>().enabled)
            {
                gmeObjDengSi.GetComponent<MeshRenderer>().enabled = false;
                gmeObjDengSiBreak.SetActive(true);
                gmeObjGlass.GetComponent<MeshRenderer>().material.color = new Color(0.3f, 0.3f, 0.3f, 0.015686f);
                gmeObjGlass.GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36544), new Color(0, 0, 0));
            }
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // An active broken filament means XiuFu ran; the intact visuals are restored once.
            if (gmeObjDengSiBreak.activeSelf)
            {
                gmeObjDengSi.GetComponent<MeshRenderer>().enabled = true;
                gmeObjDengSiBreak.SetActive(false);
                gmeObjGlass.GetComponent<MeshRenderer>().material.color = new Color(0.788235f, 0.788235f, 0.788235f, 0.015686f);
            }

            // Promotion happens here: this pass sets burnout and shows the message, and the next
            // pass enters the burnt branch that swaps the filament.
            if (isSetToBurnOut)
            {
                burnout = true;
                PointLight.enabled = false;
                PointLight.intensity = 0;
                gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.white;
                SetMsgText(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34330));
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else
            {
                SetTextColor(Color.white);

                float totalPow = 0;
                int count = 0;
                float currentTime = fPowerTimes[index];
                x = index;
                for (int t = 0; t <= 1000; t++, x--)
                {
                    if (x == -1)
                        x = 999;
                    if (fPowerTimes[x] == 0 || currentTime - fPowerTimes[x] > 0.1f)
                        break;
                    totalPow += Mathf.Abs(fPowers[x]);
                    count++;
                }
                // Average of absolute power over the last 0.1 s.
                totalPow = totalPow / count;

                Color glassColor = Color.white;

                // Below minPow (0.09 W) the light stays off and the filament stays white.
                if (totalPow >= minPow)
                {
                    PointLight.enabled = true;

                    // Maps minPow..maxPow onto 0..0.75. At 0.1 W: 0.01/0.66 × 0.75 ≈ 0.0114,
                    // intensity 0.8 + 0.0114 × 11.2 ≈ 0.93, times 4.5 ≈ 4.2. Above about 0.13 W
                    // the cap of 6 applies.
                    float decimalized = (totalPow - minPow) / (maxPow - minPow) * 0.75f;
                    float intensity = minIntensity + decimalized * (maxIntensity - minIntensity);
                    intensity *= 4.5f;
                    if (intensity >= 6)
                        intensity = 6;
                    PointLight.intensity = intensity;

                    // 灯光颜色
                    float R = minColor.r + decimalized * (maxColor.r - minColor.r);
                    // Each channel is a linear blend from minColor toward maxColor by the same
                    // factor, so at maxPow the colour sits three quarters of the way.
                    float G = minColor.g + decimalized * (maxColor.g - minColor.g);
                    float B = minColor.b + decimalized * (maxColor.b - minColor.b);
                    glassColor = new Color(R, G, B);
                    PointLight.color = glassColor;

                    gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.red;
                    gmeObjDengSi.GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36544), Color.red);
                    // Glass emission is the light colour scaled by intensity/12; with intensity
                    // capped at 6 it reaches at most half the colour.
                    gmeObjGlass.GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36544), new Color(PointLight.color.r * intensity / 12, PointLight.color.g * intensity / 12, PointLight.color.b * intensity / 12));
                }
                else
                {
                    PointLight.enabled = false;
                    gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.white;
                    gmeObjDengSi.GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36544), Color.black);
                    gmeObjGlass.GetComponent<MeshRenderer>().material.SetColor(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36544), new Color(0, 0, 0));
                }
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // 参数面板
        for (x = 0; x < LabProgram.BLs.Count; x++)
        {
            // An entry belongs to this lamp only if the text before the first occurrence of the
            // separator string equals showName; its suffix then picks which live value to write.
            LabProgram.BL bl = LabProgram.BLs[x];

            if (!bl.name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
                continue;
            if (bl.name.Substring(0, bl.name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != labObj.showName)
                continue;

            if (bl.name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432)))
            {
                bl.strValue = resistance.ToString();
                continue;
            }

            if (bl.name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(38080)))
            {
                bl.strValue = (1f / resistance).ToString();
                continue;
            }

            if (bl.name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454)))
            {
                // Displayed current, voltage and power are absolute values.
                bl.strValue = Mathf.Abs(cells[0].i).ToString();
                continue;
            }

            if (bl.name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470)))
            {
                bl.strValue = Mathf.Abs(cells[0].u).ToString();
                continue;
            }

            if (bl.name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33486)))
            {
                bl.strValue = Mathf.Abs(cells[0].u * cells[0].i).ToString();
            }
        }
    }

    /// <summary>
    /// Builds the text from three labelled values: rated voltage, rated power and over_i.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        string result = string.Empty;
        result = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40894) + rated_voltage.ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35250);
        result += vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40908) + rated_power.ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40926);
        result += vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34362) + over_i.ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36816);
        SetParamText(result);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
        // Clears both burnout flags and puts the cell back in the circuit; the next
        // AfterCircuitUpdate restores the intact visuals.
        SetShowMsg(false);
        burnout = false;
        isSetToBurnOut = false;
        RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });
    }

    /// <summary>
    /// Builds six entries in a fixed order: name, isLiXiang dropdown, voltage, power, over_i,
    /// show-param flag. ApplyPropertyPanel reads them by that position.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        Lab3D.isPropertySetsFormHasBLButton = true;
        PropertySet ps;

        ps = new PropertySet();
        ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33552);
        ps.strEnd = "";
        ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7690);
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40934);
        ps.strEnd = "";
        ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7758);
        ps.strPlaceholder = "";
        ps.dropdownLists.Add(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40948));
        ps.dropdownLists.Add(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40962));
        // The second dropdown option stands for isLiXiang being true.
        if (isLiXiang)
            ps.strProperty = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40962);
        else
            ps.strProperty = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40948);
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40894);
        ps.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35284);
        ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        ps.strPlaceholder = "";
        ps.fProperty = rated_voltage;
        ps.isStrCannotEmpty = true;
        // Voltage and power must be strictly above zero, which keeps the V²/P division defined;
        // over_i further down allows zero.
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = false;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40974);
        ps.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40988);
        ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        ps.strPlaceholder = "";
        ps.fProperty = rated_power;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = false;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34420);
        ps.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33588);
        ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        ps.strPlaceholder = "";
        ps.fProperty = over_i;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33610);
        ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7746);
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // Local index shadows the ring-buffer field; it only steps through the six entries.
        int index = 0;

        labObj.showName = Lab3D.propertySets[index++].strProperty;

        // isLiXiang becomes true only when the chosen text equals the second dropdown option.
        if (Lab3D.propertySets[index++].strProperty == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(40962))
            isLiXiang = true;
        else
            isLiXiang = false;

        rated_voltage = Lab3D.propertySets[index++].fProperty;

        rated_power = Lab3D.propertySets[index++].fProperty;

        over_i = Lab3D.propertySets[index++].fProperty;

        isShowParam = Lab3D.propertySets[index++].bProperty;

        // Derived values are recomputed exactly as in Start.
        rated_r = rated_voltage * rated_voltage / rated_power;
        resistance = rated_r;
        fParameterA = rated_voltage * 25 / (rated_r * rated_r * 16);

        if (cells.Length != 0)
        {
            if (isLiXiang)
                resistance = rated_r;
            else if (Mathf.Abs(cells[0].u) < 1E-07)
                resistance = rated_r;
            else
                resistance = rated_r / 5 + Mathf.Abs(cells[0].u) / Mathf.Sqrt(Mathf.Abs(cells[0].u) * fParameterA);
        }

        // cells[0].r is not written here; FixedUpdate copies the new resistance into the cell on
        // its next step.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
