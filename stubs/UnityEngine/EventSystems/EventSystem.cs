// Stand-in for UnityEngine.EventSystems.EventSystem and the input modules: selection, module ticking; raycasts find world-space UI only.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour
	{
		static readonly List<EventSystem> s_Systems = new List<EventSystem>();
		public static EventSystem current
		{
			get { s_Systems.RemoveAll(s => s == null); return s_Systems.Count > 0 ? s_Systems[0] : null; }
			set { int i = s_Systems.IndexOf(value); if (i > 0) { s_Systems.RemoveAt(i); s_Systems.Insert(0, value); } }
		}

		GameObject m_CurrentSelected;
		bool m_SelectionGuard, m_PointerOver;
		public GameObject currentSelectedGameObject => m_CurrentSelected;

		public void SetSelectedGameObject(GameObject selected) => SetSelectedGameObject(selected, new BaseEventData(this));
		public void SetSelectedGameObject(GameObject selected, BaseEventData pointer)
		{
			if (m_SelectionGuard) { Debug.LogError("Attempting to select " + selected + "while already selecting an object."); return; }
			m_SelectionGuard = true;
			if (selected != m_CurrentSelected)
			{
				ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.deselectHandler);
				m_CurrentSelected = selected;
				ExecuteEvents.Execute(m_CurrentSelected, pointer, ExecuteEvents.selectHandler);
			}
			m_SelectionGuard = false;
		}

		// Nothing is drawn, so no UI lies under the pointer unless the host or a test says so.
		public bool IsPointerOverGameObject() => m_PointerOver;
		public void SetPointerOverGameObject(bool over) => m_PointerOver = over; // stand-in control, not Unity API
		// The VR pointer's ray (origin in worldPosition, direction in worldNormal, as VRPointer sends it) meets the raycast
		// targets of world-space canvases, nearest first. As a raycaster and input module do, the pointer takes the nearest
		// hit's point as its position and the change since the last frame as its delta; with no camera for the press, a
		// position is read straight into the screen (RectTransformUtility), so it is the hit's world x and y.
		public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
		{
			raycastResults.Clear();
			var ray = new Ray(eventData.pointerCurrentRaycast.worldPosition, eventData.pointerCurrentRaycast.worldNormal);
			var hits = new List<(float d, GameObject go)>();
			foreach (var g in FindObjectsOfType<UI.Graphic>())
			{
				RectTransform rt = g.rectTransform;
				Canvas canvas = g.canvas;
				if (!g.isActiveAndEnabled || !g.raycastTarget || canvas == null || canvas.renderMode != RenderMode.WorldSpace) continue;
				if (!new Plane(rt.rotation * Vector3.back, rt.position).Raycast(ray, out float d)) continue;
				Vector3 p = rt.InverseTransformPoint(ray.GetPoint(d));
				Rect r = rt.rect;
				if (p.x >= r.xMin && p.x <= r.xMax && p.y >= r.yMin && p.y <= r.yMax) hits.Add((d, g.gameObject));
			}
			foreach (var h in hits.OrderBy(h => h.d)) raycastResults.Add(new RaycastResult { gameObject = h.go, worldPosition = ray.GetPoint(h.d) });
			Vector2 position = raycastResults.Count > 0 ? (Vector2)raycastResults[0].worldPosition : eventData.position;
			eventData.delta = position - eventData.position;
			eventData.position = position;
		}

		protected virtual void OnEnable() { if (!s_Systems.Contains(this)) s_Systems.Add(this); }
		protected virtual void OnDisable() => s_Systems.Remove(this);
		protected virtual void Update()
		{
			if (current != this) return;
			foreach (var m in GetComponents<BaseInputModule>())
				if (m.isActiveAndEnabled) { m.Process(); break; }
		}
	}

	public abstract class BaseInputModule : MonoBehaviour
	{
		public abstract void Process();
	}

	// Mouse and keys reach UI only through screen raycasts, which find nothing here.
	public class StandaloneInputModule : BaseInputModule
	{
		public override void Process() { }
	}
}
