/*
 * Models a two-terminal source as one U-type circuit cell that carries a resistance and the
 * negated voltage, and links those values to the lab's save lists, a settings panel and the shared
 * variable list LabProgram.BLs. InitCircuit builds the nodes, cell and menu, names new objects,
 * and appends the starting values to labObj's float and bool lists. Start reads those lists back,
 * so saved values replace the fields, then registers five variables. WriteBLToObj pulls edited
 * variables into the cell, and AfterCircuitUpdate pushes the fields and solved current, voltage
 * and power back out after each solve. The panel methods write and read the same four settings by
 * position.
 */
using System;
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;
using UnityEngine.UI;
using Valve.VR.InteractionSystem;

using UnityEngine;
public class _DianYuan_LiXiang_S : ElectricsDevice
{
    /// <summary>
    /// Applied as the cell's r; SetR refuses negative values and WriteBLToObj clamps them to 0.
    /// </summary>
    private float resistance;
    /// <summary>
    /// The cell stores the negation of this value, so every path that changes it also rewrites
    /// cells[0].value.
    /// </summary>
    private float voltage;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void InitCircuit()
    {
        #region 初始化
        // Appended in this order so later code can use floatDates[0] for resistance, floatDates[1]
        // for voltage and boolDates[0] for the display flag.
        this.labObj.floatDates.Add(this.resistance);
        this.labObj.floatDates.Add(this.voltage);
        this.labObj.boolDates.Add(this.isShowParam);
        this.nodes = new CircuitNode[2];
        this.nodes[0] = new CircuitNode();
        this.nodes[1] = new CircuitNode();
        this.cells = new CircuitCell[1];
        // The cell joins nodes[0] and nodes[1], and its value is the negated voltage, a sign rule
        // that every later setter repeats.
        this.cells[0] = new CircuitCell(this.nodes[0], this.nodes[1], CircuitCellType.U, this.resistance, -this.voltage);
        this.RunElectrics.Circuit.AddCell(this.cells[0]);
        this.SetParamText();

        // Only objects created outside loading get a generated name; while loading, the stored
        // name is kept.
        if (!Lab3D.isLoading)
        {
            int nameNO = 0;
            // The first candidate number is ObjNameNO - 1, so with ObjNameNO 4 the first try ends
            // in 3.
            this.labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35422) + (Lab3D.ObjNameNO - 1 + nameNO);
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i] == this.labObj)
                {
                    // The object is skipped so it never collides with its own name.
                    continue;
                }
                if (this.labObj.showName == Lab3D.labObjs[i].showName)
                {
                    nameNO++;
                    this.labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35422) + (Lab3D.ObjNameNO - 1 + nameNO);
                    // Setting i to -1 restarts the scan from index 0, because the bumped name may
                    // clash with an object already passed; the loop ends only when no other object
                    // shares the name. With ObjNameNO 4 and names ending in 3 and 4 already taken,
                    // the result ends in 5.
                    i = -1;
                }
            }
        }

        this.labObj.isMenuEnable = true;
        this.labObj.labMenu = new LabMenu();
        this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        // iCount has to match the length of both arrays filled below.
        this.labObj.labMenu.iCount = 2;
        this.labObj.labMenu.strMenu = new string[2];
        this.labObj.labMenu.iMenuState = new int[2];
        this.labObj.labMenu.isShowing = false;
        this.labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314);
        this.labObj.labMenu.iMenuState[0] = 2;
        this.labObj.labMenu.strMenu[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);
        this.labObj.labMenu.iMenuState[1] = 2;
        this.labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);
        #endregion
    }

    //运行
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Start()
    {
        base.Start();
        // Reads back what InitCircuit appended or what a loaded scene restored, so those values
        // replace the field defaults before the cell and the variables are built.
        this.resistance = this.labObj.floatDates[0];
        this.voltage = this.labObj.floatDates[1];
        this.isShowParam = this.labObj.boolDates[0];
        this.cells[0].r = this.resistance;
        this.cells[0].value = -this.voltage;
        this.SetParamText();
        this.SetShowParam(this.isShowParam);

        // Each variable name is showName plus a suffix; WriteBLToObj and AfterCircuitUpdate find
        // entries by that prefix and suffix, so these names must follow the object's current
        // showName.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = this.labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432);
        bl.strType = "";
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35434);
        bl.strInitValue = this.resistance.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34718);
        bl.strType = "";
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35452);
        bl.strInitValue = this.voltage.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454);
        // The three entries typed with 12842 hold solved results; WriteBLToObj skips that type, so
        // editing them never reaches the circuit.
        bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33462);
        bl.strInitValue = this.cells[0].i.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470);
        bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33478);
        bl.strInitValue = this.cells[0].u.ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = this.labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33486);
        bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
        bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35176);
        // Power is i squared times resistance; for example, 2 A through 0.5 Ω gives 2.
        bl.strInitValue = (this.cells[0].i * this.cells[0].i * this.resistance).ToString();
        bl.strValue = bl.strInitValue;
        LabProgram.BLs.Add(bl);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void WriteBLToObj(string strSubBL)
    {
        // Only this object's resistance and voltage entries are applied; float.Parse throws on
        // text that is not a number, and any entries already applied keep their new values.
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842))
            {
                continue;
            }
            if (!LabProgram.BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
            {
                continue;
            }
            // The text before the first separator must equal showName exactly, so objects whose
            // names only share a beginning don't take each other's values.
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != this.labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432)))
            {
                this.resistance = float.Parse(LabProgram.BLs[i].strValue);
                // A negative resistance is clamped to 0 here rather than refused as SetR does.
                if (this.resistance < 0f)
                {
                    this.resistance = 0f;
                }
                this.cells[0].r = this.resistance;
                this.cells[0].value = -this.voltage;
            }
            else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34718)))
            {
                this.voltage = float.Parse(LabProgram.BLs[i].strValue);
                this.cells[0].r = this.resistance;
                this.cells[0].value = -this.voltage;
            }
        }
        // The flag is set even when no entry matched.
        ElectricsCommon.hasChanged = true;
    }

    //电路更新后的交互
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void AfterCircuitUpdate()
    {
        // Copies the fields into the save lists at the positions InitCircuit set up, so a save
        // taken after a solve holds the current settings.
        this.labObj.floatDates[0] = this.resistance;
        this.labObj.floatDates[1] = this.voltage;
        this.labObj.boolDates[0] = this.isShowParam;
        this.SetParamText();
        this.SetShowParam(this.isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
            {
                continue;
            }
            if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != this.labObj.showName)
            {
                continue;
            }
            if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432)))
            {
                // Only the two editable entries are refreshed from the fields; the three entries
                // below take the results of the new solve.
                LabProgram.BLs[i].strValue = this.resistance.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34718)))
            {
                LabProgram.BLs[i].strValue = this.voltage.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454)))
            {
                LabProgram.BLs[i].strValue = this.cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470)))
            {
                // The published voltage is the negation of the cell's u.
                LabProgram.BLs[i].strValue = (-this.cells[0].u).ToString();
            }
            else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33486)))
            {
                // Uses the same i squared times r formula as Start, with the current from the
                // latest solve.
                LabProgram.BLs[i].strValue = (this.cells[0].i * this.cells[0].i * this.resistance).ToString();
            }
        }
    }

    //获取电阻值
    [MethodImpl(MethodImplOptions.NoInlining)]
    public float GetR()
    {
        return this.resistance;
    }

    //设置电阻值，通过仪器的弹窗
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetR(float r, out string msg)
    {
        // A negative value is refused with a message, and the resistance, cell and text stay
        // unchanged.
        if (r < 0f)
        {
            msg = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35472);
            return false;
        }
        this.resistance = r;
        this.SetParamText();
        // The cell is removed from the circuit before its r changes and added back afterwards;
        // SetU uses the same order.
        this.RunElectrics.Circuit.RemoveCell(this.cells[0]);
        this.cells[0].r = this.resistance;
        this.RunElectrics.Circuit.AddCell(this.cells[0]);
        msg = "";
        return true;
    }

    //设置电压值，通过仪器弹窗
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool SetU(float voltage, out string msg)
    {
        // No range check is made: any voltage, negative included, is stored, and the method always
        // returns true with an empty message.
        this.voltage = voltage;
        this.SetParamText();
        this.RunElectrics.Circuit.RemoveCell(this.cells[0]);
        this.cells[0].value = -voltage;
        this.RunElectrics.Circuit.AddCell(this.cells[0]);
        msg = "";
        return true;
    }

    //设置电学参数文本
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetParamText()
    {
        string text = "";
        // The text lists voltage first and then resistance, each between its own lookup strings,
        // and is passed to the base overload.
        text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35238) + this.voltage.ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35250);
        text = text + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35258) + this.resistance.ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33776);
        this.SetParamText(text);
    }

    //设置参数面板
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void SetPropertyPanel()
    {
        // The shared list is cleared first because ApplyPropertyPanel reads entries by position;
        // the order added here (name, voltage, resistance, display flag) must match what it reads.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 155f);
        Lab3D.isPropertySetsFormHasBLButton = true;

        PropertySet set = new PropertySet();
        set.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33552);
        set.strEnd = "";
        set.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7690);
        set.strPlaceholder = "";
        set.strProperty = this.labObj.showName;
        // The name field can't be left empty.
        set.isStrCannotEmpty = true;
        set.isNameOrder = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35274);
        set.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35284);
        set.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        set.strPlaceholder = "";
        set.fProperty = this.voltage;
        set.isStrCannotEmpty = true;
        // The panel limits voltage to the range 0 to float.MaxValue, inclusive at both ends,
        // although SetU itself accepts negative values.
        set.isdMinMax = true;
        set.dmin = 0d;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35292);
        set.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33566);
        set.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
        set.strPlaceholder = "";
        set.fProperty = this.resistance;
        set.isStrCannotEmpty = true;
        // Resistance has the same inclusive range of 0 to float.MaxValue, which matches SetR's
        // refusal of negative values.
        set.isdMinMax = true;
        set.dmin = 0d;
        set.isdminInclude = true;
        set.dmax = float.MaxValue;
        set.isdmaxInclude = true;
        Lab3D.propertySets.Add(set);

        set = new PropertySet();
        set.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33610);
        set.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7746);
        set.bProperty = this.isShowParam;
        Lab3D.propertySets.Add(set);
    }

    //应用参数面板
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void ApplyPropertyPanel()
    {
        // The index advances in the same order SetPropertyPanel added the sets.
        int profilingItemNO = 0;
        string msg = "";
        this.labObj.showName = Lab3D.propertySets[profilingItemNO++].strProperty;
        this.voltage = Lab3D.propertySets[profilingItemNO++].fProperty;
        float r = Lab3D.propertySets[profilingItemNO++].fProperty;
        this.isShowParam = Lab3D.propertySets[profilingItemNO++].bProperty;
        this.SetShowParam(this.isShowParam);
        // SetU runs before SetR, and both write into the same msg, which is not read afterwards,
        // so a refused resistance leaves the old value in place with no message shown.
        this.SetU(this.voltage, out msg);
        this.SetR(r, out msg);
    }
}
