/*
 * Models a six-position band switch as one common node (node 0) joined by six resistor cells to
 * nodes 1 to 6. Of these, only the cell for the current gear is put back into the circuit.
 * InitCircuit builds the nodes, cells, menu and dropdown property, and registers the stored values
 * in labObj's lists. Start reads those values back into the fields and cells, and
 * AfterCircuitUpdate writes them out again. Gear changes arrive from the knob action or from
 * dropdown edits, and both paths end in UpdateGear, which turns the knob model and swaps the
 * active cell.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using System;

public class _KaiGuan_BoDuan_S : ElectricsDevice
{
	#region 内部参数
	private float resistance = 0;
	private int gear = 0;//挡位，1到6
	private GameObject XuanNiu;
	private ElecPropertyItemDropdown itemGear;
	#endregion
	protected override void InitCircuit()
	{
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
		labObj.labMenu.isShowing = false;
		labObj.isMenuEnable = true;
		// The display name takes everything after the last "(" in the object name: for "X(3)", the
		// index is 1, so Substring(2, 2) gives "3)".
		labObj.showName = "波段 " + labObj.name.Substring(labObj.name.LastIndexOf("(") + 1, labObj.name.Length - labObj.name.LastIndexOf("(") - 1);

		labObj.labMenu.strMenu = new string[1];
		labObj.labMenu.strMenu[0] = "见下表";
		labObj.labMenu.iMenuState = new int[1];
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.iCount = 1;

		// Node 0 is the common terminal, and nodes 1 to 6 are the band outputs, one per gear.
		nodes = new CircuitNode[7];
		for (int i = 0; i < nodes.Length; i++)
		{
			nodes[i] = new CircuitNode();
		}

		cells = new CircuitCell[6];
		// Cell i joins node 0 to node i+1, so gear g uses cells[g-1], and every cell shares the
		// same resistance.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0, resistance);
		cells[1] = new CircuitCell(nodes[0], nodes[2], CircuitCellType.R, 0, resistance);
		cells[2] = new CircuitCell(nodes[0], nodes[3], CircuitCellType.R, 0, resistance);
		cells[3] = new CircuitCell(nodes[0], nodes[4], CircuitCellType.R, 0, resistance);
		cells[4] = new CircuitCell(nodes[0], nodes[5], CircuitCellType.R, 0, resistance);
		cells[5] = new CircuitCell(nodes[0], nodes[6], CircuitCellType.R, 0, resistance);

		// Slot 0 of floatDates and intDates holds resistance and gear. Start and
		// AfterCircuitUpdate read and write these same slots, so the order of the Add calls
		// matters.
		labObj.floatDates.Add(resistance);
		labObj.intDates.Add(gear);

		itemGear = new ElecPropertyItemDropdown(ElecDevKaiGuanHelper.GetStateTextBoDuan(gear - 1), ElecDevKaiGuanHelper.GetStateTextBoDuan());
		itemGear.OnValueChanged += ItemGear_OnValueChanged;
		itemGear.Name = "波段开关";
		itemGear.Editable = true;
		XuanNiu = transform.Find("玄钮").gameObject;
		UpdateGear();
	}

	public override void Start()
	{
		base.Start();
		// Stored values replace the defaults, and resistance is copied into both value and r of
		// every cell so all six match.
		resistance = labObj.floatDates[0];
		gear = labObj.intDates[0];
		cells[0].value = resistance;
		cells[0].r = resistance;
		cells[1].value = resistance;
		cells[1].r = resistance;
		cells[2].value = resistance;
		cells[2].r = resistance;
		cells[3].value = resistance;
		cells[3].r = resistance;
		cells[4].value = resistance;
		cells[4].r = resistance;
		cells[5].value = resistance;
		cells[5].r = resistance;
		// Runs again so that the knob angle and the connected cell follow the restored gear.
		UpdateGear();

		SetParamText();
		SetShowParam(isShowParam);
	}
	/// <summary>
	/// 电路更新后处理过程。子类重写实现
	/// </summary>
	protected override void AfterCircuitUpdate()
	{
		labObj.floatDates[0] = resistance;
		labObj.intDates[0] = gear;
	}
	#region 设备动作
	/// <summary>
	/// 旋钮
	/// </summary>
	/// <param name="index">第几档</param>
	public override void TrunXuanNiu(string flag, int index, bool low)
	{
		switch (flag)
		{
			case "玄钮":
				// index is zero-based and gear is one-based, so index 2 selects gear 3.
				gear = index + 1;
				itemGear.Value = ElecDevKaiGuanHelper.GetStateTextBoDuan(index);
				break;
			default:
				// An unknown flag returns before UpdateGear, leaving the gear and the circuit
				// unchanged.
				Debug.LogError("的翻转动作代码" + flag + "错误");
				return;
		}
		UpdateGear();
	}
	#region 私有函数
	/// <summary>
	/// 更新电路。先移除电阻，再添加电阻，需要这么操作。
	/// </summary>
	private void UpdateGear()
	{
		// Gears outside 1 to 6 are logged and rejected before any rotation or cell change, which
		// keeps cells[gear - 1] within the array.
		if (gear < 1)
		{
			Debug.LogError("挡位" + gear + "错误");
			return;
		}
		if (gear > 6)
		{
			Debug.LogError("挡位" + gear + "错误");
			return;
		}
		// The knob's y angle is (gear - 1) * 36 degrees: gear 1 sits at 0 and gear 6 at 180.
		switch (gear)
		{
			case 1:
				XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localRotation.x, 0, XuanNiu.transform.localRotation.z);
				break;
			case 2:
				XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localRotation.x, 36f, XuanNiu.transform.localRotation.z);
				break;
			case 3:
				XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localRotation.x, 72f, XuanNiu.transform.localRotation.z);
				break;
			case 4:
				XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localRotation.x, 108f, XuanNiu.transform.localRotation.z);
				break;
			case 5:
				XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localRotation.x, 144f, XuanNiu.transform.localRotation.z);
				break;
			case 6:
				XuanNiu.transform.localRotation = Quaternion.Euler(XuanNiu.transform.localRotation.x, 180f, XuanNiu.transform.localRotation.z);
				break;
			default:
				break;
		}
		// All six cells are removed before the selected one is added, so the previous gear's cell
		// does not stay connected alongside the new one.
		RunElectrics.Circuit.RemoveCell(cells);

		RunElectrics.Circuit.AddCell(cells[gear - 1]);
	}
	private void XiuFu()
	{
	}
	private void ItemGear_OnValueChanged()
	{
		// GetStateBoDuan turns the dropdown text into a zero-based index. Adding 1 gives the gear,
		// while the knob component receives the zero-based value.
		gear = ElecDevKaiGuanHelper.GetStateBoDuan(this.itemGear.Value) + 1;
		this.XuanNiu.GetComponent<ElectricsDeviceXuanNiu_S>().Gear = ElecDevKaiGuanHelper.GetStateBoDuan(this.itemGear.Value);
		UpdateGear();
	}
	#endregion
	#endregion
}
