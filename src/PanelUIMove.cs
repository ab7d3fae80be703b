/*
 * Lets a UI element be dragged to move its parent panel inside the grandparent's local space,
 * clamped to the static min and max shared by every instance. OnPointerDown caches both
 * RectTransforms and records the offset between the panel's anchored position and the pointer;
 * OnDrag then places the panel at pointer plus offset. Lab3D.isMouseCtrlButton is set while
 * pressing or dragging and cleared when the drag ends.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

class PanelUIMove : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler ,IPointerDownHandler {

	public Vector2 offset;
	public Vector2 movePos;

	RectTransform traPrtPrtRect;
	RectTransform traPrtRect;

	public static Vector2 min;//左下の座標
    public static Vector2 max;//右上の座標

	public void OnBeginDrag(PointerEventData eventData){

        if(traPrtPrtRect == null){
            traPrtPrtRect = transform.parent.parent.GetComponent<RectTransform>();
        }

        if(traPrtRect == null){
            traPrtRect = transform.parent.GetComponent<RectTransform>();
        }

		// An offset already within half the panel size, as OnPointerDown leaves it, is kept rather
		// than recomputed.
		if(offset.x > -traPrtRect.sizeDelta.x/2 && offset.x < traPrtRect.sizeDelta.x/2
			&& offset.y > -traPrtRect.sizeDelta.y/2 && offset.y < traPrtRect.sizeDelta.y/2){
			return;
		}

		//押下時の座標を取得し、オフセットを計算する
		if(!RectTransformUtility.ScreenPointToLocalPointInRectangle(traPrtPrtRect,eventData.position,eventData.pressEventCamera,out offset)){
			return;
		}
		offset = traPrtRect.anchoredPosition - offset;

	}

	public void OnDrag(PointerEventData eventData){

		Lab3D.isMouseCtrlButton = true;

		// OnDrag relies on the rects cached by the press or begin-drag handlers; if the pointer
		// can't be mapped, the panel stays put but is still clamped.
		if(RectTransformUtility.ScreenPointToLocalPointInRectangle(traPrtPrtRect,eventData.position,eventData.pressEventCamera,out movePos)){
			traPrtRect.anchoredPosition = movePos + offset;
		}

        // Each axis is clamped separately; with min.x = -100, a drag to x = -120 sets x to -100.
        if (traPrtRect.anchoredPosition.x <= min.x)
        {
            traPrtRect.anchoredPosition = new Vector2(min.x, traPrtRect.anchoredPosition.y);

        }else if (traPrtRect.anchoredPosition.x >= max.x){
            traPrtRect.anchoredPosition = new Vector2(max.x, traPrtRect.anchoredPosition.y);
        }

        if (traPrtRect.anchoredPosition.y <= min.y){
            traPrtRect.anchoredPosition = new Vector2(traPrtRect.anchoredPosition.x, min.y);
            
        }else if (traPrtRect.anchoredPosition.y >= max.y){
            traPrtRect.anchoredPosition = new Vector2(traPrtRect.anchoredPosition.x, max.y);
        }

	}

	public void OnEndDrag(PointerEventData eventData){

		Lab3D.isMouseCtrlButton = false;

	}

	public void OnPointerDown(PointerEventData eventData){

        if(traPrtPrtRect == null){
            traPrtPrtRect = transform.parent.parent.GetComponent<RectTransform>();
        }

        if(traPrtRect == null){
            traPrtRect = transform.parent.GetComponent<RectTransform>();
        }

        if(RectTransformUtility.ScreenPointToLocalPointInRectangle(traPrtPrtRect,eventData.position,eventData.pressEventCamera,out offset)){
            offset = traPrtRect.anchoredPosition - offset;
        }

		Lab3D.isMouseCtrlButton = true;
	
	}

}
