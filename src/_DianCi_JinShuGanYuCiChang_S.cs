/*
 * Moves a child object along its local x axis according to the current through a single circuit
 * cell, and exposes its settings through a property panel and through LabProgram.BLs entries.
 * InitCircuit fills labObj's float, int and bool lists in a fixed order, builds two nodes and one
 * cell, and picks a free display name. Start reads the values back from those lists by the same
 * indexes and registers six BL entries. Each AfterCircuitUpdate writes the fields back, turns the
 * cell current into an acceleration fA, integrates position, places the arrows and refreshes the
 * BL values. SetPropertyPanel and ApplyPropertyPanel rely on one shared entry order.
 */
using Lab.Electrics.Kernel;
using UnityEngine;
using UnityEngine.UI;
using vJiGl01UUJfXfNWas3;
using static vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il;

public class _DianCi_JinShuGanYuCiChang_S : ElectricsDevice
{
	/// <summary>
	/// Only 0 or 1 is set from the panel. When nonzero, it turns gmeObjCiTie 180° about x and swaps
	/// the side of the force arrow. When it is 1, it also negates fA.
	/// </summary>
	private int ci_tie;
	private float resistance;
	private float fTPower;
	private float over_i;
	private float length;
	private float fMass;
	private float speed;
	private float minPosX;
	private float maxPosX;
	private float curPosX;
	/// <summary>
	/// Acceleration applied to gmeObjJinShuBang: the cell current times fTPower times length,
	/// divided by fMass. It is forced to 0 while the object is in its dropped state.
	/// </summary>
	private float fA;
	/// <summary>
	/// Stored at boolDates[0]; isShowForceArrow is at [1] and isShowParam at [2].
	/// </summary>
	private bool isShowCurrentArrow;
	private bool isShowForceArrow;
	private GameObject gmeObjCiTie;
	private GameObject gmeObjJinShuBang;
	public GameObject gmeArrowCurrent;
	public GameObject gmeArrowForce;
	private bool _BeSelected;
	/// <summary>
	/// Set on each update once gmeObjJinShuBang's local x reaches -0.09 or below. While set, the
	/// cell is out of the circuit and no motion is integrated.
	/// </summary>
	private bool _diaoluo;
	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void InitCircuit()
	{
		// The order of these Adds fixes the indexes that Start and AfterCircuitUpdate use: float 0
		// resistance, 1 over_i, 2 fTPower, 3 length, 4 fMass; int 0 ci_tie; bool 0 current arrow,
		// 1 force arrow, 2 isShowParam.
		labObj.floatDates.Add(resistance);
		labObj.floatDates.Add(over_i);
		labObj.floatDates.Add(fTPower);
		labObj.floatDates.Add(length);
		labObj.floatDates.Add(fMass);
		labObj.intDates.Add(ci_tie);
		labObj.boolDates.Add(isShowCurrentArrow);
		labObj.boolDates.Add(isShowForceArrow);
		labObj.boolDates.Add(isShowParam);
		gmeObjCiTie = base.transform.Find(KX0HrYNeb(33624)).gameObject;
		gmeObjJinShuBang = base.transform.Find(KX0HrYNeb(33648)).gameObject;
		nodes = new CircuitNode[2];
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		cells = new CircuitCell[1];
		// The single cell runs from nodes[0] to nodes[1] as type U, with r = resistance and a
		// value of 0.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0f);
		RunElectrics.Circuit.AddCell(cells);
		SetParamText();
		if (!Lab3D.isLoading)
		{
			int iNameAdd = 0;
			bool isNameTaken = true;
			// Tries suffixes from Lab3D.ObjNameNO - 1 upward until no other lab object has the
			// same showName. For example, with ObjNameNO = 3 and another object already using
			// suffix 2, the first pass fails and suffix 3 is tried next.
			while (isNameTaken)
			{
				labObj.showName = KX0HrYNeb(33682) + (Lab3D.ObjNameNO - 1 + iNameAdd);
				isNameTaken = false;
				for (int i = 0; i < Lab3D.labObjs.Count; i++)
				{
					if (Lab3D.labObjs[i] != labObj && labObj.showName == Lab3D.labObjs[i].showName)
					{
						isNameTaken = true;
						iNameAdd++;
						break;
					}
				}
			}
		}
		labObj.isMenuEnable = true;
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
		// iCount must match the length of both arrays below. Both entries start in state 2.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.isShowing = false;
		labObj.labMenu.strMenu[0] = KX0HrYNeb(10314);
		labObj.labMenu.iMenuState[0] = 2;
		labObj.labMenu.strMenu[1] = KX0HrYNeb(10404);
		labObj.labMenu.iMenuState[1] = 2;
		labObj.settingDialogName = KX0HrYNeb(24646);
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public override void Start()
	{
		base.Start();
		gmeArrowCurrent.SetActive(false);
		gmeArrowForce.SetActive(false);
		// On load, these lists hold saved values; otherwise they hold the ones InitCircuit just
		// added. In both cases they are read by the indexes InitCircuit fixed.
		resistance = labObj.floatDates[0];
		over_i = labObj.floatDates[1];
		fTPower = labObj.floatDates[2];
		length = labObj.floatDates[3];
		fMass = labObj.floatDates[4];
		ci_tie = labObj.intDates[0];
		isShowCurrentArrow = labObj.boolDates[0];
		isShowForceArrow = labObj.boolDates[1];
		isShowParam = labObj.boolDates[2];
		// Resets the cell to the restored resistance with its value back at 0 before any BL entry
		// reads the cell.
		cells[0].r = resistance;
		cells[0].value = 0f;
		SetParamText();
		SetShowParam(isShowParam);
		// WriteBLToObj and AfterCircuitUpdate find each entry by the name part before
		// KX0HrYNeb(9234), which must equal showName, and by its suffix. The first three entries
		// can be edited. The last three carry strType KX0HrYNeb(12842) and only report current,
		// voltage and |i·u|.
		LabProgram.BL bL = new LabProgram.BL();
		bL.name = labObj.showName + KX0HrYNeb(33432);
		bL.strType = "";
		bL.strNote = KX0HrYNeb(33698);
		bL.strInitValue = resistance.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + KX0HrYNeb(33710);
		bL.strType = "";
		bL.strNote = KX0HrYNeb(33718);
		bL.strInitValue = fTPower.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + KX0HrYNeb(33738);
		bL.strType = "";
		bL.strNote = KX0HrYNeb(33746);
		bL.strInitValue = length.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + KX0HrYNeb(33454);
		bL.strType = KX0HrYNeb(12842);
		bL.strNote = KX0HrYNeb(33462);
		bL.strInitValue = cells[0].i.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + KX0HrYNeb(33470);
		bL.strType = KX0HrYNeb(12842);
		bL.strNote = KX0HrYNeb(33478);
		bL.strInitValue = cells[0].u.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
		bL = new LabProgram.BL();
		bL.name = labObj.showName + KX0HrYNeb(33486);
		bL.strType = KX0HrYNeb(12842);
		bL.strNote = KX0HrYNeb(33494);
		// Power is reported as a magnitude, so a negative current or voltage still gives a
		// non-negative value.
		float power = Mathf.Abs(cells[0].i * cells[0].u);
		bL.strInitValue = power.ToString();
		bL.strValue = bL.strInitValue;
		LabProgram.BLs.Add(bL);
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	public void WriteBLToObj(string strSubBL)
	{
		// Entries typed KX0HrYNeb(12842) are skipped, so the current, voltage and power entries
		// are never parsed back into fields.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (LabProgram.BLs[i].strType == KX0HrYNeb(12842))
			{
				continue;
			}
			if (!LabProgram.BLs[i].name.Contains(KX0HrYNeb(9234)))
			{
				continue;
			}
			if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(KX0HrYNeb(9234))) != labObj.showName)
			{
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(KX0HrYNeb(33432)))
			{
				// float.Parse throws on text that is not a number. A negative value is clamped to
				// 0 before it reaches the cell.
				resistance = float.Parse(LabProgram.BLs[i].strValue);
				if (resistance < 0f)
				{
					resistance = 0f;
				}
				cells[0].r = resistance;
				// The loop goes on past the resistance entry, so field and length entries after it
				// are read in this pass too.
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(KX0HrYNeb(33710)))
			{
				fTPower = float.Parse(LabProgram.BLs[i].strValue);
			}
			else if (LabProgram.BLs[i].name.EndsWith(KX0HrYNeb(33738)))
			{
				length = float.Parse(LabProgram.BLs[i].strValue);
			}
		}
		// Set after the loop even when no entry matched this object.
		ElectricsCommon.hasChanged = true;
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void AfterCircuitUpdate()
	{
		// Mirrors the fields into labObj's lists on every update, so the stored values always
		// match the last update.
		labObj.floatDates[0] = resistance;
		labObj.floatDates[1] = over_i;
		labObj.floatDates[2] = fTPower;
		labObj.floatDates[3] = length;
		labObj.floatDates[4] = fMass;
		labObj.intDates[0] = ci_tie;
		labObj.boolDates[0] = isShowCurrentArrow;
		labObj.boolDates[1] = isShowForceArrow;
		labObj.boolDates[2] = isShowParam;
		if (ci_tie != 0)
		{
			gmeObjCiTie.transform.localEulerAngles = new Vector3(180f, 0f, 0f);
		}
		else
		{
			gmeObjCiTie.transform.localEulerAngles = new Vector3(0f, 0f, 0f);
		}
		// The drag component is enabled only while gmeObjJinShuBang is on the layer named by
		// KX0HrYNeb(216). The object counts as selected only on that layer with Lab3D.mouseState
		// equal to 1.
		if (gmeObjJinShuBang.layer != LayerMask.NameToLayer(KX0HrYNeb(216)))
		{
			gmeObjJinShuBang.transform.GetComponent<TranslateControler>().enabled = false;
		}
		else
		{
			gmeObjJinShuBang.transform.GetComponent<TranslateControler>().enabled = true;
		}
		if (Lab3D.mouseState == 1 && gmeObjJinShuBang.layer == LayerMask.NameToLayer(KX0HrYNeb(216)))
		{
			_BeSelected = true;
		}
		else
		{
			_BeSelected = false;
		}
		// At x ≤ -0.09, the object snaps to a fixed local position, its cell leaves the circuit
		// and the current is zeroed. Otherwise the cell is added back on each update.
		if (gmeObjJinShuBang.transform.localPosition.x <= -0.09f)
		{
			_diaoluo = true;
			gmeObjJinShuBang.transform.localPosition = new Vector3(-0.1013f, 0.016f, 0f);
			RunElectrics.Circuit.RemoveCell(new CircuitCell[1] { cells[0] });
			cells[0].i = 0f;
		}
		else
		{
			_diaoluo = false;
			RunElectrics.Circuit.AddCell(new CircuitCell[1] { cells[0] });
		}
		if (!_diaoluo)
		{
			// Example: i = 2, fTPower = 0.5, length = 0.2 and fMass = 0.1 give fA = 2·0.5·0.2/0.1
			// = 2. With ci_tie = 1, fA becomes -2.
			fA = cells[0].i * fTPower * length / fMass;
			if (ci_tie == 1)
			{
				fA = -fA;
			}
			// Rounding residue from a near-zero current becomes exactly 0 here, so fA shows as 0
			// in the text.
			if (Mathf.Abs(fA) < 1E-13)
			{
				fA = 0f;
			}
		}
		if (_BeSelected)
		{
			// While the object is dragged, speed and rigidbody velocity are held at 0, so it
			// starts from rest when released.
			speed = 0f;
			gmeObjJinShuBang.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
		}
		else if (!_diaoluo)
		{
			float lastSpeed = speed;
			// Trapezoidal step using the average of the old and new speed. With fA = 2, dt = 0.02
			// and speed 0, speed becomes 0.04 and x grows by (0 + 0.04)/2·0.02 = 0.0004.
			speed += fA * Time.deltaTime;
			float posX = gmeObjJinShuBang.transform.localPosition.x;
			posX += (lastSpeed + speed) / 2f * Time.deltaTime;
			// Hitting either limit clamps x and sets speed to 0, so the object stops there instead
			// of bouncing.
			if (posX < minPosX)
			{
				speed = 0f;
				posX = minPosX;
			}
			else if (posX > maxPosX)
			{
				speed = 0f;
				posX = maxPosX;
			}
			// y is fixed at 0.0762 and z at 0. Only x carries the motion.
			gmeObjJinShuBang.transform.localPosition = new Vector3(posX, 0.0762f, 0f);
		}
		if ((isShowCurrentArrow || isShowForceArrow) && !_diaoluo)
		{
			if (isShowCurrentArrow && !gmeArrowCurrent.activeSelf)
			{
				gmeArrowCurrent.SetActive(true);
			}
			if (isShowForceArrow && !gmeArrowForce.activeSelf)
			{
				gmeArrowForce.SetActive(true);
			}
			// A dead band of ±1E-10 sorts the current into positive, negative or zero. Positive
			// and negative current mirror both arrows, and ci_tie swaps the force arrow's side
			// within each case.
			if (cells[0].i > 1E-10f)
			{
				if (isShowCurrentArrow)
				{
					gmeArrowCurrent.transform.localPosition = new Vector3(0.2f, 0.35f, -1.96f);
					gmeArrowCurrent.transform.localEulerAngles = new Vector3(0f, 90f, -90f);
				}
				if (isShowForceArrow)
				{
					if (ci_tie != 0)
					{
						gmeArrowForce.transform.localPosition = new Vector3(-2.12f, 0f, 0f);
						gmeArrowForce.transform.localEulerAngles = new Vector3(-90f, 0f, 180f);
					}
					else
					{
						gmeArrowForce.transform.localPosition = new Vector3(2.12f, 0f, 0f);
						gmeArrowForce.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
					}
				}
			}
			else if (cells[0].i < -1E-10f)
			{
				if (isShowCurrentArrow)
				{
					gmeArrowCurrent.transform.localPosition = new Vector3(0.2f, -0.35f, -1.96f);
					gmeArrowCurrent.transform.localEulerAngles = new Vector3(0f, 90f, 90f);
				}
				if (isShowForceArrow)
				{
					if (ci_tie != 0)
					{
						gmeArrowForce.transform.localPosition = new Vector3(2.12f, 0f, 0f);
						gmeArrowForce.transform.localEulerAngles = new Vector3(-90f, 0f, 0f);
					}
					else
					{
						gmeArrowForce.transform.localPosition = new Vector3(-2.12f, 0f, 0f);
						gmeArrowForce.transform.localEulerAngles = new Vector3(-90f, 0f, 180f);
					}
				}
			}
			else
			{
				// With zero current, both arrows are moved far off to 10000 on each axis and
				// deactivated. The same happens below when both flags are off or the object is
				// dropped.
				gmeArrowCurrent.transform.position = new Vector3(10000f, 10000f, 10000f);
				gmeArrowCurrent.SetActive(false);
				gmeArrowForce.transform.position = new Vector3(10000f, 10000f, 10000f);
				gmeArrowForce.SetActive(false);
			}
		}
		else
		{
			gmeArrowCurrent.transform.position = new Vector3(10000f, 10000f, 10000f);
			gmeArrowCurrent.SetActive(false);
			gmeArrowForce.transform.position = new Vector3(10000f, 10000f, 10000f);
			gmeArrowForce.SetActive(false);
		}
		// Clears the fA left from before the drop, so the parameter text shows 0 while the object
		// is dropped.
		if (_diaoluo)
		{
			fA = 0f;
		}
		SetParamText();
		SetShowParam(isShowParam);
		// Unlike WriteBLToObj, this loop also writes the three report entries typed
		// KX0HrYNeb(12842), with values from the current cell state.
		for (int i = 0; i < LabProgram.BLs.Count; i++)
		{
			if (!LabProgram.BLs[i].name.Contains(KX0HrYNeb(9234)))
			{
				continue;
			}
			if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(KX0HrYNeb(9234))) != labObj.showName)
			{
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(KX0HrYNeb(33432)))
			{
				LabProgram.BLs[i].strValue = resistance.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(KX0HrYNeb(33710)))
			{
				LabProgram.BLs[i].strValue = fTPower.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(KX0HrYNeb(33738)))
			{
				LabProgram.BLs[i].strValue = length.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(KX0HrYNeb(33454)))
			{
				LabProgram.BLs[i].strValue = cells[0].i.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(KX0HrYNeb(33470)))
			{
				LabProgram.BLs[i].strValue = cells[0].u.ToString();
			}
			else if (LabProgram.BLs[i].name.EndsWith(KX0HrYNeb(33486)))
			{
				float power = Mathf.Abs(cells[0].u * cells[0].i);
				LabProgram.BLs[i].strValue = power.ToString();
			}
		}
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void SetParamText()
	{
		string text = KX0HrYNeb(33762) + resistance.ToString() + KX0HrYNeb(33776);
		text = text + KX0HrYNeb(33784) + fTPower.ToString() + KX0HrYNeb(33804);
		text = text + KX0HrYNeb(33812) + length.ToString() + KX0HrYNeb(1876);
		text = text + KX0HrYNeb(33832) + fMass.ToString() + KX0HrYNeb(33852);
		// Only fA uses Lab3D.strNumberRule. The other four values use the default float
		// formatting.
		text = text + KX0HrYNeb(33862) + fA.ToString(Lab3D.strNumberRule) + KX0HrYNeb(33882);
		SetParamText(text);
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void SetPropertyPanel()
	{
		// The order of entries added here must match the index walk in ApplyPropertyPanel: name,
		// resistance, fTPower, length, a label-only entry, fMass, the dropdown, then three bools.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0f, 0f, 230f, 230f);
		Lab3D.isPropertySetsFormHasBLButton = true;
		PropertySet propertySet = new PropertySet();
		propertySet.strName = KX0HrYNeb(33552);
		propertySet.strEnd = "";
		propertySet.strType = KX0HrYNeb(7690);
		propertySet.strPlaceholder = "";
		propertySet.strProperty = labObj.showName;
		propertySet.isStrCannotEmpty = true;
		propertySet.isNameOrder = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = KX0HrYNeb(33762);
		propertySet.strEnd = KX0HrYNeb(33566);
		propertySet.strType = KX0HrYNeb(7706);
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
		propertySet.strName = KX0HrYNeb(33890);
		propertySet.strEnd = KX0HrYNeb(33906);
		propertySet.strType = KX0HrYNeb(7706);
		propertySet.strPlaceholder = "";
		propertySet.fProperty = fTPower;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = KX0HrYNeb(33916);
		propertySet.strEnd = KX0HrYNeb(33932);
		propertySet.strType = KX0HrYNeb(7706);
		propertySet.strPlaceholder = "";
		propertySet.fProperty = length;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strCenter = KX0HrYNeb(33938);
		propertySet.isdminInclude = true;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = KX0HrYNeb(33832);
		propertySet.strEnd = KX0HrYNeb(33852);
		propertySet.strType = KX0HrYNeb(7706);
		propertySet.strPlaceholder = "";
		propertySet.fProperty = fMass;
		propertySet.isStrCannotEmpty = true;
		propertySet.isdMinMax = true;
		propertySet.dmin = 0.0;
		// The lower bound 0 is excluded for fMass, which is the divisor when fA is computed.
		propertySet.isdminInclude = false;
		propertySet.dmax = float.MaxValue;
		propertySet.isdmaxInclude = true;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = KX0HrYNeb(33992);
		propertySet.strEnd = "";
		propertySet.strType = KX0HrYNeb(7758);
		propertySet.strPlaceholder = "";
		propertySet.dropdownLists.Add(KX0HrYNeb(34006));
		propertySet.dropdownLists.Add(KX0HrYNeb(34018));
		// The first dropdown item stands for ci_tie 0, and the second for any nonzero value.
		if (ci_tie != 0)
		{
			propertySet.strProperty = KX0HrYNeb(34018);
		}
		else
		{
			propertySet.strProperty = KX0HrYNeb(34006);
		}
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = KX0HrYNeb(34030);
		propertySet.strType = KX0HrYNeb(7746);
		propertySet.bProperty = isShowCurrentArrow;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = KX0HrYNeb(34048);
		propertySet.strType = KX0HrYNeb(7746);
		propertySet.bProperty = isShowForceArrow;
		Lab3D.propertySets.Add(propertySet);
		propertySet = new PropertySet();
		propertySet.strName = KX0HrYNeb(33610);
		propertySet.strType = KX0HrYNeb(7746);
		propertySet.bProperty = isShowParam;
		Lab3D.propertySets.Add(propertySet);
	}

	[global::System.Runtime.CompilerServices.MethodImpl(global::System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
	protected override void ApplyPropertyPanel()
	{
		int i = 0;
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		resistance = Lab3D.propertySets[i++].fProperty;
		fTPower = Lab3D.propertySets[i++].fProperty;
		length = Lab3D.propertySets[i++].fProperty;
		// Skips the label-only entry, which has no value.
		i++;
		fMass = Lab3D.propertySets[i++].fProperty;
		// Any choice other than the first dropdown item maps to ci_tie 1.
		if (Lab3D.propertySets[i++].strProperty == KX0HrYNeb(34006))
		{
			ci_tie = 0;
		}
		else
		{
			ci_tie = 1;
		}
		isShowCurrentArrow = Lab3D.propertySets[i++].bProperty;
		isShowForceArrow = Lab3D.propertySets[i++].bProperty;
		isShowParam = Lab3D.propertySets[i++].bProperty;
		// Copies the new resistance into the cell, then flags the circuit as changed.
		if (cells.Length != 0)
		{
			cells[0].r = resistance;
		}
		RunElectrics.Circuit.hasChanged = true;
		SetParamText();
		SetShowParam(isShowParam);
	}
}
