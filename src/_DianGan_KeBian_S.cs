/*
 * Adds one two-node CircuitCell of type L to the shared circuit, with a value interpolated between
 * henry_min and henry_max by the fraction percent. Saved state lives in labObj.floatDates and
 * boolDates in a fixed order: InitCircuit appends it, Start reads it back, and AfterCircuitUpdate
 * writes it again. The fraction travels through labObj.fSwitch1, so after every circuit update the
 * cell value, the gmeTieXin position and the three LabProgram.BLs entries that Start registered
 * are refreshed from it. SetPropertyPanel builds five entries that ApplyPropertyPanel reads back
 * by position.
 */
using Lab.Electrics.Kernel;
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;

public class _DianGan_KeBian_S : ElectricsDevice
{
	private bool isBreak;

	private float resistance;

	private float henry_min;

	private float henry_max;

	private float percent;

	private float over_i;

	public GameObject gmeTieXin;

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void InitCircuit()
	{
		// The add order fixes the slots Start and AfterCircuitUpdate use: 0 min, 1 max, 2 percent,
		// 3 resistance, 4 over_i, and bool slot 0 the show flag.
		this.labObj.floatDates.Add(this.henry_min);
		this.labObj.floatDates.Add(this.henry_max);
		this.labObj.floatDates.Add(this.percent);
		this.labObj.floatDates.Add(this.resistance);
		this.labObj.floatDates.Add(this.over_i);
		this.labObj.boolDates.Add(this.isShowParam);
		this.nodes = new CircuitNode[2];
		this.nodes[0] = new CircuitNode();
		this.nodes[1] = new CircuitNode();
		this.cells = new CircuitCell[1];
		// Linear interpolation: with min 0.1, max 0.5 and percent 0.25 the cell gets 0.1 + 0.4 *
		// 0.25 = 0.2.
		this.cells[0] = new CircuitCell(this.nodes[0], this.nodes[1], CircuitCellType.L, this.resistance, this.henry_min + (this.henry_max - this.henry_min) * this.percent);
		RunElectrics.Circuit.AddCell(this.cells);
		this.SetParamText();
		if (!Lab3D.isLoading)
		{
			// The name gets the number Lab3D.ObjNameNO - 1 plus iNameAdd, so with ObjNameNO 3 the
			// first try ends in 2.
			int iNameAdd = 0;
			this.labObj.showName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(34926) + (Lab3D.ObjNameNO - 1 + iNameAdd).ToString();
			int i = 0;
			while (i < Lab3D.labObjs.Count)
			{
				// On a clash the number is raised and the scan starts again at index 0, so the
				// loop ends only once no other object in Lab3D.labObjs shares the name.
				if (this.labObj != Lab3D.labObjs[i] && this.labObj.showName == Lab3D.labObjs[i].showName)
				{
					iNameAdd++;
					this.labObj.showName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(34926) + (Lab3D.ObjNameNO - 1 + iNameAdd).ToString();
					i = 0;
				}
				else
				{
					i++;
				}
			}
		}
		this.labObj.isMenuEnable = true;
		this.labObj.labMenu = new LabMenu();
		this.labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		// iCount must match the lengths of both arrays created below.
		this.labObj.labMenu.iCount = 2;
		this.labObj.labMenu.strMenu = new string[2];
		this.labObj.labMenu.iMenuState = new int[2];
		this.labObj.labMenu.isShowing = false;
		this.labObj.labMenu.strMenu[0] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314);
		this.labObj.labMenu.iMenuState[0] = 2;
		this.labObj.labMenu.strMenu[1] = DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404);
		this.labObj.labMenu.iMenuState[1] = 2;
		this.labObj.settingDialogName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);
		this.labObj.fSwitch1 = this.percent;
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public override void Start()
	{
		base.Start();
		// Reads back the slots InitCircuit appended in the same order, including values loaded
		// from a saved scene.
		this.henry_min = this.labObj.floatDates[0];
		this.henry_max = this.labObj.floatDates[1];
		this.percent = this.labObj.floatDates[2];
		this.resistance = this.labObj.floatDates[3];
		this.over_i = this.labObj.floatDates[4];
		this.isShowParam = this.labObj.boolDates[0];
		// The resistance read from slot 3 is replaced by this fixed value each time Start runs.
		this.resistance = 1E-08f;
		this.cells[0].r = this.resistance;
		this.cells[0].value = this.henry_min + (this.henry_max - this.henry_min) * this.percent;
		this.SetParamText();
		this.SetShowParam(this.isShowParam);
		this.labObj.fSwitch1 = this.percent;
		LabProgram.BL bl = new LabProgram.BL();
		// Each entry's name is the object's showName plus a suffix; AfterCircuitUpdate finds its
		// own entries again by that prefix and suffix.
		bl.name = this.labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(33738);
		bl.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
		bl.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(34882);
		bl.strInitValue = this.cells[0].value.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454);
		bl.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
		bl.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(33462);
		// The initial value of this entry comes from the cell's current i.
		bl.strInitValue = this.cells[0].i.ToString();
		bl.strValue = this.resistance.ToString();
		LabProgram.BLs.Add(bl);
		bl = new LabProgram.BL();
		bl.name = this.labObj.showName + DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470);
		bl.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
		bl.strNote = DyyVDbaRvM1YfIq9il.KX0HrYNeb(33478);
		bl.strInitValue = this.cells[0].u.ToString();
		bl.strValue = this.resistance.ToString();
		LabProgram.BLs.Add(bl);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void AfterCircuitUpdate()
	{
		// percent is taken from labObj.fSwitch1 on each update, so whatever writes fSwitch1 drives
		// the cell value and the model position.
		this.percent = this.labObj.fSwitch1;
		// Height falls linearly with percent: 0.05 at 0, 0.0405 at 0.5 and 0.031 at 1.
		this.gmeTieXin.transform.localPosition = new Vector3(0f, 0.05f - 0.019f * this.percent, 0f);
		this.cells[0].value = this.henry_min + (this.henry_max - this.henry_min) * this.percent;
		// Writing the fields back keeps the saved slots in step with the live values.
		this.labObj.floatDates[0] = this.henry_min;
		this.labObj.floatDates[1] = this.henry_max;
		this.labObj.floatDates[2] = this.percent;
		this.labObj.floatDates[3] = this.resistance;
		this.labObj.floatDates[4] = this.over_i;
		this.labObj.boolDates[0] = this.isShowParam;
		this.SetParamText();
		this.SetShowParam(this.isShowParam);
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			// Only entries whose text before the first occurrence of the separator string equals
			// this showName exactly are updated, so an object whose name merely starts with this
			// one is not matched.
			if (LabProgram.BLs[i].name.Contains(DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)) && LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) == this.labObj.showName)
			{
				if (LabProgram.BLs[i].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(33738)))
				{
					// The value is recomputed from the fields rather than read from
					// cells[0].value, but both use the same interpolation.
					LabProgram.BLs[i].strValue = (this.henry_min + (this.henry_max - this.henry_min) * this.percent).ToString();
				}
				else if (LabProgram.BLs[i].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(33454)))
				{
					LabProgram.BLs[i].strValue = this.cells[0].i.ToString();
				}
				else if (LabProgram.BLs[i].name.EndsWith(DyyVDbaRvM1YfIq9il.KX0HrYNeb(33470)))
				{
					LabProgram.BLs[i].strValue = this.cells[0].u.ToString();
				}
			}
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void SetParamText()
	{
		// The label shows the full inductance given to the cell, min + (max - min) * percent.
		this.SetParamText(DyyVDbaRvM1YfIq9il.KX0HrYNeb(34898) + (this.henry_min + (this.henry_max - this.henry_min) * this.percent).ToString(DyyVDbaRvM1YfIq9il.KX0HrYNeb(7640)) + DyyVDbaRvM1YfIq9il.KX0HrYNeb(34938));
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void SetPropertyPanel()
	{
		Lab3D.propertySets.Clear();
		// Clearing first ensures the list holds only this device's five entries, in the order
		// ApplyPropertyPanel reads them.
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 180f);
		Lab3D.isPropertySetsFormHasBLButton = true;
		PropertySet propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(33552);
		propertySet.strEnd = "";
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7690);
		propertySet.strPlaceholder = "";
		propertySet.strProperty = this.labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(34948);
		propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(34918);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
		propertySet.strPlaceholder = "";
		propertySet.fProperty = this.henry_min;
		propertySet.isStrCannotEmpty = true;
		// Both bounds accept any value from 0 up to float.MaxValue; their relative order is fixed
		// up later in ApplyPropertyPanel.
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(34964);
		propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(34918);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
		propertySet.strPlaceholder = "";
		propertySet.fProperty = this.henry_max;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(34980);
		propertySet.strEnd = DyyVDbaRvM1YfIq9il.KX0HrYNeb(34994);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7778);
		propertySet.strPlaceholder = "";
		// The fraction is shown as a percentage from 0 to 100 and converted back when applied.
		propertySet.fProperty = this.percent * 100f;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = 100.0;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = DyyVDbaRvM1YfIq9il.KX0HrYNeb(33610);
		propertySet.strType = DyyVDbaRvM1YfIq9il.KX0HrYNeb(7746);
		propertySet.bProperty = this.isShowParam;
		Lab3D.propertySets.Add(propertySet);
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	protected override void ApplyPropertyPanel()
	{
		int i = 0;
		// The post-increment index must follow the entry order built in SetPropertyPanel: name,
		// min, max, percent, show flag.
		this.labObj.showName = Lab3D.propertySets[i++].strProperty;
		this.henry_min = Lab3D.propertySets[i++].fProperty;
		this.henry_max = Lab3D.propertySets[i++].fProperty;
		// Converts the panel's percentage back to a fraction, so 40 becomes 0.4.
		this.percent = Lab3D.propertySets[i++].fProperty * 0.01f;
		this.isShowParam = Lab3D.propertySets[i++].bProperty;
		// Swapping keeps min at or below max, so the interpolation stays between them; entering 2
		// and 1 stores min 1 and max 2.
		if (this.henry_min > this.henry_max)
		{
			float temp = this.henry_max;
			this.henry_max = this.henry_min;
			this.henry_min = temp;
		}
		this.labObj.fSwitch1 = this.percent;
		this.gmeTieXin.transform.localPosition = new Vector3(0f, 0.05f - 0.019f * this.percent, 0f);
		// The length check avoids indexing an empty cell array.
		if (this.cells.Length != 0)
		{
			this.cells[0].value = this.henry_min + (this.henry_max - this.henry_min) * this.percent;
		}
		// Setting hasChanged signals RunElectrics.Circuit that a cell value was changed from here.
		RunElectrics.Circuit.hasChanged = true;
		this.SetParamText();
		this.SetShowParam(this.isShowParam);
	}
}
