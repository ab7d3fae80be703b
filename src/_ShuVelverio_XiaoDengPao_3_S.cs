/*
 * Models a small bulb as one resistor cell with resistance V²/P, defaulting to 3 V and 0.9 W.
 * InitCircuit registers the cell and two editable rating fields on the property panel. Unlike the
 * 6 V bulb, the change handlers recompute rated_current themselves, so AfterCircuitUpdate uses it
 * as stored. Each update either latches a burnout that removes the cell, or sets light intensity
 * and filament colour from the current ratio. XiuFu restores the cell.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _ShuVelverio_XiaoDengPao_3_S : ElectricsDevice
{
    /// <summary>
    /// Checked first in AfterCircuitUpdate; while true the bulb does no further work.
    /// </summary>
    private bool burnout = false;

    private float rated_voltage = 3f;
    private float rated_power = 0.9f;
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

        // Defaults give 0.9 / 3 = 0.3 A rated current and 9 / 0.9 = 10 Ω.
        rated_current = rated_power / rated_voltage;
        resistance = rated_voltage * rated_voltage / rated_power;

        nodes = new CircuitNode[2];

        nodes[0] = new CircuitNode();
        nodes[1] = new CircuitNode();

        cells = new CircuitCell[1];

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
        Color col = default(Color);
        if (burnout)
        {
            return;
        }
        // Abs keeps the check independent of current direction.
        current = Mathf.Abs(cells[0].i);
        // With the defaults the limit is 1.3 × 0.3 = 0.39 A.
        if (current > 1.3 * rated_current)
        {
            burnout = true;

            // Taking the cell out and zeroing i stops it conducting until XiuFu adds it back.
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
        // Resistance follows edited ratings, as rated_current does.
        cells[0].value = rated_voltage * rated_voltage / rated_power;
        RunElectrics.Circuit.hasChanged = true;

        // For example, 0.15 A against 0.3 A gives intensity 1.5; at rated current it is 3.
        intensity = 3f * current / rated_current;
        PointLight.enabled = true;
        PointLight.intensity = intensity;

        SetTextColor(Color.white);
        SetShowMsg(false);

        power_rate = current / rated_current;
        if (power_rate < 0) power_rate = 0;
        else if (power_rate > 1f) power_rate = 1f;
        // 0.15 / 0.3 = 0.5 falls between 0.1 and 0.8, so the filament turns red; at 0.8 or more,
        // or 0.1 or less, it is white.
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
    /// Clears the latch and re-registers the same cell so updates resume.
    /// </summary>
    void XiuFu() {
        burnout = false;
        RunElectrics.Circuit.AddCell(cells[0]);
  
    }
    void OnRatedVoltageChanged()
    {
        rated_voltage = itemV.Value;
        // Kept in step on every edit so the next burnout check uses the new rating.
        rated_current = rated_power / rated_voltage;
    }

    void OnRatedPowerChanged()
    {
        rated_power = itemW.Value;
        // Same recomputation as for voltage edits.
        rated_current = rated_power / rated_voltage;
    }
}
