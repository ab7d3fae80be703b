/*
 * Exercises the scene scripts of the lab's physics demos under a stepped player loop. Each test
 * resets the loop and the lab and builds the GameObjects a scene script expects. It wires them
 * into the script's public fields while the root is inactive, then activates it, steps frames and
 * asserts on scales, colours, positions, texts or the time scale. Durations are counted at 60
 * frames a second, so Run(240) is four seconds.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Frames;

public class DemoCTests
{
	/// <summary>
	/// Adds a MeshRenderer whose material colour is white at the given alpha, so a test can read
	/// that alpha back later as a fade level. The iodine test starts its two vapour parts at 0 and
	/// its other two parts at 1.
	/// </summary>
	static GameObject WithAlpha(string name, float alpha)
	{
		GameObject gme = new GameObject(name);
		gme.AddComponent<MeshRenderer>().material.color = new Color(1, 1, 1, alpha);
		return gme;
	}

	[Fact]
	public void OpeningTheLamp_LightsTheMatchAndTheIodineSublimes()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		new GameObject("VrBase_0").AddComponent<Camera>();
		GameObject lid = new GameObject("denggai");
		iTweenPath path = new GameObject("path").AddComponent<iTweenPath>();
		path.pathName = "shunshizheng";
		path.nodes = new List<Vector3> { Vector3.zero, new Vector3(0.05f, 0.12f, 0), new Vector3(0.1f, 0.1f, 0) };
		GameObject scene = new GameObject("phy_velverio_086");
		// Kept inactive while its fields are assigned. Unity defers Awake and OnEnable of
		// components added to an inactive object until SetActive(true), so the script wakes with
		// every reference already set. The later tests repeat this pattern.
		scene.SetActive(false);
		phy_velverio_086 lamp = scene.AddComponent<phy_velverio_086>();
		lamp.shenghua = WithAlpha("shenghua", 0);
		lamp.shenghua2 = WithAlpha("shenghua2", 0);
		lamp.linghua = WithAlpha("linghua", 1);
		lamp.linghua2 = WithAlpha("linghua2", 1);
		lamp.gutidian = new GameObject("gutidian");
		lamp.gutidian.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
		lamp.huomiao = new GameObject("huomiao");
		lamp.huomiao.SetActive(false);
		lamp.denggai = lid;
		lamp.gmeHuoChai = new GameObject("huochai");
		lamp.gmeHuoChai.transform.position = new Vector3(0.2f, 0.1f, 0);
		lamp.gmeHuoChai.SetActive(false);
		lamp.textBtnDR = new GameObject("textBtnDR").AddComponent<Text>();
		lamp.textBtnReset = new GameObject("textBtnReset").AddComponent<Text>();
		scene.SetActive(true);
		PlayerLoop.Step();
		// The iodine tube stands over the lamp.
		scene.SendMessage("OnTriggerStay", new GameObject("1dearesterisdhdf2").AddComponent<BoxCollider>());

		lamp.buttonclick();
		// 60 frames is 1 s, still inside the lid's opening second, so there is no flame yet. 60 +
		// 90 frames is 2.5 s, past the 2 s the lid and the match take together.
		PlayerLoop.Run(60);
		Assert.False(lamp.huomiao.activeSelf);
		// The lid opens in 1 s, then the match takes 1 s to reach the wick.
		PlayerLoop.Run(90);
		Assert.True(lamp.huomiao.activeSelf);
		Assert.False(lamp.gmeHuoChai.activeSelf);

		// Readings are taken once the flame burns, so the next 240 frames (4 s) measure only the
		// burning rate. The solid loses 0.0005 * 4 = 0.002 and the vapour alpha gains 0.125 * 4 =
		// 0.5 from whatever they read here.
		float solid = lamp.gutidian.transform.localScale.x;
		float vapour = lamp.shenghua.GetComponent<Renderer>().material.color.a;
		PlayerLoop.Run(240);
		// The solid shrinks by 0.0005 a second while the vapour fades in at 0.125 a second.
		Assert.Equal(solid - 0.0005f * 4f, lamp.gutidian.transform.localScale.x, 5);
		Assert.Equal(vapour + 0.125f * 4f, lamp.shenghua.GetComponent<Renderer>().material.color.a, 3);
	}

	[Fact]
	public void Rheostat_SetsCurrentAndPull_ResetKeepsTenClips()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		new GameObject("Main Camera").AddComponent<Camera>();
		GameObject texiao = new GameObject("Texiao");
		new GameObject("dot").transform.SetParent(texiao.transform);
		GameObject clip = new GameObject("huixingzhen");
		clip.AddComponent<Rigidbody>();
		// The template clip carries maxf 100 and is handed to the rheostat as its prefab. The
		// count at the end leaves it out, so only the clips made from it are counted.
		clip.AddComponent<dianliuyuedadiancitiecixingyueqiang_huixingzhen>().maxf = 100;
		GameObject slider = new GameObject("huakuai");
		slider.SetActive(false);
		slider.AddComponent<Rigidbody>();
		var rheostat = slider.AddComponent<dianliuyuedadiancitiecixingyueqiang_huakuai>();
		rheostat.kaiguan = new GameObject("kaiguan").transform;
		rheostat.zhizheng = new GameObject("zhizheng").transform;
		rheostat.prefab = clip.transform;
		rheostat.zashu1 = new GameObject("zashu1");
		rheostat.zashu2 = new GameObject("zashu2");
		rheostat.gmeTieDing = new GameObject("tieding").AddComponent<MeshRenderer>();
		rheostat.textShowTieDing = new GameObject("t1").AddComponent<Text>();
		rheostat.textChangeNum = new GameObject("t2").AddComponent<Text>();
		rheostat.textOpenOff = new GameObject("t3").AddComponent<Text>();
		rheostat.textBtnReset = new GameObject("t4").AddComponent<Text>();
		rheostat.listGmeHuiXingZhen = new List<GameObject>();
		slider.SetActive(true);
		PlayerLoop.Step();

		// The slider halfway along the track, dragged: I = 10 / (5 + 20 * 0.084 / 0.173).
		slider.transform.position = Vector3.zero;
		slider.layer = LayerMask.NameToLayer("Drag");
		PlayerLoop.Step();
		// Worked: 20 * 0.084 / 0.173 is about 9.71, plus 5 gives about 14.71, so the current is
		// about 0.680. The pull f is static, read from the clip class rather than an instance, and
		// is 0.1 + 0.089 / 0.173, about 0.614.
		Assert.Equal(10f / (5f + 20f * 0.084f / 0.173f), rheostat.dl, 4);
		Assert.Equal(0.1f + 0.089f / 0.173f, dianliuyuedadiancitiecixingyueqiang_huixingzhen.f, 4);

		rheostat.buttonclick2();
		PlayerLoop.Step();
		rheostat.buttonclick2();
		PlayerLoop.Run(3);
		// After two presses with a frame between them and three more frames, ten clips besides the
		// template must exist. The Where drops the template by comparing GameObjects.
		var clips = Object.FindObjectsOfType<dianliuyuedadiancitiecixingyueqiang_huixingzhen>().Where(c => c.gameObject != clip).ToList();
		Assert.Equal(10, clips.Count);
		// A pull of 0.61 holds the six clips whose threshold is 0.6 or less.
		Assert.Equal(6, clips.Count(c => !c.GetComponent<Rigidbody>().useGravity));
	}

	static Text Label(string name) => new GameObject(name).AddComponent<Text>();

	[Fact]
	public void CoilPush_WithThePolesReversedFirst_TheHandReachesTheCoilAndItTurns()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		new GameObject("CenterEyeAnchor").AddComponent<Camera>();
		GameObject root = new GameObject("rangxianquanzuanqilai");
		root.SetActive(false);
		GameObject hand = new GameObject("JT");
		hand.transform.SetParent(root.transform);
		hand.AddComponent<Hand_053>();
		hand.SetActive(false);
		new GameObject("dl").transform.SetParent(hand.transform);
		new GameObject("FS").transform.SetParent(hand.transform);
		rangxianquanzuanqilai coil = root.AddComponent<rangxianquanzuanqilai>();
		coil.JT = hand;
		coil.kaiguan = new GameObject("kaiguan").transform;
		coil.dot1 = new GameObject("dot1").transform;
		coil.dot2 = new GameObject("dot2").transform;
		coil.dot1.position = new Vector3(-0.05f, 0.25f, 0f);
		coil.dot2.position = new Vector3(0.05f, 0.25f, 0f);
		coil.ct1 = new GameObject("ct1");
		coil.ct2 = new GameObject("ct2");
		coil.canKao1 = new GameObject("canKao1").transform;
		coil.canKao2 = new GameObject("canKao2").transform;
		coil.canKao1.position = new Vector3(0f, 0.3f, 0f);
		coil.textTui = Label("textTui");
		coil.showDianLiuText = Label("showDianLiuText");
		coil.textPlaySpeed = Label("textPlaySpeed");
		coil.textOpenOff = Label("textOpenOff");
		coil.textChangeDir1 = Label("textChangeDir1");
		coil.textChangeDir2 = Label("textChangeDir2");
		coil.textShowDir = Label("textShowDir");
		coil.textBtnReset = Label("textBtnReset");
		coil.sliderSpeed = new GameObject("sliderSpeed").AddComponent<Slider>();
		coil.sliderSpeed.value = 1f;
		// The scene's spin-up per frame and starting direction.
		coil.speed = 45f;
		coil.flg = -1f;
		root.SetActive(true);
		PlayerLoop.Step();

		// Reverse the poles, then push: the hand starts at z -0.51 on the near side and must pass -0.49.
		coil.buttonclick3();
		Assert.Equal(-0.51f, hand.transform.position.z, 4);
		coil.buttonclick1();
		Assert.True(hand.activeSelf);
		// Bounded at 60 frames. By the time the coil has any speed, the hand must already have
		// moved past -0.49, at least 0.02 from its start.
		Assert.True(RunUntil(() => coil.currentSpeed != 0f, 60));
		Assert.True(hand.transform.position.z > -0.49f);
		PlayerLoop.Run(10);
		// With precision 1, the x angle only has to differ from 0 after rounding to one decimal,
		// which means the root has turned.
		Assert.NotEqual(0f, root.transform.eulerAngles.x, 1);

		// Pause, then reset: the reload must not leave the time scale at 0 (LoadScene itself does not touch it).
		coil.buttonclick1();
		Assert.Equal(0f, Time.timeScale);
		coil.buttonclick2();
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void JouleHeating_UnderCurrentTheAirColumnsRiseTheTenOhmPairFaster()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		GameObject rig = new GameObject("[CameraRig]");
		new GameObject("Camera (eye)").AddComponent<Camera>().transform.SetParent(rig.transform);
		GameObject root = new GameObject("dianliuchanshenreliangyudianzhudeguanxi");
		root.SetActive(false);
		dianliuchanshenreliangyudianzhudeguanxi demo = root.AddComponent<dianliuchanshenreliangyudianzhudeguanxi>();
		demo.Z_Light = new GameObject("Z_Light");
		demo.KaiGuan = new GameObject("KaiGuan").AddComponent<Scrollbar>();
		demo.youzhu1 = new GameObject("youzhu1").transform;
		demo.youzhu2 = new GameObject("youzhu2").transform;
		demo.youzhu3 = new GameObject("youzhu3").transform;
		demo.youzhu4 = new GameObject("youzhu4").transform;
		// All four columns start at height 2, so each reading below is 2 plus or minus its pair's
		// rise.
		foreach (Transform t in new[] { demo.youzhu1, demo.youzhu2, demo.youzhu3, demo.youzhu4 }) t.localScale = new Vector3(1f, 2f, 1f);
		// The knife switch, standing closed as the scene sets it (its handle is driven by the mouse).
		GameObject knife = new GameObject("OpenOff");
		// This GameObject is never activated, so its OpenOffCtrl never wakes or updates, and its
		// own code leaves IsOpen at true.
		knife.SetActive(false);
		demo.scriptOpenOff = knife.AddComponent<OpenOffCtrl>();
		demo.scriptOpenOff.IsOpen = true;
		demo.textPause = Label("textPause");
		demo.textBtnOpenOff = Label("textBtnOpenOff");
		demo.textBtnReset = Label("textBtnReset");
		// The scene's rates of the 5 and 10 ohm pairs.
		demo.speed5 = 0.5f;
		demo.speed10 = 1f;
		root.SetActive(true);
		PlayerLoop.Step();

		// One second under current: each pair moves by its rate times 1 - 2 / 125.
		PlayerLoop.Run(60);
		// Worked: k = 1 - 0.016 = 0.984. The setup Step counts along with the 60 run frames, hence
		// 61/60 s. So youzhu2 reaches about 2 + 0.5 * 0.984 * 1.0167 = 2.500, youzhu1 falls to
		// about 1.500 and youzhu3 climbs to about 3.000.
		float k = 1f - 2f / 125f;
		Assert.Equal(2f + 0.5f * k * 61 / 60f, demo.youzhu2.localScale.y, 3);
		Assert.Equal(2f - 0.5f * k * 61 / 60f, demo.youzhu1.localScale.y, 3);
		Assert.Equal(2f + 1f * k * 61 / 60f, demo.youzhu3.localScale.y, 3);
	}

	[Fact]
	public void Commutator_LabelsComeFromTheLanguageFileAndEachPressTurnsTheCurrentAndTheCoilOver()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		new GameObject("Camera 1").AddComponent<Camera>();
		GameObject root = new GameObject("zhuanxiangqi");
		root.SetActive(false);
		zhuanxiangqi motor = root.AddComponent<zhuanxiangqi>();
		motor.xianquan = new GameObject("xianquan").transform;
		motor.l1 = new GameObject("l1").transform;
		motor.l2 = new GameObject("l2").transform;
		motor.l1dot = new GameObject("l1dot").transform;
		motor.l2dot = new GameObject("l2dot").transform;
		motor.jt1 = new GameObject("jt1").transform;
		motor.jt2 = new GameObject("jt2").transform;
		motor.sd = new GameObject("sd").AddComponent<Slider>();
		motor.sd.value = 1f;
		motor.dl = new GameObject("dl");
		motor.dot1 = new GameObject("dot1").transform;
		motor.dot2 = new GameObject("dot2").transform;
		// dot1 stays at the origin and dot2 sits at x 0.1. The checks below see dot1 move onto
		// dot2's x after the first current press and back to 0 after the second.
		motor.dot2.position = new Vector3(0.1f, 0f, 0f);
		motor.showDianLiuText = Label("showDianLiuText");
		motor.showLiText = Label("showLiText");
		motor.textPause = Label("textPause");
		motor.textPlaySpeed = Label("textPlaySpeed");
		motor.textOpenOff = Label("textOpenOff");
		motor.textChangeElectricity = Label("textChangeElectricity");
		motor.textBtnReset = Label("textBtnReset");
		// The scene's spin-up per frame.
		motor.speed = 3f;
		root.SetActive(true);
		PlayerLoop.Step();
		// Start has already filled the labels: three compare equal to their key strings and the
		// reset label to 复位.
		Assert.Equal("stop_experiment", motor.textPause.text);
		Assert.Equal("electric_turn_direction", motor.showDianLiuText.text);
		Assert.Equal("open_electricswitch", motor.textOpenOff.text);
		Assert.Equal("复位", motor.textBtnReset.text);

		// No current is chosen yet: the coil stands. The current switch sets one, and the coil spins up.
		PlayerLoop.Run(30);
		Assert.Equal(0f, motor.xianquan.eulerAngles.z, 3);
		motor.buttonclick2();
		PlayerLoop.Run(30);
		Assert.NotEqual(0f, motor.xianquan.eulerAngles.z, 1);
		// CoilTurn steps one frame itself, so each check also advances the scene; a positive value
		// means the z angle grew during that frame.
		Assert.True(CoilTurn(motor) > 0f);
		Assert.Equal(0.1f, motor.dot1.position.x, 3);

		// The second press turns the current over: the coil slows, stops and turns the other way.
		motor.buttonclick2();
		PlayerLoop.Run(60);
		Assert.True(CoilTurn(motor) < 0f);
		Assert.Equal(0f, motor.dot1.position.x, 3);
	}

	// The coil's turn over one frame, in degrees.
	static float CoilTurn(zhuanxiangqi motor)
	{
		float z = motor.xianquan.eulerAngles.z;
		PlayerLoop.Step();
		// Adding 540 keeps the left operand non-negative for C#'s %, whose result takes the
		// dividend's sign. Subtracting 180 then maps the change to -180 up to 180 degrees across
		// the wrap. Worked: 350 to 10 gives (10 - 350 + 540) % 360 - 180 = 20, and 10 to 350 gives
		// -20.
		return (motor.xianquan.eulerAngles.z - z + 540f) % 360f - 180f;
	}
}
