/*
 * Models an instrument as a single circuit cell between two nodes, with a configurable source
 * voltage and resistance. After each circuit solve it shows the magnitude of the node voltage
 * difference divided by the cell current on a four-digit display. It also lights an overload lamp
 * when the current exceeds a threshold. Resistance, voltage, threshold and the show-parameters
 * flag are stored by position in the lab object's float and bool lists, which InitCircuit fills,
 * Start reads back and AfterCircuitUpdate rewrites. Program variables named after the object's
 * display name carry the resistance, current, voltage and power to and from the program list, and
 * a property panel edits the same fields.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using Lab.Electrics.Kernel;

/// <summary>
/// 数字式电表
/// </summary>
public class _YiBiao_ShuZiShi_OuMuBiao_S : ElectricsDevice
{
    /// <summary>
    /// Receives the computed reading after each circuit update.
    /// </summary>
    private Common_Digit_4_S Digit_4_S;
    /// <summary>
    /// Scale selector for the display: 2 divides the reading by 1000 and 3 by 1000000, and any
    /// other value shows it unscaled.
    /// </summary>
    private int unit;

    private GameObject ZhiShiDeng_GuoZai;
    private float resistance;
    private float voltage;
    private float current;
    /// <summary>
    /// Current magnitude above which the overload lamp turns red; the float.MaxValue default keeps
    /// the lamp white until a limit is set.
    /// </summary>
    private float over_i = float.MaxValue;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()

    {
        Digit_4_S = transform.Find(Base8584.b8406).GetComponent<Common_Digit_4_S>();
        ZhiShiDeng_GuoZai = transform.Find(Base8584.b8349).gameObject;

        Debug.Log(Base8584.b8334 + labObj.name);

        // Append order fixes the indices: floatDates[0] is resistance, [1] is voltage, [2] is
        // over_i, and boolDates[0] is the show flag. Start and AfterCircuitUpdate use these same
        // indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(voltage);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);

        nodes = new Lab.Electrics.Kernel.CircuitNode[2];
        nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
        nodes[1] = new Lab.Electrics.Kernel.CircuitNode();

        cells = new Lab.Electrics.Kernel.CircuitCell[1];
        // The single cell spans node 0 to node 1, carrying the current resistance and voltage;
        // Start and ApplyPropertyPanel later overwrite both.
        cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.U, resistance, voltage);

        RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[] { cells[0] });

        if (!Lab3D.isLoading)
        {
            int nameIndex = 0;
            // Picks the first free numbered name starting at ObjNameNO - 1. For example, with
            // ObjNameNO 3 it tries suffix 2, and if another object already uses that name it tries
            // 3, and so on.
            labObj.showName = Base8584.b8351 + (Lab3D.ObjNameNO - 1 + nameIndex);

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (ReferenceEquals(Lab3D.labObjs[i], labObj))
                {
                    continue;
                }

                if (labObj.showName == Lab3D.labObjs[i].showName)
                {
                    nameIndex++;
                    labObj.showName = Base8584.b8351 + (Lab3D.ObjNameNO - 1 + nameIndex);
                    // Setting i to -1 restarts the scan at 0 after the increment, so each new
                    // candidate is checked against every other object, including ones already
                    // passed.
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;

        // Two-entry context menu; both entries get state 2 and iCount matches the array lengths.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.strMenu[0] = Base8584.b9562;
        labObj.labMenu.strMenu[1] = Base8584.b9646;
        labObj.labMenu.isShowing = false;

        labObj.settingDialogName = Base8584.b6368;
        PropertyPanelViewModel.Title = Base8584.b8376;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        string str = "";

        // Builds the label text from voltage, resistance and threshold, each wrapped in its label
        // strings.
        str = str + Base8584.b8307 + voltage.ToString() + Base8584.b8481;
        str += Base8584.b8298 + resistance.ToString() + Base8584.b8511;
        str += Base8584.b8288 + over_i.ToString() + Base8584.b8308;

        SetParamText(str);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        LabProgram.BL bLtemp;

        base.Start();

        Debug.Log(Base8584.b41638 + labObj.name);

        // Restores saved values by the indices InitCircuit appended, so those list entries must
        // already exist when Start runs.
        isShowParam = labObj.boolDates[0];
        resistance = labObj.floatDates[0];
        voltage = labObj.floatDates[1];
        over_i = labObj.floatDates[2];

        cells[0].r = resistance;
        cells[0].value = voltage;

        SetParamText();
        SetShowParam(isShowParam);

        // Registers four program variables named showName plus a suffix: resistance with an empty
        // type, then current, voltage and power with type b8294. Only the empty-typed resistance
        // entry passes WriteBLToObj's type filter.
        bLtemp = new LabProgram.BL();
        bLtemp.name = labObj.showName + Base8584.b8269;
        bLtemp.strType = "";
        bLtemp.strNote = Base8584.b8272;
        bLtemp.strInitValue = resistance.ToString();
        bLtemp.strValue = bLtemp.strInitValue;
        LabProgram.BLs.Add(bLtemp);

        bLtemp = new LabProgram.BL();
        bLtemp.name = labObj.showName + Base8584.b8317;
        bLtemp.strType = Base8584.b8294;
        bLtemp.strNote = Base8584.b8319;
        bLtemp.strInitValue = cells[0].i.ToString();
        bLtemp.strValue = bLtemp.strInitValue;
        LabProgram.BLs.Add(bLtemp);

        bLtemp = new LabProgram.BL();
        bLtemp.name = labObj.showName + Base8584.b8305;
        bLtemp.strType = Base8584.b8294;
        bLtemp.strNote = Base8584.b33478;
        bLtemp.strInitValue = cells[0].u.ToString();
        bLtemp.strValue = bLtemp.strInitValue;
        LabProgram.BLs.Add(bLtemp);

        bLtemp = new LabProgram.BL();
        bLtemp.name = labObj.showName + Base8584.b8293;
        bLtemp.strType = Base8584.b8294;
        bLtemp.strNote = Base8584.b33494;
        // Power is taken as i squared times the configured resistance, not as u times i.
        bLtemp.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bLtemp.strValue = bLtemp.strInitValue;
        LabProgram.BLs.Add(bLtemp);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Entries of type b8294 are the read-only current, voltage and power variables, so
            // only the resistance variable can be written back.
            if (LabProgram.BLs[i].strType == Base8584.b8294)
            {
                continue;
            }

            if (!LabProgram.BLs[i].name.Contains(Base8584.b8234))
            {
                continue;
            }

            // The prefix before the first occurrence of b8234 must equal this object's display
            // name, which keeps same-suffixed variables of other objects from matching.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(Base8584.b8234)) != labObj.showName)
            {
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(Base8584.b8269))
            {
                // float.Parse throws on text that is not a number, and a negative result is
                // clamped to 0. The loop stops at the first matching resistance entry.
                resistance = float.Parse(LabProgram.BLs[i].strValue);


                if (resistance < 0)
                {
                    resistance = 0;
                }
                cells[0].r = resistance;
                // The cell value is set to the voltage here, as in Start and ApplyPropertyPanel.
                cells[0].value = voltage;
                break;
            }
        }

        // Flags a change even when no variable matched.
        ElectricsCommon.hasChanged = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Saves the current state back into the same list slots each update so that it survives a
        // save and reload.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = voltage;
        labObj.floatDates[2] = over_i;
        labObj.boolDates[0] = isShowParam;

        if (current != cells[0].i)
        {
            current = cells[0].i;
        }

        float fDu = 0;
        // Zero current gives an infinite-style reading of float.MaxValue instead of dividing by
        // zero.
        if (cells[0].i == 0)
        {
            fDu = float.MaxValue;
        }
        else
        {
            // Absolute node voltage difference over current. For example, nodes at 5 V and 2 V
            // with i = 0.001 give 3000, and unit 2 then shows 3.
            fDu = Mathf.Abs((nodes[0].v - nodes[1].v) / cells[0].i);
        }

        if (unit == 2)
        {
            fDu /= 1000;
        }
        else if (unit == 3)
        {
            fDu /= 1000000;
        }

        Digit_4_S.Value = fDu;

        // Compares the threshold with the current magnitude, so either direction of current can
        // trip the lamp. The lamp color is set on every update.
        if (over_i < Mathf.Abs(cells[0].i))
        {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1f, 0f, 0f);
        }
        else
        {
            ZhiShiDeng_GuoZai.GetComponent<Renderer>().material.color = new Color(1f, 1f, 1f);
        }

        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(Base8584.b8234))
            {
                continue;
            }

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(Base8584.b8234)) != labObj.showName)
            {
                continue;
            }

            // Pushes live values into this object's variables: resistance as stored, and the
            // absolute values of the cell current, cell voltage and i squared times resistance.
            if (LabProgram.BLs[i].name.EndsWith(Base8584.b8269))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(Base8584.b8317))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(Base8584.b8305))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
                continue;
            }

            if (LabProgram.BLs[i].name.EndsWith(Base8584.b8293))
            {

                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString();

                continue;
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void XiuFu()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // Builds the panel in a fixed order of name, voltage, resistance, threshold and show flag,
        // and ApplyPropertyPanel reads the entries back by that same order.
        PropertySet propertySet;

        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        propertySet = new PropertySet();
        propertySet.strType = Base8584.b7690;
        propertySet.strName = Base8584.b9553;
        propertySet.strEnd = "";
        propertySet.isNameOrder = true;
        propertySet.strProperty = labObj.showName;
        propertySet.strPlaceholder = "";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = Base8587.b1036;
        propertySet.strName = Base8584.b8307;
        propertySet.strEnd = Base8587.b8195;
        propertySet.fProperty = voltage;
        // Numeric entries accept values from 0 to float.MaxValue, both ends included.
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.dmax = float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.strPlaceholder = "";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = Base8587.b1036;
        propertySet.strName = Base8587.b6310;
        propertySet.strEnd = Base8587.b6329;
        propertySet.fProperty = resistance;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.dmax = float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.strPlaceholder = "";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = Base8587.b1036;
        propertySet.strName = Base8587.b4419;
        propertySet.strEnd = Base8587.b6305;
        propertySet.fProperty = over_i;
        propertySet.isdMinMax = true;
        propertySet.dmin = 0;
        propertySet.dmax = float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.strPlaceholder = "";
        propertySet.isStrCannotEmpty = true;
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = Base8584.b7746;
        propertySet.strName = Base8584.b8689;
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int propertySetIndex = 0;

        // The index advances in panel order, so inserting or reordering a PropertySet in
        // SetPropertyPanel shifts every value read here.
        labObj.showName = Lab3D.propertySets[propertySetIndex++].strProperty;
        voltage = Lab3D.propertySets[propertySetIndex++].fProperty;
        resistance = Lab3D.propertySets[propertySetIndex++].fProperty;
        over_i = Lab3D.propertySets[propertySetIndex++].fProperty;
        isShowParam = Lab3D.propertySets[propertySetIndex++].bProperty;

        // Guards the cell update with a length check before the new voltage and resistance are
        // written into it.
        if (cells.Length != 0)
        {
            cells[0].value = voltage;
            cells[0].r = resistance;
        }

        // Marks the circuit as changed so that the new values take effect on the next solve.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
