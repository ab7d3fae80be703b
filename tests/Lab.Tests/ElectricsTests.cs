using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ElectricsTests
{
	static GameObject Child(GameObject parent, string name)
	{
		GameObject gme = new GameObject(name);
		gme.transform.SetParent(parent.transform);
		return gme;
	}

	// The lab as the scene holds it: "Scene" with RunElectrics_S, the wire layer, the main canvas, the storage
	// box; the prefabs of the wire, the devices and the resistor's property form wait in Resources.
	static RunElectrics_S MakeLab()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// A fresh start: the notes as the static holds them before anything runs.
		ElectricsCommon.discoveryNotes = new DiscoveryNotes();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		new GameObject(ElectricsDef.Obj_WireLayer);
		new GameObject("CanvasMain").AddComponent<RectTransform>();
		new GameObject("Cube_ying");
		PutWire();
		PutDevice<_DianYuan_LiXiang_S>(2);
		_KaiGuan_DDDZ_S knife = PutDevice<_KaiGuan_DDDZ_S>(2);
		knife.gmeHandle = Child(knife.gameObject, "handle");
		PutDevice<_DianZu_DingZhi_S>(2);
		Child(Child(PutDevice<_YiBiao_ZhiZhengShi_DianYaBiao_S>(3).gameObject, "Chart"), "Point");
		GameObject ohmmeter = PutDevice<_YiBiao_ZhiZhengShi_OuMuBiao_S>(2).gameObject;
		Child(Child(ohmmeter, "BiaoPan"), "zhi_zhen");
		Child(ohmmeter, "xuan_niu");
		// The property forms of the resistor and the pointer meters (their settingDialogName).
		Frames.PropertyForm("电阻");
		Frames.PropertyForm("YiBiao_ZhiZhengShi_ZhiZhengShi_DC_Setting");
		Frames.PropertyForm("欧姆表设置");
		RunElectrics_S run = new GameObject("Scene").AddComponent<RunElectrics_S>();
		PlayerLoop.Step();
		return run;
	}

	// A device prefab under its labObj.prefabName: terminals "JieXianZhu0..n", TypeName as the Inspector shows it.
	static T PutDevice<T>(int terminals) where T : ElectricsDevice
	{
		GameObject gme = new GameObject(typeof(T).Name);
		gme.SetActive(false);
		for (int i = 0; i < terminals; i++) Child(gme, "JieXianZhu" + i);
		T device = gme.AddComponent<T>();
		device.TypeName = typeof(T).Name;
		Resources.Put(Lab3D.ResPath_ElectricsObjects + "/" + device.TypeName, gme);
		return device;
	}

	// The wire prefab (mesh, clone path, spline) where the first terminal click loads it.
	static void PutWire()
	{
		GameObject gme = new GameObject("Wire");
		gme.SetActive(false);
		_Wire_S wire = gme.AddComponent<_Wire_S>();
		GameObject mesh = Child(gme, "Mesh");
		mesh.AddComponent<MeshRenderer>();
		mesh.AddComponent<SplinePathMeshBuilder>();
		wire.CurvyClonePath = Child(gme, "CurvyClonePath");
		wire.CurvyClonePath.AddComponent<SplinePathCloneBuilder>();
		wire.Spline = gme.AddComponent<CurvySpline>();
		Resources.Put(Lab3D.ResPath_ElectricsObjects + EncodedStrings.Get(25160), gme);
	}

	// A device taken from the equipment box: its prefab instantiated, then a frame for its Start.
	static T Device<T>() where T : ElectricsDevice
	{
		T device = ((GameObject)Object.Instantiate(Resources.Load(Lab3D.ResPath_ElectricsObjects + "/" + typeof(T).Name))).GetComponent<T>();
		PlayerLoop.Step();
		return device;
	}

	// A wire drawn by clicking one terminal, then another.
	static _Wire_S Wire(RunElectrics_S run, ElectricsDevice from, int iFrom, ElectricsDevice to, int iTo)
	{
		from.OnPressDownJieXianZhu(iFrom, () => new Vector3[0]);
		_Wire_S wire = run.wireCreating.GetComponent<_Wire_S>();
		PlayerLoop.Step();
		to.OnPressDownJieXianZhu(iTo, () => new Vector3[0]);
		return wire;
	}

	// The source's values through its property panel messages: the form's rows are of kinds this build
	// hides, so the values go into the sets as the form's OK writes them.
	static void SetSource(_DianYuan_LiXiang_S source, float voltage, float resistance)
	{
		source.gameObject.SendMessage("SetPropertyPanel");
		Lab3D.propertySets[1].fProperty = voltage;
		Lab3D.propertySets[2].fProperty = resistance;
		source.gameObject.SendMessage("ApplyPropertyPanel");
	}

	// A device's property form opened on it: its sets filled, its form instantiated, a frame for the form's Start.
	static _CommonPropertySetting_S OpenForm(ElectricsDevice device)
	{
		Lab3D.lastSelectedGmeObjName = device.name;
		device.gameObject.SendMessage("SetPropertyPanel");
		_CommonPropertySetting_S form = ((GameObject)Object.Instantiate(Resources.Load(device.labObj.settingDialogName))).GetComponent<_CommonPropertySetting_S>();
		PlayerLoop.Step();
		return form;
	}

	// The resistor's property form opened on it, the resistance and the rated current typed, OK clicked.
	static void SetResistor(_DianZu_DingZhi_S resistor, string ohm, string amp)
	{
		_CommonPropertySetting_S form = OpenForm(resistor);
		form.gmeContent.transform.GetChild(1).GetComponentInChildren<InputField>().text = ohm;
		form.gmeContent.transform.GetChild(2).GetComponentInChildren<InputField>().text = amp;
		form.OnButtonOkClick();
		PlayerLoop.Step();
	}

	[Fact]
	public void ClosingTheKnifeSwitch_DrivesOhmsLawCurrentThroughTheResistorSetInItsForm()
	{
		RunElectrics_S run = MakeLab();
		// 6 V ideal source with 2 ohm inside, a knife switch (opened), a 10 ohm resistor rated 1 A.
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, 6, 2);
		_KaiGuan_DDDZ_S knife = Device<_KaiGuan_DDDZ_S>();
		knife.TrunLaGan("", 1);
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>();
		SetResistor(resistor, "10", "1");
		Wire(run, source, 0, knife, 0);
		Wire(run, knife, 1, resistor, 0);
		Wire(run, resistor, 1, source, 1);
		Assert.Null(run.wireCreating);
		PlayerLoop.Run(2);
		Assert.Equal(0, resistor.cells[0].i, 4);

		knife.TrunLaGan("", 0);
		PlayerLoop.Run(2);
		Assert.Equal(0.5f, Mathf.Abs(resistor.cells[0].i), 4);
		Assert.Equal(5f, Mathf.Abs(resistor.cells[0].u), 4);
		Assert.Contains(LabProgram.BLs, bl => bl.name == resistor.labObj.showName + "_I" && bl.strValue == "0.5");
	}

	[Fact]
	public void CurrentAboveTheRating_BurnsTheResistorOutAndOpensTheCircuit()
	{
		RunElectrics_S run = MakeLab();
		// 6 V across 2 + 10 ohm drives 0.5 A through a resistor rated 0.2 A.
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, 6, 2);
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>();
		SetResistor(resistor, "10", "0.2");
		Wire(run, source, 0, resistor, 0);
		Wire(run, resistor, 1, source, 1);
		PlayerLoop.Run(3);

		Assert.True(resistor.labObj.boolDates[1]);
		Assert.Equal(0, source.cells[0].i, 6);
		Assert.Equal(6, Mathf.Abs(source.cells[0].u), 4);
	}

	[Fact]
	public void IdealSource_RefusesANegativeInnerResistanceInItsFileSlotToo()
	{
		MakeLab();
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, 6, 1);
		SetSource(source, 6, -2);
		PlayerLoop.Step();

		Assert.Equal(1, source.cells[0].r);
		Assert.Equal(1, source.labObj.floatDates[0]);
		Assert.Equal(1, source.GetR());
	}

	[Fact]
	public void PointerVoltmeter_GetsItsThreeTerminalsAndTakesAWire()
	{
		RunElectrics_S run = MakeLab();
		_YiBiao_ZhiZhengShi_DianYaBiao_S meter = Device<_YiBiao_ZhiZhengShi_DianYaBiao_S>();
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		Assert.Equal(3, meter.jxzInfos.Length);
		_Wire_S wire = Wire(run, meter, 2, source, 0);
		PlayerLoop.Step();
		Assert.Same(meter.nodes[2], wire.JieXianZhuFrom.Node);
		Assert.Same(source.nodes[0], wire.JieXianZhuTo.Node);
	}

	[Fact]
	public void PointerVoltmeter_PlacedInACircuit_PointsWhereItsCurrentSays()
	{
		RunElectrics_S run = MakeLab();
		// 6 V with 2 ohm inside across the meter's outer terminals: 100 + 2900 + 12000 ohm, 0.4 of its 1 mA.
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, 6, 2);
		_YiBiao_ZhiZhengShi_DianYaBiao_S meter = Device<_YiBiao_ZhiZhengShi_DianYaBiao_S>();
		Wire(run, source, 0, meter, 0);
		Wire(run, meter, 2, source, 1);
		PlayerLoop.Run(300);

		// The needle leans 66.6 degrees from its 22.2 for a full 1 mA.
		float angle = meter.transform.Find("Chart/Point").localEulerAngles.z;
		Assert.Equal(360f + 22.2f - 6f / 15002f / 0.001f * 66.6f, angle, 1);
	}

	[Fact]
	public void PointerVoltmeter_ItsFormBuildsARowForEachSetAndOkAppliesTheSeriesResistance()
	{
		MakeLab();
		_YiBiao_ZhiZhengShi_DianYaBiao_S meter = Device<_YiBiao_ZhiZhengShi_DianYaBiao_S>();
		_CommonPropertySetting_S form = OpenForm(meter);
		Assert.Equal(7, form.gmeContent.transform.childCount);
		form.gmeContent.transform.GetChild(4).GetComponentInChildren<InputField>().text = "12000";
		form.OnButtonOkClick();
		PlayerLoop.Step();
		Assert.Equal(12000, meter.cells[1].r);
	}

	[Fact]
	public void PointerVoltmeter_ItsFormsResetPutsEachRowsInitialValueBack()
	{
		MakeLab();
		_CommonPropertySetting_S form = OpenForm(Device<_YiBiao_ZhiZhengShi_DianYaBiao_S>());
		InputField name = form.gmeContent.transform.GetChild(0).GetComponentInChildren<InputField>();
		InputField range = form.gmeContent.transform.GetChild(1).GetComponentInChildren<InputField>();
		name.text = "V9";
		range.text = "5";
		form.OnButtonInitClick();
		// The name row's initial string is empty, the range's initial number 1 mA.
		Assert.Equal("", name.text);
		Assert.Equal("1", range.text);
	}

	[Fact]
	public void Ohmmeter_ItsFormChoosesTheRangeFromTheGearDropdown()
	{
		MakeLab();
		_YiBiao_ZhiZhengShi_OuMuBiao_S meter = Device<_YiBiao_ZhiZhengShi_OuMuBiao_S>();
		_CommonPropertySetting_S form = OpenForm(meter);
		Assert.Equal(4, form.gmeContent.transform.childCount);
		form.gmeContent.transform.GetChild(1).GetComponentInChildren<Dropdown>().value = 1;
		form.OnButtonOkClick();
		PlayerLoop.Step();
		Assert.Equal(_YiBiao_ZhiZhengShi_OuMuBiao_S.OhmGear.Rx10, meter.Gear);
	}

	[Fact]
	public void NewLabOfTwoDevicesAndAWire_SavesAndTheKernelReadsItBack()
	{
		RunElectrics_S run = MakeLab();
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>();
		Wire(run, source, 0, resistor, 0);
		PlayerLoop.Step();
		ElectricsCommon.fWidthWire = 3;
		string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".snp");
		try
		{
			Assert.True(run.SaveToFileKernel(file));
			ElectricsCommon.fWidthWire = 5;
			ElectricsCommon.discoveryNotes.strTitle = "edited";

			// The kernel clears the lab and reads the header, the common settings and the scene as far as it
			// goes (it stops at the first device, whose canvas it finds by a hidden name).
			run.LoadFromFileKernel(file);
		}
		finally
		{
			File.Delete(file);
		}
		Assert.Equal("3", Lab3D.strNowFileVersion);
		Assert.Equal(3, ElectricsCommon.fWidthWire);
		Assert.Equal("", ElectricsCommon.discoveryNotes.strTitle);
		Assert.Empty(Lab3D.labObjs);
	}

	[Fact]
	public void SavedCircuitDiagram_LoadsItsPartsAndWiresJoinedAgain()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Lab3D.strNowFileVersion = "3";
		LabObjectDianLuTu diagram = new LabObjectDianLuTu { name = "DianLuTu1", gmeObj = new GameObject("DianLuTu1") };
		for (int k = 0; k < 2; k++)
		{
			LabObjectDianLuTu.ElecObject part = new LabObjectDianLuTu.ElecObject { guid = "part" + k, strType = "R", strMark = "R" + k, strImageName = "", position = new Vector2(3 * k, 0), iJXZCount = 2 };
			part.vctJXZ = part.vctJXZ_Position = new[] { new Vector2(-1, 0), new Vector2(1, 0) };
			part.vctJXZ_Enable = new[] { true, true };
			part.labObj = new LabObject { gmeObj = new GameObject("R" + k) };
			diagram.elecObjs.Add(part);
		}
		diagram.wireObjs.Add(new LabObjectDianLuTu.WireObject { str_From_guid = "part0", JXZ_From_Index = 1, str_To_guid = "part1", JXZ_To_Index = 0 });
		MemoryStream stream = new MemoryStream();
		diagram.Save(new BinaryWriter(stream));
		stream.Position = 0;
		LabObjectDianLuTu loaded = new LabObjectDianLuTu();
		loaded.Load(new BinaryReader(stream));

		Assert.Equal(stream.Length, stream.Position);
		Assert.Equal(new Vector2(1, 0), loaded.elecObjs[0].vctJXZ_Position[1]);
		Assert.Same(loaded.elecObjs[0], loaded.wireObjs[0].JXZ_From_ElecObj);
		Assert.Same(loaded.elecObjs[1], loaded.wireObjs[0].JXZ_To_ElecObj);
		LabObjectDianLuTu copy = new LabObjectDianLuTu();
		copy.Copy(loaded);
		Assert.Same(copy.elecObjs[1], copy.wireObjs[0].JXZ_To_ElecObj);
	}

	// A device's property panel applied with these numbers in its rows after the name, as the form's OK writes them.
	static void ApplyPanel(ElectricsDevice device, params float[] values)
	{
		device.gameObject.SendMessage("SetPropertyPanel");
		for (int i = 0; i < values.Length; i++) Lab3D.propertySets[i + 1].fProperty = values[i];
		device.gameObject.SendMessage("ApplyPropertyPanel");
	}

	// A 1.5 V battery with 0.5 ohm inside and a 1 A limit, burnt out by the 1.5 A through a 0.5 ohm resistor.
	static _DianYuan_GanDianChi_1D5V_4_S BurntBattery(RunElectrics_S run, out _DianZu_DingZhi_S resistor)
	{
		PutDevice<_DianYuan_GanDianChi_1D5V_4_S>(2);
		_DianYuan_GanDianChi_1D5V_4_S battery = Device<_DianYuan_GanDianChi_1D5V_4_S>();
		ApplyPanel(battery, 1.5f, 0.5f, 1);
		resistor = Device<_DianZu_DingZhi_S>();
		SetResistor(resistor, "0.5", "100");
		Wire(run, battery, 0, resistor, 0);
		Wire(run, resistor, 1, battery, 1);
		PlayerLoop.Run(3);
		Assert.True(battery.IsBurnout());
		return battery;
	}

	[Fact]
	public void BurntBattery_StaysOutOfTheCircuitWhenItsPanelIsAppliedAgain()
	{
		RunElectrics_S run = MakeLab();
		_DianYuan_GanDianChi_1D5V_4_S battery = BurntBattery(run, out _DianZu_DingZhi_S resistor);
		ApplyPanel(battery, 1.5f, 0.5f, 1);
		PlayerLoop.Run(3);
		Assert.Equal(0, resistor.cells[0].i, 6);
	}

	[Fact]
	public void BatterySavedBurntOut_LoadsOutOfTheCircuit()
	{
		RunElectrics_S run = MakeLab();
		_DianYuan_GanDianChi_1D5V_4_S saved = BurntBattery(run, out _DianZu_DingZhi_S resistor);
		// As the loader does: the prefab instantiated, the saved record copied onto it before its Start.
		Lab3D.isLoading = true;
		_DianYuan_GanDianChi_1D5V_4_S battery = ((GameObject)Object.Instantiate(Resources.Load(saved.labObj.prefabName))).GetComponent<_DianYuan_GanDianChi_1D5V_4_S>();
		battery.labObj.Copy(saved.labObj);
		Lab3D.isLoading = false;
		Object.Destroy(saved.gameObject);
		PlayerLoop.Step();
		Wire(run, battery, 0, resistor, 0);
		Wire(run, resistor, 1, battery, 1);
		PlayerLoop.Run(3);
		Assert.True(battery.IsBurnout());
		Assert.Equal(0, resistor.cells[0].i, 6);
	}

	[Fact]
	public void Motor_TheResistanceSetInItsPanelDrivesTheCurrent()
	{
		RunElectrics_S run = MakeLab();
		Child(PutDevice<_DianCi_ZhiLiuDianDongJi_S>(2).gameObject, "ZhuanZi");
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, 6, 2);
		_DianCi_ZhiLiuDianDongJi_S motor = Device<_DianCi_ZhiLiuDianDongJi_S>();
		// 10 ohm, pointer speed 1, damping 1, starting at 100 A, burning above 100 A.
		ApplyPanel(motor, 10, 1, 1, 100, 100);
		Wire(run, source, 0, motor, 0);
		Wire(run, motor, 1, source, 1);
		PlayerLoop.Run(3);
		Assert.Equal(0.5f, Mathf.Abs(motor.cells[0].i), 4);
	}

	[Fact]
	public void Generator_PlacedAndTurning_DrivesACurrentWithoutBurningOut()
	{
		RunElectrics_S run = MakeLab();
		GameObject prefab = PutDevice<_DianCi_ZhiLiuFaDianJi_S>(2).gameObject;
		Child(prefab, "grpYiQiZhuanLun");
		Child(prefab, "grpYiQiZhuanZi");
		_DianCi_ZhiLiuFaDianJi_S generator = Device<_DianCi_ZhiLiuFaDianJi_S>();
		// 1 ohm inside, torque 2, the speed slider at 60 (turning at 2); the maximum current stays as the new part has it.
		ApplyPanel(generator, 1, 2, 60);
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>();
		SetResistor(resistor, "10", "100");
		Wire(run, generator, 0, resistor, 0);
		Wire(run, resistor, 1, generator, 1);
		PlayerLoop.Run(10);
		Assert.NotEqual(0f, resistor.cells[0].i);
	}

	[Fact]
	public void StudentSupplySwitchedOn_DrivesAnAlternatingCurrentFromItsAcTerminals()
	{
		RunElectrics_S run = MakeLab();
		_DianYuan_XueSheng_S prefab = PutDevice<_DianYuan_XueSheng_S>(4);
		Child(prefab.gameObject, "指示灯Dark").AddComponent<MeshRenderer>();
		Child(prefab.gameObject, "指示灯过载").AddComponent<MeshRenderer>();
		Child(prefab.gameObject, "按钮000");
		Child(prefab.gameObject, "旋钮000").AddComponent<ElectricsDeviceXuanNiu_S>();
		prefab.gmePointLightGreen = Child(prefab.gameObject, "PointLightGreen");
		prefab.gmePointLightGreen.AddComponent<Light>();
		prefab.gmePointLightRed = Child(prefab.gameObject, "PointLightRed");
		prefab.gmePointLightRed.AddComponent<Light>();
		_DianYuan_XueSheng_S supply = Device<_DianYuan_XueSheng_S>();
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>();
		SetResistor(resistor, "10", "100");
		Wire(run, supply, 3, resistor, 0);
		Wire(run, resistor, 1, supply, 2);

		// Switched on in its panel at the lowest gear: 2 V rms at 50 Hz, seen each 1/60 s frame at a phase of
		// 5/3 pi times the frame count, so the peak 2 * sqrt(2) V shows at sin(pi/3) across the 10 ohm.
		ElecPropertyItemToggle on = (ElecPropertyItemToggle)supply.PropertyPanelViewModel.PropertyItems.Find(item => item.Name == "开关");
		on.Value = true;
		float iMax = 0;
		for (int n = 0; n < 12; n++)
		{
			PlayerLoop.Step();
			iMax = Mathf.Max(iMax, Mathf.Abs(resistor.cells[0].i));
		}
		Assert.Equal(2 * Mathf.Sqrt(2) * Mathf.Sin(Mathf.PI / 3) / 10, iMax, 3);
	}

	[Fact]
	public void CoilAndMagnet_PushingTheMagnetDrivesACurrentThroughTheResistor()
	{
		RunElectrics_S run = MakeLab();
		GameObject prefab = PutDevice<_DianCi_XianQuanYuCiTie_S>(2).gameObject;
		Child(prefab, "原副线圈");
		Child(prefab, "条形磁铁");
		prefab.GetComponent<_DianCi_XianQuanYuCiTie_S>().gmeCiTie = Child(prefab, "CiTie");
		prefab.GetComponent<_DianCi_XianQuanYuCiTie_S>().gmeFangXiang = Child(prefab, "FangXiang");
		prefab.GetComponent<_DianCi_XianQuanYuCiTie_S>().posmax = 1;
		_DianCi_XianQuanYuCiTie_S coil = Device<_DianCi_XianQuanYuCiTie_S>();
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>();
		SetResistor(resistor, "10", "100");
		Wire(run, coil, 0, resistor, 0);
		Wire(run, resistor, 1, coil, 1);
		PlayerLoop.Run(3);
		Assert.Equal(0, resistor.cells[0].i, 6);

		// The magnet is pushed 0.01 of its sensor's range 0..1: 100 * 25 turns * 0.01 = 25 V aimed at, a tenth
		// of it reached at once, 2.5 V across the coil's 50 ohm and the resistor's 10.
		Transform magnet = coil.transform.Find("条形磁铁");
		magnet.localPosition = magnet.localPosition + new Vector3(0, 0.01f, 0);
		PlayerLoop.Step();
		Assert.Equal(2.5f / 60, Mathf.Abs(resistor.cells[0].i), 4);

		// A lab program's value for the coil's resistance, handed over to it.
		LabProgram.BLs.Find(bl => bl.name == coil.labObj.showName + "_Rt").strValue = "20";
		coil.WriteBLToObj("");
		Assert.Equal(20, coil.cells[0].r);
	}

	// A lab program loaded as its file holds it: the variables the lab has now, then one script of these lines.
	static void LoadProgram(params string[] lines) => Frames.LoadLabProgram(LabProgram.BLs, lines);

	[Fact]
	public void ResistanceBox_ALabProgramSettingItsResistanceDrivesTheCurrent()
	{
		RunElectrics_S run = MakeLab();
		GameObject prefab = PutDevice<_DianZu_DianZuXiang_S>(2).gameObject;
		foreach (string knob in new[] { "RXuanNiu_geWei", "RXuanNiu_shiWei", "RXuanNiu_baiWei", "RXuanNiu_qianWei", "RXuanNiu_wanWei" })
			Child(prefab, knob).AddComponent<ElectricsDevice_DianZuXian_XuanNiu_S>();
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, 6, 2);
		_DianZu_DianZuXiang_S box = Device<_DianZu_DianZuXiang_S>();
		Wire(run, source, 0, box, 0);
		Wire(run, box, 1, source, 1);
		PlayerLoop.Run(3);
		Assert.Equal(3f, Mathf.Abs(box.cells[0].i), 4);

		// The program sets the box to 10 ohm: 6 V across 2 + 10 ohm.
		LoadProgram(box.labObj.showName + ".R=10");
		PlayerLoop.Run(5);
		Assert.Equal(0.5f, Mathf.Abs(box.cells[0].i), 4);
		Assert.Equal("10", LabProgram.BLs.Find(bl => bl.name == box.labObj.showName + ".R").strValue);
	}

	[Fact]
	public void AmmeterSwitchAndRulerHeldOnTheHighlightLayer_HangStillWithoutGravity()
	{
		foreach (System.Type type in new[] { typeof(_DianLiuBiao_S), typeof(_DianJianDDDZ_S), typeof(_ZhiChi1m_S) })
		{
			PlayerLoop.Reset();
			Lab3D.Init();
			GameObject gme = new GameObject(type.Name);
			Rigidbody body = gme.AddComponent<Rigidbody>();
			gme.AddComponent(type);
			PlayerLoop.Step();
			body.velocity = new Vector3(0.2f, -1f, 0.1f);

			// The mouse holds the part, which the highlighter has put on its layer.
			gme.layer = LayerMask.NameToLayer("OutlineHighlight");
			Lab3D.mouseState = 1;
			PlayerLoop.Step();
			Assert.False(body.useGravity, type.Name);
			Assert.Equal(Vector3.zero, body.velocity);
		}
		Lab3D.mouseState = 0;
	}

	[Fact]
	public void FreshIncandescentLamp_Takes220VoltsAt100WattsAndGlowsByItsCurrent()
	{
		RunElectrics_S run = MakeLab();
		Child(Child(PutDevice<_ShuVelverio_BaiZhiDeng_S>(2).gameObject, "BaiDeng"), "Light").AddComponent<Light>();
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, 220, 2);
		_ShuVelverio_BaiZhiDeng_S lamp = Device<_ShuVelverio_BaiZhiDeng_S>();
		Wire(run, source, 0, lamp, 0);
		Wire(run, lamp, 1, source, 1);
		PlayerLoop.Run(3);

		// 220 V over 2 + 484 ohm, against the 100 / 220 A rating.
		Assert.Equal(220f / 486f, Mathf.Abs(lamp.cells[0].i), 4);
		Assert.Equal(220f / 486f / (100f / 220f), lamp.transform.Find("BaiDeng/Light").GetComponent<Light>().intensity, 3);
	}

	// A small bulb's prefab (its light and its filament), wired to a source of the given volts and 2 ohm.
	static T LitBulb<T>(float volts) where T : ElectricsDevice
	{
		RunElectrics_S run = MakeLab();
		GameObject gme = PutDevice<T>(2).gameObject;
		Child(gme, "Light").AddComponent<Light>();
		Child(Child(gme, "13_xiaodengpao"), "g").AddComponent<MeshRenderer>();
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, volts, 2);
		T bulb = Device<T>();
		Wire(run, source, 0, bulb, 0);
		Wire(run, bulb, 1, source, 1);
		PlayerLoop.Run(3);
		return bulb;
	}

	[Fact]
	public void FreshSmallBulbs_TakeTheirRatedVoltsAndWattsAndGlowByTheirCurrent()
	{
		// The 6 V / 3 W bulb: 6 V over 2 + 12 ohm against the 0.5 A rating, where the intensity is 3.
		ElectricsDevice bulb = LitBulb<_ShuVelverio_XiaoDengPao_2_S>(6);
		Assert.Equal(6f / 14f, Mathf.Abs(bulb.cells[0].i), 4);
		Assert.Equal(3f * 6f / 14f / 0.5f, bulb.transform.Find("Light").GetComponent<Light>().intensity, 3);

		// The 3 V / 0.9 W bulb: 3 V over 2 + 10 ohm, 0.25 A against the 0.3 A rating.
		bulb = LitBulb<_ShuVelverio_XiaoDengPao_3_S>(3);
		Assert.Equal(0.25f, Mathf.Abs(bulb.cells[0].i), 4);
		Assert.Equal(2.5f, bulb.transform.Find("Light").GetComponent<Light>().intensity, 3);
	}

	// A fuse taken from the box: its prefab's two wires and glass, and its property form.
	static _QiTa_BaoXianSi_S Fuse()
	{
		_QiTa_BaoXianSi_S prefab = PutDevice<_QiTa_BaoXianSi_S>(2);
		prefab.trfSi1 = Child(prefab.gameObject, "Si1").transform;
		prefab.trfSi2 = Child(prefab.gameObject, "Si2").transform;
		prefab.gmeGlass = Child(prefab.gameObject, "Glass");
		prefab.gmeGlass.AddComponent<MeshRenderer>();
		Frames.PropertyForm("BaoXianSi");
		return Device<_QiTa_BaoXianSi_S>();
	}

	[Fact]
	public void Fuse_ItsVariablesDialogListsItsFourVariables()
	{
		MakeLab();
		_QiTa_BaoXianSi_S fuse = Fuse();
		// The variables dialog as its prefab holds it, and the row it makes for each variable.
		GameObject line = new GameObject("ObjBLSettingLine");
		line.SetActive(false);
		Child(line, "Name").AddComponent<Text>();
		Child(line, "Note").AddComponent<Text>();
		Child(line, "MaskSameList").AddComponent<Image>();
		Resources.Put("Prefabs/MyUI/ObjBLSettingLine", line);
		GameObject dialog = new GameObject("ObjBLSetting");
		dialog.SetActive(false);
		_ProgramObjBLSetting_S setting = dialog.AddComponent<_ProgramObjBLSetting_S>();
		setting.textTitle = Child(dialog, "Title").AddComponent<Text>();
		setting.gmeTableContent = Child(dialog, "Content");
		setting.gmeTableContent.AddComponent<RectTransform>();

		Lab3D.lastSelectedGmeObjName = fuse.name;
		setting = ((GameObject)Object.Instantiate(dialog)).GetComponent<_ProgramObjBLSetting_S>();
		setting.gameObject.SetActive(true);
		PlayerLoop.Step();

		Assert.Equal(4, setting.gmeTableContent.transform.childCount);
		Assert.Equal(fuse.labObj.showName + ".电阻", setting.gmeTableContent.transform.GetChild(0).Find("Name").GetComponent<Text>().text);

		// With nothing selected the dialog lists no rows, and Start runs on to collapse the table.
		Lab3D.lastSelectedGmeObjName = "";
		setting = ((GameObject)Object.Instantiate(dialog)).GetComponent<_ProgramObjBLSetting_S>();
		setting.gameObject.SetActive(true);
		PlayerLoop.Step();

		Assert.Equal(0, setting.gmeTableContent.transform.childCount);
		Assert.Equal(0f, setting.gmeTableContent.GetComponent<RectTransform>().sizeDelta.y);
	}

	// The device's form opened, a new name and the first number typed, OK clicked; then a lab program's
	// value for the variable under the new name handed over to the device.
	static void RenameAndWriteBack(ElectricsDevice device, string newName, string number, string variable, System.Action writeBLToObj)
	{
		string oldName = device.labObj.showName;
		_CommonPropertySetting_S form = OpenForm(device);
		form.gmeContent.transform.GetChild(0).GetComponentInChildren<InputField>().text = newName;
		form.gmeContent.transform.GetChild(1).GetComponentInChildren<InputField>().text = number;
		form.OnButtonOkClick();
		PlayerLoop.Step();

		Assert.DoesNotContain(LabProgram.BLs, bl => bl.name.StartsWith(oldName));
		LabProgram.BL bl = LabProgram.BLs.Find(b => b.name == newName + variable);
		Assert.Equal(number, bl.strValue);
		bl.strValue = "7";
		writeBLToObj();
		Assert.Equal(7, device.cells[0].r);
	}

	[Fact]
	public void FuseDigitalVoltmeterAndGenerator_RenamedInTheirForms_TheirVariablesFollowTheNewName()
	{
		MakeLab();
		_QiTa_BaoXianSi_S fuse = Fuse();
		RenameAndWriteBack(fuse, "F9", "5", ".电阻", () => fuse.WriteBLToObj(""));

		_YiBiao_ShuZiShi_DianYaBiao_S prefab = PutDevice<_YiBiao_ShuZiShi_DianYaBiao_S>(2);
		Child(Child(prefab.gameObject, "deng"), "GuoZai").AddComponent<MeshRenderer>();
		Child(prefab.gameObject, "xianshi").AddComponent<Common_Digit_4_S>();
		prefab.gmePointLight = Child(prefab.gameObject, "PointLight");
		prefab.gmePointLight.AddComponent<Light>();
		Frames.PropertyForm("YanZhengBiao-S");
		_YiBiao_ShuZiShi_DianYaBiao_S meter = Device<_YiBiao_ShuZiShi_DianYaBiao_S>();
		RenameAndWriteBack(meter, "V9", "1000", ".檔", () => meter.WriteBLToObj(""));

		GameObject generator = PutDevice<_DianCi_ZhiLiuFaDianJi_S>(2).gameObject;
		Child(generator, "grpYiQiZhuanLun");
		Child(generator, "grpYiQiZhuanZi");
		Frames.PropertyForm("PropertySetDialog");
		_DianCi_ZhiLiuFaDianJi_S dynamo = Device<_DianCi_ZhiLiuFaDianJi_S>();
		RenameAndWriteBack(dynamo, "G9", "5", ".R", () => dynamo.WriteBLToObj(""));
	}

	[Fact]
	public void AFileCutShort_FailsToLoadAndLeavesTheLabOutOfItsLoadingState()
	{
		RunElectrics_S run = MakeLab();
		string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".snp");
		try
		{
			Assert.True(run.SaveToFileKernel(file));
			// The header and the version are there, the canvas scale breaks off.
			File.WriteAllBytes(file, File.ReadAllBytes(file)[..12]);
			Assert.False(run.LoadFromFileKernel(file));
		}
		finally
		{
			File.Delete(file);
		}
		Assert.False(Lab3D.isLoading);
	}

	[Fact]
	public void WithNoWireLayerInTheScene_TheLabMakesItFromItsPrefab()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		ElectricsCommon.discoveryNotes = new DiscoveryNotes();
		Frames.MainCamera();
		new GameObject("CanvasMain").AddComponent<RectTransform>();
		GameObject prefab = new GameObject(ElectricsDef.Obj_WireLayer);
		Resources.Put(Lab3D.ResPath_ElectricsObjects + "/" + ElectricsDef.Obj_WireLayer, prefab);
		RunElectrics_S run = new GameObject("Scene").AddComponent<RunElectrics_S>();
		PlayerLoop.Step();

		Assert.NotNull(run.gmeObjLayerForCreateElecWire);
		Assert.NotSame(prefab, run.gmeObjLayerForCreateElecWire);
		Assert.False(run.gmeObjLayerForCreateElecWire.activeSelf);
	}

	[Fact]
	public void FreshResistorRenamedWithOnlyItsResistanceSet_CarriesTheCurrentAndItsVariablesFollowTheNewName()
	{
		RunElectrics_S run = MakeLab();
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, 6, 2);
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>();
		string oldName = resistor.labObj.showName;
		// The name and the resistance are typed; the rated current stays as the new part has it.
		_CommonPropertySetting_S form = OpenForm(resistor);
		form.gmeContent.transform.GetChild(0).GetComponentInChildren<InputField>().text = "R9";
		form.gmeContent.transform.GetChild(1).GetComponentInChildren<InputField>().text = "10";
		form.OnButtonOkClick();
		PlayerLoop.Step();
		Wire(run, source, 0, resistor, 0);
		Wire(run, resistor, 1, source, 1);
		PlayerLoop.Run(3);

		Assert.False(resistor.labObj.boolDates[1]);
		Assert.Equal(0.5f, Mathf.Abs(resistor.cells[0].i), 4);
		Assert.DoesNotContain(LabProgram.BLs, bl => bl.name.StartsWith(oldName + "_"));
		Assert.Equal(0.5f, float.Parse(LabProgram.BLs.Find(bl => bl.name == "R9_I").strValue), 4);
	}

	[Fact]
	public void PointerVoltmeter_ARangeOfZeroThenBackToOneMilliampere_PointsWhereItsCurrentSaysAgain()
	{
		RunElectrics_S run = MakeLab();
		_YiBiao_ZhiZhengShi_DianYaBiao_S meter = Device<_YiBiao_ZhiZhengShi_DianYaBiao_S>();
		// The range is set to 0 (the needle goes on moving at zero current), then back to 1 mA.
		foreach (string range in new[] { "0", "1" })
		{
			_CommonPropertySetting_S form = OpenForm(meter);
			form.gmeContent.transform.GetChild(1).GetComponentInChildren<InputField>().text = range;
			form.OnButtonOkClick();
			PlayerLoop.Run(50);
		}
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>();
		SetSource(source, 6, 2);
		Wire(run, meter, 2, source, 1);
		Wire(run, source, 0, meter, 0);
		PlayerLoop.Run(300);

		Assert.Equal(360f + 22.2f - 6f / 15002f / 0.001f * 66.6f, meter.transform.Find("Chart/Point").localEulerAngles.z, 1);
	}

	[Fact]
	public void FreshBatteryWithOnlyItsVoltageAndResistanceSet_DrivesTheResistorInsteadOfBurningOut()
	{
		RunElectrics_S run = MakeLab();
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>();
		SetResistor(resistor, "2.5", "100");
		PutDevice<_DianYuan_GanDianChi_1D5V_4_S>(2);
		_DianYuan_GanDianChi_1D5V_4_S battery = Device<_DianYuan_GanDianChi_1D5V_4_S>();
		// 1.5 V with 0.5 ohm inside; the current limit stays as the new battery has it.
		ApplyPanel(battery, 1.5f, 0.5f);
		Wire(run, battery, 0, resistor, 0);
		Wire(run, resistor, 1, battery, 1);
		PlayerLoop.Run(3);

		Assert.False(battery.IsBurnout());
		Assert.Equal(0.5f, Mathf.Abs(resistor.cells[0].i), 4);
	}
}
