/*
 * Lets a vertical drag scroll the content of the panel referenced by otherScript, but only while
 * CameraMain_S.IsChange is true. Update keeps the image's raycast target in step with that flag
 * and re-arms isVRUp whenever Lab3D.mouseState is 0. OnBeginDrag records the pointer and the
 * content's y, and OnDrag then moves the content by the pointer's vertical offset.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class _CanvasHomeItemPanelVRMove : MonoBehaviour, IBeginDragHandler, IEventSystemHandler, IEndDragHandler, IDragHandler
{

    /// <summary>
    /// 識別滑動和點擊的
    /// </summary>
    bool isDrag = false;
    bool isVRUp = false;


    Vector2 downPos;
    Vector2 movePos;
    float startValue;


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Lab3D.mouseState == 0) { isVRUp = true; }
        GetComponent<Image>().raycastTarget = CameraMain_S.IsChange;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!CameraMain_S.IsChange) { return; }
        // isVRUp is cleared when a drag starts, so a new drag cannot begin until Update has seen
        // mouseState 0.
        if (!isVRUp) { return; }
        //获取初始点
        RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.transform.parent.parent.parent.parent.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out downPos);
        startValue = otherScript.gmeContentItems.transform.localPosition.y;
        isDrag = true;
        isVRUp = false;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (!CameraMain_S.IsChange) { return; }
        //计算偏移量
        RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.transform.parent.parent.parent.parent.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos);
        // Positions are in the local space of the viewport's fourth ancestor; with startValue 100,
        // downPos.y 50 and movePos.y 80 the content's y becomes 130, with x and z unchanged.
        otherScript.gmeContentItems.transform.localPosition = new Vector3(otherScript.gmeContentItems.transform.localPosition.x, startValue + (movePos.y - downPos.y), otherScript.gmeContentItems.transform.localPosition.z);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
    }
    public GameObject GmeCanvasHomeTongBu;
    public _CanvasHomeTongBu_S otherScript;

}
