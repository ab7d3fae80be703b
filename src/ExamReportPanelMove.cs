/*
 * Implements drag and pointer-down handlers for a UI panel, all with empty bodies, and holds four
 * bounds that GetValue derives from the sizes of the panel, its parent, a button panel and a
 * pop-up menu.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

internal class ExamReportPanelMove : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IDragHandler, IEndDragHandler , IPointerDownHandler
{

    private RectTransform myRect;           //当前物体的大小
    private RectTransform parentRect;//父物体大小

    private RectTransform panelCommonButtons;//按键面板
    private RectTransform _PanelPopMenu;//弹出菜单面板

    public float left;
    public float right;

    public float top;
    public float down;

    public Vector2 offset;
    public Vector2 movePos;
    private void Start()
    {
        
    }

    /// <summary>
    /// Needs all four RectTransforms assigned. With a parent 1920 wide, a panel 400 wide and a
    /// button panel 200 wide, left is -(1920 - 200 - 100) = -1620.
    /// </summary>
    private void GetValue()
    {
        left =  -(parentRect.sizeDelta.x - myRect.sizeDelta.x / 2 - panelCommonButtons.sizeDelta.x / 2);
        // With a 400-wide panel and a pop-up menu 300 wide at x scale 1, right is -200 - 300 =
        // -500.
        right = -myRect.sizeDelta.x / 2 - _PanelPopMenu.sizeDelta.x * _PanelPopMenu.localScale.x;
        top = parentRect.sizeDelta.y / 2;
        down = -parentRect.sizeDelta.y/2 + myRect.sizeDelta.y;
    }


    public void OnBeginDrag(PointerEventData eventData)
    {
    }

    public void OnDrag(PointerEventData eventData)
    {
    }

    public void OnEndDrag(PointerEventData eventData)
    {
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }
}
