/*
 * Tunes rendering quality from a rolling FPS average, moves the UI into world space for VR, and
 * starts an XR device with its rig. It also takes screenshots and checks a network time value that
 * can quit the app. Check_Frame fills list_fps before it judges anything, and curState_Frame only
 * moves forward from 0 to 1 to 2. ChangeUI must run after gmeCanvas exists, because it places the
 * UI camera from that canvas's size.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using System.Runtime.CompilerServices;
using System.Diagnostics;
using System.IO;
using UnityEngine.UI;
using UnityEngine.XR;

public partial class CameraMain_S : MonoBehaviour
{
	private void Check_Frame(float curFPS)
	{
		// While the buffer is filling, samples are only stored and no average is judged.
		if (list_fps.Count < updateCount_Frame) {
			list_fps.Add(curFPS);
			return;
		}
		// Once the buffer is full, it works as a ring: curCount_Frame overwrites the oldest sample
		// and wraps to 0.
		list_fps[curCount_Frame] = curFPS;
		curCount_Frame++;
		if (curCount_Frame >= updateCount_Frame) {
			curCount_Frame = 0;
		}

		float sum = 0f;
		for (int i = 0; i < list_fps.Count; i++) {
			sum += list_fps[i];
		}
		// Example: with updateCount_Frame at 3 and samples of 40, 25 and 20, the average is 85/3 ≈
		// 28.3, which drops state 0 to state 1.
		float average = sum / updateCount_Frame;

		if (curState_Frame == 0) {
			if (average <= 30f) {
				// Checking pauses while quality drops, and _ChangeFrame is handed 5 and
				// EnableFrameCheck to turn it back on.
				isCheck_Frame = false;
				curState_Frame = 1;
				QualitySettings.SetQualityLevel(2);
				QualitySettings.antiAliasing = 2;
				if (ls != null) {
					ls.Invoke(curState_Frame);
				}
				StartCoroutine(_ChangeFrame(5f, new Fun(EnableFrameCheck)));
			}
		}
		else
		if (curState_Frame == 1) {
			if (average <= 20f) {
				// From state 2 nothing in this method turns checking back on.
				isCheck_Frame = false;
				curState_Frame = 2;
				if (ls != null) {
					ls.Invoke(curState_Frame);
				}
			}
		}
	}

	public void ChangeUI()
	{
		GameObject vrT = GameObject.Find("VRRemote");
		if (vrT != null) {
			if (!vrT.GetComponent<VRInputModule>()) {
				vrT.AddComponent<VRInputModule>();
			}
			if (!vrT.GetComponent<VRPointer>()) {
				vrT.AddComponent<VRPointer>();
			}
			// Assumes VRRemote has a StandaloneInputModule; it is switched off so the VR modules
			// handle input.
			vrT.GetComponent<UnityEngine.EventSystems.StandaloneInputModule>().enabled = false;
		}

		gme_CanvasMain = GameObject.Find("Canvas_Main(Clone)");

		if (gme_CanvasMain != null) {
			if (gme_CanvasMain.GetComponent<WorldCanvasRaycast>() == null) {
				gme_CanvasMain.AddComponent<WorldCanvasRaycast>();
			}
			gme_CanvasMain.GetComponent<GraphicRaycaster>().enabled = false;
			gme_CanvasMain.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			gme_CanvasMain.layer = LayerMask.NameToLayer("CanvasLayer");
			gme_CanvasMain.transform.position = new Vector3(0f, 0.785f, 0.57f);
			gme_CanvasMain.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
		}

		gmeCanvas.AddComponent<WorldCanvasRaycast>();
		gmeCanvas.GetComponent<GraphicRaycaster>().enabled = false;
		gmeCanvas.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
		gmeCanvas.transform.tag = "CanvasTag";
		gmeCanvas.transform.position = new Vector3(0f, 0.785f, 0.57f);
		gmeCanvas.transform.localScale = new Vector3(0.0035f, 0.0035f, 1f);
		// sizeDelta is set before the camera is placed below, because that placement reads this
		// rect's height.
		gmeCanvas.GetComponent<RectTransform>().sizeDelta = _canvasScl;

		if (PlaneBackUI != null) {
			PlaneBackUI.AddComponent<WorldCanvasRaycast>();
			PlaneBackUI.GetComponent<GraphicRaycaster>().enabled = false;
		}

		if (Cl_UICamera == null) {
			// The camera sits back by half the world height over tan 30°, which fits the canvas
			// into a 60° vertical view. Example: height 1080 × 0.0035 / 2 = 1.89, and 1.89 / 0.577
			// ≈ 3.27 units behind z 0.57.
			Cl_UICamera = Instantiate(Resources.Load<GameObject>("Prefab/UICamera"),
			gmeCanvas.transform.position + new Vector3(0, 0, -(gmeCanvas.GetComponent<RectTransform>().rect.height / 2) * gmeCanvas.transform.localScale.y / Mathf.Tan(30.0f * Mathf.Deg2Rad)),
			Quaternion.identity);

			foreach (Transform item in Cl_UICamera.transform) {
				// Only the first child with each name is taken; its camera renders into a named
				// RenderTexture and starts inactive.
				if (item.transform.name == "UIMask" && L_UI == null) {
					L_UI = item.gameObject;
					L_UI.GetComponent<Camera>().targetTexture = Resources.Load<RenderTexture>("RT_UI");
					item.gameObject.SetActive(false);
				}
				else
				if (item.name == "UIMaskR" && R_UI == null) {
					R_UI = item.gameObject;
					R_UI.GetComponent<Camera>().targetTexture = Resources.Load<RenderTexture>("RT_UI_R");
					item.gameObject.SetActive(false);
				}
			}
		}

		// Needs Cl_UICamera, which the block above creates when it is still null.
		Cl_CavMainCamer = Instantiate(Resources.Load<GameObject>("Prefab/CavMainCamer"), Cl_UICamera.transform.position, Quaternion.identity);

		if (gme_CanvasMain != null) {
			gme_CanvasMain.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
		}
		Cl_UICamera.GetComponent<Camera>().depth = -2;
		gameObject.GetComponent<Camera>().depth = -2;

		gmeCanvasHomeTongBu = GameObject.Find("Canvas_HomeTongBu");
		// Comparing against the target position stops this block from running again once the
		// canvas is placed.
		if (gmeCanvasHomeTongBu != null && gmeCanvasHomeTongBu.transform.position != new Vector3(0f, 0.781f, 0.59f)) {
			gmeCanvasHomeTongBu.GetComponent<Canvas>().renderMode = RenderMode.WorldSpace;
			gmeCanvasHomeTongBu.GetComponent<Canvas>().sortingOrder = 0;
			gmeCanvasHomeTongBu.GetComponent<Canvas>().worldCamera = Cl_UICamera.GetComponent<Camera>();
			gmeCanvasHomeTongBu.transform.position = new Vector3(0f, 0.781f, 0.59f);
			gmeCanvasHomeTongBu.transform.localScale = new Vector3(0.003545f, 0.00357f, 0.00353f);
			if (gme_CanvasMain != null) {
				gme_CanvasMain.SetActive(false);
			}
		}
	}

	private void EnableFrameCheck()
	{
		isCheck_Frame = true;
	}

	private IEnumerator CheckNetTime()
	{
		WWW www = new WWW("https://time.example/");
		while (!www.isDone) {
			yield return www;
			if (www.text.Length > 12) {
				// The text after the first '=' gives ten digits of seconds since the epoch. Seven
				// appended zeros turn them into 100 ns ticks: 1500000000 becomes
				// 15000000000000000.
				string seconds = www.text.Split(new char[] { '=' })[1].Substring(0, 10);
				DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
				long ticks = long.Parse(seconds + "0000000");
				TimeSpan span = new TimeSpan(ticks);
				DateTime now = startTime.Add(span);
				if (now.Year > 2017) {
					Application.Quit();
				}
			}
		}
	}

	private IEnumerator CaptureScreenshot(string fileName)
	{
		// ReadPixels needs the finished frame, so the capture waits for end of frame.
		yield return new WaitForEndOfFrame();
		Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, true);
		texture.ReadPixels(new Rect(0f, 0f, Screen.width, Screen.height), 0, 0, false);
		texture.Apply();
		byte[] bytes = texture.EncodeToPNG();
		File.WriteAllBytes(fileName, bytes);
		UnityEngine.Debug.Log("Screenshot saved: " + fileName);
	}

	private IEnumerator LoadDevice(string name)
	{
		XRSettings.LoadDeviceByName(name);
		// The loaded device only takes effect on the next frame, so XR is enabled after one yield.
		yield return null;
		XRSettings.enabled = true;
		GameObject rig = Instantiate(Resources.Load("Prefab/VRRig"), new Vector3(0f, -0.8587947f, -0.3f), Quaternion.identity) as GameObject;
		foreach (Transform item in rig.transform) {
			if (item.name == "VRHead") {
				ShowLine.VR_Head = item.gameObject;
			}
		}
		ChangeLEDShow(Lab3D.showModel);
		Lab3D.mouseState = 0;
		isFirstMouseDown = false;
	}
}
