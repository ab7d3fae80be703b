using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class OpticsTests
{
	[Fact]
	public void SavedOpticsScene_OpenedThroughTheDialog_LoadsBackItsObjectsCounterLightSwitchAndView_AndCancelLoadsNothing()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		new GameObject("LabObjects");
		new GameObject("Directional Light");
		new GameObject("BOXES");
		new GameObject("MAIN_CAMERA_OBJECT").transform.position = new Vector3(0, 2, -3);
		GameObject canvas = new GameObject("CanvasMain");
		canvas.AddComponent<RectTransform>();
		_CanvasMain_S canvasMain = canvas.AddComponent<_CanvasMain_S>();
		canvasMain.gmeButtonLight = new GameObject("ButtonLight");
		Toggle light = canvasMain.gmeButtonLight.AddComponent<Toggle>();
		RunOptics_S run = new GameObject("RunOptics").AddComponent<RunOptics_S>();
		light.onValueChanged.AddListener(run.LightSwittch);
		light.isOn = true;
		// An object without a prefab is saved with its type name and comes back as that type.
		LabObjectOptics lens = new LabObjectOptics { name = "TuTouJing3", prefabName = "", x0 = 0.25 };
		lens.gmeObj = new GameObject("TuTouJing3");
		lens.gmeObj.transform.position = new Vector3(0.25f, 1, 0);
		lens.optFloatDates.Add(1.5f);
		Lab3D.labObjs.Add(lens);
		Lab3D.ObjNameNO = 7;
		// The light switched off, and the view switched to 2D and back to 3D.
		light.OnPointerClick(null);
		canvasMain.On2DCoordinateClick();
		run.SetTo3DCoordinate();
		string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid() + ".sec");

		Assert.True(run.SaveToFileKernel(file));
		Lab3D.labObjs.Clear();
		light.isOn = true;
		// The open dialog reads the path typed on standard input.
		TextReader stdin = Console.In;
		Console.SetIn(new StringReader(file + "\n"));
		try { run.LoadFromFile(); } finally { Console.SetIn(stdin); }

		LabObjectOptics loaded = Assert.IsType<LabObjectOptics>(Assert.Single(Lab3D.labObjs));
		Assert.Equal("TuTouJing3", loaded.name);
		Assert.Equal(new Vector3(0.25f, 1, 0), loaded.position0);
		Assert.Equal(0.25, loaded.x0);
		Assert.Equal(1.5f, Assert.Single(loaded.optFloatDates));
		Assert.Equal(7, Lab3D.ObjNameNO);
		Assert.False(light.isOn);
		Assert.False(Camera.main.orthographic);
		// The camera is put back where the saved one stood.
		Assert.Equal(new Vector3(0, 2, -3), Camera.main.transform.position);
		// A name without the .sec extension is refused.
		Assert.False(run.SaveToFileKernel(Path.ChangeExtension(file, ".txt")));
		// An empty line, then the end of the input, cancels the dialog: nothing is loaded.
		Lab3D.labObjs.Clear();
		Console.SetIn(new StringReader("\n"));
		try { run.LoadFromFile(); run.LoadFromFile(); } finally { Console.SetIn(stdin); }
		Assert.Empty(Lab3D.labObjs);
		File.Delete(file);
	}

	[Fact]
	public void PropertyForm_RowsReadBackByPosition_MoveAndRenameTheObject()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(0.2f, 0.5f, 0);
		ball.AddComponent<_CaiSeQiu_S>();
		LabObjectOptics labObj = (LabObjectOptics)Lab3D.FindLabObjectByGameObject(ball);

		ball.SendMessage("SetPropertyPanel");
		Assert.Equal(11, Lab3D.propertySets.Count);
		Assert.Equal(0.2, Lab3D.propertySets[4].dProperty);
		// The form writes the edited name and y back into their rows, then the object applies them.
		Lab3D.propertySets[1].strProperty = "红球";
		Lab3D.propertySets[5].dProperty = 0.8;
		ball.SendMessage("ApplyPropertyPanel");

		Assert.Equal("红球", labObj.showName);
		Assert.Equal(new Vector3(0.2f, 0.8f, 0), ball.transform.position);
	}

	[Fact]
	public void Ball_KeepsItsScaleOnEachAxisWhenItStarts()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		GameObject ball = new GameObject("Ball");
		ball.transform.localScale = new Vector3(0.1f, 0.2f, 0.3f);
		ball.AddComponent<_CaiSeQiu_S>();

		PlayerLoop.Step();

		Assert.Equal(new Vector3(0.1f, 0.2f, 0.3f), ball.transform.localScale);
	}

	[Fact]
	public void Ball_MadeIn2D_IsKeptOnTheDesktopOnceTheViewTurnsTo3D()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Lab3D.labScene.desktopMin = new Vector3(-5, -2, -5);
		Lab3D.labScene.desktopMax = new Vector3(5, 5, 5);
		Camera camera = Frames.MainCamera();
		camera.orthographic = true;
		GameObject ball = new GameObject("Ball");
		ball.transform.position = new Vector3(0, 1, 0);
		ball.AddComponent<_CaiSeQiu_S>();
		PlayerLoop.Step();

		// In 2D the ball goes where it is put; in 3D it is held 1 inside the desktop's edge.
		ball.transform.position = new Vector3(8, 1, 0);
		PlayerLoop.Step();
		Assert.Equal(8f, ball.transform.position.x);
		camera.orthographic = false;
		PlayerLoop.Step();
		Assert.Equal(4f, ball.transform.position.x);
	}

	[Fact]
	public void HalfRoundBlock_ReleasingAHandleAfterTheFirstDrag_PutsTheHandlesBackOnTheGlass()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		// The block as its prefab holds it: the glass with its markers, four resize handles on the
		// pointer layer with their (disabled) drag controls, the pivot marker.
		GameObject block = new GameObject("BanYuanBoLiZhuanLabObj");
		block.SetActive(false);
		block.AddComponent<ZheSheLv_S>();
		GameObject glass = new GameObject("BanYuanBoLiZhuan");
		glass.AddComponent<ZheSheLv_S>();
		glass.transform.SetParent(block.transform);
		new GameObject("BoLi_1").AddComponent<ZheSheLv_S>().transform.SetParent(glass.transform);
		new GameObject("Localpos").transform.SetParent(block.transform);
		for (int i = 1; i <= 4; i++)
		{
			GameObject handle = new GameObject("CubLine_" + i);
			handle.layer = LayerMask.NameToLayer(Lab3D.strVBTKLayer);
			handle.AddComponent<TCControler>().enabled = false;
			handle.transform.SetParent(block.transform);
			handle.transform.localPosition = new Vector3(i <= 2 ? -0.1f : 0.1f, 0, i % 2 == 0 ? 0.05f : 0);
			GameObject marker = new GameObject("CubLinePos_" + i);
			marker.transform.SetParent(glass.transform);
			marker.transform.localPosition = handle.transform.localPosition;
		}
		block.AddComponent<_BanYuanBoliZhuan_S>();
		block.SetActive(true);
		PlayerLoop.Step();
		GameObject handle1 = GameObject.Find(block.name + "CubLine_1");

		ForRay.Obj_ForPlayercontroller = handle1;
		Input.SetMouseButton(0, true);
		PlayerLoop.Step();
		Assert.True(handle1.GetComponent<TCControler>().enabled);
		Input.SetMouseButton(0, false);
		PlayerLoop.Step();

		Assert.False(handle1.GetComponent<TCControler>().enabled);
		Assert.Same(glass.transform, handle1.transform.parent);
	}

	// The optics lab as the load needs it: the camera, the objects' parent, the canvas with its light button.
	static RunOptics_S MakeOpticsLab()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		Frames.MainCamera();
		new GameObject("LabObjects");
		new GameObject("MAIN_CAMERA_OBJECT");
		GameObject canvas = new GameObject("CanvasMain");
		canvas.AddComponent<RectTransform>();
		_CanvasMain_S canvasMain = canvas.AddComponent<_CanvasMain_S>();
		canvasMain.gmeButtonLight = new GameObject("ButtonLight");
		canvasMain.gmeButtonLight.AddComponent<Toggle>();
		return new GameObject("RunOptics").AddComponent<RunOptics_S>();
	}

	[Fact]
	public void SavedBallFromItsPrefab_LoadsBackWithItsOpticsValues()
	{
		RunOptics_S run = MakeOpticsLab();
		GameObject prefab = new GameObject("Ball");
		prefab.SetActive(false);
		prefab.AddComponent<_CaiSeQiu_S>();
		Resources.Put("物体", prefab);
		GameObject ball = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("物体"));
		((LabObjectOptics)Lab3D.FindLabObjectByGameObject(ball)).optFloatDates.Add(1.5f);
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Lab3D.extName);
		try
		{
			Assert.True(run.SaveToFileKernel(file));
			Assert.True(run.LoadFromFileKernel(file));
		}
		finally
		{
			File.Delete(file);
		}

		LabObjectOptics loaded = Assert.IsType<LabObjectOptics>(Assert.Single(Lab3D.labObjs));
		Assert.Equal(1.5f, Assert.Single(loaded.optFloatDates));
		Assert.False(Lab3D.isLoading);
	}

	[Fact]
	public void AFileCutShort_FailsToLoadAndLeavesTheLabOutOfItsLoadingState()
	{
		RunOptics_S run = MakeOpticsLab();
		string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + Lab3D.extName);
		// The file head only.
		File.WriteAllBytes(file, new byte[] { 3, (byte)'s', (byte)'e', (byte)'c' });
		try
		{
			Assert.False(run.LoadFromFileKernel(file));
		}
		finally
		{
			File.Delete(file);
		}
		Assert.False(Lab3D.isLoading);
	}
}
