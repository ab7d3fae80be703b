// Stand-in for UnityEngine.EventSystems event data: BaseEventData, PointerEventData, RaycastResult.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
	public class BaseEventData
	{
		public BaseEventData(EventSystem eventSystem) { }
	}

	public class PointerEventData : BaseEventData
	{
		public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
		public GameObject pointerEnter { get; set; }
		public GameObject pointerPress { get; set; }
		public GameObject rawPointerPress { get; set; }
		public GameObject pointerDrag { get; set; }
		public RaycastResult pointerCurrentRaycast { get; set; }
		public RaycastResult pointerPressRaycast { get; set; }
		public List<GameObject> hovered = new List<GameObject>();
		public bool eligibleForClick { get; set; }
		public Vector2 position { get; set; }
		public Vector2 delta { get; set; }
		public Vector2 pressPosition { get; set; }
		public Vector2 scrollDelta { get; set; }
		public bool dragging { get; set; }
		// No raycaster module exists here, so no camera is known for the press (as for a screen-space overlay canvas).
		public Camera pressEventCamera => null;
	}

	public struct RaycastResult
	{
		public GameObject gameObject { get; set; }
		public Vector3 worldPosition;
		public Vector3 worldNormal;
	}
}
