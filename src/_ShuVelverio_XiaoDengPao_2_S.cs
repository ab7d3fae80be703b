/*
 * Models a small bulb as one resistor cell between two nodes, with resistance V²/P taken from its
 * rated voltage and power. InitCircuit builds the cell, registers it with the shared circuit and
 * adds two editable rating fields to the property panel; their change handlers only store the new
 * ratings. After each solve, AfterCircuitUpdate reads the cell's current and latches a burnout
 * above 1.3 times rated current, taking the cell out of the circuit. Otherwise it drives light
 * intensity and filament colour from the current ratio. XiuFu clears the latch and puts the cell
 * back.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _ShuVelverio_XiaoDengPao_2_S : ElectricsDevice
{
    /// <summary>
    /// Once set, AfterCircuitUpdate returns at once and the cell stays out of the circuit until
    /// XiuFu runs.
    /// </summary>
    private bool burnout = false;

    private float rated_voltage = 6f;
    private float rated_power = 3f;
    private float rated_current;
    private float resistance;

    private Light PointLight;

    private GameObject gmeObjDengSi;

    private ElecPropertyItemInputFloat itemV;//额定电压
    private ElecPropertyItemInputFloat itemW;//额定功率

    Color col;

    protected override void InitCircuit()
    {
        PointLight = transform.Find("Light").GetComponent<Light>();
        gmeObjDengSi = transform.Find("13_xiaodengpao/g").gameObject;

        // With the defaults, 3 W / 6 V gives 0.5 A rated current and 36 / 3 gives 12 Ω.
        rated_current = rated_power / rated_voltage;
        resistance = rated_voltage * rated_voltage / rated_power;

        nodes = new CircuitNode[2];

        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];

        // Its current i is read back after every solve, and its value is rewritten there from the
        // ratings.
        cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

        RunElectrics.Circuit.AddCell(cells[0]);

        itemV = new ElecPropertyItemInputFloat(rated_voltage, 0, true, 10, true);
        itemV.Name = "额定电压";
        itemV.Editable = true;
        itemV.OnValueChanged += OnRatedVoltageChanged;

        itemW = new ElecPropertyItemInputFloat(rated_power, 0, true, 10, true);
        itemW.Name = "额定功率";
        itemW.Editable = true;
        itemW.OnValueChanged += OnRatedPowerChanged;

        PropertyPanelViewModel.Title = "小灯泡";
        PropertyPanelViewModel.AddPropertyItems(new ElecPropertyItem[] { itemV, itemW });
    }

    protected override void AfterCircuitUpdate()
    {
        float power_rate = default(float), current = default(float), intensity = default(float);
        Color col=default(Color);
        if (burnout)
        {
            return;
        }
        // Abs makes the limit apply whichever way current flows through the cell.
        current = Mathf.Abs(cells[0].i);
        // Recomputed here because the panel handlers only store the ratings.
        rated_current = rated_power / rated_voltage;
        // With the defaults the limit is 1.3 × 0.5 = 0.65 A.
        if (current > 1.3 * rated_current)
        {
            burnout = true;

            // Removing the cell and zeroing its current leaves the bulb dark and out of the solve
            // until XiuFu re-adds it.
            RunElectrics.Circuit.RemoveCell(cells[0]);
            cells[0].i = 0;

            PointLight.enabled = false;
            PointLight.intensity = 0;
            gmeObjDengSi.GetComponent<MeshRenderer>().material.color = Color.white;

           SetMsgText("电压超过极限，烧断！");
            SetTextColor(Color.yellow);
            SetShowMsg(true);
            return;

        }
        // Resistance is recomputed from the panel values each update, as is rated_current, so the
        // burnout limit and brightness follow edits.
        cells[0].value = rated_voltage * rated_voltage / rated_power;
        RunElectrics.Circuit.hasChanged = true;

        // At rated current intensity is 3; at 0.25 A against 0.5 A it is 1.5, and it can reach 3.9
        // before burnout.
        intensity = 3f * current / rated_current;
        PointLight.enabled = true;
        PointLight.intensity = intensity;

        SetTextColor(Color.white);
        SetShowMsg(false);

        power_rate = current / rated_current;
        if (power_rate < 0) power_rate = 0;
        else if (power_rate > 1) power_rate = 1;
        // A ratio above 0.1 and below 0.8 paints the filament red, e.g. 0.3 A / 0.5 A = 0.6;
        // otherwise it is white.
        if (power_rate > 0.1f)
        {
            if (power_rate >= 0.8f)
            {
                col = Color.white;
            }
            else
            {
                col = Color.red;
            }
        }
        else
        {
            col = Color.white;
        }
        gmeObjDengSi.GetComponent<MeshRenderer>().material.color = col;
    }

    /// <summary>
    /// Re-adds the same cell object, so the next update resumes normal checks.
    /// </summary>
    void XiuFu() {
        burnout = false;
        RunElectrics.Circuit.AddCell(cells[0]);
  
    }
    /// <summary>
    /// rated_current and resistance pick this up on the next AfterCircuitUpdate.
    /// </summary>
    void OnRatedVoltageChanged()
    {
        rated_voltage = itemV.Value;
    }

    void OnRatedPowerChanged()
    {
        rated_power = itemW.Value;
    }
}
