/*
 * Lets the user drag a UI panel by a handle: this script sits on a child of the panel and moves
 * its parent within the grandparent's local space. OnPointerDown records the gap between the
 * panel's anchored position and the pointer, and OnDrag adds that gap to each new pointer point,
 * then clamps the result. Both set the shared Lab3D.isMouseCtrlButton flag, and OnEndDrag clears
 * it.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

class PanelMove : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerDownHandler
{
    public Vector2 movePos;
    /// <summary>
    /// Panel position minus the pointer point at press, so adding it back keeps the grabbed spot
    /// under the pointer.
    /// </summary>
    public Vector2 offset;

    public void OnDrag(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.parent.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos))
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = movePos + offset;
        }

        Lab3D.isMouseCtrlButton = true;

        // Clamps x to -240..264 and y to -160..160, so a computed (300, -170) becomes (264, -160).
        if (transform.parent.GetComponent<RectTransform>().anchoredPosition.x <= -240f)
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(-240f, transform.parent.GetComponent<RectTransform>().anchoredPosition.y);
        }
        else if (transform.parent.GetComponent<RectTransform>().anchoredPosition.x >= 264f)
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(264f, transform.parent.GetComponent<RectTransform>().anchoredPosition.y);
        }

        if (transform.parent.GetComponent<RectTransform>().anchoredPosition.y <= -160f)
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(transform.parent.GetComponent<RectTransform>().anchoredPosition.x, -160f);
        }
        else if (transform.parent.GetComponent<RectTransform>().anchoredPosition.y >= 160f)
        {
            transform.parent.GetComponent<RectTransform>().anchoredPosition = new Vector2(transform.parent.GetComponent<RectTransform>().anchoredPosition.x, 160f);
        }
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        Lab3D.isMouseCtrlButton = false;
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(transform.parent.parent.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out offset))
        {
            // A panel at (100, 50) pressed at (120, 60) gives an offset of (-20, -10).
            offset = transform.parent.GetComponent<RectTransform>().anchoredPosition - offset;
        }

        Lab3D.isMouseCtrlButton = true;
    }
}
