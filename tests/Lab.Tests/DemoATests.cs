using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Frames;

public class DemoATests
{
	static Transform Marker(string name)
	{
		Transform t = new GameObject(name).transform;
		Transform label = new GameObject("label").transform;
		label.SetParent(t);
		new GameObject("text").AddComponent<TextMesh>().transform.SetParent(label);
		return t;
	}

	[Fact]
	public void FreeFallDrop_RecordsTheClockAndPutsTheLandingTimeIntoTheResultsTable_ATypedColumnIsNotOverwritten()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		MainCamera();

		GameObject scene = new GameObject("celiangzizuixialuodesudu");
		scene.SetActive(false);
		celiangzizuixialuodesudu drop = scene.AddComponent<celiangzizuixialuodesudu>();
		drop.T1 = new GameObject("T1"); drop.T1.AddComponent<TextMesh>();
		drop.T2 = new GameObject("T2"); drop.T2.AddComponent<TextMesh>();
		drop.Hight = Ui<Text>("Hight");
		drop.JiShi = Ui<Text>("JiShi");
		drop.totalTimeText = Ui<Text>("TotalTime");
		drop.sd = Ui<Slider>("Slider");
		drop.line = new GameObject("line").transform;
		drop.zcp1 = new GameObject("zcp1").AddComponent<Rigidbody>().transform;
		drop.zcp2 = new GameObject("zcp2").AddComponent<Rigidbody>().transform;
		drop.perp1 = Marker("perp1");
		drop.perp2 = Marker("perp2");
		drop.downLeftText = new GameObject("downLeft").AddComponent<TextMesh>();
		drop.downRightText = new GameObject("downRight").AddComponent<TextMesh>();

		// The results table: row 0 headers, row 1 distances, row 2 times, row 3 speeds; two columns each.
		phy_velverio_090 table = scene.AddComponent<phy_velverio_090>();
		table.content = Ui<RectTransform>("Content");
		table.hSlider = Ui<Scrollbar>("Scrollbar");
		table.biaoVRNoClickButtom = new GameObject("NoClickBottom").transform;
		table.biaoVRNoClickTop = new GameObject("NoClickTop").transform;
		table.biaoContent = Ui<RectTransform>("BiaoContent");
		Ui<RectTransform>("Header", table.biaoContent);
		for (int row = 1; row <= 3; row++)
		{
			// The typed-time row is the one its editor scripts know as Debug1.
			Transform line = Ui<RectTransform>(row == 2 ? "Debug1" : "Row" + row, table.biaoContent);
			for (int col = 0; col < 2; col++)
			{
				Transform cell = Ui<RectTransform>(col.ToString(), line);
				if (row < 3) Ui<InputField>("Input", cell).gameObject.AddComponent<phy_velverio_090_OnEndEditor>();
				else
				{
					Transform inner = Ui<RectTransform>("Inner", cell);
					Ui<Image>("Back", inner);
					Ui<Text>("Value", inner).text = "";
				}
			}
		}
		table.line4Object = table.biaoContent.GetChild(3).GetChild(0).gameObject;
		table.maxData = 2;
		scene.SetActive(true);
		PlayerLoop.Step();

		// Half a metre up, then release; the stand-in has no gravity, so the left cone is set down by hand.
		drop.sd.value = 0.5f;
		Assert.Equal(0.5f, drop.zcp1.position.y);
		drop.buttonclick();
		Assert.True(RunUntil(() => drop.tmpt1 >= 0.3f));
		// The record button copies the running clock to the first, then the second time label.
		drop.JiLu();
		Assert.Equal(drop.tmpt1.ToString("f2") + "s", drop.T2.GetComponent<TextMesh>().text);
		PlayerLoop.Step();
		drop.JiLu();
		Assert.Equal(drop.totalTimeText.text, drop.T1.GetComponent<TextMesh>().text);
		Assert.NotEqual(drop.T2.GetComponent<TextMesh>().text, drop.T1.GetComponent<TextMesh>().text);
		drop.zcp1.position = new Vector3(-0.1f, 0f, 0f);
		Assert.True(RunUntil(() => drop.downLeftText.gameObject.activeSelf));
		Assert.False(drop.downRightText.gameObject.activeSelf);
		// The landing label gives the time in seconds; the table takes the number out of it.
		string label = drop.downLeftText.text;
		Assert.StartsWith(" : ", label);
		Assert.Matches(@"^ : [0-9.]+秒$", label);
		float landed = float.Parse(label.Substring(3, label.Length - 4));
		Assert.InRange(landed, 0.3f, 0.5f);

		table.OnClickBiaoRecordLeftButton();
		Transform cells = table.biaoContent;
		Assert.Equal(string.Format("{0:f}", 50f), cells.GetChild(1).GetChild(0).GetChild(0).GetComponent<InputField>().text);
		Assert.Equal(landed.ToString("f2"), cells.GetChild(2).GetChild(0).GetChild(0).GetComponent<InputField>().text);
		Assert.Equal(string.Format("{0:f}", 0.5f / landed), cells.GetChild(3).GetChild(0).GetChild(0).GetChild(1).GetComponent<Text>().text);
		// The next reading goes to the second column; the right cone has not landed, so its button records nothing.
		Assert.Equal(1, table.ceLiangNum);
		table.OnClickBiaoRecordRightButton();
		Assert.Equal("", cells.GetChild(3).GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text);

		// A reading typed into the second column (time, then distance) fills the table, so the write
		// index moves past it and the next recorded drop does not overwrite it.
		Type(cells.GetChild(2).GetChild(1).GetChild(0).GetComponent<InputField>(), "0.40");
		Type(cells.GetChild(1).GetChild(1).GetChild(0).GetComponent<InputField>(), "30");
		Assert.Equal("0.750", cells.GetChild(3).GetChild(1).GetChild(0).GetChild(1).GetComponent<Text>().text);
		Assert.Equal(2, table.ceLiangNum);
		table.OnClickBiaoRecordLeftButton();
		Assert.Equal("30", cells.GetChild(1).GetChild(1).GetChild(0).GetComponent<InputField>().text);
	}

	static void Type(InputField field, string text)
	{
		field.OnSelect(null);
		field.text = text;
		field.OnDeselect(null);
	}

	[Fact]
	public void PressureProbe_ManometerColumnsPartFurtherTheDeeperItGoes()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Transform panel = Ui<RectTransform>("PanelControl");
		for (int i = 0; i < 5; i++) Ui<RectTransform>("Button" + i, panel);

		GameObject probe = new GameObject("yetileibuyaqiangdetedian_Mouse");
		probe.SetActive(false);
		yetileibuyaqiangdetedian demo = probe.AddComponent<yetileibuyaqiangdetedian>();
		demo.gmePanelControl = panel.gameObject;
		demo.l = new GameObject("l").transform;
		demo.r = new GameObject("r").transform;
		demo.l.localScale = demo.r.localScale = new Vector3(1f, 2.25f, 1f);
		demo.tb = new GameObject("tb").transform;
		demo.dot = new GameObject("dot").transform;
		demo.curydot = new GameObject("curydot").transform;
		demo.dot2 = new GameObject("dot2").transform;
		demo.curydot2 = new GameObject("curydot2").transform;
		demo.cp0 = new GameObject("cp0").transform;
		demo.cp1 = new GameObject("cp1").transform;
		demo.gmeAssistLine = new GameObject("AssistLine");
		demo.gmeRotote = new GameObject("Rotote");
		probe.transform.position = new Vector3(0f, 0.2f, 0f);
		probe.SetActive(true);
		PlayerLoop.Step();
		Assert.Equal(2.25f, demo.l.localScale.y, 4);

		// 0.1 below the surface in water (rou 1) the columns part by 1 each way, at 0.15 by 1.5.
		probe.transform.position = new Vector3(0f, 0.1f, 0f);
		PlayerLoop.Step();
		Assert.Equal(3.25f, demo.l.localScale.y, 4);
		Assert.Equal(1.25f, demo.r.localScale.y, 4);
		probe.transform.position = new Vector3(0f, 0.05f, 0f);
		PlayerLoop.Step();
		Assert.Equal(3.75f, demo.l.localScale.y, 4);
		Assert.Equal(0.75f, demo.r.localScale.y, 4);
	}

	[Fact]
	public void BubbleTube_TurnsOverThenTimesTheBubbleAtEachMarkAndShowsEqualIntervals()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		MainCamera("GmeCamera");

		GameObject scene = new GameObject("yanjiuqipaodeyundongguilv");
		scene.SetActive(false);
		yanjiuqipaodeyundongguilv tube = scene.AddComponent<yanjiuqipaodeyundongguilv>();
		tube.qipao = new GameObject("qipao").AddComponent<Rigidbody>();
		tube.qipao.transform.position = new Vector3(0f, 0.1f, 0f);
		tube.txtTimeValue = Ui<Text>("TimeValue");
		tube.txtTimeValue.gameObject.SetActive(false);
		tube.txtShowTime = Ui<Text>("ShowTime");
		tube.txtRotato = Ui<Text>("Rotato");
		tube.txtTime = Ui<Text>("Time");
		tube.txtBtnReset = Ui<Text>("Reset");
		tube.gmeBtnShow = new GameObject("BtnShow");
		tube.Text3DMesh = new TextMesh[3];
		for (int i = 0; i < 3; i++)
		{
			tube.Text3DMesh[i] = new GameObject("mark" + i).AddComponent<TextMesh>();
			tube.Text3DMesh[i].transform.position = new Vector3(0.05f, 0.3f + 0.2f * i, 0f);
		}
		tube.listMesh = new System.Collections.Generic.List<TextMesh> { new GameObject("diff0").AddComponent<TextMesh>(), new GameObject("diff1").AddComponent<TextMesh>() };
		scene.SetActive(true);
		PlayerLoop.Step();

		// The turn-over tween (speed 1, so 90 seconds for the quarter turn) hands on to fun, which starts the clock.
		tube.buttonclick1();
		Assert.False(tube.gmeBtnShow.activeSelf);
		Assert.True(RunUntil(() => tube.txtTimeValue.gameObject.activeSelf, 20000));
		Assert.Equal(270f, scene.transform.eulerAngles.x, 2);
		// The stand-in has no buoyancy: the bubble is raised at a steady rate, as it rises in the tube.
		Assert.True(RunUntil(() =>
		{
			tube.qipao.transform.position += new Vector3(0f, 0.004f, 0f);
			return tube.gmeBtnShow.activeSelf;
		}));
		float[] t = new float[3];
		for (int i = 0; i < 3; i++)
		{
			Assert.EndsWith("s", tube.Text3DMesh[i].text);
			t[i] = float.Parse(tube.Text3DMesh[i].text.TrimEnd('s'));
		}
		Assert.True(t[0] > 0f && t[1] > t[0] && t[2] > t[1]);

		tube.ShowDiffer();
		float d0 = float.Parse(tube.listMesh[0].text.TrimEnd('s')), d1 = float.Parse(tube.listMesh[1].text.TrimEnd('s'));
		Assert.InRange(d0, t[1] - t[0] - 0.011f, t[1] - t[0] + 0.011f);
		Assert.InRange(d1, t[2] - t[1] - 0.011f, t[2] - t[1] + 0.011f);
		// Uniform rise: equal spacing between marks gives equal intervals.
		Assert.InRange(d1 - d0, -0.03f, 0.03f);
	}

	[Fact]
	public void SpecialRust_OilOnTheWaterFadesTheNailToBlackOnce()
	{
		PlayerLoop.Reset();
		tedeshengxiutiaojiandetanjiu demo = new GameObject("tedeshengxiutiaojiandetanjiu").AddComponent<tedeshengxiutiaojiandetanjiu>();
		demo.shui1 = new GameObject("shui1").AddComponent<MeshRenderer>().transform;
		demo.shui2 = new GameObject("shui2").AddComponent<MeshRenderer>().transform;
		demo.ding1 = new GameObject("ding1").AddComponent<MeshRenderer>().transform;
		demo.ding2 = new GameObject("ding2").transform;
		demo.ding3 = new GameObject("ding3").transform;
		demo.mianhua = new GameObject("mianhua");
		demo.saizi = new GameObject("saizi");
		demo.mat = new Material(Shader.Find("Standard")) { color = new Color(0.8f, 0.7f, 0.2f, 1f) };
		PlayerLoop.Step();
		Material water = demo.shui2.GetComponent<Renderer>().material, nail = demo.ding1.GetComponent<Renderer>().material;

		// Water rises to 0.08, then the oil layer on it to 0.11; from then the nail and the water take 20 s to change colour.
		demo.jashui();
		Assert.True(RunUntil(() => water.GetFloat("_HeightFactor") >= 0.08f));
		demo.jiayou();
		Assert.True(RunUntil(() => water.GetFloat("_HeightFactor") >= 0.11f));
		Assert.True(RunUntil(() => nail.color.Equals(Color.black), 1300));
		// The fade is started once: no new colour tween is put on the nail after it.
		Assert.Null(demo.ding1.GetComponent<iTween>());
		Assert.Equal(0.7f, demo.shui1.GetComponent<Renderer>().material.color.g, 4);
	}

	[Fact]
	public void DiffusionDots_TheSpawnPointSinksWhileTheSceneGivenTimeLastsThenStays()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		MainCamera("SceneCamera");
		// The scene's controller: its Awake sets the instance the spawned spheres report to.
		yingxiangkuosankuaimandeyingsu scene = new GameObject("yingxiangkuosankuaimandeyingsu").AddComponent<yingxiangkuosankuaimandeyingsu>();
		scene.dg1 = new GameObject("dg1").transform;
		scene.dg2 = new GameObject("dg2").transform;
		scene.gmeNeiDan1 = new GameObject("NeiDan1").AddComponent<MeshRenderer>().transform;
		scene.gmeNeiDan2 = new GameObject("NeiDan2").AddComponent<MeshRenderer>().transform;
		scene.mat = new Material(Shader.Find("Standard"));
		scene.MiniBtnText = Ui<Text>("MiniBtn");
		scene.textDiJiaMoShui = Ui<Text>("DiJiaMoShui");
		scene.textBtnReset = Ui<Text>("Reset");
		scene.listTag = new System.Collections.Generic.List<Text>();

		// The dot prefab and the dots controller with the time its Inspector gives.
		GameObject sphere = new GameObject("Sphere");
		sphere.AddComponent<MeshRenderer>();
		sphere.AddComponent<Rigidbody>();
		sphere.AddComponent<SphereDotMove075>();
		SphereMoveCtrl075 dots = new GameObject("DotCtrl1").AddComponent<SphereMoveCtrl075>();
		dots.perfabSphere = sphere;
		dots.Spherecount = 3;
		dots.SphereMoveSpeed = 0.01f;
		dots.SphereSpeedScale = 1f;
		dots.CreateSpherePos = new GameObject("CreateSpherePos");
		dots.CreateSpherePos.transform.position = new Vector3(0f, 0.2f, 0f);
		dots.time = 0.5f;

		// 0.03 a second for the half second: 0.015 down, a frame at a time, then no further.
		Transform pos = dots.CreateSpherePos.transform;
		for (int i = 0; i < 25; i++)
		{
			float y = pos.position.y;
			PlayerLoop.Step();
			Assert.True(pos.position.y < y);
		}
		RunUntil(() => false, 10);
		float end = pos.position.y;
		RunUntil(() => false, 30);
		Assert.Equal(end, pos.position.y);
		Assert.InRange(0.2f - end, 0.0145f, 0.016f);
		Assert.Equal(3, scene.listDotMesh.Count);
	}

	[Fact]
	public void ChargedSpheres_EachArrivingParticleFadesTheOtherMaterialOutAStepAndThisOneIn()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// The scene's controller as its Start needs it: its camera point, its charge parent and its texts; the charges are shown.
		Transform points = new GameObject("CameraPoints_Intro").transform;
		new GameObject("CP-000").AddComponent<Camera>().transform.SetParent(points);
		Phy_velverio_039_liu scene = new GameObject("Phy_velverio_039_liu").AddComponent<Phy_velverio_039_liu>();
		scene.gmeDianHeParent = new GameObject("DianHe");
		scene.textShow = Ui<Text>("Show");
		scene.textReset = Ui<Text>("Reset");
		scene.isShow = true;

		// The trigger's material fades in, the other's out; its child is the charge marker the shown mode turns on.
		MeshRenderer self = new GameObject("BlueMat").AddComponent<MeshRenderer>();
		GameObject marker = new GameObject("marker");
		marker.transform.SetParent(self.transform);
		marker.SetActive(false);
		BlueMatCtrl blue = self.gameObject.AddComponent<BlueMatCtrl>();
		blue.render = new GameObject("other").AddComponent<MeshRenderer>();
		PlayerLoop.Step();
		Assert.Same(scene, Phy_velverio_039_liu.instance);

		for (int n = 1; n <= 2; n++)
		{
			Collider particle = new GameObject("ysbPfb").AddComponent<SphereCollider>();
			blue.OnTriggerEnter(particle);
			Assert.False(particle.gameObject.activeSelf);
			Assert.Equal((225f - 8 * n) / 225, blue.render.material.color.a, 5);
			Assert.Equal(8f * n / 225, self.material.color.a, 5);
		}
		Assert.True(marker.activeSelf);
	}

	[Fact]
	public void AirPushesTheCork_TheTenthPumpStrokePopsTheCorkAndStopsThePump()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		new GameObject("ADFanShe").AddComponent<Camera>();
		GameObject go = new GameObject("kongqituidongsaizishileinengjianshao");
		go.SetActive(false);
		kongqituidongsaizishileinengjianshao pump = go.AddComponent<kongqituidongsaizishileinengjianshao>();
		Transform T(string name) => new GameObject(name).transform;
		pump.dot = T("dot"); pump.dot1 = T("dot1"); pump.dot2 = T("dot2"); pump.dot3 = T("dot3");
		pump.dot15 = T("dot15"); pump.dot17 = T("dot17"); pump.dotA = T("dotA"); pump.dotB = T("dotB");
		pump.pingsai = new GameObject("pingsai").AddComponent<AudioSource>().transform;
		pump.suiqi = new GameObject("suiqi");
		pump.water = new GameObject("water");
		pump.qiu = new GameObject("qiu");
		for (int i = 0; i < 6; i++) new GameObject("qiu" + i).AddComponent<MeshRenderer>().transform.SetParent(pump.qiu.transform);
		// The tube's two particle groups; each stroke scatters the next ten of the second.
		pump.weiguan = new GameObject("weiguan");
		T("group0").SetParent(pump.weiguan.transform);
		Transform group1 = T("group1");
		group1.SetParent(pump.weiguan.transform);
		for (int i = 0; i < 110; i++) T("p" + i).SetParent(group1);
		pump.shaobei = new GameObject("shaobei").AddComponent<MeshRenderer>().gameObject;
		pump.txtBtnDaQi = Ui<Text>("DaQi");
		pump.txtBtnReset = Ui<Text>("Reset");
		pump.showBtnText = Ui<Text>("Show");
		go.SetActive(true);
		PlayerLoop.Step();

		// The pump strokes back and forth; the tenth stroke pops the cork and stops it where it is.
		pump.buttonclick();
		Assert.True(RunUntil(() => pump.suiqi.activeSelf, 300));
		float x = go.transform.position.x;
		RunUntil(() => false, 20);
		Assert.Equal(x, go.transform.position.x);
	}

	[Fact]
	public void RotateHandles_DraggingTheZHandleTurnsTheObjectByItsRiseAndNoMoreWhileItIsStill()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		rototo rot = new GameObject("rototo").AddComponent<rototo>();
		rot.gmeRot = new GameObject("model");
		rot.gmeRotX = new GameObject("RotX");
		rot.gmeRotY = new GameObject("RotY");
		rot.gmeRotZ = new GameObject("RotZ");
		PlayerLoop.Step();

		// The Z handle held (layer 8) and dragged 5 up and 2 across: the object turns 5 degrees about z.
		Lab3D.mouseState = 1;
		rot.gmeRotZ.layer = 8;
		PlayerLoop.Step();
		rot.gmeRotZ.transform.localPosition = new Vector3(2f, 5f, 0f);
		PlayerLoop.Step();
		Assert.Equal(5f, rot.gmeRot.transform.localEulerAngles.z, 3);
		PlayerLoop.Step();
		Assert.Equal(5f, rot.gmeRot.transform.localEulerAngles.z, 3);
		Lab3D.mouseState = 0;
	}
}
