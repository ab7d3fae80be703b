/*
 * Models a double-throw switch as two pairs of resistor cells on six nodes, where only one cell of
 * each pair is joined into the shared circuit at a time. InitCircuit builds the nodes, the cells
 * and a one-item menu, and appends resistance and state to the lab object's stored lists. Start
 * reads those values back from index 0 and restores the cell values and handle angle, and
 * AfterCircuitUpdate writes them back. TrunLaGan picks a state from the lever angle, and
 * OnStateChanged adds or removes cells to match it.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class _KaiGuan_SDSZ_S : ElectricsDevice
{
	public GameObject gmeDao;
	/// <summary>
	/// 0 and 3 are the two throw positions; OnStateChanged disconnects all four cells for any other
	/// value.
	/// </summary>
	private int state;
	private float resistance;
	public GameObject gmeHandle;
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void InitCircuit()
	{
		// These appended entries are the ones Start later reads at index 0 and AfterCircuitUpdate
		// overwrites.
		labObj.floatDates.Add(resistance);
		labObj.intDates.Add(state);
		nodes = new Lab.Electrics.Kernel.CircuitNode[6];
		for (int i = 0; i < 6; i++)
		{
			nodes[i] = new Lab.Electrics.Kernel.CircuitNode();
		}
		// Cells 0 and 1 share node 1 as the common pole, and cells 2 and 3 share node 4.
		cells = new Lab.Electrics.Kernel.CircuitCell[4];
		cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.R, 0f, resistance);
		cells[1] = new Lab.Electrics.Kernel.CircuitCell(nodes[1], nodes[2], Lab.Electrics.Kernel.CircuitCellType.R, 0f, resistance);
		cells[2] = new Lab.Electrics.Kernel.CircuitCell(nodes[3], nodes[4], Lab.Electrics.Kernel.CircuitCellType.R, 0f, resistance);
		cells[3] = new Lab.Electrics.Kernel.CircuitCell(nodes[4], nodes[5], Lab.Electrics.Kernel.CircuitCellType.R, 0f, resistance);
		OnStateChanged();
		labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(39872) + labObj.name.Substring(labObj.name.LastIndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(15014)) + 1);
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 1;
		labObj.labMenu.strMenu = new string[1];
		labObj.labMenu.iMenuState = new int[1];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);
		labObj.labMenu.iMenuState[0] = 2;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Start()
	{
		base.Start();
		// The stored values replace those used in InitCircuit, so each cell's r and value are
		// refreshed below.
		resistance = labObj.floatDates[0];
		state = labObj.intDates[0];
		cells[0].r = resistance;
		cells[0].value = resistance;
		cells[1].r = resistance;
		cells[1].value = resistance;
		cells[2].r = resistance;
		cells[2].value = resistance;
		cells[3].r = resistance;
		cells[3].value = resistance;
		// Handle angle per state: 0 gives 270°, 1 gives 150° and 3 gives 90°; any other value
		// leaves the rotation unchanged.
		if (state == 0)
		{
			gmeHandle.transform.localEulerAngles = new Vector3(0f, 0f, 270f);
		}
		else if (state == 1)
		{
			gmeHandle.transform.localEulerAngles = new Vector3(0f, 0f, 150f);
		}
		else if (state == 3)
		{
			gmeHandle.transform.localEulerAngles = new Vector3(0f, 0f, 90f);
		}
		OnStateChanged();
		SetParamText();
		SetShowParam(isShowParam);
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void AfterCircuitUpdate()
	{
		labObj.floatDates[0] = resistance;
		labObj.intDates[0] = state;
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void TrunLaGan(string flag, float angle)
	{
		// Below the threshold the switch is thrown, and the side depends on gmeDao's x in this
		// object's local space. For example, x = 0.2 gives state 3 and x = -0.2 gives state 0.
		if (angle < 0.737)
		{
			if (base.gameObject.transform.InverseTransformPoint(gmeDao.transform.position).x > 0f)
			{
				state = 3;
			}
			else
			{
				state = 0;
			}
		}
		else
		{
			state = 1;
		}
		OnStateChanged();
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void OnStateChanged()
	{
		// State 0 joins nodes 1–2 and 4–5, and state 3 joins nodes 0–1 and 3–4.
		if (state == 0)
		{
			RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[1] });
			RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[3] });
			RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[0] });
			RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[2] });
		}
		else if (state == 3)
		{
			RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[0] });
			RunElectrics.Circuit.AddCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[2] });
			RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[1] });
			RunElectrics.Circuit.RemoveCell(new Lab.Electrics.Kernel.CircuitCell[1] { cells[3] });
		}
		else
		{
			RunElectrics.Circuit.RemoveCell(cells);
		}
	}
	[MethodImpl(MethodImplOptions.NoInlining)]
	private void XiuFu()
	{
	}
}
