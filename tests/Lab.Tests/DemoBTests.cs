using System;
using UnityEngine;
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
}
