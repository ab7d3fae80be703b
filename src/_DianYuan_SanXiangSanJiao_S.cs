/*
 * Models a three-phase voltage source as three sources wired in a ring across three circuit nodes,
 * all sharing one internal resistance, and turns a child transform in step with the phase.
 * InitCircuit builds the nodes and cells, registers them with the circuit, reserves the saved
 * slots in labObj and picks a unique display name. Start reads those slots back into the fields
 * and registers the sampled-variable list BLs. After each circuit update, AfterCircuitUpdate saves
 * the fields into labObj and, while switched on, drives the cells with sine voltages 120 degrees
 * apart. It then refreshes this device's BL values.
 */
using UnityEngine;
using Lab.Electrics.Kernel;
using static LabProgram;

public class _DianYuan_SanXiangSanJiao_S: ElectricsDevice//场所中的器件实例
{

	/// <summary>
	/// Last Lab3D.fTimeUpdate sampled while switched on; it is the t in the phase 2π·f·t for both
	/// the cell voltages and the rotor angle.
	/// </summary>
	private float time;//时间

	//电源数据
	private float fHZ;
	//电阻电压
	private float resistance;

	/// <summary>
	/// Used as an RMS value: the sine amplitude is ratedVoltage·√2, so 220 gives a peak of about
	/// 311.1.
	/// </summary>
	private float ratedVoltage;
	//是否打开
	private bool isOn;


	/// <summary>
	/// AfterCircuitUpdate dereferences this whenever isOn is true, so the child looked up by name
	/// in InitCircuit must exist.
	/// </summary>
	private Transform gmeObjCiTieTF;

	#region 电路初始化，放在Start()前面，因为Start()里面有设置曲线参数的工作，需要cells已经建立好了
	/// <summary>
	/// 电路初始化
	/// </summary>
	protected override  void InitCircuit()
	{
		gmeObjCiTieTF=transform.Find(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35494));

		//参数输入框数 和 名称 
		labObj.floatDates.Add(resistance);
		// Slot order with the line above is fixed: floatDates[0] is resistance, [1] ratedVoltage,
		// [2] fHZ. Start reads and AfterCircuitUpdate writes these same indices, so any reordering
		// must be mirrored there.
		labObj.floatDates.Add(ratedVoltage);
		labObj.floatDates.Add(fHZ);

		// boolDates[0] is isOn and boolDates[1] is isShowParam, indexed the same way in Start and
		// AfterCircuitUpdate.
		labObj.boolDates.Add(isOn);//是否开启
		labObj.boolDates.Add(isShowParam);

		//三项电源
		//a     b     c
		nodes= new CircuitNode[3];
		for (int i = 0; i < 3; i++)
		{
			nodes[i] = new CircuitNode();
		}

		cells= new CircuitCell[3];
		// The three U-type cells close a ring a→b, b→c, c→a, one per phase, each with the shared
		// internal resistance; their value of 0 is replaced in Start.
		cells[0] = new CircuitCell(nodes[0], nodes[1], CircuitCellType.U, resistance, 0);
		cells[1] = new CircuitCell(nodes[1], nodes[2], CircuitCellType.U, resistance, 0);
		cells[2] = new CircuitCell(nodes[2], nodes[0], CircuitCellType.U, resistance, 0);

		//向 仿真系统 添加器件
		RunElectrics.Circuit.AddCell(cells);


		//设置参数
		SetParamText();


		// Naming is skipped while Lab3D.isLoading is true, leaving showName as it already is.
		if (!Lab3D.isLoading)
		{
			int nameNO = 0;
			// The candidate name is a fixed prefix plus Lab3D.ObjNameNO - 1 + nameNO; nameNO grows
			// on each clash with another object's showName.
			labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35932) + (Lab3D.ObjNameNO - 1 + nameNO);

			for (int i = 0; i < Lab3D.labObjs.Count; i++)
			{
				if (Lab3D.labObjs[i] == labObj)
				{
					continue;
				}

				if (labObj.showName != Lab3D.labObjs[i].showName)
				{

					continue;
				}

				nameNO++;
				labObj.showName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35932) + (Lab3D.ObjNameNO - 1 + nameNO);
				// Setting i to -1 makes the loop's i++ restart at 0, so each new candidate is
				// checked against all objects again. Example: with ObjNameNO 3 the first try ends
				// in 2; if another object has that name, nameNO becomes 1, the name ends in 3, and
				// the list is rescanned. The loop ends only after a full pass finds no clash.
				i = -1;
			}
		}


		//初始化参数
		labObj.isMenuEnable = true;//是否是菜单
		labObj.labMenu = new LabMenu();
		labObj.labMenu.menuPosition = new Vector3(30, 30, 0);
		// Must equal the length of strMenu and iMenuState, both two entries.
		labObj.labMenu.iCount = 2;
		labObj.labMenu.strMenu = new string[]{vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10314),vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(10404)};
		labObj.labMenu.iMenuState = new int[]{2,2};
		labObj.labMenu.isShowing = false;

		labObj.settingDialogName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(24646);

	}




	/// <summary>
	/// 初始化
	/// </summary>
	public override void Start()
	{

		base.Start();

		// Fields are taken from whatever labObj holds at this point, not from their current
		// values, so these slots decide resistance, voltage, frequency and both switches.
		resistance = labObj.floatDates[0];
		ratedVoltage = labObj.floatDates[1];
		fHZ = labObj.floatDates[2];
		isOn = labObj.boolDates[0];
		isShowParam = labObj.boolDates[1];

		cells[0].r = resistance;
		cells[1].r = resistance;
		cells[2].r = resistance;
		// Until a switched-on update, each cell carries a constant -ratedVoltage.
		// ApplyPropertyPanel sets the same negated value, and AfterCircuitUpdate keeps the minus
		// sign on its sine.
		cells[0].value = -ratedVoltage;
		cells[1].value = -ratedVoltage;
		cells[2].value = -ratedVoltage;

		SetParamText();
		SetShowParam(isShowParam);


		BL bl;

		//参数采样记录资源初始化
		{
			bl = new BL();
			// Each BL name is showName plus a suffix. Lookups compare the text before a marker
			// string with showName and then match the suffix with EndsWith, so no suffix may end
			// with another.
			bl.name = labObj.showName+ vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432);
			bl.strType = "";
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35524);
			bl.strInitValue=resistance.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);


			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34718);
			bl.strType = "";
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35542);
			bl.strInitValue=ratedVoltage.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);


			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35566);
			// Unlike the first two entries, which have an empty strType, these nine share this
			// strType. WriteBLToObj skips them, so they are output-only: three cell currents,
			// three cell voltages and three powers, first read from the cells before any update.
			bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35578);
			bl.strInitValue = cells[0].i.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);

			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35590);
			bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35602);
			bl.strInitValue = cells[1].i.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);

			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35614);
			bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35626);
			bl.strInitValue = cells[2].i.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);


			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35638);
			bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35650);
			bl.strInitValue = cells[0].u.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);

			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35662);
			bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35674);
			bl.strInitValue = cells[1].u.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);

			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35686);
			bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
			bl.strNote =vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35698);
			bl.strInitValue = cells[2].u.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);


			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35710);
			bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35722);
			// Phase power is i²·R over the internal resistance; e.g. 2 A through 0.5 Ω gives
			// 2·2·0.5 = 2.
			float ui = cells[0].i * cells[0].i * resistance;
			bl.strInitValue = ui.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);

			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35744);
			bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35756);
			float i2 = cells[1].i * cells[1].i * resistance;
			bl.strInitValue = i2.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);

			bl = new BL();
			bl.name = labObj.showName + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35778);
			bl.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842);
			bl.strNote = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35790);
			float i3 = cells[2].i * cells[2].i * resistance;
			bl.strInitValue = i3.ToString();
			bl.strValue = bl.strInitValue;
			BLs.Add(bl);

		}

	}



	#endregion

	/// <summary>
	/// 写入参数列表
	/// </summary>
	public void WriteBLToObj(string strSubBL)
	{
		// Pushes edited BL values into the device. Only entries whose prefix equals showName
		// count, and of those only the resistance and voltage suffixes act.
		for (int i = 0; i < BLs.Count; i++)
		{
			if (BLs[i].strType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(12842))
				continue;

			// Without the marker, IndexOf would return -1 and Substring would throw, so such
			// entries are skipped first.
			if (!BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
				continue;

			if (BLs[i].name.Substring(0, BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) == labObj.showName)
			{
				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432)))//参数写入
				{
					// float.Parse throws a FormatException on non-numeric text, aborting the
					// remaining entries. A negative result is clamped to 0 below, so -3 becomes 0
					// on all three cells.
					resistance = float.Parse(BLs[i].strValue);
					if (resistance < 0)
					{
						resistance = 0.0f;//一般为电压源，若是内阻小于0说明有错误
					}

					cells[0].r = resistance;
					cells[1].r = resistance;
					cells[2].r = resistance;
				}
				else if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34718)))
				{
					// The new voltage reaches the cells through AfterCircuitUpdate, which rebuilds
					// their values from ratedVoltage while isOn is true.
					ratedVoltage = float.Parse(BLs[i].strValue);
				}
			}
		}

		// Set even when no entry matched, so every call marks the circuit as changed.
		ElectricsCommon.hasChanged = true;
	}

	/// <summary>
	/// 电流更新后
	/// </summary>
	protected override void AfterCircuitUpdate()
	{
		// Writes the fields back to the slots in the order InitCircuit created them, so labObj
		// mirrors the latest settings.
		labObj.floatDates[0] = resistance;
		labObj.floatDates[1] = ratedVoltage;
		labObj.floatDates[2] = fHZ;
		labObj.boolDates[0] = isOn;
		labObj.boolDates[1] = isShowParam;


		if (isOn)
		{
			// time is taken directly, not accumulated, so the phase depends only on the current
			// simulation time.
			time = Lab3D.fTimeUpdate;

			Vector3 angle = gmeObjCiTieTF.localRotation.eulerAngles;

			// gml is the phase advance in radians over one Lab3D.fdeltaTime step; e.g. 50 Hz at a
			// 0.02 step gives 50·2π·0.02 ≈ 6.28.
			float gml =  fHZ * 2*Mathf.PI*Lab3D.fdeltaTime*1f;
			float step = 0;

			// Past the threshold in either direction, the yaw moves a fixed 50 degrees per update,
			// with the sign following gml, instead of tracking the true angle. The 50 Hz example
			// above takes this branch and steps +50 each update.
			if (gml > 0.43633235f)
			{
				step = 50;
				gmeObjCiTieTF.localRotation = Quaternion.Euler(angle.x, gmeObjCiTieTF.localEulerAngles.y + step, angle.z);
			}
			else if (gml < -0.43633235f)
			{
				step = -50;
				gmeObjCiTieTF.localRotation = Quaternion.Euler(angle.x, gmeObjCiTieTF.localEulerAngles.y + step, angle.z);
			}
			else
			{
				// Otherwise the yaw is set absolutely to 2π·f·t in degrees, with x and z kept;
				// e.g. 0.5 Hz at t = 1 gives π rad, 180 degrees.
				gmeObjCiTieTF.localRotation = Quaternion.Euler(angle.x, fHZ * 2 * Mathf.PI * time * 1f * Mathf.Rad2Deg, angle.z);
			}

			// Each cell gets -U·√2·sin(2πft + φ) with φ = 0, 2π/3, 4π/3. At U = 220 and t = 0,
			// cell 0 is 0, cell 1 ≈ -269.4 and cell 2 ≈ +269.4; the three always sum to zero.
			cells[0].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * (time));
			cells[1].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * (time) + Mathf.PI * 2 / 3);
			cells[2].value = -ratedVoltage * Mathf.Sqrt(2) * Mathf.Sin(fHZ * 2 * Mathf.PI * (time) + Mathf.PI * 4 / 3);

			ElectricsCommon.hasChanged = true;
		}


		SetParamText();
		SetShowParam(isShowParam);


		// Refreshes this device's BL values by prefix and suffix. Each branch ends in continue, so
		// each entry gets at most one assignment.
		for (int i = 0; i < BLs.Count; i++)
		{
			if (!BLs[i].name.Contains(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234)))
			{
				continue;
			}

			if (BLs[i].name.Substring(0, BLs[i].name.IndexOf(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(9234))) == labObj.showName)
			{

				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33432)))
				{
					BLs[i].strValue = resistance.ToString();
					continue;
				}

				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(34718)))
				{
					BLs[i].strValue = ratedVoltage.ToString();
					continue;
				}


				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35566)))
				{
					BLs[i].strValue = cells[0].i.ToString();
					continue;
				}

				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35590)))
				{
					BLs[i].strValue = cells[1].i.ToString();
					continue;
				}

				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35614)))
				{
					BLs[i].strValue = cells[2].i.ToString();
					continue;
				}


				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35638)))
				{
					BLs[i].strValue = cells[0].u.ToString();
					continue;
				}

				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35662)))
				{
					BLs[i].strValue = cells[1].u.ToString();
					continue;
				}

				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35686)))
				{
					BLs[i].strValue = cells[2].u.ToString();
					continue;
				}


				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35710)))
				{
					BLs[i].strValue = (cells[0].i* cells[0].i * resistance).ToString();
					continue;
				}

				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35744)))
				{
					BLs[i].strValue = (cells[1].i* cells[1].i * resistance).ToString();
					continue;
				}

				if (BLs[i].name.EndsWith(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35778)))
				{
					BLs[i].strValue =( cells[2].i*cells[2].i* resistance).ToString();
					continue;
				}

			}

		}

	}

	private void XiuFu()
	{
	
	}

	/// <summary>
	/// 设置参数记录的文本
	/// </summary>
	protected override void SetParamText()
	{


		string msg = "";


		// Builds one text of three labelled parts, for voltage, resistance and frequency, each
		// value wrapped in fixed strings, and passes it to the base overload.
		msg +=vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35812) + ratedVoltage + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(16462);

		msg += vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35832) + resistance + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33776);

		msg += vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35850) + fHZ + vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35864);


		SetParamText(msg);

	}


	/// <summary>
	/// 设置属性面板
	/// </summary>
	protected override void SetPropertyPanel()
	{

		PropertySet ps;
		// The list is rebuilt from scratch. ApplyPropertyPanel relies on the order of the Add
		// calls below: name, voltage, resistance, frequency, on/off, show-parameters.
		Lab3D.propertySets.Clear();

		Lab3D.rectPropertyRect = new Rect(0, 0, 230, 205);
		Lab3D.isPropertySetsFormHasBLButton = true;

		//器件名称，必要参数器件名称为label
		ps = new PropertySet();
		ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33552);
		ps.strEnd = "";
		ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7690);
		ps.strPlaceholder = "";
		ps.strProperty = labObj.showName;
		ps.isStrCannotEmpty = true;//不能为空，根据需要设置
		ps.isNameOrder = true;
		Lab3D.propertySets.Add(ps);


		// Voltage, resistance and frequency each declare an inclusive range of 0 to
		// float.MaxValue.
		ps = new PropertySet();
		ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35812);
		ps.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35284);
		ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
		ps.strPlaceholder = "";
		ps.fProperty = ratedVoltage;
		ps.isStrCannotEmpty = true;//不能为空，根据需要设置
		ps.isdMinMax = true;
		ps.dmin = 0;
		ps.isdminInclude = true;
		ps.dmax = float.MaxValue;//范围
		ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);


		ps = new PropertySet();
		ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35874);
		ps.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33566);
		ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
		ps.strPlaceholder = "";
		ps.fProperty = resistance;
		ps.isStrCannotEmpty = true;//不能为空，根据需要设置
		ps.isdMinMax = true;
		ps.dmin = 0;
		ps.isdminInclude=true;
		ps.dmax = float.MaxValue;//范围
		ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);


		ps = new PropertySet();
		ps.strName =vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35888);
		ps.strEnd = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35898);
		ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7706);
		ps.strPlaceholder = "";
		ps.fProperty = fHZ;
		ps.isStrCannotEmpty = true;
		ps.isdMinMax = true;
		ps.dmin = 0;
		ps.isdminInclude = true;
		ps.dmax = float.MaxValue;//范围
		ps.isdmaxInclude = true;
		Lab3D.propertySets.Add(ps);


		// Two-option dropdown. ApplyPropertyPanel sets isOn only when the chosen text equals the
		// first option.
		ps = new PropertySet();
		ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35906);
		ps.strEnd = "";
		ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7758);
		ps.strPlaceholder = "";
		ps.dropdownLists.Add(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35920));
		ps.dropdownLists.Add(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35926));
		if (isOn)
		{
			ps.strProperty = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35920);
		}
		else
		{
			ps.strProperty = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35926);
		}
		Lab3D.propertySets.Add(ps);

		ps = new PropertySet();
		ps.strName = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(33610);
		ps.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(7746);
		ps.bProperty = isShowParam;
		Lab3D.propertySets.Add(ps);

	}

	//数据保存到属性里
	protected override void ApplyPropertyPanel()
	{
		int i = 0;


		// Entries are read by position, so this sequence must match SetPropertyPanel; note the
		// panel lists voltage before resistance, unlike floatDates.
		labObj.showName = Lab3D.propertySets[i++].strProperty;
		ratedVoltage = Lab3D.propertySets[i++].fProperty;
		resistance = Lab3D.propertySets[i++].fProperty;
		fHZ = Lab3D.propertySets[i++].fProperty;
		if (Lab3D.propertySets[i++].strProperty == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(35920))
		{
			isOn = true;
		}
		else
		{
			isOn = false;
		}

		isShowParam = Lab3D.propertySets[i++].bProperty;
	



		cells[0].r = resistance;
		cells[1].r = resistance;
		cells[2].r = resistance;

		// Applying resets the cells to a constant -ratedVoltage; with isOn true, the next
		// AfterCircuitUpdate replaces this with sine values.
		cells[0].value = -ratedVoltage;
		cells[1].value = -ratedVoltage;
		cells[2].value = -ratedVoltage;

		// This is RunElectrics.Circuit.hasChanged, whereas WriteBLToObj and AfterCircuitUpdate set
		// ElectricsCommon.hasChanged.
		RunElectrics.Circuit.hasChanged = true;

		SetParamText();

		SetShowParam(isShowParam);

	}




}
