/*
 * Drives drag events from the held controller button: a drag starts when the pointer moves, goes
 * on while the pointer stays over the dragged object, and ends with a drop on every hit.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_Drag : VRPointer.IWatcher
{
	public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
	{
		// Starting a drag needs a held button and pointer movement since the last frame.
		pointerData.dragging = ((ShowLine.isTriggerPressed || ShowLine.isAxisPressed) && (pointerData.delta != Vector2.zero || pointerData.pointerDrag != null));
		if (pointerData.pointerDrag != null)
		{
			// While the button is held, the drag goes on only if some hovered object is the
			// dragged object or one of its children.
			if (pointerData.dragging)
			{
				pointerData.dragging = false;
				foreach (GameObject hoveredObject in pointerData.hovered)
				{
					if (hoveredObject.transform.BeToHi(pointerData.pointerDrag.transform))
					{
						pointerData.dragging = true;
					}
				}
			}
			if (!pointerData.dragging)
			{
				// End goes to the dragged object, then drop goes to every hit, not just the top
				// one.
				ExecuteEvents.ExecuteHierarchy<IEndDragHandler>(pointerData.pointerDrag, pointerData, ExecuteEvents.endDragHandler);
				foreach (RaycastResult dropResult in raycastResults)
				{
					ExecuteEvents.ExecuteHierarchy<IDropHandler>(dropResult.gameObject, pointerData, ExecuteEvents.dropHandler);
				}
				pointerData.pointerDrag = null;
				return;
			}
			ExecuteEvents.ExecuteHierarchy<IDragHandler>(pointerData.pointerDrag, pointerData, ExecuteEvents.dragHandler);
			return;
		}
		else
		{
			if (pointerData.dragging)
			{
				foreach (RaycastResult raycastResult in raycastResults)
				{
					// Each hit in order gets the full begin sequence; pointerPressRaycast ends up
					// as the hit that took the drag, or as the last hit if none did.
					pointerData.pointerPressRaycast = raycastResult;
					ExecuteEvents.ExecuteHierarchy<IInitializePotentialDragHandler>(raycastResult.gameObject, pointerData, ExecuteEvents.initializePotentialDrag);
					ExecuteEvents.ExecuteHierarchy<IBeginDragHandler>(raycastResult.gameObject, pointerData, ExecuteEvents.beginDragHandler);
					GameObject dragObject = ExecuteEvents.ExecuteHierarchy<IDragHandler>(raycastResult.gameObject, pointerData, ExecuteEvents.dragHandler);
					if (dragObject != null)
					{
						pointerData.pointerDrag = dragObject;
						return;
					}
				}
			}
			return;
		}
	}
}
