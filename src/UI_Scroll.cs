/*
 * Sends any nonzero scroll delta to every raycast hit, so each overlapping object under the ray
 * receives it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class UI_Scroll : VRPointer.IWatcher
{
	public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
	{
		foreach (RaycastResult raycastResult in raycastResults)
		{
			if (pointerData.scrollDelta != Vector2.zero)
			{
				ExecuteEvents.ExecuteHierarchy<IScrollHandler>(raycastResult.gameObject, pointerData, ExecuteEvents.scrollHandler);
			}
		}
	}
}
