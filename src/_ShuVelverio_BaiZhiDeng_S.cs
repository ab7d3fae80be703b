/*
 * Models an incandescent lamp as one resistor cell between two nodes and drives a point light from
 * the current through it. InitCircuit builds and registers the cell and adds editable panel rows;
 * each circuit update then either burns the lamp out or refreshes its resistance and brightness.
 */
using UnityEngine;
using UnityEngine.UI;
using Lab.Electrics.Kernel;

public class _ShuVelverio_BaiZhiDeng_S : ElectricsDevice
{
	private bool burnout = false;
	//额定电压 V
	private float rated_voltage = 220f;
	//额定功率 W
	private float rated_power = 100f;
	//额定电流 A
	private float rated_current;
	//电阻 R = U^2/P Ohm
	private float resistance;
	private Light PointLight;

	protected override void InitCircuit ()
	{
		PointLight = transform.Find("BaiDeng/Light").GetComponent<Light>();
		//控件初始化
		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		cells = new CircuitCell[1];
		//电路参数计算
		resistance = rated_voltage * rated_voltage / rated_power;
		//电路图构造
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
		RunElectrics.Circuit.AddCell(cells[0]);
		// With the defaults, 100 / 220 gives about 0.45 A; the panel edits below recompute it,
		// while resistance is re-applied only after circuit updates.
		rated_current = rated_power / rated_voltage;
		//控制面板初始化
		PropertyPanelViewModel.Title = "白炽灯";
		//创建控制面板RatedVoltage一行
		var itemV = new ElecPropertyItemInputFloat(rated_voltage, 0, true, 1000, true);
		itemV.Name = "额定电压（伏）";
		itemV.Editable = true;
		itemV.OnValueChanged += () =>
		{
			//额定电压值
			rated_voltage = itemV.Value;
			rated_current = rated_power / rated_voltage;
		};
		//创建控制面板RatedPower一行
		var itemw = new ElecPropertyItemInputFloat(rated_power, 0, true, 1000, true);
		itemw.Name = "额定功率（瓦）";
		itemw.Editable = true;
		itemw.OnValueChanged += () =>
		{
			//额定功率值
			rated_power = itemw.Value;
			rated_current = rated_power / rated_voltage;
		};
		PropertyPanelViewModel.AddPropertyItems( itemV , itemw);
	}
	protected override void AfterCircuitUpdate()
	{
		float current = Mathf.Abs(cells[0].i);
		//更新电阻值
		//实际电流
		float actual_current;
		// Once burnt out, the lamp ignores further updates; a current above 1.1 times rated, about
		// 0.5 A at defaults, burns it out.
		if (!burnout)
		{
			//烧毁，发光强度归零
			if (current > 1.1 * rated_current)
			{
				//更新电路状态
				burnout = true;
				//信息显示
				SetMsgText("烧毁");
				SetTextColor(Color.yellow);
				SetShowMsg(true);
				// Removing the cell leaves the lamp as an open circuit.
				RunElectrics.Circuit.RemoveCell(cells[0]);
				cells [0].i = 0;
				PointLight.enabled = false;
				PointLight.intensity = 0;
				return;
			}
			else
			{
				cells[0].value = rated_voltage * rated_voltage / rated_power;
				// The resistance may have changed through panel edits, so the circuit is flagged
				// to be solved again.
				RunElectrics.Circuit.hasChanged = true;
				actual_current = current / rated_current;
				PointLight.enabled = true;
				// Brightness is the current relative to rated current, so it is 1 at exactly rated
				// current.
				PointLight.intensity = actual_current;
				return;
			}
		}
	}
	private void XiuFu()
	{
		//恢复显示信息
		SetShowMsg(false);
		SetTextColor(Color.white);
		//恢复闭合前状态
		burnout = false;
		// Puts back the cell that was removed on burnout.
		RunElectrics.Circuit.AddCell(cells[0]);
		//恢复电源
		PointLight.enabled = true;
		//实际电流
		float actual_current = Mathf.Abs(cells[0].i)/rated_current;
		PointLight.intensity = actual_current;
	}
}
