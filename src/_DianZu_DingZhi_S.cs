/*
 * Models a fixed resistor for the circuit lab. InitCircuit builds one resistive cell between two
 * new nodes and appends the settings to the lab object's float and bool lists. Start reads those
 * settings back, restores a burned-out state and registers five script variables. After each
 * circuit update, AfterCircuitUpdate writes state back to the lists, burns the part out when the
 * current's magnitude exceeds the rated current, and refreshes the script variables. WriteBLToObj
 * pulls an edited resistance back from them. SetPropertyPanel and ApplyPropertyPanel share a fixed
 * order: name, resistance, rated current, display flag.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _DianZu_DingZhi_S : ElectricsDevice
{
    /// <summary>
    /// The rated current starts at float.MaxValue, so no current can trip a burnout until a smaller
    /// rating is set in the property panel.
    /// </summary>
    float resistance, over_i = float.MaxValue;
    bool burnout;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        // The order of these Add calls fixes the slots: floatDates[0] is resistance and [1] is
        // rated current, boolDates[0] is the display flag and [1] is burnout. Start and
        // AfterCircuitUpdate read and write by these indices.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(over_i);
        labObj.boolDates.Add(isShowParam);
        labObj.boolDates.Add(burnout);

        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);

        RunElectrics.Circuit.AddCell(cells[0]);


        SetParamText();


        // Names are only generated for newly placed parts, so a loaded part keeps its saved name.
        if (!Lab3D.isLoading)
        {
            int no = 0;
            bool isNameUsed = true;

            // Tries numbers upward from ObjNameNO - 1 until no other lab object has the same name.
            // With ObjNameNO 5 and another part already using number 4, the first pass clashes, no
            // becomes 1, and the second pass settles on number 5.
            while (isNameUsed)
            {
                labObj.showName = "玩家自定义电组R" + (Lab3D.ObjNameNO - 1 + no);
                isNameUsed = false;

                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    if (Lab3D.labObjs[i] == labObj)
                        continue;

                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        isNameUsed = true;
                        no++;
                        break;
                    }
                }
            }
        }

        // Of the three menu entries, AfterCircuitUpdate later switches entry 1's state to 0 while
        // the part works and back to 2 while it is burned out.
        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj.labMenu.iCount = 3;
        labObj.labMenu.strMenu = new string[3];
        labObj.labMenu.iMenuState = new int[3];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "参数";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "脚本编程";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "安装方式";
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "电阻";
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public override void Start()
    {
        LabProgram.BL bl;

        base.Start();

        resistance = labObj.floatDates[0];
        over_i = labObj.floatDates[1];
        isShowParam = labObj.boolDates[0];
        burnout = labObj.boolDates[1];

        // A part saved as burned out is taken out of the circuit again on load and shows zero
        // current.
        if (burnout)
        {
            RunElectrics.Circuit.RemoveCell(cells[0]);
            cells[0].i = 0;
            SetMsgText("元件已烧毁，无法正常使用");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
        }

        // Both r and value are set after the burnout branch, so the loaded resistance holds either
        // way.
        cells[0].r = resistance;
        cells[0].value = resistance;

        SetParamText();
        SetShowParam(isShowParam);


        // Script variables are named "<showName>_<suffix>"; a rename in the panel renames them too
        // (LabProgram.Change_Name_In_BLs).
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_Ω";
        bl.strType = "";
        bl.strNote = "电阻阻值，请输入不小于0的实数值，单位欧姆(Ω).";
        bl.strInitValue = resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_1R";
        bl.strType = "Ω⁻¹";
        bl.strNote = "电阻倒数值，即1/阻值， 单位欧姆(Ω).";
        // A resistance of 0 gives float infinity here, since float division by zero does not
        // throw.
        bl.strInitValue = (1.0f / resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_I";
        bl.strType = "Ω⁻¹";
        bl.strNote = "通过电阻的电流大小， 单位安培(A).";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_U";
        bl.strType = "Ω⁻¹";
        bl.strNote = "电阻两端电压大小， 单位伏特(V).";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);


        bl = new LabProgram.BL();
        bl.name = labObj.showName + "_P";
        bl.strType = "Ω⁻¹";
        bl.strNote = "电阻消耗的功率， 单位瓦特(W).";
        // Power is i²R, so 0.2 A through 10 Ω gives 0.4 W.
        bl.strInitValue = (cells[0].i * cells[0].i * resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            // Entries with this type string are skipped. The resistance entry created in Start has
            // an empty type and is not skipped.
            if (LabProgram.BLs[i].strType == "Ω⁻¹")
                continue;

            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;

            // The prefix runs up to the first underscore, so "R1_Ω" yields "R1". That prefix must
            // equal the whole showName.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_"))
                != labObj.showName)
                continue;

            if (!LabProgram.BLs[i].name.EndsWith("_Ω"))
                continue;

            // A value that is not a number makes float.Parse throw. Negative input is clamped, so
            // -5 becomes 0.
            resistance = float.Parse(LabProgram.BLs[i].strValue);

            if (resistance < 0)
            {
                resistance = 0;
            }
            cells[0].r = resistance;
            cells[0].value = resistance;
            break;
        }

        // The change flag is raised even when no matching entry was found.
        ElectricsCommon.hasChanged = true;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        string str;

        // G8 keeps up to eight significant digits, so 1234.56789 is shown as 1234.5679.
        str = "电阻：" + resistance.ToString("G8") + "Ω";

        SetParamText(str);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // State is stored before the burnout check below, so a burnout detected in this update
        // reaches boolDates[1] on the next update.
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = over_i;
        labObj.boolDates[0] = isShowParam;
        labObj.boolDates[1] = burnout;

        if (burnout)
        {
            labObj.labMenu.iMenuState[1] = 2;
        }
        else
        {
            labObj.labMenu.iMenuState[1] = 0;

            // The magnitude is compared, so with a 0.5 A rating a current of -0.6 A also burns the
            // part out.
            if (Mathf.Abs(cells[0].i) > over_i)
            {
                burnout = true;

                // Removing the cell takes the part out of later solves. Zeroing its current keeps
                // the script values and display at 0.
                RunElectrics.Circuit.RemoveCell(cells[0]);

                cells[0].i = 0;

                SetMsgText("元件已烧毁，无法正常使用");
                SetTextColor(Color.yellow);
                SetShowMsg(true);
            }
        }

        SetParamText();
        SetShowParam(isShowParam);

        // Only entries whose prefix before the first underscore equals showName are refreshed. The
        // suffix chooses which value is written.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains("_"))
                continue;

            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf("_"))
                != labObj.showName)
                continue;

            if (LabProgram.BLs[i].name.EndsWith("_Ω"))
            {
                LabProgram.BLs[i].strValue = resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_1R"))
            {
                LabProgram.BLs[i].strValue = (1.0f / resistance).ToString()  ;
            }
            else if (LabProgram.BLs[i].name.EndsWith("_I"))
            {
                // Current and voltage are written as magnitudes, so the script side never sees
                // their sign.
                LabProgram.BLs[i].strValue =  Mathf.Abs(cells[0].i) .ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_U"))
            {
                LabProgram.BLs[i].strValue =  Mathf.Abs(cells[0].u) .ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith("_P"))
            {
                LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i * cells[0].i * resistance).ToString()  ;
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void XiuFu()
    {
        // Undoes a burnout by clearing the flag and message and putting the cell back into the
        // circuit. The rated current is left as it was.
        burnout = false;
        SetTextColor(Color.white);
        SetShowMsg(false);
        RunElectrics.Circuit.AddCell(cells[0]);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        PropertySet p;

        // The shared list is rebuilt from scratch. ApplyPropertyPanel relies on this exact entry
        // order.
        Lab3D.propertySets.Clear();

        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 155);

        Lab3D.isPropertySetsFormHasBLButton = true;

        p = new PropertySet();
        p.strName = "名称";
        p.strEnd = "";
        p.strType = "[S]";
        p.strPlaceholder = "";
        p.strProperty = this.labObj.showName;

        p.isStrCannotEmpty = true;
        p.isNameOrder = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "阻值";
        p.strEnd = "Ω";
        p.strType = "[F]";
        p.strPlaceholder = "";
        p.fProperty = resistance;

        p.isStrCannotEmpty = true;
        // Both numeric fields accept 0 up to float.MaxValue inclusive.
        p.isdMinMax = true;
        p.dmin = 0;
        p.isdminInclude = true;
        p.dmax = System.Single.MaxValue;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "额定电流";
        p.strEnd = "A";
        p.strType = "[F]";
        p.strPlaceholder = "";
        p.fProperty = over_i;

        p.isStrCannotEmpty = true;
        p.isdMinMax = true;
        p.dmin = 0;
        p.isdminInclude = true;
        p.dmax = System.Single.MaxValue;
        p.isdmaxInclude = true;
        Lab3D.propertySets.Add(p);

        p = new PropertySet();
        p.strName = "参数";
        p.strType = "[B]";
        p.bProperty = isShowParam;
        Lab3D.propertySets.Add(p);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        int i = 0;

        // Entries are read by position in the order SetPropertyPanel added them, so the two
        // methods must change together.
        labObj.showName = Lab3D.propertySets[i++].strProperty;

        resistance = Lab3D.propertySets[i++].fProperty;
        over_i = Lab3D.propertySets[i++].fProperty;

        isShowParam = Lab3D.propertySets[i++].bProperty;

        // Only the cell's value is updated here. The raised hasChanged flag signals that the
        // circuit needs solving again.
        if (cells.Length > 0)
            cells[0].value = resistance;

        RunElectrics.Circuit.hasChanged = true;

        SetParamText();

        SetShowParam(isShowParam);
    }
}
