/*
 * Models a circuit device as one resistive cell between two nodes that starts ringing (hammer
 * swing plus audio) once its current reaches a rated value, and burns out above a second limit.
 * InitCircuit builds the cell and appends default values to labObj's storage lists. Start reads
 * those values back and registers four program variables. Each circuit pass, AfterCircuitUpdate
 * runs the burnout and ring checks, writes the values back to storage and refreshes the variables.
 * FixedUpdate animates the hammer from the isRing flag. The property panel methods build and read
 * one shared list of entries in the same fixed order.
 */
using System;
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _ShuVelverio_ZhiLiuDianLing_S : ElectricsDevice
{
    //电阻值,额定电流
    float resistance, rated_current, over_current = float.MaxValue;
    /// <summary>
    /// Both flags are set in AfterCircuitUpdate; FixedUpdate reads isRing and XiuFu clears
    /// isBurnout.
    /// </summary>
    bool isBurnout, isRing;

    AudioSource audioSrc;
    Transform tfTieChui;
    ElecPropertyItemInputFloat itemI;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // Append order fixes the storage slots: floats 0..2 are resistance, rated current and over
        // current, and bool 0 is isShowParam. Start, AfterCircuitUpdate and ApplyPropertyPanel all
        // rely on these indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(rated_current);
        labObj.floatDates.Add(over_current);
        labObj.boolDates.Add(isShowParam);

        audioSrc = GetComponent<AudioSource>();
        tfTieChui = transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41022));

        // Two fresh nodes joined by one R-type cell. The same cells array is later passed to
        // RemoveCell on burnout and its element re-added by XiuFu.
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();
        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });

        // Unique naming runs only for newly placed objects, not while a scene is loading.
        if (!Lab3D.isLoading)
        {
            int iNo = 0;
            bool isSameName;
            do
            {
                // Suffix starts at ObjNameNO - 1 and rises until no other object shares the name,
                // e.g. ObjNameNO 3 tries suffix 2, then 3 if 2 is taken.
                labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(41050) + (Lab3D.ObjNameNO - 1 + iNo);
                isSameName = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    // Skips this object so it never clashes with its own name.
                    if (object.ReferenceEquals(Lab3D.labObjs[i], labObj)) continue;
                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        isSameName = true;
                        break;
                    }
                }
                if (isSameName) iNo++;
            } while (isSameName);
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // Three menu entries. Entry 1's state is switched in AfterCircuitUpdate depending on
        // isBurnout.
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
        labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();

        // Loads the values from the storage slots into the fields and into the cell, so the cell
        // matches the stored resistance before the first solve.
        resistance = labObj.floatDates[0];
        rated_current = labObj.floatDates[1];
        over_current = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];

        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);

        // Each variable's name is showName plus a separator plus a suffix. WriteBLToObj and
        // AfterCircuitUpdate find entries by splitting at that separator and matching the suffix.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234) + "Resistance";
        bl.strType = "";
        bl.strNote = "电子元件电阻";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234) + "OutputElec";
        bl.strType = "A";
        bl.strNote = "输出电流";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234) + "InitElec";
        bl.strType = "V";
        bl.strNote = "输出端电压";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234) + "Power";
        bl.strType = "W";
        bl.strNote = "输出功率";
        // Power is i²·R, e.g. i = 0.2 A and R = 10 Ω give 0.4 W.
        float fPower = cells[0].i * cells[0].i * resistance;
        bl.strInitValue = fPower.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Only the resistance variable has an empty strType, so only it is written back.
            if (LabProgram.BLs[i].strType != "") continue;
            if (!LabProgram.BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != labObj.showName) continue;
            if (!LabProgram.BLs[i].name.EndsWith("Resistance")) continue;
            //////==============写数据到对象===================
            resistance = float.Parse(LabProgram.BLs[i].strValue);
            cells[0].r = resistance;
            cells[0].value = resistance;
            break;
        }
        // The re-solve flag is set even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void FixedUpdate()
    {
        // While ringing, z flips between 0 and the hammer angle on each physics step, so the
        // hammer shakes at the fixed-update rate. Any non-zero angle snaps to 0 first.
        Vector3 v3 = tfTieChui.localEulerAngles;
        if (isRing)
        {
            if (v3.z != 0)
            {
                tfTieChui.localEulerAngles = new Vector3(v3.x, v3.y, 0);
            }
            else
            {
                tfTieChui.localEulerAngles = new Vector3(v3.x, v3.y, -1.8922f);//线圈的铁锤
            }
        }
        else
        {
            //复位
            tfTieChui.localEulerAngles = new Vector3(v3.x, v3.y, 0);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Copies the current values back into storage every pass so saved state stays current.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = rated_current;
        labObj.floatDates[2] = over_current;
        labObj.boolDates[0] = isShowParam;
        if (isBurnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;
            // Burnout is checked before the ring test. Once a burnout removes the cell, the ring
            // logic below does not start ringing again this pass.
            if (Mathf.Abs(cells[0].i) > over_current)
            {
                isBurnout = true;
                isRing = false;
                audioSrc.enabled = false;
                // The cell leaves the circuit, so it carries no current until XiuFu adds it back.
                RunElectrics.Circuit.RemoveCell(cells);
                SetMsgText(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(38108));
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
            else
            {
                SetShowMsg(false);
                SetTextColor(Color.white);
            }
            //是否振动
            if (isRing)
            {
                // Hysteresis: ringing starts at |i| >= rated_current but stops only below it. With
                // rated 0.5 A, 0.5 A keeps it ringing and 0.49 A stops it.
                if (Mathf.Abs(cells[0].i) < rated_current)
                {
                    isRing = false;
                    audioSrc.enabled = false;
                }
            }
            else
            {
                // The !isBurnout guard keeps a burnout in this same pass from restarting the ring.
                if (!isBurnout && Mathf.Abs(cells[0].i) >= rated_current)
                {
                    isRing = true;
                    audioSrc.enabled = true;
                }
            }
        }
        //标签显示
        SetParamText();
        SetShowParam(isShowParam);
        // Refreshes this device's variables. Current, voltage and power are stored as absolute
        // values, so current direction is not shown.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) continue;
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != labObj.showName) continue;
            if (LabProgram.BLs[i].name.EndsWith("Resistance"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("OutputElec"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("InitElec"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("Power"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void XiuFu()
    {
        // Clears the burnout and re-adds the cell. isRing was already cleared at burnout, so
        // ringing resumes only if the next pass finds the current at or above the rating.
        isBurnout = false;
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    override protected void SetParamText()
    {
        string s = "";
        // Builds the label from resistance, rated current and over current in that order, then
        // passes it to the base overload.
        s += "resistance" + resistance.ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31842);
        s += vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34344) + rated_current.ToString() + " A";
        s += "最大电流: " + over_current.ToString() + " A";
        SetParamText(s);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // The entry order (name, resistance, rated current, over current, isShowParam) must match
        // the index order read in ApplyPropertyPanel.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet itemV;
        itemV = new PropertySet();
        itemV.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33552);
        itemV.strEnd = "";
        itemV.strType = "Label";
        itemV.strPlaceholder = "";
        itemV.strProperty = labObj.showName;
        itemV.isStrCannotEmpty = true;
        itemV.isNameOrder = true;
        Lab3D.propertySets.Add(itemV);

        //电阻值
        itemV = new PropertySet();
        itemV.strName = "resistance";
        itemV.fProperty = resistance;
        // The range 0 to float.MaxValue is inclusive at both ends, so zero resistance is accepted.
        itemV.dmin = 0;
        itemV.dmax = System.Single.MaxValue;
        itemV.strEnd = "";
        itemV.strPlaceholder = "";
        itemV.isdminInclude = true;
        itemV.isdmaxInclude = true;
        itemV.isdMinMax = true;
        itemV.isStrCannotEmpty = true;
        itemV.strType = "Float";
        Lab3D.propertySets.Add(itemV);

        //额定电流
        itemV = new PropertySet();
        itemV.strName = "rated current";
        itemV.fProperty = rated_current;
        itemV.dmin = 0;
        itemV.dmax = System.Single.MaxValue;
        itemV.strEnd = "";
        itemV.strPlaceholder = "";
        itemV.isdminInclude = true;
        itemV.isdmaxInclude = true;
        itemV.isdMinMax = true;
        itemV.isStrCannotEmpty = true;
        itemV.strType = "Float";
        Lab3D.propertySets.Add(itemV);

        //过载电流
        itemV = new PropertySet();
        itemV.strName = "over current";
        itemV.fProperty = over_current;
        itemV.dmin = 0;
        itemV.dmax = System.Single.MaxValue;
        itemV.strEnd = "";
        itemV.strPlaceholder = "";
        itemV.isdminInclude = true;
        itemV.isdmaxInclude = true;
        itemV.isdMinMax = true;
        itemV.isStrCannotEmpty = true;
        itemV.strType = "Float";
        Lab3D.propertySets.Add(itemV);

        //显示更多信息
        itemV = new PropertySet();
        itemV.strType = "Bool";
        itemV.strName = "isShowParam";
        itemV.bProperty = isShowParam;
        Lab3D.propertySets.Add(itemV);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    override protected void ApplyPropertyPanel()
    {
        // Reads the entries by a running index in the same order SetPropertyPanel added them.
        int iPropertySetsIndex = 0;
        labObj.showName = Lab3D.propertySets[iPropertySetsIndex++].strProperty;
        // The field and cells[0] both change here, and the circuit is flagged for a re-solve.
        resistance = Lab3D.propertySets[iPropertySetsIndex++].fProperty;
        cells[0].r = resistance;
        cells[0].value = resistance;
        ElectricsCommon.hasChanged = true;
        // The two current limits do not set the re-solve flag. They take effect at the next
        // AfterCircuitUpdate checks.
        rated_current = Lab3D.propertySets[iPropertySetsIndex++].fProperty;
        over_current = Lab3D.propertySets[iPropertySetsIndex++].fProperty;
        isShowParam = Lab3D.propertySets[iPropertySetsIndex++].bProperty;
        SetParamText();
        SetShowParam(isShowParam);
    }
}
