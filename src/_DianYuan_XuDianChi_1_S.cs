/*
 * Models a circuit element with an internal resistance and a source voltage as one U-type
 * CircuitCell between two nodes, and takes it out of the circuit once its current passes an
 * overload limit. Its parameters persist in labObj.floatDates and boolDates at fixed indices.
 * InitCircuit fills those lists, builds the cell and registers it, and Start then reads the lists
 * back, so it needs InitCircuit's lists and cell to exist. After each solve, AfterCircuitUpdate
 * saves state, checks for burnout and refreshes the program variables that Start registered.
 * WriteBLToObj and the property panel feed edited values back into the cell.
 */
using System;
using Lab;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianYuan_XuDianChi_1_S : ElectricsDevice
{
	/// <summary>
	/// Mirrored in cells[0].r and persisted at floatDates[0].
	/// </summary>
	private float resistance;
	/// <summary>
	/// Stored in the cell negated (value = -voltage) and persisted at floatDates[1].
	/// </summary>
	private float voltage;
	/// <summary>
	/// Defaults to float.MaxValue, so a new device cannot burn out until a smaller limit is set.
	/// </summary>
	private float over_current = float.MaxValue;
	/// <summary>
	/// While true, the cell is kept out of the solver's circuit; persisted at boolDates[1].
	/// </summary>
	private bool isBurnout;

	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void InitCircuit()
	{
		// The order of these Adds fixes the indices that Start reads and AfterCircuitUpdate
		// writes; inserting a value here shifts all of them.
		labObj.floatDates.Add (resistance);
		labObj.floatDates.Add (voltage);
		labObj.floatDates.Add (over_current);
		labObj.boolDates.Add (isShowParam);
		labObj.boolDates.Add (isBurnout);
		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		cells= new CircuitCell[1];
		// Built from the field values at this point, for example voltage 1.5 gives value -1.5;
		// Start overwrites r and value after loading.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance * 1, -voltage*1);
		RunElectrics.Circuit.AddCell(new CircuitCell[]{cells[0]});
		SetParamText ();
		//显示名称
		if (!Lab3D.isLoading)
		{
			// Skipped while loading, so a saved showName is kept. Otherwise the suffix starts at
			// ObjNameNO - 1 and is raised until no other object has the same name; with ObjNameNO
			// 4 the name is 电阻3, or 电阻4 if 电阻3 is taken.
			int i = 0;
			labObj.showName = "电阻" + (Lab3D.ObjNameNO - 1 + i);
			for (int j = 0; j < Lab3D.labObjs.Count; j++)
			{
				LabObject item = Lab3D.labObjs[j];
				if (item != labObj && labObj.showName == item.showName)
				{
					i++;
					labObj.showName = "电阻" + (Lab3D.ObjNameNO - 1 + i);
					// Setting j to -1 restarts the scan at index 0 after the increment, so the new
					// name is checked again against objects already passed.
					j = -1;
				}
			}
		}
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3 (30,30, 0);
		// The two arrays are sized to match iCount; AfterCircuitUpdate switches iMenuState[1]
		// between 2 and 0 depending on burnout.
		labObj.labMenu.iCount = 3;
		labObj.labMenu.strMenu = new string[3];
		labObj.labMenu.iMenuState = new int[3];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu [0] = "开关";
		labObj.labMenu.iMenuState [0] = 2;
		labObj.labMenu.strMenu [1] = "其他设置";
		labObj.labMenu.iMenuState [1] = 2;
		labObj.labMenu.strMenu [2] = "其他设置";
		labObj.labMenu.iMenuState [2] = 2;
		labObj.settingDialogName = "XuDianChiSetting";
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Start()
	{
		base.Start();
		//加载状态下获取参数
		resistance = labObj.floatDates [0];
		voltage = labObj.floatDates[1];
		over_current = labObj.floatDates [2];
		isShowParam = labObj.boolDates [0];
		isBurnout = labObj.boolDates [1];
		// InitCircuit always registers the cell, so a device saved as burnt is removed again here.
		if (isBurnout) RunElectrics.Circuit.RemoveCell (new CircuitCell[]{ cells[0] });
		cells[0].r = resistance;
		cells [0].value = -voltage;
		SetParamText ();
		SetShowParam (isShowParam);
		//电阻初始值
		LabProgram.BL BLTmp = new LabProgram.BL();
		// Each entry is named showName + "." + suffix; WriteBLToObj and AfterCircuitUpdate find
		// entries by the text before the first "." and by the suffix.
		BLTmp.name = labObj.showName + ".电阻";
		BLTmp.strType = "";
		BLTmp.strNote = "已知";
		BLTmp.strInitValue = resistance.ToString ();
		BLTmp.strValue = BLTmp.strInitValue;
		LabProgram.BLs.Add (BLTmp);
		//电压初始值
		BLTmp = new LabProgram.BL();
		BLTmp.name = labObj.showName + ".电压";
		BLTmp.strType = "";
		BLTmp.strNote = "已知";
		BLTmp.strInitValue = voltage.ToString ();
		BLTmp.strValue = BLTmp.strInitValue;
		LabProgram.BLs.Add(BLTmp);
		//电流初始值
		BLTmp = new LabProgram.BL();
		BLTmp.name = labObj.showName + ".电流";
		// Entries typed 只读 are skipped by WriteBLToObj, so current, terminal difference and power
		// are outputs only.
		BLTmp.strType = "只读";
		BLTmp.strNote = "未知";
		BLTmp.strInitValue = cells[0].i.ToString ();
		BLTmp.strValue = BLTmp.strInitValue;
		LabProgram.BLs.Add (BLTmp);
		//端电势差
		BLTmp = new LabProgram.BL();
		BLTmp.name = labObj.showName + ".端电势差";
		BLTmp.strType = "只读";
		BLTmp.strNote = "未知";
		BLTmp.strInitValue = cells[0].u.ToString ();
		BLTmp.strValue = BLTmp.strInitValue;
		LabProgram.BLs.Add (BLTmp);
		//消耗功率
		BLTmp = new LabProgram.BL ();
		BLTmp.name = labObj.showName + ".消耗功率";
		BLTmp.strType = "只读";
		BLTmp.strNote = "未知";
		// Power is i²·R; for example i = 0.5 and R = 2 give 0.5.
		BLTmp.strInitValue = (cells [0].i * cells [0].i * resistance).ToString ();
		BLTmp.strValue = BLTmp.strInitValue;
		LabProgram.BLs.Add (BLTmp);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void WriteBLToObj(string strSubBL)
	{
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			// Only editable entries whose prefix equals this object's showName are applied.
			if (LabProgram.BLs [i].strType == "只读")
			{
				continue;
			}
			if (!LabProgram.BLs [i].name.Contains ("."))
			{
				continue;
			}
			if (LabProgram.BLs [i].name.Substring (0, LabProgram.BLs [i].name.IndexOf (".")) != labObj.showName)
			{
				continue;
			}
			if (LabProgram.BLs [i].name.EndsWith (".电压"))
			{
				// float.Parse throws on text that is not a number, and nothing here catches it.
				voltage = float.Parse (LabProgram.BLs [i].strValue);
				cells [0].r = resistance;
				cells[0].value = -voltage;
				continue;
			}
			if (LabProgram.BLs [i].name.EndsWith (".电阻"))
			{
				resistance = float.Parse (LabProgram.BLs [i].strValue);
				// A negative resistance is clamped, so -3 becomes 0.
				if (resistance < 0)
				{
					resistance = 0;
				}
				cells [0].r = resistance;
				cells[0].value = -voltage;
				continue;
			}
		}
		// Set after the loop, even if no entry matched.
		ElectricsCommon.hasChanged = true;
		return;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void AfterCircuitUpdate()
	{
		// Written on every update so that saved data holds the latest values.
		labObj.floatDates [0] = resistance;
		labObj.floatDates [1] = voltage;
		labObj.floatDates [2] = over_current;
		labObj.boolDates [0] = isShowParam;
		labObj.boolDates [1] = isBurnout;
		//判断是否已烧坏
		if (isBurnout)
		{
			labObj.labMenu.iMenuState [1] = 2;
		}
		else
		{
			labObj.labMenu.iMenuState [1] = 0;
			//if to burnout
			if (Mathf.Abs(cells [0].i) > over_current)
			{
				isBurnout = true;
				SetMsgText("电流超过过载电流，已烧坏");
				SetTextColor (Color.yellow);
				SetShowMsg (true);
				RunElectrics.Circuit.RemoveCell (new CircuitCell[]{ cells[0] });
			}
		}
		SetParamText ();
		SetShowParam (isShowParam);
		// Unlike WriteBLToObj, this loop also refreshes the read-only entries belonging to this
		// object.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (!LabProgram.BLs[i].name.Contains ("."))
			{
				continue;
			}
			if (LabProgram.BLs [i].name.Substring (0, LabProgram.BLs [i].name.IndexOf (".")) != labObj.showName)
			{
				continue;
			}
			if (LabProgram.BLs [i].name.EndsWith (".电阻"))
			{
				LabProgram.BLs [i].strValue =resistance.ToString();
				continue;
			}
			if (LabProgram.BLs [i].name.EndsWith (".电压"))
			{
				LabProgram.BLs[i].strValue = voltage.ToString();
				continue;
			}
			if (LabProgram.BLs [i].name.EndsWith (".电流"))
			{
				LabProgram.BLs [i].strValue = cells [0].i.ToString ();
				continue;
			}
			if (LabProgram.BLs [i].name.EndsWith (".端电势差"))
			{
				// The terminal difference is published as the negated cell voltage.
				LabProgram.BLs [i].strValue = (-cells [0].u).ToString ();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith (".消耗功率"))
			{
				LabProgram.BLs [i].strValue = (cells [0].i * cells [0].i * resistance).ToString ();
				continue;
			}
		}
		return;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool SetR(float r, out string msg)
	{
		// No range check is made here. The cell is removed and re-added so the solver sees the new
		// r, and it is re-added only if the device is not burnt, so a burnt device stays out.
		resistance = r;
		RunElectrics.Circuit.RemoveCell (new CircuitCell[]{ cells[0] });
		cells [0].r = resistance;
		if (!isBurnout) RunElectrics.Circuit.AddCell (new CircuitCell[] { cells[0] });
		SetParamText ();
		msg = "";
		return true;
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool SetU(float voltage, out string msg)
	{
		// The parameter shadows the field, hence this.voltage; it is re-registered in the same way
		// as in SetR.
		this.voltage = voltage;
		RunElectrics.Circuit.RemoveCell (new CircuitCell[]{ cells[0] });
		cells[0].value = -voltage;
		if (!isBurnout) RunElectrics.Circuit.AddCell (new CircuitCell[]{ cells[0] });
		SetParamText ();
		msg = "";
		return true;
	}

	/// <summary>
	/// Gets the over_current.
	/// </summary>
	/// <returns>The over_current.</returns>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public float GetOverI()
	{
		return over_current;
	}
	/// <summary>
	/// Sets the over_current.
	/// </summary>
	/// <returns><c>true</c>, if i was set, <c>false</c> otherwise.</returns>
	/// <param name="i">The over current.</param>
	/// <param name="msg">Message.</param>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool SetOverI(float i ,out string msg)
	{
		// Zero and negative limits are rejected with a message, and over_current keeps its
		// previous value.
		if (i <= 0)
		{
			msg = "过载电流应大于0";
			return false;
		}
		msg = "";
		// The cell is re-registered the same way as in SetR, even though only the limit changes.
		RunElectrics.Circuit.RemoveCell (new CircuitCell[] { cells [0] });
		over_current = i;
		if (!isBurnout) RunElectrics.Circuit.AddCell (new CircuitCell[] { cells [0] });
		return true;
	}
	/// <summary>
	/// Determines whether this instance is burnout.
	/// </summary>
	/// <returns><c>true</c> if this instance is burnout; otherwise, <c>false</c>.</returns>
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public bool IsBurnout()
	{
		return isBurnout;
	}

	//显示面板重写
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void SetParamText()
	{
		string strTmp=null;
		// For voltage 1.5 and R 2 this gives "e=1.5V,\r\nR=2Ω" across two lines.
		strTmp = "e=" +voltage.ToString()+ "V,\r\nR=" + resistance.ToString() +"Ω";
		SetParamText (strTmp);
	}
	//Xiufu
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	private void XiuFu()
	{
		// Clears the burnout state, restores the white text, registers the cell again and hides
		// the message.
		isBurnout = false;
		SetTextColor (Color.white);
		RunElectrics.Circuit.AddCell (new CircuitCell[]{ cells[0] });
		SetShowMsg (false);
	}
	//按钮组重写
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void SetPropertyPanel()
	{
		// The entries are added in the order name, voltage, resistance, overload current, show
		// parameters; ApplyPropertyPanel reads them back by position, so both methods must change
		// together.
		Lab3D.propertySets.Clear ();
		Lab3D.rectPropertyRect = new Rect (0, 0, 230, 180);
		Lab3D.isPropertySetsFormHasBLButton = true;
		PropertySet PSettmep = new PropertySet ();
		PSettmep.strName = "名称";PSettmep.strEnd = "";PSettmep.strType = "字符串";PSettmep.strPlaceholder = "";PSettmep.strProperty = labObj.showName;PSettmep.isStrCannotEmpty = true;PSettmep.isNameOrder = true;Lab3D.propertySets.Add (PSettmep);
		// Voltage and resistance are limited to the range 0 to float.MaxValue, both ends included.
		PSettmep = new PropertySet (); PSettmep.strName = "电压";PSettmep.strEnd = "V";PSettmep.strType = "非负浮点数";PSettmep.strPlaceholder = "";PSettmep.fProperty = voltage;PSettmep.isStrCannotEmpty = true;PSettmep.isdMinMax = true;PSettmep.dmin = 0;PSettmep.isdminInclude = true;PSettmep.dmax = float.MaxValue;PSettmep.isdmaxInclude = true;Lab3D.propertySets.Add (PSettmep);
		PSettmep = new PropertySet (); PSettmep.strName = "电阻";PSettmep.strEnd = "";PSettmep.strType = "非负浮点数";PSettmep.strPlaceholder = "";PSettmep.fProperty = resistance;PSettmep.isStrCannotEmpty = true;PSettmep.isdMinMax = true;PSettmep.dmin = 0;PSettmep.isdminInclude = true;PSettmep.dmax = float.MaxValue;PSettmep.isdmaxInclude = true;Lab3D.propertySets.Add (PSettmep);
		PSettmep = new PropertySet (); PSettmep.strName = "过载电流";PSettmep.strEnd = "A";PSettmep.strType = "非负浮点数";PSettmep.strPlaceholder = "";PSettmep.fProperty = over_current;PSettmep.isStrCannotEmpty = true;PSettmep.isdMinMax = true;PSettmep.dmin = 0;PSettmep.isdminInclude = true;PSettmep.dmax = float.MaxValue;PSettmep.isdmaxInclude = true;Lab3D.propertySets.Add (PSettmep);
		PSettmep = new PropertySet (); PSettmep.strName = "是否显示参数"; PSettmep.strType = "布尔"; PSettmep.bProperty = isShowParam; Lab3D.propertySets.Add (PSettmep);
	}
	[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void ApplyPropertyPanel()
	{
		int i = 0;
		string msg="";
		// Reads by index in the same order SetPropertyPanel used.
		labObj.showName = Lab3D.propertySets [i++].strProperty;
		voltage = Lab3D.propertySets [i++].fProperty;
		resistance = Lab3D.propertySets [i++].fProperty;
		float overI = Lab3D.propertySets [i++].fProperty;
		isShowParam = Lab3D.propertySets[i++].bProperty;
		SetShowParam(isShowParam);
		// The messages returned by the setters are not checked.
		SetU (voltage, out msg);
		// A value of 0 from the panel is rejected here, and over_current keeps its previous value.
		SetOverI (overI, out msg);
		SetR (resistance, out msg);
	}
}
