/*
 * Models six identical cells in series as one two-node voltage-source cell whose resistance and
 * voltage are six times the per-cell values. InitCircuit builds the nodes and the cell and
 * registers it with the shared circuit, and SetR later changes the per-cell resistance and
 * registers the cell again. After each circuit update, the cell's current is checked against the
 * over-current limit to show or hide a red message.
 */
using UnityEngine;

public class _DianYuan_XuDianChi_6_S : ElectricsDevice
{
	private float resistance;

	private float voltage;

	/// <summary>
	/// Starting at float.MaxValue means no current trips the warning until SetOverI sets a limit.
	/// </summary>
	private float over_current = float.MaxValue;

	private bool isBurnout;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void InitCircuit()
	{
		nodes = new Lab.Electrics.Kernel.CircuitNode[2];
		nodes[0] = new Lab.Electrics.Kernel.CircuitNode();
		nodes[1] = new Lab.Electrics.Kernel.CircuitNode();
		cells = new Lab.Electrics.Kernel.CircuitCell[1];
		// The voltage is passed negated and times six. For example, a per-cell resistance of 0.5
		// gives the cell 3.
		cells[0] = new Lab.Electrics.Kernel.CircuitCell(nodes[0], nodes[1], Lab.Electrics.Kernel.CircuitCellType.U, resistance * 6f, (0f - voltage) * 6f);
		RunElectrics.Circuit.AddCell(cells[0]);
		SetParamText();
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void AfterCircuitUpdate()
	{
		// The absolute value makes current in either direction count against the limit.
		if (Mathf.Abs(cells[0].i) > over_current)
		{
			SetMsgText(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36068));
			SetTextColor(Color.red);
			SetShowMsg(true);
			return;
		}
		// Below the limit, any earlier warning is cleared.
		SetMsgText("");
		SetTextColor(Color.white);
		SetShowMsg(false);
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public float GetR()
	{
		return resistance;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool SetR(float r, out string msg)
	{
		// Zero and negative values are rejected, and the stored resistance and the cell stay as
		// they were.
		if (r <= 0f)
		{
			msg = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36086);
			return false;
		}
		resistance = r;
		SetParamText();
		// The cell is removed and added again so the circuit takes up the changed resistance. The
		// value set here is multiplied by six, as in InitCircuit.
		RunElectrics.Circuit.RemoveCell(cells[0]);
		cells[0].r = resistance * 6f;
		RunElectrics.Circuit.AddCell(cells[0]);
		msg = "";
		return true;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public float GetOverI()
	{
		return over_current;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool SetOverI(float i, out string msg)
	{
		if (i <= 0f)
		{
			msg = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35216);
			return false;
		}
		over_current = i;
		// The cell's own values are not changed here. It is only taken out of the circuit and
		// added back.
		RunElectrics.Circuit.RemoveCell(cells[0]);
		RunElectrics.Circuit.AddCell(cells[0]);
		msg = "";
		return true;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool IsBurnout()
	{
		return isBurnout;
	}

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void SetParamText()
	{
		// The text shows the six-fold totals, so a per-cell resistance of 0.5 is displayed as 3.
		string text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35292) + (resistance * 6f).ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31842);
		text = text + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(36104) + (voltage * 6f).ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16462);
		SetParamText(text);
	}
}
