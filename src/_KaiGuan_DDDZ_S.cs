/*
 * Models a knife switch as one resistor cell between two nodes, added to the circuit when the
 * switch is closed (state 0) and removed when it is open (state 1). InitCircuit builds the cell
 * and registers resistance and state in labObj's float and int lists. Start restores those values,
 * sets the handle angle and reapplies the state, and AfterCircuitUpdate saves them back. The lever
 * action sets the state from its angle and calls OnStateChanged.
 */
using UnityEngine;
using Lab.Electrics.Kernel;

public class _KaiGuan_DDDZ_S : ElectricsDevice
{
	#region 内部参数
	private int state = 0;//状态。0：接通，1：断开
	private float resistance = 0;

	/// <summary>
	/// 拉杆--手柄
	/// </summary>
	public GameObject gmeHandle;
	#endregion
	protected override void InitCircuit()
	{
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
		labObj.labMenu.isShowing = false;
		labObj.isMenuEnable = true;
		labObj.showName = "DDDZ闸刀 " + labObj.name.Substring(labObj.name.LastIndexOf("(") + 1, labObj.name.Length - labObj.name.LastIndexOf("(") - 1);

		labObj.labMenu.strMenu = new string[1];
		labObj.labMenu.strMenu[0] = "见下表";
		labObj.labMenu.iMenuState = new int[1];
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.iCount = 1;

		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();

		cells = new CircuitCell[1];
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);

		labObj.floatDates.Add(resistance);
		labObj.intDates.Add(state);

		// State starts at 0 here, so the cell joins the circuit as soon as it is created.
		OnStateChanged();
	}

	public override void Start()
	{
		base.Start();
		resistance = labObj.floatDates[0];
		state = labObj.intDates[0];
		cells[0].value = resistance;
		cells[0].r = resistance;

		// The handle sits at 90 degrees about z when closed and at 150 degrees when open.
		if (state == 0)
		{
			gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 90);
		}
		else
		{
			gmeHandle.transform.localEulerAngles = new Vector3(0, 0, 150);
		}

		OnStateChanged();

		SetParamText();
		SetShowParam(isShowParam);
	}
	/// <summary>
	/// 电路更新后处理过程。子类重写实现
	/// </summary>
	protected override void AfterCircuitUpdate()
	{
		labObj.floatDates[0] = resistance;
		labObj.intDates[0] = state;
	}
	#region 设备动作
	/// <summary>
	/// 拉杆
	/// </summary>
	/// <param name="angle">0:水平，负数表示向上扳动的角度</param>
	public override void TrunLaGan(string flag, float angle)
	{
		// The flag is ignored. Angles below 0.737 close the switch, and 0.737 or more open it.
		if (angle < 0.737)
		{
			state = 0;
		}
		else
		{
			state = 1;
		}
		OnStateChanged();
	}

	#region 私有函数
	private void OnStateChanged()
	{
		// State 0 adds the cell, and any other value removes it.
		if (state == 0)
		{
			RunElectrics.Circuit.AddCell(cells[0]);
		}
		else
		{
			RunElectrics.Circuit.RemoveCell(cells[0]);
		}
	}
	#endregion
	#endregion
}
