/*
 * Models a pointer-type voltmeter as two series resistors in the circuit kernel and turns the
 * current through the first one into a damped needle swing. InitCircuit builds three nodes and two
 * resistor cells, appends default parameters to labObj.floatDates and gives the object a unique
 * name. Start reads those slots back, pushes them into the cells and registers program variables
 * named after the object. After each circuit solve, AfterCircuitUpdate saves the parameters, moves
 * the needle and refreshes the variables. WriteBLToObj and ApplyPropertyPanel are the two ways
 * resistances change from outside.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using Lab.Electrics.Kernel;

/// <summary>
/// 电压表 连接到组件时，电压表正极接组件负极
/// </summary>
public class _YiBiao_ZhiZhengShi_DianYaBiao_S : ElectricsDevice
{
	//指针
	GameObject zhi_zhen;
	//阻尼振动
	DampedVibrationMotion motion = new DampedVibrationMotion();

	/// <summary>
	/// rg and r1 are in series inside cells[0]; the parameter text labels them R2 and R1, while r2
	/// is cells[1] and is labelled R3.
	/// </summary>
	float rg = 100;
	float fIMaxg = 1f / 1000;	// 满刻度电流
	float r1 = 2900, r2 = 12000;		// 电压表内阻
	float over_i;	// 表示量程大于最大刻度后的电流值
	float offset;	// 为了读取准确的偏移补偿
	float angle_current;	// 指针当前角度
	float angle_stable;		// 指针应指向的角度
	/// <summary>
	/// Needle angular velocity, kept between frames by the integration in AfterCircuitUpdate.
	/// </summary>
	float fSpeed;

	protected override void InitCircuit()
	{
		// Find returns null for a missing child, so a model without Chart/Point throws here.
		zhi_zhen = transform.Find("Chart").Find("Point").gameObject;
		// These limits are read back as RangeMin/RangeMax to clamp the needle in
		// AfterCircuitUpdate.
		motion.SetRange (-52, 52);
		motion.ResetTarget(angle_current, angle_stable);

		// Start and AfterCircuitUpdate address these slots by index 0–5, so this append order
		// fixes what each slot means.
		labObj.floatDates.Add(rg);
		labObj.floatDates.Add(fIMaxg);
		labObj.floatDates.Add(r1);
		labObj.floatDates.Add(r2);
		labObj.floatDates.Add(over_i);
		labObj.floatDates.Add(offset);

		labObj.boolDates.Add(isShowParam);

		//开始建模型 Lab.Electrics.Kernel
		nodes = new CircuitNode[3];
		// Node 1 is the junction between the two resistors; nodes 0 and 2 are the outer ends.
		nodes[0] = new CircuitNode();
		nodes[1] = new CircuitNode();
		nodes[2] = new CircuitNode();

		//电阻创建和赋值
		cells = new CircuitCell[2];
		cells[0] = new CircuitCell(nodes[0], nodes[1], 
			CircuitCellType.R, 0, rg + r1);
		cells[1] = new CircuitCell(nodes[1], nodes[2], 
			CircuitCellType.R, 0, r2);
		RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[0] });
		RunElectrics.Circuit.AddCell(new CircuitCell[] { cells[1] });

		SetParamText();

		// Finds a free name, e.g. with ObjNameNO = 5 it tries "_e4", then "_e5" if another object
		// already has "_e4", skipping the comparison with itself.
		if (!Lab3D.isLoading)
		{
			int iNO = 0;
			bool isRepeat = true;
			while (isRepeat)
			{
				labObj.showName = "_e" + (Lab3D.ObjNameNO - 1 + iNO);
				isRepeat = false;
				for (int i = 0; i < Lab3D.labObjs.Count; ++i)
				{
					if (Lab3D.labObjs[i] == labObj)
						continue;
					if (labObj.showName == Lab3D.labObjs [i].showName) 
					{
						iNO++;
						isRepeat = true;
						break;
					}
				}
			}
		}

		labObj.isMenuEnable = true;

		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0);	// 直接设置是最简单的
		labObj.labMenu.strMenu = new string[2];
		labObj.labMenu.strMenu[0] = "设置组件参数";
		labObj.labMenu.strMenu[1] = "更改组件名称";
		labObj.labMenu.iCount = 2;
		labObj.labMenu.iMenuState = new int[2];
		labObj.labMenu.iMenuState[0] = (int)KeyValueCommand.VALUE;
		labObj.labMenu.iMenuState[1] = (int)KeyValueCommand.VALUE;

		labObj.labMenu.isShowing = false;

		labObj.settingDialogName = "YiBiao_ZhiZhengShi_ZhiZhengShi_DC_Setting";
	}



	public override void Start()
	{
		base.Start();

		// Values appended in InitCircuit are read back by the same indices and copied into both
		// cells so the solver uses them.
		rg = labObj.floatDates [0];
		fIMaxg = labObj.floatDates [1];
		r1 = labObj.floatDates [2];
		r2 = labObj.floatDates [3];
		over_i = labObj.floatDates [4];
		offset = labObj.floatDates [5];
		isShowParam = labObj.boolDates [0];

		cells[0].r = rg + r1;
		cells[0].value = cells[0].r;
		cells [1].r = r2;
		cells[1].value = cells[1].r;

		SetParamText();
		SetShowParam(isShowParam);

		// Nine program variables are registered; their name suffixes must match the EndsWith
		// checks in WriteBLToObj and AfterCircuitUpdate, and only the three with an empty strType
		// can be written back.
		LabProgram.BL bl;

		bl = new LabProgram.BL();
		bl.strType = "";
		bl.strNote = "描述：电阻Ω";
		bl.name = labObj.showName + ".r1.value";
		bl.strInitValue = rg.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strType = "只读";
		bl.strNote = "描述：电流i(A)";
		bl.name = labObj.showName + ".r2.i";
		bl.strInitValue = cells[0].i.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strType = "只读";
		bl.strNote = "描述：电压v(V)";
		bl.name = labObj.showName + ".V1.v";
		// Splits cells[0]'s voltage in proportion to resistance, e.g. u = 3 V, rg = 100, r1 = 2900
		// gives 0.1 V here and 2.9 V for the r1 share.
		bl.strInitValue = (cells[0].u * rg / (rg + r1)).ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strType = "";
		bl.strNote = "描述：电阻Ω";
		bl.name = labObj.showName + ".r1.r2";
		bl.strInitValue = r1.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strType = "只读";
		bl.strNote = "描述：电流i(A)";
		bl.name = labObj.showName + ".V3.i";
		bl.strInitValue = cells[0].i.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strType = "只读";
		bl.strNote = "描述：电压v(V)";
		bl.name = labObj.showName + ".V2.i";
		bl.strInitValue = (cells[0].u * r1 / (rg + r1)).ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strType = "";
		bl.strNote = "描述：电阻Ω";
		bl.name = labObj.showName + ".r3.r2.value";
		bl.strInitValue = r2.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strType = "只读";
		bl.strNote = "描述：电流i(A)";
		bl.name = labObj.showName + ".r6.R2.i";
		bl.strInitValue = cells[1].i.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);

		bl = new LabProgram.BL();
		bl.strType = "只读";
		bl.strNote = "描述：电压v(V)";
		bl.name = labObj.showName + ".r4.R2.u";
		bl.strInitValue = cells[1].u.ToString();
		bl.strValue = bl.strInitValue;
		LabProgram.BLs.Add(bl);
	}

	public void WriteBLToObj(string strSubBL)   // 程序写变量到组件
	{
		// Read-only entries are skipped; float.Parse throws on text that is not a number in the
		// current culture.
		for (int i = 0;i < LabProgram.BLs.Count;i ++)
		{
			if (LabProgram.BLs [i].strType == "只读")
				continue;
			if (!LabProgram.BLs [i].name.Contains ("."))
				continue;
			// Only text before the first dot is compared, so a showName that itself contains a dot
			// never matches.
			if (LabProgram.BLs [i].name.Substring (0, LabProgram.BLs [i].name.IndexOf (".")) != labObj.showName)
				continue;

			if (LabProgram.BLs [i].name.EndsWith (".r1.value")) // 电阻属性名称
			{
				rg = float.Parse (LabProgram.BLs [i].strValue);
				// Negative resistances are raised to 0 before reaching the cell.
				if (rg < 0)
					rg = 0;
				cells [0].r = rg + r1;
				cells [0].value = cells [0].r;
				continue;
			}
			if (LabProgram.BLs [i].name.EndsWith (".r1.r2")) // 电阻属性名称
			{
				r1 = float.Parse (LabProgram.BLs [i].strValue);
				if (r1 < 0)
					r1 = 0;
				cells [0].r = rg + r1;
				cells [0].value = cells [0].r;
				continue;
			}
			if (LabProgram.BLs [i].name.EndsWith (".r3.r2.value")) // 电阻属性名称
			{
				r2 = float.Parse (LabProgram.BLs [i].strValue);
				if (r2 < 0)
					r2 = 0;
				cells [1].r = r2;
				cells [1].value = cells [1].r;
				continue;
			}
		}
		// Set after the loop whether or not any variable matched.
		ElectricsCommon.hasChanged = true;
	}

	protected override void AfterCircuitUpdate()
	{
		// Keeps the floatDates slots equal to the live fields after each solve.
		labObj.floatDates [0] = rg;
		labObj.floatDates [1] = fIMaxg;
		labObj.floatDates [2] = r1;
		labObj.floatDates [3] = r2;
		labObj.floatDates [4] = over_i;
		labObj.floatDates [5] = offset;
		labObj.boolDates [0] = isShowParam;

		// 更新指针旋转角度
		float fCurrent = -cells [0].i;
		// Needle angle is 22.2 degrees at zero current and moves 66.6 degrees (3 x 22.2) toward
		// the negative side at full-scale current; e.g. i = fIMaxg gives 22.2 - 66.6 = -44.4.
		// fIMaxg starts at its form's 1 mA; the settings panel still allows 0, which leaves the
		// needle at rest instead of dividing by zero.
		float fDelta = 22.2f - (fIMaxg > 0 ? fCurrent / fIMaxg : 0f) * 22.2f * 3 - angle_current;
		float fAccel;
		// All three branches reduce to fDelta - fSpeed: a spring pull toward the target minus a
		// damping term equal to the current speed.
		if (fSpeed > 0)
		{
			fAccel = fDelta - Mathf.Abs(fSpeed);
		}
		else if (fSpeed < 0)
		{
			fAccel = fDelta + Mathf.Abs(fSpeed);
		}
		else
		{
			fAccel = fDelta;
		}

		// Speed and angle use the average of old and new speed, with time scaled by 13; e.g. angle
		// 0, target 22.2, speed 0, dt 0.02 gives speed 5.772 and angle 0.75036.
		float fTemp = fSpeed;
		fSpeed = fSpeed + fAccel * Time.deltaTime * 13;
		angle_current = angle_current + (fTemp + fSpeed) * 0.5f * Time.deltaTime * 13;

		// Overload stops at the scale end, e.g. 1.5 × full-scale current targets 22.2 - 99.9 =
		// -77.7 and is held at -52; fSpeed is not reset by the clamp.
		if (angle_current > motion.RangeMax)
		{
			angle_current = motion.RangeMax;
		}
		if (angle_current < motion.RangeMin) 
		{
			angle_current = motion.RangeMin;
		}

		if (zhi_zhen)
		{
			Quaternion euler = zhi_zhen.transform.localRotation;
			zhi_zhen.transform.localRotation = Quaternion.Euler(euler.x, euler.y, angle_current);
		}

		SetParamText ();
		SetShowParam (isShowParam);

		// Refreshes this object's variables each update; current and voltage are stored negated,
		// the same sign flip used for the needle.
		for (int i = 0; i < LabProgram.BLs.Count; ++i)
		{
			if (!LabProgram.BLs[i].name.Contains("."))
				continue;
			if (LabProgram.BLs[i].name.Substring(0, LabProgram.BLs[i].name.IndexOf(".")) != labObj.showName)
				continue;

			if (LabProgram.BLs[i].name.EndsWith(".r1.value")) // 电阻属性名称
			{
				LabProgram.BLs[i].strValue = rg.ToString();
				continue;
			}
			// EndsWith is case-sensitive, so ".r6.R2.i" does not fall into this ".r2.i" branch.
			if (LabProgram.BLs[i].name.EndsWith(".r2.i"))
			{
				LabProgram.BLs[i].strValue = -cells[0].i + "";
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(".V1.v"))
			{
				LabProgram.BLs[i].strValue = -cells[0].u * rg / (rg + r1) + "";
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(".r1.r2")) // 电阻属性名称
			{
				LabProgram.BLs[i].strValue = r1.ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(".V3.i"))
			{
				LabProgram.BLs[i].strValue = -cells[0].i + "";
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(".V2.i"))
			{
				LabProgram.BLs[i].strValue = -cells[0].u * r1 / (rg + r1) + "";
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(".r3.r2.value")) // 电阻属性名称
			{
				LabProgram.BLs[i].strValue = r2.ToString();
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(".r6.R2.i"))
			{
				LabProgram.BLs[i].strValue = -cells[1].i + "";
				continue;
			}
			if (LabProgram.BLs[i].name.EndsWith(".r4.R2.u"))
			{
				LabProgram.BLs[i].strValue = -cells[1].u + "";
				continue;
			}
		}
	}



	protected override void SetParamText()
	{
		// Full-scale current is stored in amperes and shown in mA, e.g. 0.001 becomes "1mA".
		string str = "量程：" + (fIMaxg * 1000).ToString() + "mA";
		str = str + "；\n内阻：R2=" + rg + "Ω";
		str = str + "；R1=" + r1 + "Ω";
		str = str + "；R3=" + r2 + "Ω";
		str = str + "；大量程：" + over_i + "A";

		SetParamText(str);
	}


	void XiuFu ()
	{
		
	}

	protected override void SetPropertyPanel()
	{
		// Entries are added in the order name, full-scale current, rg, r1, r2, over_i, show flag;
		// ApplyPropertyPanel reads them back by that same position.
		Lab3D.propertySets.Clear();
		Lab3D.rectPropertyRect = new Rect(0, 0, 230, 230);
		Lab3D.isPropertySetsFormHasBLButton = true;
		Lab3D.isPropertySetsFormHasInitButton = true;

		PropertySet ps;

		ps = new PropertySet ();
		ps.strType = "[S]";
		ps.strName = "组件名称";
		ps.strEnd = "";
		ps.strProperty = labObj.showName;
		ps.strPlaceholder = "";
		ps.isStrCannotEmpty = true;
		ps.isNameOrder = true;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = "[F]";
		ps.strName = "满偏电流i";
		// The panel edits full-scale current in mA, with a reset value of 1 mA, i.e. the 0.001 A
		// field default.
		ps.fProperty = fIMaxg * 1000;
		ps.strEnd = "mA";
		ps.strPlaceholder = "";
		ps.fInitProperty = 1f;
		ps.isCanInit = true;
		ps.isStrCannotEmpty = true;
		// Each numeric entry allows 0 up to float.MaxValue, both ends inclusive.
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.dmin = 0;
		ps.isdmaxInclude = true;
		ps.dmax = float.MaxValue;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = "[F]";
		ps.strName = "电阻";
		ps.fProperty = rg;
		ps.strEnd = "Ω";
		ps.strPlaceholder = "";
		ps.fInitProperty = 100;
		ps.isCanInit = true;
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.dmin = 0;
		ps.isdmaxInclude = true;
		ps.dmax = float.MaxValue;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = "[F]";
		ps.strName = "电阻";
		ps.fProperty = r1;
		ps.strEnd = "Ω";
		ps.strPlaceholder = "";
		ps.fInitProperty = 2900;
		ps.isCanInit = true;
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.dmin = 0;
		ps.isdmaxInclude = true;
		ps.dmax = float.MaxValue;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet ();
		ps.strType = "[F]";
		ps.strName = "电阻";
		ps.fProperty = r2;
		ps.strEnd = "Ω";
		ps.strPlaceholder = "";
		ps.fInitProperty = 12000;
		ps.isCanInit = true;
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.dmin = 0;
		ps.isdmaxInclude = true;
		ps.dmax = float.MaxValue;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strType = "[F]";
		ps.strName = "大量程电流";
		ps.fProperty = over_i;
		ps.strEnd = "A";
		ps.strPlaceholder = "";
		ps.fInitProperty = 0.002f;
		ps.isCanInit = true;
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.isdminInclude = true;
		ps.dmin = 0;
		ps.isdmaxInclude = true;
		ps.dmax = float.MaxValue;
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet ();
		ps.strType = "[B]";
		ps.strName = "是否显示参数";
		ps.isCanInit = true;
		ps.bInitProperty = false;
		ps.bProperty = isShowParam;
		Lab3D.propertySets.Add(ps);
	}


	protected override void ApplyPropertyPanel()
	{
		int i = 0;

		labObj.showName = Lab3D.propertySets[i++].strProperty;
		// Converts the mA entry back to amperes, e.g. 2 becomes 0.002.
		fIMaxg = Lab3D.propertySets[i++].fProperty / 1000;
		rg = Lab3D.propertySets[i++].fProperty;
		r1 = Lab3D.propertySets[i++].fProperty;
		r2 = Lab3D.propertySets[i++].fProperty;
		over_i = Lab3D.propertySets[i++].fProperty;
		isShowParam = Lab3D.propertySets[i++].bProperty;
		
		// Both cells are rewritten together because rg and r1 share cells[0]; the solver is then
		// flagged to recompute.
		if (cells.Length != 0)
		{
			cells[0].r = rg + r1;
			cells[0].value = cells[0].r;
			cells[1].r = r2;
			cells[1].value = cells[1].r;
		}
		RunElectrics.Circuit.hasChanged = true;
		SetParamText ();
		SetShowParam (isShowParam);
	}
}
