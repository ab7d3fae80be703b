/*
 * Simulates a pointer-type ammeter as three resistor cells in the shared circuit solver, and
 * swings a pointer model according to the current through the first cell. InitCircuit builds the
 * nodes and cells, seeds the persisted float and bool lists, gives the device a name and sets up
 * its menu. Start then reads those lists back by index and registers the device's named variables.
 * After each solve, AfterCircuitUpdate copies the fields back into the lists, steps a
 * spring-damper for the pointer angle and refreshes the variables. WriteBLToObj and
 * ApplyPropertyPanel push edited values into the fields and cells and raise a changed flag.
 */
using Lab;
using Lab.Electrics.Kernel;
using UnityEngine;
using System.Runtime.CompilerServices;

/// <summary>
/// The pointer is the child object named ZhiZhen; its local Z angle follows the current in cell 0,
/// and every resistance is kept both in a field and in its cell.
/// </summary>
public class _YiBiao_ZhiZhengShi_DianLiuBiao_S : ElectricsDevice
{
    //真实参数
    GameObject ZhiZhen;

    /// <summary>
    /// Used here only for the angle limits given in InitCircuit and one ResetTarget call.
    /// </summary>
    private DampedVibrationMotion motion = new DampedVibrationMotion();
    /// <summary>
    /// rg plus r1 form cell 0, r2 is cell 1 and r3 is cell 2; fIMaxg is the full-scale current in
    /// amperes (4.367968 mA by default), and it is shown and edited in mA.
    /// </summary>
    float rg = 10, fIMaxg = 4.367968f / 1000f,r1 = 65,r2 = 0.44f,r3 = 0.11f,over_i;
    float offset = 0.0f;
    /// <summary>
    /// angle_current is the pointer's Z angle in degrees, and fSpeed is its rate of change in the
    /// scaled time used by AfterCircuitUpdate.
    /// </summary>
    float angle_current, angle_stable, fSpeed;

    protected override void InitCircuit()
    {
        ZhiZhen = gameObject.transform.Find("ZhiZhen").gameObject;

        // AfterCircuitUpdate clamps the angle through motion.RangeMin and RangeMax, so these are
        // the pointer's stops.
        motion.SetRange(-52, 52);
        motion.ResetTarget(angle_current, angle_stable);

        // The order of these Adds fixes the indices that Start and AfterCircuitUpdate use: 0 rg, 1
        // fIMaxg, 2 r1, 3 r2, 4 r3, 5 over_i, 6 offset, and bool 0 isShowParam. Inserting or
        // reordering one entry shifts all of them.
        labObj.floatDates.Add(rg);
        labObj.floatDates.Add(fIMaxg);
        labObj.floatDates.Add(r1);
        labObj.floatDates.Add(r2);
        labObj.floatDates.Add(r3);
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(offset);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[3];

        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        nodes[2] = new CircuitNode();

        cells = new CircuitCell[3];

        // Cell 0 runs from node 0 to 1 and cell 1 from node 1 to 2, forming a series path; cell 2
        // bridges node 0 to node 2 directly. With the defaults that is 75 Ω in series with 0.44 Ω,
        // all in parallel with 0.11 Ω.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, rg + r1);
        cells[1] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.R, 0, r2);
        cells[2] = new CircuitCell(nodes[0], nodes[2], CircuitCellType.R, 0, r3);
        
        RunElectrics.Circuit.AddCell(cells);

        //显示参数
        SetParamText();

        // Naming runs only outside loading, so objects restored from a save keep the names they
        // already have.
        if (Lab3D.isLoading == false)
        {
            int a = 0;
            // The number starts at ObjNameNO minus 1, and a counts how many times it has been
            // bumped.
            labObj.showName = "电流表" + (Lab3D.ObjNameNO - 1 + a);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                    continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    a++;
                    labObj.showName = "电流表" + (Lab3D.ObjNameNO - 1 + a);
                    // Setting i to -1 restarts the scan after each rename, so the final name
                    // differs from every other object's. For example, with ObjNameNO 3 and another
                    // object already holding suffix 2, the suffix becomes 3 and the whole list is
                    // checked again.
                    i = -1;
                }
            }
        }

        //界面初始化
        labObj.isMenuEnable = true;
        // The menu has two slots, both in state 2; only the first has a label.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "拆除短接线";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.settingDialogName = "";
    }
    public override void Start()
    {
        base.Start();

        // Whatever the lists hold at this point replaces the field defaults, and the cells are
        // rebuilt from these values below.
        rg= labObj.floatDates[0];
        fIMaxg = labObj.floatDates[1];
        r1 = labObj.floatDates[2];
        r2 = labObj.floatDates[3];
        r3 = labObj.floatDates[4];
        over_i = labObj.floatDates[5];
        offset = labObj.floatDates[6];

        isShowParam = labObj.boolDates[0];

        // Both r and value are set on every cell, the same pair that WriteBLToObj and
        // ApplyPropertyPanel update.
        cells[0].r = rg + r1;
        cells[0].value = cells[0].r;
        cells[1].r = r2;
        cells[1].value = cells[1].r;
        cells[2].r = r3;
        cells[2].value = cells[2].r;

        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL BL;

        // Each variable is named showName plus a suffix. Entries with an empty strType are the
        // ones WriteBLToObj reads back, while readonly ones are only refreshed by
        // AfterCircuitUpdate.
        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".rg";
        BL.strInitValue = rg.ToString();
        BL.strValue = rg.ToString();
        BL.strType = "";
        BL.strNote = "表内电阻";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".ig";
        // These start values come from the cells as they are at Start. AfterCircuitUpdate later
        // replaces them with sign-flipped readings.
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "readonly";
        BL.strNote = "";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".fIMaxg";
        // The .fIMaxg variable holds a voltage, not the field: cell 0's voltage times rg/(rg+r1),
        // the share across rg. With rg 10 and r1 65 this is 2/15 of cell 0's voltage.
        BL.strInitValue = (cells[0].u * rg / (rg + r1)).ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "readonly";
        BL.strNote = "最大电压";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".r1";
        BL.strInitValue = r1.ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "";
        BL.strNote = "分压电阻1";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".i1";
        BL.strInitValue = cells[0].i.ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "readonly";
        BL.strNote = "总电压";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".u1";
        // This is the share across r1, r1/(rg+r1), which is 13/15 with the defaults.
        BL.strInitValue = (cells[0].u * r1 / (rg + r1)).ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "readonly";
        BL.strNote = "路端电压";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".r2";
        BL.strInitValue = r2.ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "";
        BL.strNote = "电流表电阻";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".i2";
        BL.strInitValue = cells[1].i.ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "readonly";
        BL.strNote = "路端电压";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL(); 
        BL.name = labObj.showName + ".u2";
        BL.strInitValue = cells[1].u.ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "readonly";
        BL.strNote = "路端电压";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".r3";
        BL.strInitValue = r3.ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "";
        BL.strNote = "电流表电阻";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".i3";
        BL.strInitValue = cells[2].i.ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "readonly";
        BL.strNote = "";
        LabProgram.BLs.Add(BL);

        BL = new LabProgram.BL();
        BL.name = labObj.showName + ".u3";
        BL.strInitValue = cells[2].u.ToString();
        BL.strValue = BL.strInitValue;
        BL.strType = "readonly";
        BL.strNote = "";
        LabProgram.BLs.Add(BL);
    }
    /// <summary>
    /// Applies the writable variables of this device back to the fields and cells. It skips
    /// readonly entries, names without a dot, and names whose text before the first dot is not
    /// showName; the suffix then picks the field. Negative values become 0, and float.Parse throws
    /// on text that is not a number, which ends the loop before any later entries.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "readonly")
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".rg"))
            {
                rg = float.Parse(LabProgram.BLs[i].strValue);
                if (rg < 0)
                {
                    rg = 0;
                }
                // rg and r1 share cell 0, so changing either one recomputes the sum from both
                // fields.
                cells[0].r = rg + r1;
                cells[0].value = cells[0].r;
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".r1"))
            {
                r1 = float.Parse(LabProgram.BLs[i].strValue);
                if (r1 < 0)
                {
                    r1 = 0;
                }
                cells[0].r = rg + r1;
                cells[0].value = cells[0].r;
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".r2"))
            {
                r2 = float.Parse(LabProgram.BLs[i].strValue);
                if (r2 < 0)
                {
                    r2 = 0;
                }
                cells[1].r = r2;
                cells[1].value = cells[1].r;
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".r3"))
            {
                r3 = float.Parse(LabProgram.BLs[i].strValue);
                if (r3 < 0)
                {
                    r3 = 0;
                }
                cells[2].r = r3;
                cells[2].value = cells[2].r;
                continue;
            }
        }

        // Raised once after the loop, whether or not any entry matched.
        ElectricsCommon.hasChanged = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // The target angle maps the sign-flipped cell 0 current linearly: 0 A gives 22.25°,
        // fIMaxg/3 gives 0° and fIMaxg gives 22.25 - 66.75 = -44.5°. With fIMaxg at 0 the target
        // stays at 22.25°. s is the gap from the current angle to that target.
        float s;

        // Keeps the lists at the indices set in InitCircuit in step with fields changed by the
        // panel or the variables.
        labObj.floatDates[0] = rg;
        labObj.floatDates[1] = fIMaxg;
        labObj.floatDates[2] = r1;
        labObj.floatDates[3] = r2;
        labObj.floatDates[4] = r3;
        labObj.floatDates[5] = over_i;
        labObj.floatDates[6] = offset;
        labObj.boolDates[0] = isShowParam;

        //相对电流计算
        float relative_u = -cells[0].i;

        //计算指针目标转角，大致符合现象
        //表面指针振动时：全偏转角为21.50°（用银作动圈）；全偏转角为22.25°（用铝作动圈）
        float angle_stable = 22.25f - (fIMaxg > 0 ? relative_u / fIMaxg : 0f) * 22.25f * 3;

        //指针角速度计算
        s = angle_stable - angle_current;
        float damping = fSpeed * 1;
        float accelerate;

        // All three branches come out as s - fSpeed, so the pointer is pulled toward the target
        // like a spring, with damping equal to its speed.
        if (fSpeed > 0)
        {
            accelerate = s - Mathf.Abs(damping);
        }
        else if (fSpeed < 0)
        {
            accelerate = s + Mathf.Abs(damping);
        }
        else
        {
            accelerate = s;
        }

        float lastSpeed = fSpeed;
        // Speed is advanced first, then the angle uses the average of the old and new speed, with
        // time scaled by 13. For example, with angle 0, target 22.25, speed 0 and deltaTime 0.02:
        // accelerate is 22.25, fSpeed becomes 5.785 and the angle becomes about 0.752.
        fSpeed = fSpeed + accelerate * Time.deltaTime * 13;
        angle_current = angle_current + (lastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13;

        // Only the angle is clamped to the ±52 stops; fSpeed is not changed here. The target
        // itself reaches -52 at about 1.11 times fIMaxg.
        if (angle_current >= motion.RangeMax)
        {
            angle_current = motion.RangeMax;
        }
        if (angle_current <= motion.RangeMin)
        {
            angle_current = motion.RangeMin;
        }

        //显示指针位置
        if (ZhiZhen)
        {
            // The Unity null check above skips this step when the ZhiZhen child is missing or
            // destroyed; angle_current goes into the Z Euler angle.
            Quaternion rotation = ZhiZhen.transform.localRotation;
            ZhiZhen.transform.localRotation = Quaternion.Euler(rotation.x, rotation.y, angle_current);
        }
        SetParamText();
        SetShowParam(isShowParam);

        // Unlike WriteBLToObj, this loop also refreshes readonly entries. Currents and voltages
        // are sign-flipped, .ig and .i1 both report cell 0's current, and .u1 is cell 0's voltage
        // share across r1.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("."))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".rg"))
            {
                LabProgram.BLs[i].strValue = rg.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".ig"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".fIMaxg"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].u* rg/ (rg + r1)).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".r1"))
            {
                LabProgram.BLs[i].strValue = r1.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".i1"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".u1"))
            {
                LabProgram.BLs[i].strValue = (-cells[0].u * r1 / (rg + r1)).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".r2"))
            {
                LabProgram.BLs[i].strValue = r2.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".i2"))
            {
                LabProgram.BLs[i].strValue = (-cells[1].i).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".u2"))
            {
                LabProgram.BLs[i].strValue = (-cells[1].u).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".r3"))
            {
                LabProgram.BLs[i].strValue = r3.ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".i3"))
            {
                LabProgram.BLs[i].strValue = (-cells[2].i).ToString();
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(".u3"))
            {
                LabProgram.BLs[i].strValue = (-cells[2].u).ToString();
                continue;
            }
        }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        // Each line begins with a CR LF pair, so the text opens with a line break. fIMaxg is shown
        // in mA, so 0.004367968 A appears as 4.367968.
        string strParamText = "";
        strParamText += "\r\n" + "I_g：" + (fIMaxg * 1000).ToString() + "mA(Ug至满量程电压与R_g之比)";
        strParamText += "\r\n" + "R_g：" + rg.ToString() + "Ω";
        strParamText += "\r\n" + "R1：" + r1.ToString() + "Ω";
        strParamText += "\r\n" + "R2：" + r2.ToString() + "Ω";
        strParamText += "\r\n" + "R3：" + r3.ToString() + "Ω";
        strParamText += "\r\n" + "超量程率：" + over_i.ToString() + "倍";
        SetParamText(strParamText);
    }

    /// <summary>
    /// Builds eight entries in a fixed order: name, full-scale current in mA, rg, r1, r2, r3,
    /// over_i and the display toggle. ApplyPropertyPanel reads them back by position, so adding an
    /// entry means changing both methods.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        //属性面板控制条的目标对象
        Lab3D.isPropertySetsFormHasInitButton = true;
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet propertySet;

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 255);

        propertySet = new PropertySet();
        propertySet.strName = "电流表";
        propertySet.strEnd = "";
        propertySet.strType = PSType.Normal;
        propertySet.strPlaceholder = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "允许通过最大电流：mA";
        propertySet.strEnd = "";
        propertySet.strType = PSType.Decile;
        propertySet.strPlaceholder = "";
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 4.367968f;
        // The panel works in mA, and ApplyPropertyPanel divides by 1000 to get back to amperes.
        propertySet.fProperty = fIMaxg * 1000;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "内阻：Ω";
        propertySet.strEnd = "";
        propertySet.strType = PSType.Decile;
        propertySet.strPlaceholder = "";
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 10;
        propertySet.fProperty = rg;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "分压电阻1：Ω";
        propertySet.strEnd = "";
        propertySet.strType = PSType.Decile;
        propertySet.strPlaceholder = "";
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 65;
        propertySet.fProperty = r1;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "分压电阻2：Ω";
        propertySet.strEnd = "";
        propertySet.strType = PSType.Decile;
        propertySet.strPlaceholder = "";
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 0.44f;
        propertySet.fProperty = r2;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "短接线虚拟电阻：Ω";
        propertySet.strEnd = "";
        propertySet.strType = PSType.Decile;
        propertySet.strPlaceholder = "";
        propertySet.isCanInit = true;
        propertySet.fInitProperty = 0.11f;
        propertySet.fProperty = r3;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "允许超量程倍数";
        propertySet.strEnd = "";
        propertySet.strType = PSType.Decile;
        propertySet.strPlaceholder = "";
        propertySet.isCanInit = true;
        // This reset value is 0.009, while the field itself starts at 0.
        propertySet.fInitProperty = 0.009f;
        propertySet.fProperty = over_i;
        propertySet.isStrCannotEmpty = true;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.isdminInclude = true;
        propertySet.dmax = float.MaxValue;
        propertySet.isdmaxInclude = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strName = "显示参数";
        propertySet.strType = PSType.Toggle;
        propertySet.isCanInit = true;
        propertySet.bInitProperty = false;
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    /// <summary>
    /// 调用属性面板属性单后，值修改应用到存储到变量数据
    /// 非必需重写
    /// </summary>

    protected override void ApplyPropertyPanel()
    {
        // i moves forward one entry per read, following the order SetPropertyPanel used.
        int i = 0;

        labObj.showName = Lab3D.propertySets[i++].strProperty;

        fIMaxg = Lab3D.propertySets[i++].fProperty / 1000f;

        rg = Lab3D.propertySets[i++].fProperty;

        r1 = Lab3D.propertySets[i++].fProperty;

        r2 = Lab3D.propertySets[i++].fProperty;

        r3 = Lab3D.propertySets[i++].fProperty;

        over_i = Lab3D.propertySets[i++].fProperty;

        isShowParam = Lab3D.propertySets[i++].bProperty;

        if (cells.Length > 0)
        {
            // As in InitCircuit, cell 0 takes the sum rg + r1.
            cells[0].r = rg + r1;
            cells[0].value = cells[0].r;

            cells[1].r = r2;
            cells[1].value = cells[1].r;

            cells[2].r = r3;
            cells[2].value = cells[2].r;
        }

        // This path raises RunElectrics.Circuit.hasChanged, while WriteBLToObj raises
        // ElectricsCommon.hasChanged.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
