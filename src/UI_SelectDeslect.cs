/*
 * Sends select to the first hit that handles it while the trigger alone is held, and keeps the
 * selection through the owner's get and set callbacks.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

internal class UI_SelectDeslect : VRPointer.IWatcher
{
	private Func<GameObject> m_onGetSelectObject;

	private Action<GameObject> m_onSetSelectObject;

	public UI_SelectDeslect(Func<GameObject> onGetSelectObject, Action<GameObject> onSetSelectObject)
	{
		this.m_onGetSelectObject = onGetSelectObject;
		this.m_onSetSelectObject = onSetSelectObject;
	}

	public void Process(PointerEventData pointerData, List<RaycastResult> raycastResults)
	{
		if (ShowLine.isTriggerPressed)
		{
			GameObject selectedObject = null;
			foreach (RaycastResult raycastResult in raycastResults)
			{
				selectedObject = ExecuteEvents.ExecuteHierarchy<ISelectHandler>(raycastResult.gameObject, pointerData, ExecuteEvents.selectHandler);
				if (selectedObject != null)
				{
					break;
				}
			}
			// Deselect goes to the old selection only when no hit accepted select; otherwise the
			// old selection is just replaced.
			if (selectedObject == null)
			{
				GameObject previousObject = m_onGetSelectObject();
				if (previousObject != null)
				{
					ExecuteEvents.ExecuteHierarchy<IDeselectHandler>(previousObject, pointerData, ExecuteEvents.deselectHandler);
				}
			}
			// This runs every frame the trigger is held and stores null when nothing took the
			// select.
			m_onSetSelectObject(selectedObject);
		}
	}
}
