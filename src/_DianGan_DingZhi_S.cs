/*
 * Models a two-node device holding one L-type circuit cell, whose value is the henry field and
 * whose resistance is fixed at a tiny constant. InitCircuit builds the cell, registers it with the
 * circuit and seeds labObj's float and bool lists in a fixed index layout. Start reads that layout
 * back and registers three program variables named from showName. After each circuit update the
 * device copies its state back into labObj and refreshes those variables. WriteBLToObj goes the
 * other way, and the property panel edits the name, henry and the show flag.
 */
using Lab.Electrics.Kernel;
using UnityEngine;

public class _DianGan_DingZhi_S : ElectricsDevice // 文件名和类名一致
{
	private bool isBreak = false;

	/// <summary>
	/// Start resets this to the same constant after loading, so a saved resistance never takes
	/// effect.
	/// </summary>
	private float resistance = 0.00000001f;

	private float henry = 0f;

	private float over_i = 0f;

	protected override void InitCircuit()
	{
		// The index layout is floatDates 0 = henry, 1 = resistance, 2 = over_i and boolDates 0 =
		// isShowParam; Start and AfterCircuitUpdate rely on these positions.
		labObj.floatDates.Add(henry);
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(over_i);
		labObj.boolDates.Add(isShowParam);
		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		cells = new CircuitCell[1];
		// Links node 0 to node 1; later changes to henry reach the circuit only through
		// cells[0].value.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.L, resistance, henry);
		RunElectrics.Circuit.AddCell(cells);
		SetParamText();
		// The name is the string from KX0HrYNeb(34874) plus ObjNameNO - 1 + i. On any clash with
		// another object, i grows and the scan restarts from the first object, so the loop ends on
		// a name no other object uses. For example, with ObjNameNO 3 and suffix 2 taken, suffix 3
		// is tried next.
		if (!Lab3D.isLoading)
		{
			int i = 0;
			labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34874) + (Lab3D.ObjNameNO - 1 + i);
			int v = 0;
			while (v < Lab3D.labObjs.Count)
			{
				if (!ReferenceEquals(Lab3D.labObjs[v], labObj) && labObj.showName == Lab3D.labObjs[v].showName)
				{
					i++;
					labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34874) + (Lab3D.ObjNameNO - 1 + i);
					v = 0;
				}
				else
				{
					v++;
				}
			}
		}
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);
	}

	public override void Start()
	{
		base.Start();
		// Values come either from InitCircuit's defaults or from loaded data, in the same index
		// layout.
		henry = labObj.floatDates[0];
		resistance = labObj.floatDates[1];
		over_i = labObj.floatDates[2];
		isShowParam = labObj.boolDates[0];
		resistance = 0.00000001f;
		cells[0].r = resistance;
		cells[0].value = henry;
		SetParamText();
		SetShowParam(isShowParam);

		// Each variable is named showName plus a fixed suffix. AfterCircuitUpdate later overwrites
		// their values with henry, cells[0].i and cells[0].u.
		LabProgram.BL lBSinglePara = new LabProgram.BL();
		lBSinglePara.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33738);
		lBSinglePara.strType = "";
		lBSinglePara.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34882);
		lBSinglePara.strInitValue = henry.ToString();
		lBSinglePara.strValue = henry.ToString();
		LabProgram.BLs.Add(lBSinglePara);

		lBSinglePara = new LabProgram.BL();
		lBSinglePara.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454);
		lBSinglePara.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
		lBSinglePara.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33462);
		lBSinglePara.strInitValue = cells[0].i.ToString();
		lBSinglePara.strValue = resistance.ToString();
		LabProgram.BLs.Add(lBSinglePara);

		lBSinglePara = new LabProgram.BL();
		lBSinglePara.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470);
		lBSinglePara.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
		lBSinglePara.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33478);
		lBSinglePara.strInitValue = cells[0].u.ToString();
		lBSinglePara.strValue = resistance.ToString();
		LabProgram.BLs.Add(lBSinglePara);
	}

	public void WriteBLToObj(string strSubBL)
	{
		// A variable matches when the text before the first KX0HrYNeb(9234) separator equals
		// showName and its name ends with the henry suffix. Only the first match is applied.
		// float.Parse throws FormatException on text that is not numeric.
		for (int v = 0; v < LabProgram.BLs.Count; v++)
		{
			string blName = LabProgram.BLs[v].name;
			if (!blName.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
			{
				continue;
			}
			if (blName.Substring(0, blName.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != labObj.showName)
			{
				continue;
			}
			if (!blName.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33738)))
			{
				continue;
			}
			henry = float.Parse(LabProgram.BLs[v].strValue);
			// Negative values are clamped, so -2 becomes 0 before reaching the cell.
			if (henry < 0f)
			{
				henry = 0f;
			}
			cells[0].value = henry;
			break;
		}
		// This is set even when no variable matched.
		ElectricsCommon.hasChanged = true;
	}

	protected override void AfterCircuitUpdate()
	{
		// Mirrors current state into labObj so it matches what Start reads back.
		labObj.floatDates[0] = henry;
		labObj.floatDates[1] = resistance;
		labObj.floatDates[2] = over_i;
		labObj.boolDates[0] = isShowParam;
		SetParamText();
		SetShowParam(isShowParam);
		// Uses the same name matching as WriteBLToObj but does not stop early, so every matching
		// variable is refreshed.
		for (int v = 0; v < LabProgram.BLs.Count; v++)
		{
			string blName = LabProgram.BLs[v].name;
			if (!blName.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
			{
				continue;
			}
			if (blName.Substring(0, blName.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) != labObj.showName)
			{
				continue;
			}
			if (blName.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33738)))
			{
				LabProgram.BLs[v].strValue = henry.ToString();
			}
			else if (blName.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454)))
			{
				LabProgram.BLs[v].strValue = cells[0].i.ToString();
			}
			else if (blName.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470)))
			{
				LabProgram.BLs[v].strValue = cells[0].u.ToString();
			}
		}
	}

	protected override void SetParamText()
	{
		// For example, a henry of 0.5 gives the text from 34898, then "0.5", then the text from
		// 34910; the float is formatted with the current culture.
		string text = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34898) + henry + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34910);
		SetParamText(text);
	}

	private void XiuFu()
	{
	}

	protected override void SetPropertyPanel()
	{
		// ApplyPropertyPanel reads these entries by position, so they must stay in the order name,
		// henry, show flag.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 130f);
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
		propertySet.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34898);
		propertySet.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34918);
		propertySet.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
		propertySet.strPlaceholder = "";
		propertySet.fProperty = henry;
		propertySet.isStrCannotEmpty = true;
		// Accepts henry from 0 up to float.MaxValue, with both ends inclusive.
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

	protected override void ApplyPropertyPanel()
	{
		// Positional reads matching SetPropertyPanel's order.
		int i = 0;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		henry = Lab3D.propertySets[i++].fProperty;
		isShowParam = Lab3D.propertySets[i++].bProperty;
		if (cells.Length != 0)
		{
			cells[0].value = henry;
		}
		// This flag is on RunElectrics.Circuit, unlike the ElectricsCommon flag that WriteBLToObj
		// sets.
		RunElectrics.Circuit.hasChanged = true;
		SetParamText();
		SetShowParam(isShowParam);
	}
}
