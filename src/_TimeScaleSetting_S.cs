/*
 * Keeps a dropdown of 19 fixed time-scale steps in step with the shared Lab3D.fTimeScale value.
 * Start picks the entry matching the current value, and applying writes the chosen step back to
 * Lab3D.fTimeScale and Unity's Time.timeScale, then asks a Canvas_S component to refresh its time
 * button. OK applies and then removes this object. Start and OnButtonApplyClick must keep the same
 * index-to-value table.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public class _TimeScaleSetting_S : MonoBehaviour {
	/// <summary>
	/// Looked up by GameObject.Find on every apply; an active object with this exact name carrying
	/// Canvas_S must exist.
	/// </summary>
	private const string CanvasObjectName = "CanvasObjectName";

	public Dropdown dropdown;

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Start() {
		// The 1e-07 tolerance is smaller than the gap between any two steps, so at most one branch
		// matches; for example 0.02 selects index 5. If nothing matches, the dropdown keeps its
		// inspector value.
		if (Mathf.Abs(Lab3D.fTimeScale - 1f) < 1e-07) {
			dropdown.value = 0;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.5f) < 1e-07) {
			dropdown.value = 1;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.2f) < 1e-07) {
			dropdown.value = 2;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.1f) < 1e-07) {
			dropdown.value = 3;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.05f) < 1e-07) {
			dropdown.value = 4;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.02f) < 1e-07) {
			dropdown.value = 5;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.01f) < 1e-07) {
			dropdown.value = 6;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.005f) < 1e-07) {
			dropdown.value = 7;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.002f) < 1e-07) {
			dropdown.value = 8;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.001f) < 1e-07) {
			dropdown.value = 9;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.0005f) < 1e-07) {
			dropdown.value = 10;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.0002f) < 1e-07) {
			dropdown.value = 11;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 0.0001f) < 1e-07) {
			dropdown.value = 12;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 5E-05f) < 1e-07) {
			dropdown.value = 13;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 2E-05f) < 1e-07) {
			dropdown.value = 14;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 1E-05f) < 1e-07) {
			dropdown.value = 15;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 5E-06f) < 1e-07) {
			dropdown.value = 16;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 2E-06f) < 1e-07) {
			dropdown.value = 17;
		} else if (Mathf.Abs(Lab3D.fTimeScale - 1E-06f) < 1e-07) {
			dropdown.value = 18;
		}
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private void Update() {
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonApplyClick() {
		bool known = true;
		// Index order must mirror the branches in Start.
		switch (dropdown.value) {
		case 0:
			Lab3D.fTimeScale = 1f;
			break;
		case 1:
			Lab3D.fTimeScale = 0.5f;
			break;
		case 2:
			Lab3D.fTimeScale = 0.2f;
			break;
		case 3:
			Lab3D.fTimeScale = 0.1f;
			break;
		case 4:
			Lab3D.fTimeScale = 0.05f;
			break;
		case 5:
			Lab3D.fTimeScale = 0.02f;
			break;
		case 6:
			Lab3D.fTimeScale = 0.01f;
			break;
		case 7:
			Lab3D.fTimeScale = 0.005f;
			break;
		case 8:
			Lab3D.fTimeScale = 0.002f;
			break;
		case 9:
			Lab3D.fTimeScale = 0.001f;
			break;
		case 10:
			Lab3D.fTimeScale = 0.0005f;
			break;
		case 11:
			Lab3D.fTimeScale = 0.0002f;
			break;
		case 12:
			Lab3D.fTimeScale = 0.0001f;
			break;
		case 13:
			Lab3D.fTimeScale = 5E-05f;
			break;
		case 14:
			Lab3D.fTimeScale = 2E-05f;
			break;
		case 15:
			Lab3D.fTimeScale = 1E-05f;
			break;
		case 16:
			Lab3D.fTimeScale = 5E-06f;
			break;
		case 17:
			Lab3D.fTimeScale = 2E-06f;
			break;
		case 18:
			Lab3D.fTimeScale = 1E-06f;
			break;
		default:
			known = false;
			break;
		}
		// An unlisted index leaves both scales untouched, yet the canvas refresh below still runs.
		if (known) {
			Time.timeScale = Lab3D.fTimeScale;
		}
		// GameObject.Find returns null when no active object has the name, which makes this call
		// throw.
		GameObject.Find(CanvasObjectName).GetComponent<Canvas_S>().RefreshButtonTime();
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnButtonOKClick() {
		OnButtonApplyClick();
		// Apply runs first; Destroy takes effect at the end of the frame.
		UnityEngine.Object.Destroy(base.gameObject);
	}
}
