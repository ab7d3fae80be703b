using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Frames;

public class MiscSceneTests
{
	[Fact]
	public void SaltingStirsSixTimesThenTakesTheNextSpoonful()
	{
		PlayerLoop.Reset();
		GameObject path = new GameObject("bo");
		path.SetActive(false);
		iTweenPath p = path.AddComponent<iTweenPath>();
		p.pathName = "bo";
		p.nodes.AddRange(new[] { new Vector3(0f, 0.1f, 0f), new Vector3(0.02f, 0.1f, 0f), new Vector3(0f, 0.1f, 0f) });
		path.SetActive(true);

		KNO3zaishuizhongderongjie demo = new GameObject("KNO3zaishuizhongderongjie").AddComponent<KNO3zaishuizhongderongjie>();
		demo.yaoshao = new GameObject("yaoshao").transform;
		demo.yaoshao.gameObject.SetActive(false);
		demo.daoyan = new GameObject("daoyan");
		demo.huomiao = new GameObject("huomiao");
		demo.tang = new GameObject("tang");
		demo.bolibang = new GameObject("bolibang");
		demo.yeti = new GameObject("yeti").AddComponent<MeshRenderer>().transform;
		PlayerLoop.Step();

		// The spoon tips (jiayan1), then the rod stirs along "bo"; when the stirring ends the salt button works again.
		demo.jiayan();
		Assert.True(demo.yaoshao.gameObject.activeSelf);
		Assert.True(RunUntil(() => !demo.yaoshao.gameObject.activeSelf));
		Assert.True(RunUntil(() => demo.bolibang.GetComponent<iTween>() == null));
		demo.jiayan();
		Assert.True(demo.yaoshao.gameObject.activeSelf);
	}

	[Fact]
	public void AClickedCellTakesOnlyTheNextReading()
	{
		PlayerLoop.Reset();
		DataCtrl112 table = new GameObject("DataCtrl112").AddComponent<DataCtrl112>();
		table.gmeContent = new GameObject("Content");
		table.gmeLine1 = new GameObject("Line1");
		table.gmeLine2 = new GameObject("Line2");
		table.gmeLine3 = new GameObject("Line3");
		Lab3D.mouseState = 0;
		PlayerLoop.Step();

		// Releasing the mouse on cell "2" points the next reading at it; the next press lets it go half a second later.
		table.ClickText(new GameObject("2"));
		PlayerLoop.Step();
		Assert.True(table.CheckText);
		Assert.Equal(2, table.theClickTextIndex);
		Lab3D.mouseState = 1;
		Assert.True(RunUntil(() => !table.CheckText, 100));
		Lab3D.mouseState = 0;
	}

	[Fact]
	public void PouringWater_TheStreamStartsFromItsOwnLifetimeAndThins()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Transform stage = new GameObject("CameraStage").transform;
		stage.SetParent(new GameObject("Main").transform);
		new GameObject("OperationCamera").AddComponent<Camera>().transform.SetParent(stage);
		GameObject root = new GameObject("phy_velverio_004_New");
		root.SetActive(false);
		phy_velverio_004_New demo = root.AddComponent<phy_velverio_004_New>();
		demo.yanDai = new GameObject("yanDai").transform;
		demo.particle = new GameObject("particle").AddComponent<ParticleSystem>();
		demo.particleShuiLiu = new GameObject("shuiLiu").AddComponent<ParticleSystem>();
		ParticleSystem.MainModule stream = demo.particleShuiLiu.main;
		stream.startLifetime = 1.5f;
		demo.jiDan = new GameObject("jiDan").transform;
		demo.jiDan.gameObject.AddComponent<CapsuleCollider>();
		demo.rigidJiDan = demo.jiDan.gameObject.AddComponent<Rigidbody>();
		demo.shiYanTra = new GameObject("shiYan").transform;
		demo.shuiScale = new GameObject("shui").transform;
		demo.shuiBeiTra = new GameObject("shuiBei").transform;
		demo.shuiBeiTra.gameObject.AddComponent<BoxCollider>();
		new GameObject("full").transform.SetParent(demo.shuiBeiTra);
		new GameObject("pouring").transform.SetParent(demo.shuiBeiTra);
		demo.shuiBeiScale = new GameObject("shuiBeiScale").transform;
		demo.jiaYanButtonText = new GameObject("jiaYanButtonText").AddComponent<Text>();
		demo.textAddWater = new GameObject("textAddWater").AddComponent<Text>();
		demo.textBtnReset = new GameObject("textBtnReset").AddComponent<Text>();
		root.SetActive(true);
		PlayerLoop.Step();

		// The stream shows 0.2 s into the pour; half a second in, its lifetime has only begun to fall from the scene's 1.5 s.
		demo.OnClickJiaShuiButton();
		PlayerLoop.Run(30);
		Assert.InRange(demo.particleShuiLiu.main.startLifetime.constant, 1.4f, 1.49f);
	}
}
