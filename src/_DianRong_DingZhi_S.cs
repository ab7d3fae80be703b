/*
 * Models a two-node capacitive element in the lab circuit. It builds one type-C cell between two
 * new nodes, gives a freshly placed object a unique display name and a two-item menu, and
 * publishes capacity, current and voltage as named entries in LabProgram.BLs. Capacity,
 * resistance, over_U and isShowParam are stored in labObj.floatDates and boolDates at fixed
 * positions, so the order InitCircuit appends them must match what Start reads and
 * AfterCircuitUpdate writes. Capacity can be edited through the property panel or through
 * WriteBLToObj. Both paths write it into cells[0].value and set a changed flag, and
 * AfterCircuitUpdate then republishes the values.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _DianRong_DingZhi_S : ElectricsDevice
{
    bool isBreak = false;
    float resistance;
    float capacity;
    float over_U;
    protected override void InitCircuit()
    {
        // The append order sets the indices used later: capacity at 0, resistance at 1, over_U at
        // 2, and the show flag at bool index 0.
        labObj.floatDates.Add(capacity);
        labObj.floatDates.Add(resistance); 
        labObj.floatDates.Add(over_U);
        labObj.boolDates.Add(isShowParam);

        nodes = new CircuitNode[2];

        nodes[0] = new CircuitNode();

        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];

        // The single cell spans nodes[0] to nodes[1], with its value field holding the capacity
        // and r the resistance; both are later updated in place.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.C, resistance, capacity);

        RunElectrics.Circuit.AddCell(cells);
        SetParamText();

        // Only a newly placed object gets a generated name; while loading, the stored showName is
        // kept.
        if (!Lab3D.isLoading)
        {
            int iObjCount = 0;
            labObj.showName = "电容" + (Lab3D.ObjNameNO - 1 + iObjCount);
            // On any clash with another object's name the suffix is bumped and i is reset to -1,
            // so the loop's increment restarts the scan at index 0. Example: with ObjNameNO 5 and
            // an existing 电容4 the name becomes 电容5, and if that is also taken, 电容6.
            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (this.labObj == Lab3D.labObjs[i])
                    continue;
                if (this.labObj.showName == Lab3D.labObjs[i].showName)
                {
                    iObjCount++;
                    labObj.showName = "电容" + (Lab3D.ObjNameNO - 1 + iObjCount);
                    i = -1;
                }
            }
        }

        labObj.isMenuEnable = true;
        labObj.labMenu = new LabMenu();
        labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
        // iCount and the lengths of strMenu and iMenuState must agree; both entries start in
        // State3.
        labObj.labMenu.iCount = 2;
        labObj.labMenu.strMenu = new string[2];
        labObj.labMenu.iMenuState = new int[2];
        labObj.labMenu.isShowing = false;
        labObj.labMenu.strMenu[0] = "放电";
        labObj.labMenu.iMenuState[0] = (int)LabMenu.MenuState.State3;
        labObj.labMenu.strMenu[1] = "反转";
        labObj.labMenu.iMenuState[1] = (int)LabMenu.MenuState.State3;
        labObj.settingDialogName = "设置参数-电容";
    }
    public override void Start()
    {
        base.Start();

        capacity = labObj.floatDates[0];
        resistance = labObj.floatDates[1];
        over_U = labObj.floatDates[2];
        isShowParam = labObj.boolDates[0];

        // Whatever resistance was stored, a fixed 1e-08 is used from here on.
        resistance = 1e-08f;
        cells[0].r = resistance;
        cells[0].value = capacity;

        SetParamText();
        SetShowParam(isShowParam);

        // Three entries are registered under showName plus a suffix, and WriteBLToObj and
        // AfterCircuitUpdate locate them by these exact names.
        LabProgram.BL bl = new LabProgram.BL();
        bl.name = labObj.showName + "电容法";
        bl.strType = "";
        bl.strNote = "电容";
        bl.strInitValue = capacity.ToString();
        bl.strValue = capacity.ToString();
        LabProgram.BLs.Add(bl);

        // strType f makes WriteBLToObj skip this entry and the next one; AfterCircuitUpdate fills
        // their strValue with the cell current and voltage.
        bl = new LabProgram.BL();
        bl.name = labObj.showName + "时间常数";
        bl.strType = "f";
        bl.strNote = "电流";
        bl.strInitValue = cells[0].i.ToString();
        bl.strValue = resistance.ToString();
        LabProgram.BLs.Add(bl);

        bl = new LabProgram.BL();
        bl.name = labObj.showName + "时间常量";
        bl.strType = "f";
        bl.strNote = "电压";
        bl.strInitValue = cells[0].u.ToString();
        bl.strValue = resistance.ToString();
        LabProgram.BLs.Add(bl);
    }
    /// <summary>
    /// Takes the capacity from the first non-f entry named showName plus 电容法 and clamps negatives
    /// to 0. float.Parse throws on non-numeric text, and the changed flag is set even when no entry
    /// matched.
    /// </summary>
    public void WriteBLToObj(string strSubBL)
    {
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (LabProgram.BLs[i].strType == "f")
                continue;
            if (!LabProgram.BLs[i].name.StartsWith(this.labObj.showName))
                continue;
            if (LabProgram.BLs[i].name != this.labObj.showName + "电容法")
                continue;
            if (!LabProgram.BLs[i].name.EndsWith("电容法"))
                continue;

            capacity = float.Parse(LabProgram.BLs[i].strValue);

            if(capacity < 0)
            {
                capacity = 0;
            }
                
            this.cells[0].value = this.capacity;
            break;
        }

        ElectricsCommon.hasChanged = true;
    }
    protected override void AfterCircuitUpdate()
    {
        // Writes state back at the same indices Start reads, then refreshes the label and the
        // published values.
        labObj.floatDates[0] = capacity;
        labObj.floatDates[1] = resistance;
        labObj.floatDates[2] = over_U;
        labObj.boolDates[0] = isShowParam;

        SetParamText();
        SetShowParam(isShowParam);

        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (!LabProgram.BLs[i].name.StartsWith(this.labObj.showName))
                continue;

            if (LabProgram.BLs[i].name == this.labObj.showName + "电容法")
            {
                LabProgram.BLs[i].strValue = capacity.ToString();
            }
            else if (LabProgram.BLs[i].name == this.labObj.showName + "时间常数")
            {
                LabProgram.BLs[i].strValue = this.cells[0].i.ToString();
            }
            else if (LabProgram.BLs[i].name == this.labObj.showName + "时间常量")
            {
                LabProgram.BLs[i].strValue = this.cells[0].u.ToString();
            }
        }
    }

    protected override void SetParamText()
    {
        // For example, a capacity of 0.001 gives the label C=0.001F.
        string strP = "C=" + capacity.ToString() + "F";
        SetParamText(strP);
    }
    void XiuFu()
    {
    }
    protected override void SetPropertyPanel()
    {
        PropertySet p = null;
        // ApplyPropertyPanel reads these entries by position: name, capacity, then the show flag.
        Lab3D.propertySets.Clear();
        Lab3D.rectPropertyRect = new Rect(0, 0, 230, 130);
        Lab3D.isPropertySetsFormHasBLButton = true;
        if (true)
        {
            p = new PropertySet();
            p.strName = "组件名称";
            p.strEnd = "";
            p.strType = "s";
            p.strPlaceholder = "";
            p.strProperty = this.labObj.showName;
            p.isStrCannotEmpty = true;
            p.isNameOrder = true;
            Lab3D.propertySets.Add(p);
        }
        if (true)
        {
            p = new PropertySet();
            p.strName = "C=";
            p.strEnd = "V";
            p.strType = "d";
            p.strPlaceholder = "";
            p.fProperty = capacity;
            p.isStrCannotEmpty = true;
            // The capacity input is limited to the inclusive range 0 to float.MaxValue.
            p.isdMinMax = true;
            p.dmin = 0;
            p.isdminInclude = true;
            p.dmax = float.MaxValue;
            p.isdmaxInclude = true;
            Lab3D.propertySets.Add(p);
        }
        if (true)
        {
            p = new PropertySet();
            p.strName = "电压表/I-t曲线";
            p.strType = "b";
            p.bProperty = isShowParam;
            Lab3D.propertySets.Add(p);
        }
    }
    protected override void ApplyPropertyPanel()
    {
        int i = 0;
        labObj.showName = Lab3D.propertySets[i++].strProperty;
        capacity = Lab3D.propertySets[i++].fProperty;
        isShowParam = Lab3D.propertySets[i++].bProperty;

        if (cells.Length != 0)
            cells[0].value = capacity;

        // Marks the circuit for recomputation so the new capacity takes effect.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
