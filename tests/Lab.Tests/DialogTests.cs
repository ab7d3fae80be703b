using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class DialogTests
{
	[Fact]
	public void OpticsOpenDialog_LoadsTheFileTypedOnStandardInput_AndAnEmptyLineCancels()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		GameObject camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		new GameObject("LabObjects");
		new GameObject("MAIN_CAMERA_OBJECT");
		GameObject canvas = new GameObject("CanvasMain");
		canvas.AddComponent<RectTransform>();
		_CanvasMain_S canvasMain = canvas.AddComponent<_CanvasMain_S>();
		canvasMain.gmeButtonLight = new GameObject("ButtonLight");
		canvasMain.gmeButtonLight.AddComponent<Toggle>();
		RunOptics_S run = new GameObject("RunOptics").AddComponent<RunOptics_S>();
		LabObjectOptics lens = new LabObjectOptics { name = "TuTouJing3", prefabName = "" };
		lens.gmeObj = new GameObject("TuTouJing3");
		Lab3D.labObjs.Add(lens);
		string file = Path.Combine(Path.GetTempPath(), "dialog_test.sec");
		Assert.True(run.SaveToFileKernel(file));
		Lab3D.labObjs.Clear();
		TextReader stdin = Console.In;
		try
		{
			// The user types the path, then an empty line at the next open; then the input ends.
			Console.SetIn(new StringReader(file + "\n\n"));
			run.LoadFromFile();
			Assert.Equal("TuTouJing3", Assert.Single(Lab3D.labObjs).name);

			Lab3D.labObjs.Clear();
			run.LoadFromFile();
			run.LoadFromFile();
			Assert.Empty(Lab3D.labObjs);
		}
		finally
		{
			Console.SetIn(stdin);
			File.Delete(file);
		}
	}
}
