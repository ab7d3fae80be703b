/*
 * Tests single lab scene scripts one frame at a time. Each test resets the player loop and builds
 * the GameObjects that the scene's Inspector would fill in. It then steps a frame so Awake and
 * Start run, calls a click or button handler, and steps or runs frames until the expected state
 * appears. RunUntil, Ui, MainCamera and the other helpers come in through the static import of
 * Frames. The two reflection tests share AssertBothRayLinesCentred, which finds the drawn rays by
 * their clone name.
 */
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
		// The path stays inactive while its name and nodes are filled in, so the path is complete
		// by the time it is enabled.
		path.SetActive(false);
		iTweenPath p = path.AddComponent<iTweenPath>();
		p.pathName = "bo";
		// The middle node sits 0.02 to the side of the other two, so the rod moves out along x and
		// back.
		p.nodes.AddRange(new[] { new Vector3(0f, 0.1f, 0f), new Vector3(0.02f, 0.1f, 0f), new Vector3(0f, 0.1f, 0f) });
		path.SetActive(true);

		KNO3zaishuizhongderongjie demo = new GameObject("KNO3zaishuizhongderongjie").AddComponent<KNO3zaishuizhongderongjie>();
		demo.yaoshao = new GameObject("yaoshao").transform;
		// The spoon starts hidden; the first jiayan call must show it.
		demo.yaoshao.gameObject.SetActive(false);
		demo.daoyan = new GameObject("daoyan");
		demo.huomiao = new GameObject("huomiao");
		demo.tang = new GameObject("tang");
		demo.bolibang = new GameObject("bolibang");
		demo.yeti = new GameObject("yeti").AddComponent<MeshRenderer>().transform;
		// One frame lets Start run before the first salt click.
		PlayerLoop.Step();

		// The spoon tips (jiayan1), then the rod stirs along "bo"; when the stirring ends the salt button works again.
		demo.jiayan();
		Assert.True(demo.yaoshao.gameObject.activeSelf);
		// The spoon hides once it has tipped; after that the rod's iTween is removed when stirring
		// ends. Only then does a second jiayan show the spoon again.
		Assert.True(RunUntil(() => !demo.yaoshao.gameObject.activeSelf));
		Assert.True(RunUntil(() => demo.bolibang.GetComponent<iTween>() == null));
		demo.jiayan();
		Assert.True(demo.yaoshao.gameObject.activeSelf);
	}

	[Fact]
	public void BinaryRecord_ReadsBackWhatWasWritten()
	{
		string file = System.IO.Path.GetTempFileName();
		System.IO.TextWriter console = Console.Out;
		System.IO.StringWriter log = new System.IO.StringWriter();
		// BinaryFile.read writes what it reads to the console, so output goes to a StringWriter.
		// The finally block restores the console and deletes the temporary file even if write or
		// read throws.
		Console.SetOut(log);
		try
		{
			BinaryFile.write(file);
			BinaryFile.read(file);
		}
		finally
		{
			Console.SetOut(console);
			System.IO.File.Delete(file);
		}
		// Name, age, height and sex are logged as they were stored.
		string[] lines = log.ToString().Split(Environment.NewLine);
		Assert.Equal("张三", lines[0]);
		Assert.Equal("102", lines[1]);
		// The expected height is formatted with the same float ToString, so the comparison does
		// not depend on number formatting.
		Assert.Equal(12000000000000f.ToString(), lines[2]);
		Assert.Equal("True", lines[3]);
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
		// mouseState 0 is the released state that the click handler acts on.
		Lab3D.mouseState = 0;
		PlayerLoop.Step();

		// Releasing the mouse on cell "2" points the next reading at it; the next press lets it go half a second later.
		table.ClickText(new GameObject("2"));
		PlayerLoop.Step();
		Assert.True(table.CheckText);
		Assert.Equal(2, table.theClickTextIndex);
		// Setting mouseState to 1 acts as the next press. Up to 100 frames allow for the
		// half-second release delay, and mouseState goes back to 0 afterwards.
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
		// The operation camera sits under Main/CameraStage, the chain the scene holds.
		new GameObject("OperationCamera").AddComponent<Camera>().transform.SetParent(stage);
		GameObject root = new GameObject("phy_velverio_004_New");
		// The root stays inactive until every field is assigned, so Awake and Start see the full
		// set when it is activated.
		root.SetActive(false);
		phy_velverio_004_New demo = root.AddComponent<phy_velverio_004_New>();
		demo.yanDai = new GameObject("yanDai").transform;
		demo.particle = new GameObject("particle").AddComponent<ParticleSystem>();
		demo.particleShuiLiu = new GameObject("shuiLiu").AddComponent<ParticleSystem>();
		ParticleSystem.MainModule stream = demo.particleShuiLiu.main;
		// This 1.5 s is the lifetime that the assertion expects the stream to fall from.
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
		// At 60 frames a second, 30 frames are half a second. The 1.4–1.49 range means the
		// lifetime has dropped below 1.5 but not far.
		PlayerLoop.Run(30);
		Assert.InRange(demo.particleShuiLiu.main.startLifetime.constant, 1.4f, 1.49f);
	}

	[Fact]
	public void TheFirstAddedTableRowIsRowFourRightOfTheThreeBuiltOnes()
	{
		PlayerLoop.Reset();
		DataCtrl112 table = new GameObject("DataCtrl112").AddComponent<DataCtrl112>();
		table.gmeContent = Ui<RectTransform>("Content").gameObject;
		table.gmeLine1 = Ui<RectTransform>("1", table.gmeContent.transform).gameObject;
		table.gmeLine2 = Ui<RectTransform>("2", table.gmeContent.transform).gameObject;
		table.gmeLine3 = Ui<RectTransform>("3", table.gmeContent.transform).gameObject;
		table.gmePerfabLine = Ui<RectTransform>("Line").gameObject;
		// The row prefab keeps its Number text as the first child of its first child, the path
		// read back from the added row.
		Ui<Text>("Number", Ui<RectTransform>("aBxaqOjHKk", table.gmePerfabLine.transform));
		PlayerLoop.Step();

		table.Add();
		// The three built rows are children 0 to 2, so the added row is child 3.
		Transform row = table.gmeContent.transform.GetChild(3);
		Assert.Equal("4", row.name);
		Assert.Equal("4", row.GetChild(0).GetChild(0).GetComponent<Text>().text);
		Assert.Equal(108f, row.GetComponent<RectTransform>().anchoredPosition.x);
		Assert.Equal(250f, table.gmeContent.GetComponent<RectTransform>().sizeDelta.x);
	}

	[Fact]
	public void FlowArrows_AnArrowClonedAfterTheTemplateFadedStillTurnsRedBelowTheLine()
	{
		PlayerLoop.Reset();
		// Arrows below y = 0.5 redden; the template at y = 1 stays above that line.
		new GameObject("miduyuwendu").AddComponent<miduyuwendu>().changeColorY = 0.5f;
		GameObject template = new GameObject("JianTou");
		template.SetActive(false);
		template.transform.position = new Vector3(0f, 1f, 0f);
		new GameObject("head").AddComponent<MeshRenderer>().transform.SetParent(template.transform);
		new GameObject("tail").AddComponent<MeshRenderer>().transform.SetParent(template.transform);
		template.AddComponent<JianTouCtrl060>().speed = 5f;
		// The template arrow sits above the line, where it fades, for a few frames.
		template.SetActive(true);
		PlayerLoop.Run(10);

		// The flow lines clone it as their paths grow; below the line the clone reddens by speed each frame.
		GameObject arrow = UnityEngine.Object.Instantiate(template, Vector3.zero, Quaternion.identity);
		PlayerLoop.Run(10);
		// Ten frames at 5 a frame make 50 on the 0–255 scale, so red is 50/255, compared to 4
		// decimals.
		Assert.Equal(50f / 255f, arrow.transform.GetChild(0).GetComponent<MeshRenderer>().material.GetColor("_Color").r, 4);
	}

	[Fact]
	public void LawOfReflection_BothDrawnRaysAreCentredBetweenTheirMarkersAndTheRaisedOrigin()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		MainCamera();
		guangfanshedeguilv demo = new GameObject("guangfanshedeguilv").AddComponent<guangfanshedeguilv>();
		demo.yuandian = new GameObject("yuandian").transform;
		// The origin is raised to y = 0.8, the height used in the midpoint check.
		demo.yuandian.position = new Vector3(0f, 0.8f, 0f);
		demo.linedot = new GameObject("linedot").transform;
		demo.linedot2 = new GameObject("linedot2").transform;
		demo.zhi = new GameObject("zhi").transform;
		demo.fansheguangxian = new GameObject("fansheguangxian").transform;
		demo.jiantou = new GameObject("jiantou").transform;
		new GameObject("head").AddComponent<MeshRenderer>().transform.SetParent(demo.jiantou);
		demo.line = new GameObject("line").AddComponent<MeshRenderer>().transform;
		PlayerLoop.Step();

		// The 30 degree rays end at the markers 0.3 to either side; each line sits halfway to the origin, less 0.0015.
		demo.buttonclick2();
		AssertBothRayLinesCentred(demo.linedot);
	}

	// The two drawn ray lines, each halfway between its marker and the origin at 0.8, less 0.0015.
	static void AssertBothRayLinesCentred(Transform linedot)
	{
		// Instantiate appends "(Clone)", so only drawn rays match and the "line" template itself
		// is left out.
		MeshRenderer[] lines = Array.FindAll(UnityEngine.Object.FindObjectsOfType<MeshRenderer>(), r => r.name == "line(Clone)");
		Assert.Equal(2, lines.Length);
		foreach (MeshRenderer line in lines)
			Assert.Equal((linedot.position.y + 0.8f) / 2f - 0.0015f, line.transform.position.y, 4);
	}

	[Fact]
	public void LawOfReversibility_LabelsComeFromItsOwnFileAndBothDrawnRaysAreCentredBetweenTheirMarkersAndTheRaisedOrigin()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		MainCamera();
		// The scene before it was another one; this scene's language file names its own labels.
		Lab3D.currentSceneName = "guangfanshedeguilv";
		string file = System.IO.Path.Combine(AppContext.BaseDirectory, "Resources", "Languages", "phy_velverio_017_guangludekenixing.txt");
		// One key=value pair per line, written beside the test binaries and deleted in the finally
		// block.
		System.IO.File.WriteAllText(file, "btnOpenLight=label 1\ntextRuSheJiao=label 2\ntextHuiZhiGuangXian=label 3\n");
		try
		{
			phy_velverio_017_guangludekenixing demo = new GameObject("guangyuan").AddComponent<phy_velverio_017_guangludekenixing>();
			demo.D = Ui<Text>("D");
			demo.JiGuangBi = Ui<Slider>("JiGuangBi");
			// The slider's range ends at 180.
			demo.JiGuangBi.maxValue = 180f;
			demo.yuandian = new GameObject("yuandian").transform;
			demo.yuandian.position = new Vector3(0f, 0.8f, 0f);
			demo.linedot = new GameObject("linedot").transform;
			demo.linedot2 = new GameObject("linedot2").transform;
			demo.zhi = new GameObject("zhi").transform;
			demo.fansheguangxian = new GameObject("fansheguangxian").transform;
			demo.jiantou = new GameObject("jiantou").transform;
			new GameObject("head").AddComponent<MeshRenderer>().transform.SetParent(demo.jiantou);
			demo.line = new GameObject("line").AddComponent<MeshRenderer>().transform;
			demo.textLight = Ui<Text>("textLight");
			demo.textRuSheJiao = Ui<Text>("textRuSheJiao");
			demo.textHuiZhiGuangXian = Ui<Text>("textHuiZhiGuangXian");
			demo.textChangePos = Ui<Text>("textChangePos");
			demo.textBtnReset = Ui<Text>("textBtnReset");
			// This first frame runs Start, which fills the three labels from the file.
			PlayerLoop.Step();
			Assert.Equal("label 1", demo.textLight.text);
			Assert.Equal("label 2", demo.textRuSheJiao.text);
			Assert.Equal("label 3", demo.textHuiZhiGuangXian.text);

			// The 30 degree rays end at the markers 0.3 to either side; each line sits halfway to the origin, less 0.0015.
			demo.buttonclick2();
			AssertBothRayLinesCentred(demo.linedot);
		}
		finally
		{
			System.IO.File.Delete(file);
		}
	}
}
