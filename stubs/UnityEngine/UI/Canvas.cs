// Stand-in for UnityEngine.Canvas, RenderMode, RectTransformUtility and UnityEngine.UI CanvasScaler and GraphicRaycaster.
using System;

namespace UnityEngine
{
	public enum RenderMode { ScreenSpaceOverlay = 0, ScreenSpaceCamera = 1, WorldSpace = 2 }

	[RequireComponent(typeof(RectTransform))]
	public sealed class Canvas : Behaviour
	{
		public RenderMode renderMode { get; set; }
		public Camera worldCamera { get; set; }
		public float scaleFactor { get; set; } = 1f;
		public int sortingOrder { get; set; }
		public bool pixelPerfect { get; set; }

		// A root screen-space canvas is laid over the screen as Unity does it: screen size over scaleFactor, centred on the
		// screen (overlay, or camera mode without a camera) or 100 units in front of its camera, filling the view.
		void OnEnable() => LateUpdate();
		void LateUpdate()
		{
			if (renderMode == RenderMode.WorldSpace || !(transform is RectTransform rt) || rt.parent is RectTransform) return;
			float s = scaleFactor > 0f ? scaleFactor : 1f;
			Vector2 c = new Vector2(0.5f, 0.5f), size = new Vector2(Screen.width / s, Screen.height / s);
			if (rt.anchorMin != c || rt.anchorMax != c || rt.pivot != c) rt.anchorMin = rt.anchorMax = rt.pivot = c;
			if (rt.sizeDelta != size) rt.sizeDelta = size;
			Camera cam = renderMode == RenderMode.ScreenSpaceCamera ? worldCamera : null;
			if (cam == null) { rt.rotation = Quaternion.identity; rt.position = new Vector3(Screen.width * 0.5f, Screen.height * 0.5f, 0f); rt.localScale = new Vector3(s, s, s); return; }
			float h = cam.orthographic ? 2f * cam.orthographicSize : 200f * Mathf.Tan(cam.fieldOfView * 0.5f * Mathf.Deg2Rad), k = h * s / Screen.height;
			rt.rotation = cam.transform.rotation; rt.position = cam.transform.position + cam.transform.forward * 100f; rt.localScale = new Vector3(k, k, k);
		}
	}

	public static class RectTransformUtility
	{
		// The screen point's ray (straight into the screen when cam is null) meets the rect's plane; the hit in the rect's local space.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			localPoint = Vector2.zero;
			Ray ray = cam != null ? cam.ScreenPointToRay(screenPoint) : new Ray(new Vector3(screenPoint.x, screenPoint.y, -100f), Vector3.forward);
			var plane = new Plane(rect.rotation * Vector3.back, rect.position);
			if (!plane.Raycast(ray, out float dist)) return false;
			localPoint = rect.InverseTransformPoint(ray.GetPoint(dist));
			return true;
		}
	}
}

namespace UnityEngine.UI
{
	// Sets the canvas's scaleFactor from the screen size each frame, as Unity does for screen-space canvases.
	[RequireComponent(typeof(Canvas))]
	public class CanvasScaler : MonoBehaviour
	{
		public enum ScaleMode { ScaleWithScreenSize = 1 }
		public enum ScreenMatchMode { Expand = 1 }

		public ScaleMode uiScaleMode { get; set; }
		public Vector2 referenceResolution { get; set; } = new Vector2(800f, 600f);
		public ScreenMatchMode screenMatchMode { get; set; }

		protected virtual void Update()
		{
			Canvas canvas = GetComponent<Canvas>();
			if (canvas == null || canvas.renderMode == RenderMode.WorldSpace) return;
			float scale = 1f;
			if (uiScaleMode == ScaleMode.ScaleWithScreenSize)
			{
				float w = Screen.width / referenceResolution.x, h = Screen.height / referenceResolution.y;
				scale = screenMatchMode == ScreenMatchMode.Expand ? Math.Min(w, h) : w;
			}
			canvas.scaleFactor = scale;
		}
	}

	// Finds nothing: nothing is drawn.
	[RequireComponent(typeof(Canvas))]
	public class GraphicRaycaster : MonoBehaviour { }
}
