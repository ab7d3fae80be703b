/*
 * Turns the controller trigger or axis button into pointer down, click and up events each frame,
 * using eligibleForClick as the button-held flag and pointerPress as the press state that carries
 * over between frames.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_DownUpClick : VRPointer.IWatcher
{
	public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
	{
		pointerData.eligibleForClick = ShowLine.isTriggerPressed || ShowLine.isAxisPressed;
		if (pointerData.pointerPress == null)
		{
			if (pointerData.eligibleForClick)
			{
				// The top hit is stored as the raw press, but the press itself goes to the first
				// hit, in ray order, whose hierarchy handles pointer down.
				pointerData.rawPointerPress = ((raycastResults.Count == 0) ? null : raycastResults[0].gameObject);
				foreach (RaycastResult raycastResult in raycastResults)
				{
					GameObject pressObject = ExecuteEvents.ExecuteHierarchy<IPointerDownHandler>(raycastResult.gameObject, pointerData, ExecuteEvents.pointerDownHandler);
					if (pressObject != null)
					{
						pointerData.pointerPressRaycast = raycastResult;
						pointerData.pointerPress = pressObject;
						pointerData.pressPosition = pointerData.position;
						return;
					}
				}
			}
		}
		else
		{
			if (!pointerData.eligibleForClick)
			{
				// Click fires on release, before the up event below, only while the ray is still on the pressed object.
				if (raycastResults.Exists(r => r.gameObject.transform.BeToHi(pointerData.pointerPress.transform)))
					ExecuteEvents.ExecuteHierarchy<IPointerClickHandler>(pointerData.pointerPress, pointerData, ExecuteEvents.pointerClickHandler);
			}
			else
			{
				foreach (GameObject hoveredObject in pointerData.hovered)
				{
					if (hoveredObject.transform.BeToHi(pointerData.pointerPress.transform))
					{
						pointerData.eligibleForClick = true;
					}
				}
			}
			// eligibleForClick is false here only after release, so up is sent to the pressed
			// object and the press state is cleared for the next press.
			if (!pointerData.eligibleForClick)
			{
				ExecuteEvents.ExecuteHierarchy<IPointerUpHandler>(pointerData.pointerPress, pointerData, ExecuteEvents.pointerUpHandler);
				pointerData.pointerPress = null;
				pointerData.rawPointerPress = null;
				pointerData.rawPointerPress = null;
			}
		}
	}
}
