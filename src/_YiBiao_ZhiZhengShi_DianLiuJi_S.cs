/*
 * Simulates a pointer ammeter inside the lab circuit. InitCircuit builds two series cells over
 * three nodes and registers them: a U-type cell carrying resistance g0r, then an R-type cell of
 * g1r. It also seeds the settings into labObj.floatDates and boolDates. Start restores those
 * settings and publishes six named program variables: two editable resistances, plus four cell
 * currents and voltages that WriteBLToObj ignores. After each circuit solve, AfterCircuitUpdate
 * saves the settings back, steps the pointer toward the measured current with a damped
 * second-order update, and refreshes the published values; with no current, moving the meter
 * swings the pointer instead.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public class _YiBiao_ZhiZhengShi_DianLiuJi_S : ElectricsDevice
{
    GameObject zhi_zhen;	//指针

    /// <summary>
    /// Spring-like motion used by Movepos to swing the pointer when the meter is dragged; the range
    /// set on it in InitCircuit also clamps the current-driven angle in AfterCircuitUpdate.
    /// </summary>
    private DampedVibrationMotion motion;

    /// <summary>
    /// Internal resistance of the meter; it becomes the r of cells[0], the cell whose current is
    /// the reading.
    /// </summary>
    private float g0r = 100f;
    /// <summary>
    /// Stored in amperes; the panel and info text show it multiplied by 1000, so the default here
    /// appears as 0.3.
    /// </summary>
    private float fIMaxg = 0.3f / 1000;           // 量程
    private float g1r = 2400f;				// 分压电阻
    private float over_i;           // 过载电流
    private float offset;           // 零刻度偏离对应的电流
    /// <summary>
    /// Pointer angle in degrees about local z, integrated each update; angle_stable is the rest
    /// angle handed to motion in Movepos.
    /// </summary>
    private float angle_current;
    private float angle_stable;
    /// <summary>
    /// Angular speed of the pointer, kept between updates so the needle can overshoot and settle.
    /// </summary>
    private float fSpeed;

    public Vector3 newPos;				//新位置
    public Vector3 oldPos;					//旧位置
    public Vector3 cha;

    float _moved;

    /// <summary>
    /// Runs before Start: builds the cells, the menu and the motion, finds the pointer, seeds the
    /// save lists and gives the object a unique name.
    /// </summary>
    protected override void InitCircuit()
    {
        cells = new Lab.Electrics.Kernel.CircuitCell[2];
        nodes = new Lab.Electrics.Kernel.CircuitNode[3];
        {
            nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
            nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
            nodes[2] = new Lab.Electrics.Kernel.CircuitNode();
            // cells[0] spans nodes 0 to 1 and cells[1] spans nodes 1 to 2, so they are in series
            // through node 1.
            cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.U, g0r, 0);
            cells[1] = new Lab.Electrics.Kernel.CircuitCell(nodes[1], nodes[2], Lab.Electrics.Kernel.CircuitCellType.R, 0, g1r);
        }

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2] { DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314), DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404) };
        labObj.labMenu.iMenuState = new int[2] { 2, 2 };
        labObj.labMenu.isShowing = false;
        labObj.settingDialogName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);
        // Two nested child lookups under this transform; later uses of zhi_zhen are null-checked.
        zhi_zhen = transform.Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(42272)).Find(DyyVDbaRvM1YfIq9il.KX0HrYNeb(476)).gameObject;

        motion = new DampedVibrationMotion();
        motion.SetRange(-50, 50);
        motion.ResetTarget(angle_current, angle_stable);

        labObj.isMenuEnable = true;

        #region 添加实时参数
        // The index order here (0 g0r, 1 fIMaxg, 2 g1r, 3 over_i, 4 offset, bool 0 isShowParam)
        // must match the reads in Start and the writes in AfterCircuitUpdate.
        labObj.floatDates.Add(g0r);
        labObj.floatDates.Add(fIMaxg);
        labObj.floatDates.Add(g1r);
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(offset);
        labObj.boolDates.Add(isShowParam);
        #endregion

        SetParamText();

        // Skipped while loading, so a loaded name is kept.
        if (!Lab3D.isLoading)
        {
            int a = 0;
            // Picks the first free number starting at ObjNameNO - 1: on a clash a grows and i = -1
            // restarts the scan at 0 after the loop increment, so every other object is rechecked.
            // Example: ObjNameNO 3 with another object already using number 2 ends at number 3.
            labObj.showName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42290) + (Lab3D.ObjNameNO - 1 + a);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == this.labObj)
                {
                    continue;
                }
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    a++;
                    labObj.showName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42290) + (Lab3D.ObjNameNO - 1 + a);
                    i = -1;
                }
            }
        }
        RunElectrics.Circuit.AddCell(cells);
    }

    /// <summary>
    /// Replaces the field defaults with whatever floatDates holds, either the values seeded in
    /// InitCircuit or loaded ones.
    /// </summary>
    public override void Start()
    {
        base.Start();

        g0r = labObj.floatDates[0];
        fIMaxg = labObj.floatDates[1];
        g1r = labObj.floatDates[2];
        over_i = labObj.floatDates[3];
        offset = labObj.floatDates[4];
        isShowParam = labObj.boolDates[0];

        // Same cell settings as WriteBLToObj and ApplyPropertyPanel: cell 0 gets resistance g0r
        // and value 0, cell 1 gets resistance and value both g1r.
        cells[0].r = g0r;
        cells[0].value = 0;
        cells[1].r = g1r;
        cells[1].value = cells[1].r;

        SetParamText();
        SetShowParam(isShowParam);
        #region 添加编辑参数
        LabProgram.BL BL;
        #region g0r
        // Each variable is named showName plus a fixed suffix; WriteBLToObj and AfterCircuitUpdate
        // find this object's entries by the text before the separator and by that suffix. The
        // empty strType lets WriteBLToObj read g0r back.
        BL = new LabProgram.BL();
        BL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(41686);
        BL.strType = "";
        BL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(41700);
        BL.strInitValue = g0r.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        #endregion
        #region cells[0].i
        BL = new LabProgram.BL();
        BL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(41714);
        // WriteBLToObj skips entries with this type string, so the current and voltage entries act
        // as outputs only.
        BL.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        BL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(41728);
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        #endregion
        #region cells[0].u
        BL = new LabProgram.BL();
        BL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(41744);
        BL.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        BL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(41758);
        BL.strInitValue = cells[0].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        #endregion
        #region g1r
        BL = new LabProgram.BL();
        BL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(41862);
        BL.strType = "";
        BL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(41876);
        BL.strInitValue = g1r.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        #endregion
        #region cells[1].i
        BL = new LabProgram.BL();
        BL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(41890);
        BL.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        BL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(41904);
        BL.strInitValue = cells[1].i.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        #endregion
        #region cells[1].u
        BL = new LabProgram.BL();
        BL.name = labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(41920);
        BL.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        BL.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(41934);
        BL.strInitValue = cells[1].u.ToString();
        BL.strValue = BL.strInitValue;
        LabProgram.BLs.Add(BL);
        #endregion
        #endregion
    }

    /// <summary>
    /// Reads edited program variables back into the resistances. Only untyped entries whose name
    /// prefix before the separator equals showName are used; float.Parse throws on text it cannot
    /// read, and negative values are clamped to 0 before being applied to the cells.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int j = 0; j < LabProgram.BLs.Count; j++)
        {
            if (LabProgram.BLs[j].strType == DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842))
            {
                continue;
            }
            if (!LabProgram.BLs[j].name.Contains(DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
            {
                continue;
            }
            if (LabProgram.BLs[j].name.Substring(0, LabProgram.BLs[j].name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != this.labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[j].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41686)))
            {
                g0r = float.Parse(LabProgram.BLs[j].strValue);
                if (g0r < 0) g0r = 0;
                cells[0].r = g0r;
                cells[0].value = 0;
                continue;
            }
            if (LabProgram.BLs[j].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41862)))
            {
                g1r = float.Parse(LabProgram.BLs[j].strValue);
                if (g1r < 0) g1r = 0;
                cells[1].r = g1r;
                cells[1].value = cells[1].r;
                continue;
            }
        }
        // Set even when no entry matched, so every call marks the circuit for re-solving.
        ElectricsCommon.hasChanged = true;
    }


    /// <summary>
    /// 计算贴图变换
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        // Mirrors the settings into the save lists every update, so saved data follows panel and
        // variable edits.
        labObj.floatDates[0] = g0r;
        labObj.floatDates[1] = fIMaxg;
        labObj.floatDates[2] = g1r;
        labObj.floatDates[3] = over_i;
        labObj.floatDates[4] = offset;
        labObj.boolDates[0] = isShowParam;

        float u;
        u = cells[0].i;
        // Target is the full-scale fraction times 44.4 degrees (14.8 * 3) minus the present angle.
        // Example: fIMaxg 0.0003 A and a cell current of 0.00015 A give 0.5 * 44.4 = 22.2 degrees.
        // A zero range makes the first term 0, avoiding division by zero and pulling the needle
        // toward 0.
        float target = (fIMaxg > 0 ? u / fIMaxg : 0f) * (float)14.8 * 3 - angle_current;
        float fAccel;
        // Both signed branches reduce to target - fSpeed, a damping term proportional to speed.
        if (fSpeed > 0f)
            fAccel = target - Mathf.Abs(fSpeed * 1);
        else if (fSpeed < 0f)
            fAccel = target + Mathf.Abs(fSpeed * 1);
        else
            fAccel = target;
        float fwSpeed = fSpeed;
        // Speed and angle are integrated with gain 13 per second; the angle step uses the average
        // of old and new speed.
        fSpeed += fAccel * Time.deltaTime * 13;
        angle_current += ((fwSpeed + fSpeed) / 2) * Time.deltaTime * 13;


        // Keeps the angle inside the motion range.
        if (angle_current > motion.RangeMax)
            angle_current = motion.RangeMax;
        if (angle_current < motion.RangeMin)
            angle_current = motion.RangeMin;
        if (zhi_zhen)
        {
            Quaternion wsz = zhi_zhen.transform.localRotation;
            zhi_zhen.transform.localRotation = Quaternion.Euler(wsz.x, wsz.y, angle_current);
        }

        // With practically no current the pointer instead reacts to the meter being moved.
        if (Mathf.Abs(u) < 0.000001f)
        {
            Movepos();
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Refreshes this object's published variables; currents and voltages are written with
        // their sign flipped.
        for (int b = 0; b < LabProgram.BLs.Count; b++)
        {
            if (!LabProgram.BLs[b].name.Contains(DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
            {
                continue;
            }
            if (LabProgram.BLs[b].name.Substring(0, LabProgram.BLs[b].name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != this.labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[b].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41686)))
            {
                LabProgram.BLs[b].strValue = g0r.ToString();
                continue;
            }
            if (LabProgram.BLs[b].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41714)))
            {
                LabProgram.BLs[b].strValue = (-cells[0].i).ToString();
                continue;
            }
            if (LabProgram.BLs[b].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41744)))
            {
                LabProgram.BLs[b].strValue = (-cells[0].u).ToString();
                continue;
            }
            if (LabProgram.BLs[b].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41862)))
            {
                LabProgram.BLs[b].strValue = g1r.ToString();
                continue;
            }
            if (LabProgram.BLs[b].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41890)))
            {
                LabProgram.BLs[b].strValue = (-cells[1].i).ToString();
                continue;
            }
            if (LabProgram.BLs[b].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(41920)))
            {
                LabProgram.BLs[b].strValue = (-cells[1].u).ToString();
            }
        }
    }

    /// <summary>
    /// move
    /// </summary>
    void Movepos()
    {
        // Compares the position with the previous call; an oldPos of zero counts as no earlier
        // sample, so cha keeps its last value. f_move is the horizontal (x, z) distance since the
        // last call.
        newPos = this.transform.position;
        if (oldPos != Vector3.zero)
            cha = newPos - oldPos;
        oldPos = newPos;
        float f_move;
        f_move = Mathf.Sqrt(Mathf.Pow(cha.x, 2f) + Mathf.Pow(cha.z, 2f));

        // Only x decides direction, so movement purely along z leaves the pointer unchanged.
        if (cha.x == 0)
            return;

        float fStable;
        float fCurrent;
        // The pointer starts on the opposite side of its rest angle: moving toward +x starts it at
        // +f_move*1480 degrees with rest at the negative value.
        if (cha.x > 0)
        {
            fStable = -f_move * 14.8f * 100;
            fCurrent = f_move * 14.8f * 100;
        }
        else
        {
            fStable = f_move * 14.8f * 100;
            fCurrent = -f_move * 14.8f * 100;
        }

        // The threshold means f_move above 0.01 units per call. Example: cha (0.02, 0, 0) gives
        // 29.6, so angle_current is 29.6 and angle_stable is -29.6.
        if (Mathf.Abs(f_move * 14.8f * 100) > 14.8f)
        {
            angle_stable = fStable;
            angle_current = fCurrent;

            // Resets motion only when the rest angle changed, then takes one step from it while it
            // is not settled.
            if (motion.Balance != angle_stable)
                motion.ResetTarget(angle_current, angle_stable);
            if (!motion.IsStable())
                angle_current = motion.Move();

            if (zhi_zhen)
            {
                Quaternion wsz = zhi_zhen.transform.localRotation;
                zhi_zhen.transform.localRotation = Quaternion.Euler(wsz.x, wsz.y, angle_current);
            }
        }
    }

    /// <summary>
    /// Builds the info text from label strings and the fields, with the range shown multiplied by
    /// 1000, and passes it to the base SetParamText(string).
    /// </summary>
    protected override void SetParamText()
    {
        string str = "";
        str = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42038) + fIMaxg * 1000 + DyyVDbaRvM1YfIq9il.KX0HrYNeb(42058);
        str = str + DyyVDbaRvM1YfIq9il.KX0HrYNeb(42304) + over_i.ToString() + DyyVDbaRvM1YfIq9il.KX0HrYNeb(33776);
        str = str + DyyVDbaRvM1YfIq9il.KX0HrYNeb(42108) + g1r.ToString() + DyyVDbaRvM1YfIq9il.KX0HrYNeb(33776);
        str = str + DyyVDbaRvM1YfIq9il.KX0HrYNeb(42148) + over_i.ToString() + DyyVDbaRvM1YfIq9il.KX0HrYNeb(36816);
        SetParamText(str);
    }

    private void XiuFu()
    {
    }

    /// <summary>
    /// Fills Lab3D.propertySets with six entries in a fixed order (name, range, g0r, g1r, over_i,
    /// show-parameter flag) that ApplyPropertyPanel reads back by position. Every numeric entry is
    /// bounded to zero or more, and the reset defaults for range, g0r and g1r match the field
    /// initialisers.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();
        PropertySet ps;	// 取得
        ps = new PropertySet();
        ps.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(33552);
        ps.strEnd = "";
        ps.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7690);
        ps.strPlaceholder = "";
        ps.strProperty = labObj.showName;
        ps.isStrCannotEmpty = true;
        ps.isNameOrder = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42172);
        ps.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42190);
        ps.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 0.3f;
        // Shown times 1000; ApplyPropertyPanel divides by 1000.
        ps.fProperty = fIMaxg * 1000;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0d;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42328);
        ps.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(33566);
        ps.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 100f;
        ps.fProperty = g0r;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0d;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42226);
        ps.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(33566);
        ps.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 2400f;
        ps.fProperty = g1r;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0d;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(42254);
        ps.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(33588);
        ps.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 0.0006f;
        ps.fProperty = over_i;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0d;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(33610);
        ps.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7746);
        ps.isCanInit = true;
        ps.bInitProperty = false;
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);

        Lab3D.isPropertySetsFormHasInitButton = true;
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
    }

    /// <summary>
    /// 将运行参数写入对象参数
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        // Indices advance in the order SetPropertyPanel added entries; reordering either side
        // assigns values to the wrong fields.
        int i = 0;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        fIMaxg = Lab3D.propertySets[i++].fProperty/1000;
        g0r = Lab3D.propertySets[i++].fProperty;
        g1r = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        // With cells present they receive the same settings as in Start.
        if (cells.Length != 0)
        {
            cells[0].r = g0r;
            cells[0].value = 0;
            cells[1].r = g1r;
            cells[1].value = cells[1].r;
        }
        // Marks the circuit for re-solving so the new resistances take effect.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();

        SetShowParam(isShowParam);
    }

}
