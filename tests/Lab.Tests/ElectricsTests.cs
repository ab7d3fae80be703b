using System.IO;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ElectricsTests
{
	// The lab's run object, as the scene holds it: "Scene" with RunElectrics_S and the wire layer.
	static RunElectrics_S MakeLab()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		new GameObject(ElectricsDef.Obj_WireLayer);
		return new GameObject("Scene").AddComponent<RunElectrics_S>();
	}

	// A device as its prefab holds it: two terminals "JieXianZhu0/1"; the saved values are put into
	// labObj between Awake and Start, as the .snp loader does.
	static T Device<T>(params float[] floatDates) where T : ElectricsDevice
	{
		GameObject gme = new GameObject(typeof(T).Name);
		gme.SetActive(false);
		for (int i = 0; i < 2; i++) new GameObject("JieXianZhu" + i).transform.SetParent(gme.transform);
		T device = gme.AddComponent<T>();
		if (device is _KaiGuan_DDDZ_S knife) knife.gmeHandle = new GameObject("handle");
		gme.SetActive(true);
		for (int k = 0; k < floatDates.Length; k++) device.labObj.floatDates[k] = floatDates[k];
		return device;
	}

	// The wire prefab (mesh, clone path, spline) taken up by the first terminal click, then the second
	// terminal clicked.
	static _Wire_S Wire(RunElectrics_S run, ElectricsDevice from, int iFrom, ElectricsDevice to, int iTo)
	{
		_Wire_S wire = WirePrefab();
		run.wireCreating = wire.gameObject;
		wire.LinkFrom(from.jxzInfos[iFrom]);
		PlayerLoop.Step();
		to.OnPressDownJieXianZhu(iTo, () => new Vector3[0]);
		return wire;
	}

	static _Wire_S WirePrefab()
	{
		GameObject gme = new GameObject("Wire");
		gme.SetActive(false);
		_Wire_S wire = gme.AddComponent<_Wire_S>();
		GameObject mesh = new GameObject("Mesh");
		mesh.transform.SetParent(gme.transform);
		mesh.AddComponent<MeshRenderer>();
		mesh.AddComponent<SplinePathMeshBuilder>();
		wire.CurvyClonePath = new GameObject("CurvyClonePath");
		wire.CurvyClonePath.transform.SetParent(gme.transform);
		wire.CurvyClonePath.AddComponent<SplinePathCloneBuilder>();
		wire.Spline = gme.AddComponent<CurvySpline>();
		wire.AcrossPts = new List<Vector3>();
		wire.acrossPtObjs = new List<GameObject>();
		wire.gmeArrows = new List<GameObject>();
		gme.SetActive(true);
		return wire;
	}

	[Fact]
	public void ClosingTheKnifeSwitch_DrivesOhmsLawCurrentThroughTheResistor()
	{
		RunElectrics_S run = MakeLab();
		// 6 V ideal source with 2 ohm inside, a knife switch (open), a 10 ohm resistor rated 1 A.
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>(2, 6);
		_KaiGuan_DDDZ_S knife = Device<_KaiGuan_DDDZ_S>(0);
		knife.labObj.intDates[0] = 1;
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>(10, 1);
		Wire(run, source, 0, knife, 0);
		Wire(run, knife, 1, resistor, 0);
		Wire(run, resistor, 1, source, 1);
		Assert.Null(run.wireCreating);
		PlayerLoop.Step();
		PlayerLoop.Step();
		Assert.Equal(0, resistor.cells[0].i, 4);

		knife.TrunLaGan("", 0);
		PlayerLoop.Step();
		PlayerLoop.Step();
		Assert.Equal(0.5f, Mathf.Abs(resistor.cells[0].i), 4);
		Assert.Equal(5f, Mathf.Abs(resistor.cells[0].u), 4);
		Assert.Contains(LabProgram.BLs, bl => bl.name == resistor.labObj.showName + "_I" && bl.strValue == "0.5");
	}

	[Fact]
	public void CurrentAboveTheRating_BurnsTheResistorOutAndOpensTheCircuit()
	{
		RunElectrics_S run = MakeLab();
		// 6 V across 2 + 10 ohm drives 0.5 A through a resistor rated 0.2 A.
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>(2, 6);
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>(10, 0.2f);
		Wire(run, source, 0, resistor, 0);
		Wire(run, resistor, 1, source, 1);
		PlayerLoop.Run(3);

		Assert.True(resistor.labObj.boolDates[1]);
		Assert.Equal(0, source.cells[0].i, 6);
		Assert.Equal(6, Mathf.Abs(source.cells[0].u), 4);
	}

	[Fact]
	public void WireSavedWithTheCircuit_ReconnectsItsDevicesWhenLoaded()
	{
		RunElectrics_S run = MakeLab();
		_DianYuan_LiXiang_S source = Device<_DianYuan_LiXiang_S>(2, 6);
		_DianZu_DingZhi_S resistor = Device<_DianZu_DingZhi_S>(10, 1);
		Wire(run, source, 0, resistor, 0);
		_Wire_S wire = Wire(run, resistor, 1, source, 1);
		PlayerLoop.Run(2);
		MemoryStream stream = new MemoryStream();
		Lab3D.FindLabObjectByName(wire.name).Save(new BinaryWriter(stream));
		Object.Destroy(wire.gameObject);
		PlayerLoop.Run(2);
		Assert.Equal(0, resistor.cells[0].i, 6);

		// As RunElectrics_S.LoadFromFileKernel does: read the record, make the wire while loading,
		// copy the record onto the entry its Awake added.
		stream.Position = 0;
		LabObject saved = new LabObject();
		saved.Load(new BinaryReader(stream));
		Lab3D.isLoading = true;
		WirePrefab();
		Lab3D.labObjs[Lab3D.labObjs.Count - 1].Copy(saved);
		Lab3D.isLoading = false;
		PlayerLoop.Run(2);
		Assert.Equal(0.5f, Mathf.Abs(resistor.cells[0].i), 4);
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
}
