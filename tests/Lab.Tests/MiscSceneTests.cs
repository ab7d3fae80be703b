using System;
using UnityEngine;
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
}
