using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DemoCTests
{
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
		PlayerLoop.Run(60);
		Assert.False(lamp.huomiao.activeSelf);
		// The lid opens in 1 s, then the match takes 1 s to reach the wick.
		PlayerLoop.Run(90);
		Assert.True(lamp.huomiao.activeSelf);
		Assert.False(lamp.gmeHuoChai.activeSelf);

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
		Assert.Equal(10f / (5f + 20f * 0.084f / 0.173f), rheostat.dl, 4);
		Assert.Equal(0.1f + 0.089f / 0.173f, dianliuyuedadiancitiecixingyueqiang_huixingzhen.f, 4);

		rheostat.buttonclick2();
		PlayerLoop.Step();
		rheostat.buttonclick2();
		PlayerLoop.Run(3);
		var clips = Object.FindObjectsOfType<dianliuyuedadiancitiecixingyueqiang_huixingzhen>().Where(c => c.gameObject != clip).ToList();
		Assert.Equal(10, clips.Count);
		// A pull of 0.61 holds the six clips whose threshold is 0.6 or less.
		Assert.Equal(6, clips.Count(c => !c.GetComponent<Rigidbody>().useGravity));
	}
}
