/*
 * Runs one entry in a home-screen lab list. Start decides once whether the entry is unlocked and
 * styles it for the current _CanvasHomeTongBu_S._style (Item or Pic). OnEnter and OnExit highlight
 * an unlocked entry, and a drag on the entry scrolls the content panel held by otherScript.
 * OnPointerClick opens the lab only when the entry is unlocked, no drag is in progress,
 * canLoadScene is set, and the press and release hit the same object.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine.Networking;

/// <summary>
/// A list entry is matched to a lab by its GameObject name against Phy_Velverio_Labs.strUnityNO; isDemo
/// for that index decides whether it is unlocked. If no name matches, the entry stays locked in
/// behaviour but keeps its default look.
/// </summary>
public class TextTongBuShiYanName_S : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler, IPointerDownHandler, IPointerClickHandler
{
    public GameObject GmeCanvasHomeTongBu;

    public _CanvasHomeTongBu_S otherScript;

    /// <summary>
    /// Stays false until Start finds a matching name, so a lone false value blocks both hover
    /// highlighting and clicking.
    /// </summary>
    private bool isLabEnable;

    /// <summary>
    /// Set by OnBeginDrag and cleared by OnEndDrag; OnPointerClick does nothing while it is true.
    /// </summary>
    private bool isDrag = false;
    private Vector2 downPos;
    private Vector2 movePos;
    /// <summary>
    /// Content y position captured at drag start. OnDrag adds the pointer's y travel to it, e.g.
    /// startValue 100, downPos.y 20, movePos.y -30 gives y = 50.
    /// </summary>
    private float startValue;

    /// <summary>
    /// Set by OnEnter and again at the end of every click, and required by OnPointerClick.
    /// </summary>
    private bool canLoadScene = false;

    /// <summary>
    /// Object under the pointer at press time, compared on release so a press that ends elsewhere
    /// does not open a lab.
    /// </summary>
    private GameObject downGameObj;

    void Start()
    {
        isLabEnable = false;
        // In Item style a locked entry gets a darker text colour and its Image stops being a
        // raycast target, so it no longer receives the pointer events handled below.
        if (_CanvasHomeTongBu_S._style == (int)TongBuStyle.Item)
        {
            for (int j = 0; j < Phy_Velverio_Labs.labCount; j++)
            {
                if (base.name == Phy_Velverio_Labs.strUnityNO[j])
                {
                    isLabEnable = Phy_Velverio_Labs.isDemo[j];
                    if (isLabEnable)
                    {
                        // This grey is the resting colour that OnExit restores after OnEnter turns
                        // the text orange.
                        Lab3D.GetChildGameObjectStartsWith(base.gameObject, "BtnEnter_L").GetComponent<Text>().color = new Color(0.5803922f, 0.5803922f, 0.5803922f);
                    }
                    else
                    {
                        Lab3D.GetChildGameObjectStartsWith(base.gameObject, "BtnEnter_L").GetComponent<Text>().color = new Color(0.3137255f, 0.3137255f, 0.3137255f);
                        base.transform.GetComponent<Image>().raycastTarget = false;
                    }
                    // Only the first matching index is used; any later duplicate name is ignored.
                    return;
                }
            }
        }
        else if (_CanvasHomeTongBu_S._style == (int)TongBuStyle.Pic)
        {
            for (int i = 0; i < Phy_Velverio_Labs.labCount; i++)
            {
                if (base.name == Phy_Velverio_Labs.strUnityNO[i])
                {
                    isLabEnable = Phy_Velverio_Labs.isDemo[i];
                    // In Pic style an unlocked entry keeps its authored look; only a locked one
                    // gets the swapped background sprite, dimmed colours and raycasting turned
                    // off.
                    if (!isLabEnable)
                    {
                        Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Item_Bg").GetComponent<Image>().overrideSprite = Resources.Load("OORP_Material/UI_Lab/Home更多实验背景未解除", typeof(Sprite)) as Sprite;
                        Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Item_Bg").GetComponent<Image>().color = new Color(1, 1, 1, 1);
                        Lab3D.GetChildGameObjectStartsWith(base.gameObject, "PersonBG").GetComponent<RawImage>().color = new Color(0.6f, 0.6f, 0.6f);
                        Lab3D.GetChildGameObjectStartsWith(base.gameObject, "BtnEnter_L").GetComponent<Text>().color = new Color(0.6f, 0.6f, 0.6f);
                        gameObject.GetComponent<Image>().raycastTarget = false;
                    }
                    return;
                }
            }
        }
    }

    void Update()
    {
        
    }

    /// <summary>
    /// Sets canLoadScene even for a locked entry, but highlights only when isLabEnable is true:
    /// orange text in Item style, 5% scale-up plus the Outline in Pic style.
    /// </summary>
    public void OnEnter()
    {
        canLoadScene = true;
        if (isLabEnable)
        {
            if (_CanvasHomeTongBu_S._style == (int)TongBuStyle.Item)
            {
                Lab3D.GetChildGameObjectStartsWith(base.gameObject, "BtnEnter_L").GetComponent<Text>()
                    .color = Lab3D.colorOrange;
            }
            else if (_CanvasHomeTongBu_S._style == (int)TongBuStyle.Pic)
            {
                base.gameObject.transform.localScale = new Vector3(1.05f, 1.05f, 1.05f);
                base.transform.GetComponent<Outline>().enabled = true;
            }
        }
    }

    /// <summary>
    /// Reverses OnEnter for unlocked entries without clearing canLoadScene.
    /// </summary>
    public void OnExit()
    {
        if (isLabEnable)
        {
            if (_CanvasHomeTongBu_S._style == (int)TongBuStyle.Item)
            {
                Lab3D.GetChildGameObjectStartsWith(base.gameObject, "BtnEnter_L").GetComponent<Text>()
                    .color = new Color(0.5803922f, 0.5803922f, 0.5803922f);
            }
            else if (_CanvasHomeTongBu_S._style == (int)TongBuStyle.Pic)
            {
                base.gameObject.transform.localScale = Vector3.one;
                base.transform.GetComponent<Outline>().enabled = false;
            }
        }
    }

    public void OnClick()
    {
    }

    #region 背景拖拽行为
    public void OnBeginDrag(PointerEventData eventData)
    {
        // While CameraMain_S.IsChange is true the drag is ignored and isDrag stays false.
        if (CameraMain_S.IsChange)
        {
            return;
        }

        if (_CanvasHomeTongBu_S._style == (int)TongBuStyle.Item)
        {
            // The pointer is converted into the viewport's local space so its movement matches the
            // units of the content's localPosition.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out downPos);
            startValue = otherScript.gmeContentItems.transform.localPosition.y;
        }
        else
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort_Pic.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out downPos);
            startValue = otherScript.gmeContentItems_Pic.transform.localPosition.y;
        }

        isDrag = true;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (CameraMain_S.IsChange)
        {
            return;
        }

        if (_CanvasHomeTongBu_S._style == (int)TongBuStyle.Item)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos);

            // Only y changes, and no clamping is applied here, so the content follows the pointer
            // freely.
            otherScript.gmeContentItems.transform.localPosition
                = new Vector3(otherScript.gmeContentItems.transform.localPosition.x, startValue + (movePos.y - downPos.y), otherScript.gmeContentItems.transform.localPosition.z);
        }
        else
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.gmeViewPort_Pic.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos);

            otherScript.gmeContentItems_Pic.transform.localPosition
                = new Vector3(otherScript.gmeContentItems_Pic.transform.localPosition.x, startValue + (movePos.y - downPos.y), otherScript.gmeContentItems_Pic.transform.localPosition.z);
        }
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
    }
    #endregion

    public void OnPointerDown(PointerEventData eventData)
    {
        // pointerCurrentRaycast is the object actually hit, which may be a child of this entry.
        downGameObj = eventData.pointerCurrentRaycast.gameObject;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        if (isLabEnable && !isDrag && canLoadScene)
        {
            if (downGameObj == eventData.pointerCurrentRaycast.gameObject)
            {
                // The name stored here is the same string matched against strUnityNO in Start.
                Phy_Velverio_Labs.currentScene = (gameObject).name;

                if (_CanvasHomeTongBu_S._style == (int)TongBuStyle.Item)
                {
                    // Item style hides the item panel, refreshes the notes and enables both arrow
                    // buttons; Pic style defers to OnButtonRunDown instead.
                    otherScript.gmePanelItems.SetActive(false);
                    otherScript.RefreshNotes();
                    otherScript.gmeArrowRight.GetComponent<Button>().interactable = true;
                    otherScript.gmeArrowLeft.GetComponent<Button>().interactable = true;
                }
                else
                {
                    otherScript.OnButtonRunDown();
                }
            }
        }
        // Reset after every click, whether or not a lab was opened.
        canLoadScene = true;
    }
}
