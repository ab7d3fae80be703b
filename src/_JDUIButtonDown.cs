/*
 * Sets the static Lab3D.isMouseCtrlButton flag whenever a pointer is pressed down on this object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Runtime.CompilerServices;

public class _JDUIButtonDown : MonoBehaviour, IPointerDownHandler
{
	[MethodImpl(MethodImplOptions.NoInlining)]
	public void OnPointerDown(PointerEventData eventData)
	{
		Lab3D.isMouseCtrlButton = true;
	}
}
