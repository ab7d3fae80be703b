/*
 * Keeps one entered object, which exits once the top hit leaves its subtree; a new object is
 * entered on a later frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

internal class UI_EnterExit : VRPointer.IWatcher
{
	public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
	{
		if (pointerData.pointerEnter != null)
		{
			if (raycastResults.Count == 0 || !raycastResults[0].gameObject.transform.BeToHi(pointerData.pointerEnter.transform))
			{
				// Having no hits at all also counts as leaving.
				ExecuteEvents.ExecuteHierarchy<IPointerExitHandler>(pointerData.pointerEnter, pointerData, ExecuteEvents.pointerExitHandler);
				pointerData.pointerEnter = null;
				return;
			}
			return;
		}
		else
		{
			foreach (RaycastResult raycastResult in raycastResults)
			{
				// The first hit, in ray order, whose hierarchy handles enter becomes pointerEnter
				// and sets the current raycast.
				GameObject enterObject = ExecuteEvents.ExecuteHierarchy<IPointerEnterHandler>(raycastResult.gameObject, pointerData, ExecuteEvents.pointerEnterHandler);
				if (enterObject != null)
				{
					pointerData.pointerCurrentRaycast = raycastResult;
					pointerData.pointerEnter = enterObject;
					return;
				}
			}
			return;
		}
	}
}
