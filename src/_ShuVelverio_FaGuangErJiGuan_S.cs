/*
 * Models a two-terminal circuit element that switches its resistance by the direction and size of
 * the voltage across it, and lights up when enough current flows the right way. It picks a variant
 * from markers in its scene object's name, builds one resistor cell between two nodes, and keeps
 * its parameters in labObj.floatDates and labObj.boolDates so they survive saving and loading.
 * FixedUpdate picks the cell's resistance before each solve. AfterCircuitUpdate reads the solved
 * current to decide on breakdown and lighting. SetPropertyPanel and ApplyPropertyPanel exchange
 * the same parameters with the property form in a fixed order.
 */
using System;
using System.Linq;
using UnityEngine;
using Lab.Electrics.Kernel;

public class _ShuVelverio_FaGuangErJiGuan_S : ElectricsDevice
{
    public GameObject gmeSphere;
    public Light lightDot;
    public Light lightMain;

    /// <summary>
    /// Variant tag set in InitCircuit. It chooses the emission colour and the parameter label, and
    /// when it is empty the light handling is skipped.
    /// </summary>
    string strType;
    bool isBreakdown;

    /// <summary>
    /// Current limit for breakdown. The float.MaxValue default means breakdown never triggers until
    /// the user sets a limit.
    /// </summary>
    float breakdown_current = float.MaxValue;
    /// <summary>
    /// Kept as a negative voltage: the property form shows and takes its magnitude, and
    /// ApplyPropertyPanel negates it.
    /// </summary>
    float breakdown_back_V;
    float resistance;

    float resistance_fx;
    float QiLiangDianliu;

    protected override void InitCircuit()
    {
        // Tested in this order so that names holding the first marker together with either other
        // marker fall through to the later branches.
        if (labObj.gmeObj.name.Contains("陵") && !labObj.gmeObj.name.Contains("激") && !labObj.gmeObj.name.Contains("放"))
        {
            resistance = 170;
            strType = "激光器";
        }
        else if (labObj.gmeObj.name.Contains("激"))
        {
            resistance = 220;
            strType = "激";
        }
        else if (labObj.gmeObj.name.Contains("放"))
        {
            resistance = 310;
            strType = "放";
        }
        else
        {
            resistance = 1;
            strType = "";
        }

        // Slot order is fixed: 0 forward resistance, 1 reverse resistance, 2 breakdown current, 3
        // breakdown voltage, 4 light threshold. Start, AfterCircuitUpdate and this block all
        // depend on it.
        labObj.floatDates.Add(resistance);
        labObj.floatDates.Add(resistance_fx);
        labObj.floatDates.Add(breakdown_current);
        labObj.floatDates.Add(breakdown_back_V);
        labObj.floatDates.Add(QiLiangDianliu);
        labObj.boolDates.Add(false);

        // One resistor cell between the two nodes. Its r and value are swapped at runtime instead
        // of rebuilding the cell.
        nodes = new CircuitNode[2];
        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, resistance, resistance);

        RunElectrics.Circuit.AddCell(cells[0]);

        SetParamText();

        // Auto-naming is skipped while loading so that saved names are kept.
        if (!Lab3D.isLoading)
        {
            int a = 0;
            bool isSameName = true;
            // Counts up from Lab3D.ObjNameNO - 1 until no other object has the same showName. For
            // example, with ObjNameNO 3 and another object already named "数2", a becomes 1 and the
            // name becomes "数3".
            while (isSameName)
            {
                if (labObj.gmeObj.name.Contains("陵"))
                {
                    labObj.showName = "激光器" + (Lab3D.ObjNameNO - 1 + a);
                }
                else
                {
                    labObj.showName = "数" + (Lab3D.ObjNameNO - 1 + a);
                }

                isSameName = false;
                for (int i = 0; i < Lab3D.labObjs.Count; i++)
                {
                    if (labObj == Lab3D.labObjs[i])
                    {
                        continue;
                    }

                    if (labObj.showName == Lab3D.labObjs[i].showName)
                    {
                        a++;
                        isSameName = true;
                        break;
                    }
                }
            }
        }

        labObj.isMenuEnable = true;

        // Three menu entries, each starting in state 2. AfterCircuitUpdate switches entry 1
        // between 2 and 0 depending on breakdown.
        labObj.labMenu = new LabMenu();
        labObj.labMenu.iCount = 3;

        labObj.labMenu.menuPosition = new Vector3(30, 30);
        labObj.labMenu.iMenuState = new int[labObj.labMenu.iCount];
        labObj.labMenu.strMenu = new string[labObj.labMenu.iCount];

        labObj.labMenu.isShowing = false;

        labObj.labMenu.strMenu[0] = "状态";
        labObj.labMenu.iMenuState[0] = 2;
        labObj.labMenu.strMenu[1] = "属性";
        labObj.labMenu.iMenuState[1] = 2;
        labObj.labMenu.strMenu[2] = "观察";
        labObj.labMenu.iMenuState[2] = 2;

        labObj.settingDialogName = "_ShuVelverio_FaGuangErJiGuan_S";
    }

    public override void Start()
    {
        base.Start();

        // Saved data with fewer than five floats is rebuilt from the current field values, so the
        // index reads below stay in range.
        if (labObj.floatDates.Count < 5)
        {
            labObj.floatDates.Clear();

            labObj.floatDates.Add(resistance);
            labObj.floatDates.Add(resistance_fx);
            labObj.floatDates.Add(breakdown_current);
            labObj.floatDates.Add(breakdown_back_V);
            labObj.floatDates.Add(QiLiangDianliu);
        }

        if (labObj.boolDates.Count == 0)
            labObj.boolDates.Add(isShowParam);

        resistance = labObj.floatDates[0];
        resistance_fx = labObj.floatDates[1];
        breakdown_current = labObj.floatDates[2];
        breakdown_back_V = labObj.floatDates[3];
        QiLiangDianliu = labObj.floatDates[4];
        isShowParam = labObj.boolDates[0];

        SetParamText();
        SetShowParam(isShowParam);
    }

    /// <summary>
    /// Runs before the circuit solve and chooses the cell resistance. ElectricsCommon.hasChanged is
    /// raised only when the value really differs, so a steady state does not keep forcing new
    /// solves.
    /// </summary>
    void FixedUpdate()
    {
        // The cell voltage is negated, so forward bias here means u >= 0, which selects the
        // forward resistance.
        float u = -cells[0].u;

        if (u >= 0)
        {
            if (resistance != cells[0].r)
            {
                ElectricsCommon.hasChanged = true;
            }

            cells[0].r = resistance;
            cells[0].value = resistance;
        }
        else if (u < breakdown_back_V)
        {
            if (cells[0].r != 100000000)
            {
                ElectricsCommon.hasChanged = true;
            }

            cells[0].r = 100000000;
            cells[0].value = 100000000;

            SetMsgText("正在接入电阻");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
        }
        else
        {
            // Reverse bias that stays short of breakdown uses the separately set reverse
            // resistance.
            if (cells[0].r != resistance_fx)
            {
                ElectricsCommon.hasChanged = true;
            }

            cells[0].r = resistance_fx;
            cells[0].value = resistance_fx;

            SetShowMsg(false);
        }
    }

    /// <summary>
    /// Runs after the solve. It writes the fields back into the save slots first, so the early
    /// return on breakdown still persists them.
    /// </summary>
    protected override void AfterCircuitUpdate()
    {
        labObj.floatDates[0] = resistance;
        labObj.floatDates[1] = resistance_fx;
        labObj.floatDates[2] = breakdown_current;
        labObj.floatDates[3] = breakdown_back_V;
        labObj.floatDates[4] = QiLiangDianliu;
        labObj.boolDates[0] = isShowParam;

        // Once broken down, the lights stay off and the cell stays out of the circuit. Only XiuFu
        // clears the flag.
        if (isBreakdown)
        {
            if (lightDot != null)
            {
                lightDot.enabled = false;
            }

            if (lightMain != null)
            {
                lightMain.enabled = false;
            }

            labObj.labMenu.iMenuState[1] = 2;
            return;
        }

        labObj.labMenu.iMenuState[1] = 0;

        // If the solved current exceeds the limit, the cell is removed from the circuit. Because
        // isBreakdown is now true, the lighting test below takes the lights-off branch in this
        // same call.
        if (Mathf.Abs(cells[0].i) > breakdown_current)
        {
            isBreakdown = true;

            RunElectrics.Circuit.RemoveCell(cells[0]);
            SetMsgText("正在接入电阻");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
        }

        // Lighting needs current in the negated direction above QiLiangDianliu, which defaults to
        // 0.
        if (-cells[0].i > QiLiangDianliu && !isBreakdown)
        {
            if (strType != "")
            {
                // Intensity is 100 times the current magnitude. For example, i = -0.02 gives 2, so
                // the red emission channel is 2 * 1.5 / 3 = 1.0 and the green one would be 2 / 3.
                float u = Mathf.Abs(cells[0].i) * 100;

                lightDot.enabled = true;
                lightMain.enabled = true;
                lightDot.intensity = u;
                lightMain.intensity = u;

                if (strType == "激光器")
                {
                    gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color((u * 1.5f) / 3, 0.0f, 0.0f));
                }
                else if (strType == "激")
                {
                    gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.0f, u / 3, 0.0f));
                }
                else if (strType == "放")
                {
                    gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.0f, 0.0f, (u * 1.5f) / 3));
                }
            }

            SetTextColor(Color.white);
            SetShowMsg(false);
        }
        else if (strType != "")
        {
            lightDot.enabled = false;
            lightMain.enabled = false;
            lightDot.intensity = 0;
            lightMain.intensity = 0;

            gmeSphere.GetComponent<MeshRenderer>().material.SetColor("_EmissionColor", new Color(0.0f, 0.0f, 0.0f));
        }
    }

    /// <summary>
    /// Builds the parameter label from the variant prefix, the forward resistance and the breakdown
    /// voltage magnitude, so a stored -5 reads as 5 V.
    /// </summary>
    protected override void SetParamText()
    {
        string strParamText = "";

        if (strType == "激光器")
        {
            strParamText = "激光器";
        }
        else if (strType == "激")
        {
            strParamText = "算";
        }
        else
        {
            strParamText = "数";
        }

        strParamText = strParamText + "电阻： " + resistance + "Ω";
        strParamText = strParamText + "破坏电压：    " + Mathf.Abs(breakdown_back_V) + "V";

        SetParamText(strParamText);
    }

    /// <summary>
    /// Undoes a breakdown: it clears the flag, restores the forward resistance and puts the same
    /// cell back into the circuit.
    /// </summary>
    void XiuFu()
    {
        isBreakdown = false;

        SetShowMsg(false);

        cells[0].r = resistance;
        cells[0].value = resistance;

        RunElectrics.Circuit.AddCell(cells[0]);
    }

    /// <summary>
    /// Entries are added in the exact order ApplyPropertyPanel reads them back. The light-threshold
    /// entry exists only under the same name test in both methods, which keeps the indices aligned.
    /// </summary>
    protected override void SetPropertyPanel()
    {
        Lab3D.propertySets.Clear();

        PropertySet propertySet = new PropertySet();
        propertySet.strType = "属性";
        propertySet.strName = "型号";
        propertySet.strEnd = "";
        propertySet.strProperty = labObj.showName;
        propertySet.isStrCannotEmpty = true;
        propertySet.isNameOrder = true;
        propertySet.strPlaceholder = "";
        Lab3D.propertySets.Add(propertySet);

        if (labObj.gmeObj.name.Contains("陵"))
        {
            propertySet = new PropertySet();
            propertySet.strType = "属性";
            propertySet.strName = "额定气流量";
            propertySet.strEnd = "mA";
            propertySet.fProperty = QiLiangDianliu;
            propertySet.dmin = 0;
            propertySet.dmax = float.MaxValue;
            propertySet.isdminInclude = true;
            propertySet.isdmaxInclude = true;
            propertySet.isdMinMax = true;
            propertySet.isStrCannotEmpty = true;
            propertySet.strPlaceholder = "";
            Lab3D.propertySets.Add(propertySet);
        }

        propertySet = new PropertySet();
        propertySet.strType = "属性";
        propertySet.strName = "电阻";
        propertySet.strEnd = "Ω";
        propertySet.fProperty = resistance;
        propertySet.dmin = 0;
        propertySet.dmax = float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strPlaceholder = "";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "属性";
        propertySet.strName = "常开电阻";
        propertySet.strEnd = "Ω";
        propertySet.fProperty = resistance_fx;
        propertySet.dmin = 0;
        propertySet.dmax = float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strPlaceholder = "";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "属性";
        propertySet.strName = "击穿电流";
        propertySet.strEnd = "mA";
        propertySet.fProperty = breakdown_current;
        propertySet.dmin = 0;
        propertySet.dmax = float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strPlaceholder = "";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "属性";
        propertySet.strName = "击穿电压大小";
        propertySet.strEnd = "V";
        // The negative stored breakdown voltage is shown as its magnitude.
        propertySet.fProperty = Mathf.Abs(breakdown_back_V);
        propertySet.dmin = 0;
        propertySet.dmax = float.MaxValue;
        propertySet.isdminInclude = true;
        propertySet.isdmaxInclude = true;
        propertySet.isdMinMax = true;
        propertySet.isStrCannotEmpty = true;
        propertySet.strPlaceholder = "";
        Lab3D.propertySets.Add(propertySet);

        propertySet = new PropertySet();
        propertySet.strType = "属性";
        propertySet.strName = "显示参数";
        propertySet.bProperty = isShowParam;
        Lab3D.propertySets.Add(propertySet);

        // The form is 25 units taller when the extra light-threshold row is present.
        if (labObj.gmeObj.name.Contains("陵"))
        {
            Lab3D.rectPropertyRect = new Rect(0, 0, 230, 230);
        }
        else
        {
            Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
        }

        Lab3D.isPropertySetsFormHasBLButton = true;
    }

    /// <summary>
    /// Reads the entries back positionally with a running index, so it must match the order and the
    /// conditional entry used in SetPropertyPanel.
    /// </summary>
    protected override void ApplyPropertyPanel()
    {
        PropertySet[] propertySets = Lab3D.propertySets.ToArray();
        int i = 0;

        labObj.showName = propertySets[i++].strProperty;

        if (labObj.gmeObj.name.Contains("陵"))
            QiLiangDianliu = propertySets[i++].fProperty;

        resistance = propertySets[i++].fProperty;
        resistance_fx = propertySets[i++].fProperty;
        breakdown_current = propertySets[i++].fProperty;
        // The entered magnitude is stored negated, matching the sign comparison in FixedUpdate.
        breakdown_back_V = -propertySets[i++].fProperty;
        isShowParam = propertySets[i++].bProperty;

        // Flags the circuit so that the new resistances take effect on the next solve.
        RunElectrics.Circuit.hasChanged = true;

        SetParamText();
        SetShowParam(isShowParam);
    }
}
