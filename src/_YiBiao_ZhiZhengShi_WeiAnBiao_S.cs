/*
 * Simulates a needle current meter in the lab circuit. It adds one circuit cell with resistance gr
 * between two new nodes, and after each circuit update it turns that cell's current into a needle
 * angle using a damped spring step. Settings persist in labObj.floatDates and boolDates in a fixed
 * order: gr, fIMaxg, over_i, offset, then isShowParam. InitCircuit adds them, Start reads them
 * back and AfterCircuitUpdate refreshes them. Start publishes three program variables named
 * showName plus ".R", ".I" and ".U"; WriteBLToObj reads an edited ".R" back, and
 * AfterCircuitUpdate writes current values out.
 */
using System;
using UnityEngine;
using Lab.Electrics.Kernel;

// ==========================================
// ===== 携带带参量模型 震荡式微安表 =====
// ==========================================
public class _YiBiao_ZhiZhengShi_WeiAnBiao_S : ElectricsDevice
{

    GameObject zhi_zhen;
    DampedVibrationMotion motion;

    float gr = 100;
    /// <summary>
    /// Full-scale current in amperes, about 0.0002 A; the panel shows it multiplied by 1000, and
    /// ApplyPropertyPanel divides by 1000 again.
    /// </summary>
    float fIMaxg = 0.19999999f / 1000;

    float over_i;      //量程流过的电流（微安）
    float offset;
    
    private float angle_current;  // 当前指针角度
    private float angle_stable;   // 目标稳定角度
    private const int MAX_ANGLE = 4;  // 最大角度值（量程满偏时）

    private float fSpeed;

    protected override void InitCircuit()
    {
        // Start and AfterCircuitUpdate address these by index 0 to 3 and bool 0, so any new value
        // must be appended after them.
        labObj.floatDates.Add(gr);
        labObj.floatDates.Add(fIMaxg);
        labObj.floatDates.Add(over_i);
        labObj.floatDates.Add(offset);
        labObj.boolDates.Add(isShowParam);

        zhi_zhen = transform.Find("xzz").Find("zz").gameObject;
        
        motion = new DampedVibrationMotion();
        // The update code below reads only RangeMin and RangeMax from motion, to clamp the needle
        // at -52 to 52 degrees.
        motion.SetRange(-52f, 52f);
        motion.ResetTarget(angle_current, angle_stable);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1],CircuitCellType.U,
            gr,0);

        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        // Skipped while loading, so a loaded object keeps its saved name.
        if (!Lab3D.isLoading)
        {
            int no = 0;
            labObj.showName = "震荡式微安表" + (Lab3D.ObjNameNO - 1 + no);

            int i;
            for ( i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == labObj)
                    continue;
                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    // 名称重复时序号加一，并从头重新检查
                    no++;
                    labObj.showName = "震荡式微安表" + (Lab3D.ObjNameNO - 1 + no);
                    // Setting i to -1 restarts the scan after the loop's i++, so each new
                    // candidate is checked against every object again; with ObjNameNO 5, "…4" is
                    // tried first, then "…5" if taken, and so on.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "模型微调";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "其它";
        labObj.labMenu.iMenuState[1] = 2;

        labObj.settingDialogName = "应用接入";
    }

    public override void Start()
    {
        base.Start();

        // Overwrites the field defaults with stored values, so saved settings win over the
        // initialisers.
        gr = labObj.floatDates[0];
        fIMaxg = labObj.floatDates[1];
        over_i = labObj.floatDates[2];
        offset = labObj.floatDates[3];
        isShowParam = labObj.boolDates[0];

        cells[0].r = gr;
        cells[0].value = 0;

        SetParamText();
        SetShowParam(isShowParam);

        LabProgram.BL bl;

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".R";
        bl.strType = LabProgram.strType_Common;
        bl.strNote = "쎠袒";
        bl.strInitValue = gr.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".I";
        // Power-typed variables are skipped by WriteBLToObj, so only ".R" can be written back into
        // the meter.
        bl.strType = LabProgram.strType_Power;
        bl.strNote = "굳瓊혤돕돨돨랬듐품，渴놔槨=0";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + ".U";
        bl.strType = LabProgram.strType_Power;
        bl.strNote = "璃쌘槨슴돨혼塘듐품";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    /// <summary>
    /// Finds the first non-Power variable whose part before BLSplit equals showName and which ends
    /// in ".R", parses it as the resistance and raises negatives to 0; float.Parse throws on
    /// non-numeric text, and hasChanged is set even when nothing matched.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == LabProgram.strType_Power)
                continue;
            if (!LabProgram.BLs[i].name.Contains(LabProgram.BLSplit))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(LabProgram.BLSplit)) != labObj.showName)
                continue;
            if (!LabProgram.BLs[i].name.EndsWith(".R"))
                continue;

            gr = float.Parse(LabProgram.BLs[i].strValue);
            if (gr < 0)
                gr = 0;
            cells[0].r = gr;
            cells[0].value = 0;
            break;
        }
        ElectricsCommon.hasChanged = true;
    }

    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = gr;
        labObj.floatDates[1] = fIMaxg;
        labObj.floatDates[2] = over_i;
        labObj.floatDates[3] = offset;
        labObj.boolDates[0] = isShowParam;

        // Uses the negated cell current, the same sign that is published as ".I".
        float fii = -cells[0].i;

        // 目标角度与当前角度之差
        float err = 44.5f - (fIMaxg > 0 ? fii / fIMaxg : 0f) * 22.25f * MAX_ANGLE - angle_current;

        // 阻尼：按当前速度方向减弱加速度
        float speed = fSpeed * 1f;
        float accel = 0f;
        // Subtracting |speed| in the direction of motion makes the pull weaker the faster the
        // needle moves, so it oscillates and settles instead of swinging forever.
        if (fSpeed > 0)
            accel = err - Mathf.Abs(speed);
        else if (fSpeed < 0)
            accel = err + Mathf.Abs(speed);
        else
            accel = err;

        float lastSpeed = fSpeed;
        // Speed is integrated first, then the angle uses the average of old and new speed
        // (trapezoid step), with 13 speeding up time; at 60 fps the step is about 0.217.
        fSpeed += accel * Time.deltaTime * 13f;
        angle_current += (lastSpeed + fSpeed) * 0.5f * Time.deltaTime * 13f;

        // 超出量程时指针贴边
        if (angle_current > motion.RangeMax)
            angle_current = motion.RangeMax;
        if (angle_current < motion.RangeMin)
            angle_current = motion.RangeMin;

        if (zhi_zhen)
        {
            Quaternion currentRotation = zhi_zhen.transform.localRotation;
            // Only the z angle follows angle_current.
            zhi_zhen.transform.localRotation = Quaternion.Euler(currentRotation.x, currentRotation.y, angle_current);
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Pushes the current values to every variable of this object; ".I" and ".U" are negated
        // like fii.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(LabProgram.BLSplit))
                continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(LabProgram.BLSplit)) != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith(".R"))
                LabProgram.BLs[i].strValue = gr.ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".I"))
                LabProgram.BLs[i].strValue = (-cells[0].i).ToString();
            else if (LabProgram.BLs[i].name.EndsWith(".U"))
                LabProgram.BLs[i].strValue = (-cells[0].u).ToString();
        }
    }

    protected override void SetParamText()
    {
        // Shows the range multiplied by 1000, the same unit as the panel field.
        string str = "\n\n畇넋: 0~" + (fIMaxg * 1000).ToString() + "uA";
        str = str + "\n코:" + gr.ToString() + "Ω";
        str = str + "\n鈴渴댕:" + over_i.ToString() + "uA";

        SetParamText(str);
    }

    protected override void SetPropertyPanel()
    {
        // Builds five entries in a fixed order (name, range, resistance, over_i, show flag);
        // ApplyPropertyPanel reads them back by position, so both must change together.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 180);
        Lab3D.isPropertySetsFormHasBLButton = true;
        Lab3D.isPropertySetsFormHasInitButton = true;

        PropertySet psheader;

        psheader = new PropertySet();
        psheader.strName = "脎QX";
        psheader.strEnd = "";
        psheader.strType = "[S]";
        psheader.strPlaceholder = "脎！뛱角괩륩！";
        psheader.strProperty = labObj.showName;
        psheader.isStrCannotEmpty = true;
        psheader.isNameOrder = true;
        Lab3D.propertySets.Add(psheader);

        PropertySet ps;

        ps = new PropertySet();
        ps.strName = "畇넋";
        ps.strEnd = "uA";
        ps.strType = "[F]";
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        // Reset value is in the panel's unit, so after ApplyPropertyPanel divides by 1000 it
        // matches the field default.
        ps.fInitProperty = 0.19999999f;
        ps.fProperty = fIMaxg * 1000;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "쎠袒";
        ps.strEnd = "立";
        ps.strType = "[F]";
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 100;
        ps.fProperty = gr;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "鈴渴댕珂";
        ps.strEnd = "uA";
        ps.strType = "[F]";
        ps.strPlaceholder = "";
        ps.isCanInit = true;
        ps.fInitProperty = 0.0005f;
        ps.fProperty = over_i;
        ps.isStrCannotEmpty = true;
        ps.isdMinMax = true;
        ps.dmin = 0;
        ps.isdminInclude = true;
        ps.dmax = float.MaxValue;
        ps.isdmaxInclude = true;
        Lab3D.propertySets.Add(ps);

        ps = new PropertySet();
        ps.strName = "珂鞫刻죗깊";
        ps.strType = "[B]";
        ps.isCanInit = true;
        ps.bInitProperty = false;
        ps.bProperty = isShowParam;
        Lab3D.propertySets.Add(ps);
    }

    protected override void ApplyPropertyPanel()
    {
        int i = 0;

        labObj.showName = Lab3D.propertySets[i++].strProperty;       //psheader
        // Dividing by 1000 reverses the scaling applied in SetPropertyPanel.
        fIMaxg = Lab3D.propertySets[i++].fProperty / 1000;
        gr = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        // The guard only checks the length; cells is created in InitCircuit.
        if (cells.Length > 0)
        {
            cells[0].r = gr;
        }

        // Marks the circuit as changed after the resistance edit, as WriteBLToObj does through
        // ElectricsCommon.
        RunElectrics.Circuit.hasChanged = true;
        SetParamText();
        SetShowParam(isShowParam);
    }

}
