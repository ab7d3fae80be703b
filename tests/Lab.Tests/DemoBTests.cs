using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Frames;

public class DemoBTests
{
	static GameObject Hidden(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static float Run01(Transform t) => t.GetComponent<Renderer>().material.GetFloat("_run01");

	// The hint box of the scene (TiShiCtrl): body, three icons and the message text.
	static TiShiCtrl HintBox()
	{
		GameObject box = Hidden("Message");
		box.AddComponent<Image>();
		new GameObject("Body").transform.SetParent(box.transform);
		Transform icon = new GameObject("Icon").transform;
		icon.SetParent(box.transform);
		for (int i = 0; i < 3; i++) new GameObject("Icon" + i).transform.SetParent(icon);
		Text text = Ui<Text>("Text");
		text.font = new Font();
		text.transform.SetParent(box.transform);
		TiShiCtrl hint = box.AddComponent<TiShiCtrl>();
		box.SetActive(true);
		return hint;
	}

	static ParticleSystem Particles(string name) => new GameObject(name).AddComponent<ParticleSystem>();

	// What the ice and wax melting scenes share: the water and its mark, the thermometer at scale y, the
	// graph's line and canvas, the labels of the buttons and of the axes (these hold their keys).
	static void Beaker(dynamic demo, float y)
	{
		demo.shui = new GameObject("shui").AddComponent<MeshRenderer>().transform;
		demo.ShuiWei = new GameObject("ShuiWei").transform;
		demo.kedu = new GameObject("kedu").transform;
		demo.kedu.localScale = new Vector3(1f, y, 1f);
		demo.yuandian = new GameObject("yuandian").AddComponent<LineRenderer>().transform;
		demo.gmeCanvasRawImage = new GameObject("RawImage");
		new GameObject("Image").transform.SetParent(demo.gmeCanvasRawImage.transform);
		demo.gmeRawImageFollow = new GameObject("follow");
		demo.txtBtnStart = Ui<Text>("txtBtnStart");
		demo.txtBtnReset = Ui<Text>("txtBtnReset");
		demo.text_X = Ui<Text>("text_X");
		demo.text_X.text = "Start";
		demo.text_Y = Ui<Text>("text_Y");
		demo.text_Y.text = "Start";
	}

	[Fact]
	public void LightingTheTwoLamps_HeatsBothLiquidsTheSecondFaster()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		HintBox();
		new GameObject("xiangji").AddComponent<Camera>();
		GameObject root = Hidden("tanjiubutongwuzhixireshengwendexianxiang");
		tanjiubutongwuzhixireshengwendexianxiang demo = root.AddComponent<tanjiubutongwuzhixireshengwendexianxiang>();
		demo.Boli1 = new GameObject("Boli1");
		demo.Boli2 = new GameObject("Boli2");
		demo.dot1 = new GameObject("dot1").transform;
		demo.dot2 = new GameObject("dot2").transform;
		demo.txt = Ui<Text>("txt");
		demo.kedu = new GameObject("kedu").transform;
		demo.kedu2 = new GameObject("kedu2").transform;
		demo.qipao = Particles("qipao");
		demo.huomiao = Hidden("huomiao").AddComponent<ParticleSystem>();
		demo.huomiao2 = Hidden("huomiao2").AddComponent<ParticleSystem>();
		demo.g1 = new GameObject("g1");
		demo.g2 = new GameObject("g2");
		demo.g3 = new GameObject("g3");
		demo.g4 = new GameObject("g4");
		demo.huoChai = new GameObject("huoChai");
		demo.huoChai2 = new GameObject("huoChai2");
		demo.huoChai.transform.position = new Vector3(0.4f, 0.135f, 0f);
		demo.txtFire = Ui<Text>("txtFire");
		demo.txtBtnReset = Ui<Text>("txtBtnReset");
		demo.listTag = new List<Text>();
		// The heating rate and the top of the scale, as the scene sets them.
		demo.speed = 0.1f;
		demo.maxscaley = 4f;
		root.SetActive(true);
		PlayerLoop.Step();

		// The light button carries the matches to the lamps in 1 s; then the flames burn.
		demo.buttonclick1();
		Assert.True(RunUntil(() => demo.huomiao.gameObject.activeSelf, 120));
		Assert.Equal(2.2f, demo.kedu.localScale.y, 2);
		PlayerLoop.Run(180);
		// 3 s later the first column has risen 0.1 * 1.5 a second, the second 0.1 * 2.5.
		Assert.Equal(2.2f + 0.45f, demo.kedu.localScale.y, 2);
		Assert.Equal(2.2f + 0.75f, demo.kedu2.localScale.y, 2);
	}

	[Fact]
	public void MeltingWax_StartRecordsEveryCubeAndTheMatchHeatsAtTheScenesFirstRate()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		HintBox();
		new GameObject("Camera").AddComponent<Camera>();
		GameObject root = Hidden("tanjiulazhuderonghuatedian");
		tanjiulazhuderonghuatedian demo = root.AddComponent<tanjiulazhuderonghuatedian>();
		// More cubes than the 32 a guessed array held.
		demo.ices = new Transform[40];
		for (int i = 0; i < demo.ices.Length; i++) demo.ices[i] = new GameObject("ice" + i).AddComponent<Rigidbody>().transform;
		Beaker(demo, 5f);
		demo.qipao = Particles("qipao");
		demo.huomiao = Particles("huomiao");
		demo.hotGas = Particles("hotGas");
		demo.gmeHuoChai = new GameObject("huochai");
		// The scene's heating rates and boiling scale.
		demo.speed1 = 0.3f;
		demo.speed2 = 0.5f;
		demo.maxscaley = 10.27f;
		root.SetActive(true);
		PlayerLoop.Step();
		// Start ran to its end: the match waits hidden and the labels are read.
		Assert.False(demo.gmeHuoChai.activeSelf);
		Assert.Equal("txtBtnReset", demo.txtBtnReset.text);

		// The match reaches the burner in 1 s; the wax then warms from 20 degrees.
		demo.buttonclick();
		PlayerLoop.Run(60 * 11);
		Assert.InRange(demo.fWenDu, 30f, 100f);
	}

	[Fact]
	public void MeltingIce_TheReadingHoldsAtZeroWhileIceRemains()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		HintBox();
		GameObject root = Hidden("tanjiubingderonghuatedian");
		tanjiubingderonghuatedian demo = root.AddComponent<tanjiubingderonghuatedian>();
		demo.ices = new Transform[2];
		for (int i = 0; i < demo.ices.Length; i++)
		{
			demo.ices[i] = new GameObject("ice" + i).transform;
			demo.ices[i].localScale = new Vector3(0.009f, 0.009f, 0.009f);
		}
		// The thermometer starts at -5 degrees.
		Beaker(demo, 3.32f);
		// The scene's warming rate and the size at which a cube has melted.
		demo.speed = 0.1f;
		demo.dTime = 1f;
		demo.f1 = 0.008f;
		root.SetActive(true);
		PlayerLoop.Step();

		demo.buttonclick();
		Assert.True(RunUntil(() => demo.WenDu == 0f, 60 * 20));
		PlayerLoop.Run(60 * 5);
		Assert.Equal(0f, demo.WenDu);
		Assert.True(demo.ices[0].gameObject.activeSelf);
		Assert.InRange(demo.ices[0].localScale.x, 0.008f, 0.00895f);
		// Once the ice has melted the reading rises again.
		Assert.True(RunUntil(() => demo.WenDu > 0f, 60 * 30));
		Assert.False(demo.ices[0].gameObject.activeSelf);
	}

	[Fact]
	public void DiffusionLessonRunsEveryStepInOrderToTheLastColourChange()
	{
		PlayerLoop.Reset();
		Vector3 dsbEnd = new Vector3(0.2f, 0.1f, 0f);
		Path("djft", Vector3.zero, new Vector3(0f, 0.1f, 0f));
		Path("djft2", new Vector3(0f, 0.1f, 0f), Vector3.zero);
		Path("csAry1", Vector3.zero, new Vector3(0.1f, 0f, 0f));
		Path("csAry2", Vector3.zero, new Vector3(0f, 0f, 0.1f));
		Path("csAry3", new Vector3(0f, 0f, 0.1f), Vector3.zero);
		Path("csAry4", Vector3.zero, new Vector3(-0.1f, 0f, 0f));
		Path("qlas2", new Vector3(-0.1f, 0f, 0f), Vector3.zero);
		Path("zzABsb", Vector3.zero, dsbEnd);

		duifenziyundongxianxiangdeyanjiu demo = new GameObject("duifenziyundongxianxiangdeyanjiu").AddComponent<duifenziyundongxianxiangdeyanjiu>();
		demo.ftdg = new GameObject("ftdg");
		demo.ftd = Hidden("ftd");
		demo.Arydg = Hidden("Arydg");
		demo.Aryd = Hidden("Aryd");
		demo.asdg = new GameObject("asdg");
		demo.asd1 = Hidden("asd1");
		demo.asd2 = Hidden("asd2");
		demo.dsb = new GameObject("dsb");
		demo.sgyt = new GameObject("sgyt").AddComponent<MeshRenderer>().transform;
		demo.sbByt = new GameObject("sbByt").AddComponent<MeshRenderer>().transform;
		demo.sbAyt = new GameObject("sbAyt").AddComponent<MeshRenderer>().transform;
		PlayerLoop.Step();

		// A step pressed before the one ahead of it has run does nothing.
		demo.zzABsb();
		demo.qlas();
		PlayerLoop.Step();
		Assert.Null(demo.dsb.GetComponent<iTween>());
		Assert.Null(demo.asdg.GetComponent<iTween>());

		demo.djft();
		Assert.True(RunUntil(() => demo.ftd.activeSelf));
		Assert.True(RunUntil(() => !demo.ftd.activeSelf));
		demo.csAry();
		Assert.True(RunUntil(() => demo.asd1.activeSelf));
		Assert.Equal(0.05f, Run01(demo.sgyt), 5);
		Assert.True(RunUntil(() => demo.asdg.GetComponent<iTween>() == null));

		// The second beaker fills from -0.05 to -0.02 only once the dropper has reached it (qlas1).
		demo.qlas();
		Assert.True(RunUntil(() => demo.asd2.activeSelf));
		Assert.True(RunUntil(() => !demo.asd2.activeSelf));
		Assert.Equal(-0.02f, Run01(demo.sbByt), 5);
		Assert.True(RunUntil(() => demo.asdg.GetComponent<iTween>() == null));

		demo.zzABsb();
		Assert.True(RunUntil(() => (demo.dsb.transform.position - dsbEnd).magnitude < 1e-4f));
		Assert.True(RunUntil(() => demo.sbAyt.GetComponent<iTween>() != null));
	}

	[Fact]
	public void TweensHandOnToTheirNextStep_TheLampLidLightsAndPutsOutTheFlame_TheSunGoesOffAfterFiveSeconds()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		TiShiCtrl hint = HintBox();
		new GameObject("Main Camera").AddComponent<Camera>();

		// The spirit lamp's cap: lifted, set aside, and the flame lights; lifted back and set on, and it goes out.
		GameObject cap = Hidden("gaizi");
		cap.transform.position = new Vector3(0.1f, 0.2f, 0f);
		shuidefeiten_jjd lamp = cap.AddComponent<shuidefeiten_jjd>();
		lamp.huomiao = new GameObject("huomiao");
		cap.SetActive(true);

		// The solar heater: its sun button starts a 5 s tween whose end turns the sun off and renames the water.
		GameObject root = Hidden("zizitaiyangnengresuiqi");
		root.AddComponent<Rigidbody>();
		zizitaiyangnengresuiqi heater = root.AddComponent<zizitaiyangnengresuiqi>();
		heater.kedu = new GameObject("kedu").transform;
		heater.shuiw = new GameObject("shuiw").transform;
		heater.shuib = new GameObject("shuib").transform;
		heater.sun = new GameObject("sun");
		heater.boli1 = new GameObject("boli1").AddComponent<TCControler>().transform;
		heater.boli2 = new GameObject("boli2").AddComponent<TCControler>().transform;
		heater.boli1.position = new Vector3(-0.22f, 0f, 0f);
		heater.boli2.position = new Vector3(0.22f, 0f, 0f);
		heater.txtBtnSon = Ui<Text>("txtBtnSon");
		heater.txtBtnReset = Ui<Text>("txtBtnReset");
		root.SetActive(true);
		PlayerLoop.Step();
		Assert.False(lamp.huomiao.activeSelf);
		Assert.False(heater.sun.activeSelf);

		lamp.opengaizi();
		heater.buttonclick();
		Assert.True(heater.sun.activeSelf);
		Assert.Equal("YBCO_object/cooling/zizitaiyangnengresuiqi005", hint.textMessage.text);
		Assert.True(RunUntil(() => lamp.huomiao.activeSelf, 60));
		lamp.closegaizi();
		Assert.True(RunUntil(() => !lamp.huomiao.activeSelf, 90));
		Assert.Equal(new Vector3(0.1f, 0.2f, 0f), cap.transform.position);

		PlayerLoop.Run(150);
		Assert.True(heater.sun.activeSelf);
		Assert.True(RunUntil(() => !heater.sun.activeSelf, 60));
		Assert.Equal("Bolu01", heater.shuib.name);
		Assert.Equal("Bolu02", heater.shuiw.name);
		Assert.Equal(-0.505f, heater.boli1.GetComponent<TCControler>().min.x);
	}

	static zhengfazhilen Thermometer(string name, float x)
	{
		GameObject go = Hidden(name);
		go.transform.position = new Vector3(x, 0.2f, 0f);
		zhengfazhilen t = go.AddComponent<zhengfazhilen>();
		t.shuizhu = new GameObject("shuizhu").transform;
		t.kedu = new GameObject("kedu").transform;
		t.shanzi = new GameObject("shanzi").transform;
		t.gmeFollow = new GameObject("follow");
		t.gmeCanvasShow = new GameObject("canvas");
		t.textBtnReset = Ui<Text>("textBtnReset");
		t.textTag = Ui<Text>("textTag");
		// Wetted with alcohol: the column falls from room temperature 1.0 to 0.5.
		t.changwen = 1f;
		t.lenshuiwendu = 0.5f;
		go.SetActive(true);
		return t;
	}

	[Fact]
	public void Evaporation_TheColumnCoolsFasterUnderTheFan()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		new GameObject("Main Camera").AddComponent<Camera>();
		zhengfazhilen fanned = Thermometer("underFan", 0.05f);
		zhengfazhilen still = Thermometer("awayFromFan", 0.3f);
		PlayerLoop.Step();

		// Under the fan the column falls at 0.6 a second and reaches 0.5 within a second; away from it at 0.05.
		Assert.True(RunUntil(() => !fanned.jiujing, 60));
		Assert.Equal(0.5f, fanned.kedu.localScale.y, 4);
		Assert.True(still.jiujing);
		Assert.InRange(still.kedu.localScale.y, 0.95f, 0.96f);
	}

	[Fact]
	public void OneSpoonOfSaltDissolvesIn15mlWhileTheRodStirsThenStops()
	{
		PlayerLoop.Reset();
		Path("bo", new Vector3(0f, 0.1f, 0f), new Vector3(0.02f, 0.1f, 0f), new Vector3(0f, 0.1f, 0f));

		lvhuanazaishuizhongderongjie demo = new GameObject("lvhuanazaishuizhongderongjie").AddComponent<lvhuanazaishuizhongderongjie>();
		demo.yaoshao = Hidden("yaoshao").transform;
		demo.daoyan = Hidden("daoyan");
		demo.daoshui = Hidden("daoshui");
		demo.shaobei = Hidden("shaobei");
		demo.shaobeishui = new GameObject("shaobeishui");
		demo.tang = Hidden("tang");
		demo.bolibang = new GameObject("bolibang");
		demo.yeti = new GameObject("yeti").AddComponent<MeshRenderer>().transform;
		PlayerLoop.Step();

		// 15 ml of water take 3 * 0.018 of salt, more than the one spoonful of 0.05: it all dissolves.
		demo.jiashui();
		demo.jiayan();
		Assert.True(demo.yaoshao.gameObject.activeSelf);
		Assert.True(RunUntil(() => !demo.yaoshao.gameObject.activeSelf));
		Assert.True(RunUntil(() => demo.tang.GetComponent<iTween>() == null && demo.bolibang.GetComponent<iTween>() == null));
		Assert.Equal(Vector3.zero, demo.tang.transform.localScale);
		Assert.False(demo.yaoshao.gameObject.activeSelf);
		Assert.False(demo.daoyan.activeSelf);
	}

	[Fact]
	public void BalanceHints_AnUnhintedItemBesideTheWeightBoxHidesThePanel_TheNextHintShowsItsText()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		// The lab's camera, placed at the scene's view by its first update, and the view camera the scene sets up.
		GameObject cameraMain = new GameObject("CameraMain");
		cameraMain.tag = "MainCamera";
		cameraMain.AddComponent<Camera>();
		cameraMain.AddComponent<CameraMain_S>().isFirstUpdate = true;
		new GameObject("Main Camera").AddComponent<Camera>();
		// On the table beside the weight box: its slider, which has a hint, and a carton, which has none.
		Transform box = new GameObject("famaxiang").transform;
		box.position = new Vector3(-0.1f, 0f, 0f);
		GameObject slider = new GameObject("mubancalfcontroller");
		slider.transform.SetParent(box);
		slider.transform.position = new Vector3(-0.1f, 0.02f, 0f);
		slider.AddComponent<BoxCollider>().size = new Vector3(0.02f, 0.02f, 0.02f);
		GameObject carton = new GameObject("jsnaiyouka200g");
		carton.transform.position = new Vector3(-0.07f, 0.02f, 0f);
		carton.AddComponent<BoxCollider>().size = new Vector3(0.02f, 0.02f, 0.02f);

		GameObject root = Hidden("tanjiuxzztduizhiliangshifouyouyingxiang_taldano");
		tanjiuxzztduizhiliangshifouyouyingxiang_taldano demo = root.AddComponent<tanjiuxzztduizhiliangshifouyouyingxiang_taldano>();
		demo.ice = new GameObject("ice").transform;
		demo.shui = new GameObject("shui").AddComponent<MeshRenderer>().transform;
		demo.xpn = new GameObject("xpn").transform;
		demo.shaoBei = new GameObject("shaoBei").transform;
		demo.tm = new GameObject("tm").AddComponent<TextMesh>();
		demo.gmeNieZi = new GameObject("niezi");
		demo.tiShiPC = Hidden("tiShiPC").transform;
		demo.tiShiTextPC = Ui<Text>("tiShiTextPC", demo.tiShiPC);
		demo.tiShiVR = Hidden("tiShiVR").transform;
		demo.tiShiTextVR = new GameObject("tiShiTextVR").AddComponent<TextMesh>();
		demo.tiShiTextVR.transform.SetParent(demo.tiShiVR);
		demo.viewText = Ui<Text>("viewText");
		demo.textBtnChangeShape = Ui<Text>("textBtnChangeShape");
		demo.textBtnRunIce = Ui<Text>("textBtnRunIce");
		demo.textBtnReset = Ui<Text>("textBtnReset");
		root.SetActive(true);
		PlayerLoop.Step();

		Input.SetMousePosition(Camera.main.WorldToScreenPoint(slider.transform.position));
		PlayerLoop.Step();
		Assert.True(demo.tiShiPC.gameObject.activeSelf);
		Assert.Equal("hintText2", demo.tiShiTextPC.text);
		Input.SetMousePosition(Camera.main.WorldToScreenPoint(carton.transform.position));
		PlayerLoop.Step();
		Assert.False(demo.tiShiPC.gameObject.activeSelf);
		Input.SetMousePosition(Camera.main.WorldToScreenPoint(slider.transform.position));
		PlayerLoop.Step();
		Assert.True(demo.tiShiPC.gameObject.activeSelf);
		Assert.True(demo.tiShiTextPC.gameObject.activeSelf);
	}
}
