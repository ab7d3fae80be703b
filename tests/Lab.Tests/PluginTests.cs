/*
 * Two xUnit tests drive components through the test player loop. The first gives named paths their
 * start and end points, builds the demo's objects, then presses its two buttons and polls RunUntil
 * until each stage's visible effect appears. The second sets a pause component's Status and asks
 * it to decide scene starts, checking the messages collected by SocketClientSingleton, the time
 * scale, and the pause canvas and brightness singletons. Each test calls PlayerLoop.Reset before
 * building anything.
 */
using System;
using Baidu.VR;
using UnityEngine;
using Xunit;
using static Frames;

public class PluginTests
{
	/// <summary>
	/// Compares by the length of the difference, so small float drift at a tween's end still
	/// passes; the failure message shows both vectors.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True((expected - actual).magnitude < 1e-4f, $"expected {expected}, got {actual}");
	}

	[Fact]
	public void SodiumCarbonateDemoRunsItsCallbackChainToTheLastStep()
	{
		PlayerLoop.Reset();
		// Kept as locals because the later checks expect the lid and the dropper to stop exactly
		// at these path ends.
		Vector3 gz1End = new Vector3(0.1f, 0.2f, 0f), fengtaiDown = new Vector3(0.3f, 0.1f, 0f), fengtaiBack = new Vector3(0.5f, 0.4f, 0f);
		// Path comes from the static import of Frames and takes a name, a start point and an end
		// point.
		Path("gz1", new Vector3(0f, 0.1f, 0f), gz1End);
		Path("yc1", new Vector3(0f, 0.2f, 0.1f), new Vector3(0f, 0.3f, 0.1f));
		Path("gz2", new Vector3(0f, 0.1f, 0f), Vector3.zero);
		Path("ts_gd_fengtai2", new Vector3(0.3f, 0.3f, 0f), fengtaiDown);
		Path("ts_dg_fengtai", new Vector3(0.4f, 0.3f, 0f), fengtaiBack);

		na2co3hclfanying demo = new GameObject("na2co3hclfanying").AddComponent<na2co3hclfanying>();
		demo.shiguan = new GameObject("shiguan");
		demo.yaoshi = new GameObject("yaoshi");
		demo.yaoshi.transform.position = new Vector3(0.2f, 0f, 0f);
		// Objects that start inactive serve as stage markers: the test waits for each one to
		// become active or inactive again.
		demo.yaoshi.SetActive(false);
		demo.gaizi = new GameObject("gaizi");
		demo.yaoshifenmo = new GameObject("yaoshifenmo");
		demo.yaoshifenmo.SetActive(false);
		demo.shiguanfenmo = new GameObject("shiguanfenmo");
		demo.shiguanfenmo.SetActive(false);
		demo.dg_fengtai = new GameObject("dg_fengtai").transform;
		demo.shihuishui = new GameObject("shihuishui").AddComponent<MeshRenderer>().transform;
		demo.psfentai = new GameObject("psfentai").AddComponent<ParticleSystem>();
		demo.psfentai.gameObject.SetActive(false);
		demo.psshihuishui = new GameObject("psshihuishui").AddComponent<ParticleSystem>();
		demo.psshihuishui.emissionRate = 30;
		demo.psshihuishui.gameObject.SetActive(false);
		// One step runs the demo's first frame before any button is pressed.
		PlayerLoop.Step();

		// The acid button does nothing before the powder is in the tube.
		demo.quyansuan();
		PlayerLoop.Step();
		// The dropper still stands at the origin, where a new GameObject is placed.
		Near(Vector3.zero, demo.dg_fengtai.position);

		// Powder button: tube tilts to -75 (qfm1), lid follows gz1 (qfm2), spoon goes down, up and turns over (qfm3..qfm5), tube back upright (qfm6, qfm7).
		demo.qufenmo();
		// RunUntil steps the loop until the condition holds, and the assertion fails if it never
		// does.
		Assert.True(RunUntil(() => demo.gaizi.GetComponent<iTween>() != null));
		// eulerAngles reports a tilt of -75 as 285 (360 - 75); checked to one decimal.
		Assert.Equal(285f, demo.shiguan.transform.eulerAngles.z, 1);
		Assert.True(RunUntil(() => demo.yaoshi.activeSelf));
		Near(gz1End, demo.gaizi.transform.position);
		Assert.True(RunUntil(() => demo.yaoshifenmo.activeSelf));
		Assert.Equal(0.057f, demo.yaoshi.transform.position.y, 4);
		Assert.True(RunUntil(() => demo.yaoshi.transform.parent != null));
		// Rotations are compared by angle, since equal rotations can have different Euler triples.
		Assert.True(Quaternion.Angle(Quaternion.Euler(0f, 180f, 15f), demo.yaoshi.transform.rotation) < 0.1f);
		Assert.True(RunUntil(() => demo.shiguanfenmo.activeSelf));
		Assert.True(Quaternion.Angle(Quaternion.identity, demo.shiguan.transform.rotation) < 0.1f);
		Assert.False(demo.yaoshi.activeSelf);
		Assert.False(demo.yaoshifenmo.activeSelf);
		// The spoon returns to the start set above and is unparented again.
		Near(new Vector3(0.2f, 0f, 0f), demo.yaoshi.transform.position);
		Assert.Null(demo.yaoshi.transform.parent);

		// Acid button: the dropper goes down its path (djft1), the lime water clouds up to 0.0225, then the dropper goes back.
		demo.quyansuan();
		Assert.True(RunUntil(() => demo.psfentai.gameObject.activeSelf));
		Near(fengtaiDown, demo.dg_fengtai.position);
		Assert.True(RunUntil(() => !demo.shiguanfenmo.activeSelf));
		Assert.Equal(0.0225f, demo.shihuishui.GetComponent<Renderer>().material.GetFloat("_Cutoff"), 5);
		Assert.True(RunUntil(() => !demo.psshihuishui.gameObject.activeSelf));
		// The dropper's iTween component is gone once its tween ends, so the return path is
		// complete.
		Assert.True(RunUntil(() => demo.dg_fengtai.GetComponent<iTween>() == null));
		Near(fengtaiBack, demo.dg_fengtai.position);
	}

	[Fact]
	public void PauseReportsFourAndResumeAfterTheLockReportsTwo()
	{
		PlayerLoop.Reset();
		VRXPauseBase pause = new GameObject("VRXPause").AddComponent<VRXPauseBase>();
		pause.Text = "paused";
		// The report list belongs to a shared singleton, so it is cleared before the test.
		var reported = Singleton<SocketClientSingleton>.Instance.reported;
		reported.Clear();
		PlayerLoop.Step();

		// The status report is sent as soon as Status is set, without a loop step.
		pause.Status = PauseStatus.Pause;
		Assert.Single(reported);
		Assert.Contains("\"status\":4", reported[0]);
		Assert.Contains("\"lessonName\":\"notclassroom\"", reported[0]);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Singleton2<PauseCanvas>.Instance.showing);
		Assert.Equal(0.7f, Singleton2<Brightness>.Instance.value);

		// Starting the lock scene while paused locks but blocks the start; any other scene then unlocks.
		Assert.Equal(IVRXPause.SolveStartPlayerResult.Block, pause.OnStartPlay(new VRXTarget { sceneName = "ExhibitionRoom" }));
		Assert.Equal(PauseStatus.Lock, pause.Status);
		// Still one report: the lock sends no status.
		Assert.Single(reported);
		Assert.Equal(IVRXPause.SolveStartPlayerResult.Dump, pause.OnStartPlay(new VRXTarget { sceneName = "na2co3hclfanying" }));
		Assert.Equal(PauseStatus.Playing, pause.Status);
		Assert.Equal(2, reported.Count);
		Assert.Contains("\"status\":2", reported[1]);
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Singleton2<PauseCanvas>.Instance.showing);
		Assert.Equal(1f, Singleton2<Brightness>.Instance.value);
	}
}
