/*
 * Models a device whose coil, a resistive cell between nodes 0 and 1, drives a contact. When the
 * magnitude of the coil current reaches the rated current, a zero-resistance cell joining nodes 2
 * and 4 replaces one joining nodes 3 and 4, and the swap reverses when the current drops below it.
 * Current above the over-current limit removes the coil and sets a burnt state, which in this
 * class only XiuFu clears. InitCircuit builds the cells and appends the persisted values, Start
 * reads those values back and restores the circuit, and AfterCircuitUpdate runs after each solve
 * to switch the contacts, store state and refresh the program variables that Start registered.
 */
using System.Runtime.CompilerServices;
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianCi_JiDianQi_S : ElectricsDevice
{
	/// <summary>
	/// Coil resistance. Every place that changes it also copies it into both r and value of
	/// cells[0], so the solver sees the new figure.
	/// </summary>
	private float resistance = 0f;

	private float rated_current = 0f;

	/// <summary>
	/// Starts at float.MaxValue, so the burnout test in AfterCircuitUpdate cannot fire until a
	/// smaller limit is set through the property panel or loaded data.
	/// </summary>
	private float over_current = float.MaxValue;

	private bool isBurnout = false;

	private bool isOn = false;

	/// <summary>
	/// Child transform looked up by name in InitCircuit and rotated about z in AfterCircuitUpdate
	/// to show the contact state.
	/// </summary>
	private GameObject gmeObjXianTie = null;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void InitCircuit()
	{
		// The order of these appends fixes the indices that Start and AfterCircuitUpdate use:
		// floats are resistance 0, rated 1, over 2, and bools are burnt 0, on 1, show 2.
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(rated_current);
		labObj.floatDates.Add(over_current);
		labObj.boolDates.Add(isBurnout);
		labObj.boolDates.Add(isOn);
		labObj.boolDates.Add(isShowParam);
		gmeObjXianTie = base.transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33302)).gameObject;
		nodes = new CircuitNode[5];
		for (int a = 0; a < nodes.Length; a++)
		{
			nodes[a] = new CircuitNode();
		}
		cells = new CircuitCell[3];
		// cells[1] and cells[2] are zero-resistance links sharing node 4. Only cells[0] and
		// cells[2] are added here, so a fresh device starts de-energised with nodes 3 and 4
		// joined.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.R, 0f, resistance);
		cells[1] = new CircuitCell(nodes[2], nodes[4], CircuitCellType.R, 0f, 0f);
		cells[2] = new CircuitCell(nodes[3], nodes[4], CircuitCellType.R, 0f, 0f);
		RunElectrics.Circuit.AddCell(cells[0], cells[2]);
		SetParamText();
		// When not loading, this picks a display name unused by any other lab object. It tries the
		// prefix plus ObjNameNO-1, then adds one per clash; with ObjNameNO 4 and "prefix3" taken,
		// it settles on "prefix4".
		if (!Lab3D.isLoading)
		{
			int j = 0;
			bool nameTaken = true;
			while (nameTaken)
			{
				labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33330) + (Lab3D.ObjNameNO - 1 + j);
				nameTaken = false;
				for (int i = 0; i < Lab3D.labObjs.Count; i++)
				{
					if (!object.ReferenceEquals(Lab3D.labObjs[i], labObj) && labObj.showName == Lab3D.labObjs[i].showName)
					{
						nameTaken = true;
						j++;
						break;
					}
				}
			}
		}
		// Three menu entries, each starting in state 2. AfterCircuitUpdate later sets entry 1 to 0
		// while the device is intact and back to 2 once it burns out.
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 3;
		labObj.labMenu.strMenu = new string[3];
		labObj.labMenu.iMenuState = new int[3];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33344);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.labMenu.strMenu[2] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);
		labObj.labMenu.iMenuState[2] = 2;
		labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Start()
	{
		// base.Start runs first, and only then are the stored lists read back. This ordering lets
		// the values appended in InitCircuit, or any loaded ones, override the field defaults.
		base.Start();
		resistance = labObj.floatDates[0];
		rated_current = labObj.floatDates[1];
		over_current = labObj.floatDates[2];
		isBurnout = labObj.boolDates[0];
		isOn = labObj.boolDates[1];
		isShowParam = labObj.boolDates[2];
		cells[0].r = resistance;
		cells[0].value = resistance;
		// This rebuilds the saved state on top of the InitCircuit topology of cells[0] plus
		// cells[2]. A burnt device drops the coil and keeps the resting link, while an energised
		// one swaps cells[2] for cells[1].
		if (isBurnout)
		{
			RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
			RunElectrics.Circuit.AddCell(cells[2]);
		}
		else if (isOn)
		{
			RunElectrics.Circuit.RemoveCell(cells[2]);
			RunElectrics.Circuit.AddCell(cells[1]);
		}
		SetParamText();
		SetShowParam(isShowParam);

		// This registers four program variables named after the device: resistance, current,
		// voltage and power. Only the first has an empty strType. WriteBLToObj skips entries whose
		// strType matches the one given to the other three, so only resistance can be written
		// back.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432);
		bL.strType = "";
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33440);
		bL.strInitValue = resistance.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454);
		bL.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33462);
		bL.strInitValue = cells[0].i.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470);
		bL.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33478);
		bL.strInitValue = cells[0].u.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);

		bL = new LabProgram.BL();
		bL.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33486);
		bL.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
		bL.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33494);
		bL.strInitValue = Mathf.Abs(cells[0].i * cells[0].u).ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void WriteBLToObj(string strSubBL)
	{
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (LabProgram.BLs[i].strType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842))
			{
				continue;
			}
			// An entry matches when the text before the first separator equals showName and the
			// name ends with the resistance suffix. float.Parse throws if strValue is not a
			// number.
			if (LabProgram.BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)) && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) == labObj.showName && LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432)))
			{
				resistance = float.Parse(LabProgram.BLs[i].strValue);
				cells[0].r = resistance;
				cells[0].value = resistance;
				break;
			}
		}
		// This flags the circuit for a fresh solve so the new resistance takes effect.
		ElectricsCommon.hasChanged = true;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void AfterCircuitUpdate()
	{
		// State is saved before the checks below, so a transition made in this call reaches the
		// lists only on the next call.
		labObj.floatDates[0] = resistance;
		labObj.floatDates[1] = rated_current;
		labObj.floatDates[2] = over_current;
		labObj.boolDates[0] = isBurnout;
		labObj.boolDates[1] = isOn;
		labObj.boolDates[2] = isShowParam;
		if (!isBurnout)
		{
			labObj.labMenu.iMenuState[1] = 0;
			// The over-current check comes first, so burnout wins over switching. The direction of
			// the current does not matter because of Abs. There is no hysteresis: with a rated
			// current of 0.1, 0.1 switches on and 0.099 switches off. A rated current of 0 keeps
			// an intact device on.
			if (Mathf.Abs(cells[0].i) > over_current)
			{
				isBurnout = true;
				isOn = false;
				SetMsgText(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33502));
				SetTextColor(Color.yellow);
				SetShowMsg(true);
				RunElectrics.Circuit.RemoveCell(cells[0], cells[1]);
				RunElectrics.Circuit.AddCell(cells[2]);
			}
			else if (!isOn && Mathf.Abs(cells[0].i) >= rated_current)
			{
				isOn = true;
				RunElectrics.Circuit.RemoveCell(cells[2]);
				RunElectrics.Circuit.AddCell(cells[1]);
			}
			else if (isOn && Mathf.Abs(cells[0].i) < rated_current)
			{
				isOn = false;
				RunElectrics.Circuit.RemoveCell(cells[1]);
				RunElectrics.Circuit.AddCell(cells[2]);
			}
			// The x and y angles are kept and only z changes: 0 when on, 356.3 when off.
			Vector3 eulerAngles = gmeObjXianTie.transform.localRotation.eulerAngles;
			if (isOn)
			{
				gmeObjXianTie.transform.localRotation = Quaternion.Euler(eulerAngles.x, eulerAngles.y, 0f);
			}
			else
			{
				gmeObjXianTie.transform.localRotation = Quaternion.Euler(eulerAngles.x, eulerAngles.y, 356.3f);
			}
		}
		else
		{
			labObj.labMenu.iMenuState[1] = 2;
		}
		SetParamText();
		SetShowParam(isShowParam);
		// These refresh the current values of this device's program variables. Current, voltage
		// and power are stored as magnitudes, and power is |u·i|.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (!LabProgram.BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
			{
				continue;
			}
			if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != labObj.showName)
			{
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432)))
			{
				LabProgram.BLs[i].strValue = resistance.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454)))
			{
				LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].i).ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470)))
			{
				LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u).ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33486)))
			{
				LabProgram.BLs[i].strValue = Mathf.Abs(cells[0].u * cells[0].i).ToString();
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void SetParamText()
	{
		string text = "";
		// The text joins labelled resistance and rated current, each followed by its unit string.
		// Over-current is not shown.
		text = text + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33520) + resistance.ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31842);
		text = text + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33534) + rated_current.ToString() + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(31394);
		SetParamText(text);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void XiuFu()
	{
		// This clears the burnt flag and message and re-adds the coil and the resting link, giving
		// the same topology as a fresh InitCircuit. isOn is not set here, so the next
		// AfterCircuitUpdate decides whether to switch.
		SetTextColor(Color.white);
		SetShowMsg(false);
		isBurnout = false;
		RunElectrics.Circuit.AddCell(cells[0], cells[2]);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void SetPropertyPanel()
	{
		// ApplyPropertyPanel reads entries by position, so adding or reordering entries here needs
		// the same change there. The three float fields accept 0 to float.MaxValue inclusive, and
		// the name must not be empty.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
		Lab3D.isPropertySetsFormHasBLButton = true;

		PropertySet propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33552);
		propertySet.strEnd = "";
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7690);
		propertySet.strPlaceholder = "";
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33520);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33566);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
		propertySet.strPlaceholder = "";
		propertySet.fProperty = resistance;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33574);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33588);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
		propertySet.strPlaceholder = "";
		propertySet.fProperty = rated_current;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33596);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33588);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
		propertySet.strPlaceholder = "";
		propertySet.fProperty = over_current;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);

		propertySet = new PropertySet();
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33610);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7746);
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void ApplyPropertyPanel()
	{
		// The indices follow the order of SetPropertyPanel: name, resistance, rated current,
		// over-current, show flag.
		int index = 0;
		labObj.showName = Lab3D.propertySets[index++].strProperty;
		resistance = Lab3D.propertySets[index++].fProperty;
		rated_current = Lab3D.propertySets[index++].fProperty;
		over_current = Lab3D.propertySets[index++].fProperty;
		isShowParam = Lab3D.propertySets[index++].bProperty;
		// Only resistance is pushed into a cell. The two current limits are read from the fields
		// on each AfterCircuitUpdate.
		if (cells.Length != 0)
		{
			cells[0].r = resistance;
			cells[0].value = resistance;
		}
		RunElectrics.Circuit.hasChanged = true;
		SetParamText();
		SetShowParam(isShowParam);
	}
}
