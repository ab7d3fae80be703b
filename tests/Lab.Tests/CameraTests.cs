using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CameraTests
{
	[Fact]
	public void LabCamera_MouseDragOrbitsAndTheWheelZooms()
	{
		PlayerLoop.Reset();
		Lab3D.Init();
		CameraMain_S.Is3D = CameraMain_S.IsVR = false;
		Application.targetFrameRate = -1;
		// A licensed run: the licence clients leave the lab unlocked.
		Lab3D.isUnlocked = true;
		// The lab's camera, placed by its first update, and the view camera the lab script sets up.
		GameObject cameraMain = new GameObject("CameraMain");
		cameraMain.SetActive(false);
		cameraMain.tag = "MainCamera";
		Camera camera = cameraMain.AddComponent<Camera>();
		cameraMain.AddComponent<CameraMain_S>().isFirstUpdate = true;
		new GameObject("MainCamera").AddComponent<Camera>();
		new GameObject("Lab").AddComponent<bly_gao_LabSetting_qck>();
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			cameraMain.SetActive(true);
			PlayerLoop.Step();
			Vector3 focus = Lab3D.labScene.lookAtPositionNow1;
			Vector3 start = camera.transform.position;
			Assert.Equal(new Vector3(0f, 0.3f, -0.75f), start);
			Assert.Equal(60f, camera.fieldOfView);
			Assert.Equal(120, Application.targetFrameRate);

			Input.SetMousePosition(new Vector3(800, 450, 0));
			Input.SetMouseButton(0, true);
			PlayerLoop.Step();
			for (int i = 1; i <= 10; i++)
			{
				Input.SetMousePosition(new Vector3(800 + 20 * i, 450, 0));
				PlayerLoop.Step();
			}
			Input.SetMouseButton(0, false);
			PlayerLoop.Run(30);
			Vector3 orbited = camera.transform.position;
			Assert.True(Mathf.Abs(orbited.x) > 0.1f, "orbit: " + orbited);
			Assert.Equal(Vector3.Distance(start, focus), Vector3.Distance(orbited, focus), 3);

			Input.SetAxis("Mouse ScrollWheel", 0.1f);
			PlayerLoop.Step();
			Input.SetAxis("Mouse ScrollWheel", 0f);
			PlayerLoop.Run(30);
			Assert.True(Vector3.Distance(camera.transform.position, focus) < Vector3.Distance(orbited, focus) - 0.01f);
		}
		finally
		{
			Console.SetOut(console);
			Lab3D.isUnlocked = false;
		}
		Assert.DoesNotContain("Exception", log.ToString());
	}
}
