/*
 * Builds a thumbnail button in a horizontally scrolling strip. On start, its picture is fitted
 * inside a 64-unit square. A click stores the number at the start of the object's name as the
 * shared selection and updates the other canvas script's panel. Drags on the button scroll that
 * script's content, and the isDrag flag stops a drag from also counting as a click.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class TextTongBuShiYanName_S1 : MonoBehaviour, IBeginDragHandler, IEndDragHandler, IDragHandler
{
    public GameObject GmeCanvasHomeTongBu;
    public _CanvasHomeTongBu_S otherScript;

    Transform SmallPictureTran;


    void Start()
    {
        GetComponent<Button>().onClick.AddListener(() => { OnClick(); });

        // GetChild(1) needs at least two children; the picture is child 1 if it has an Image, else
        // child 0.
        if (transform.GetChild(1).GetComponent<Image>()) SmallPictureTran = transform.GetChild(1);
        else SmallPictureTran = transform.GetChild(0);

        SmallPictureTran.GetComponent<Image>().SetNativeSize();


        float SmallPictureWidth = SmallPictureTran.GetComponent<RectTransform>().sizeDelta.x;

        float SmallPictureHeight = SmallPictureTran.GetComponent<RectTransform>().sizeDelta.y;


        // The smaller ratio fits both sides within 64 and keeps the aspect: 128x64 gives 0.5 and
        // 1, so 0.5 is used.
        float scaleX = 64f / SmallPictureWidth;

        float scaleY = 64f / SmallPictureHeight;

        float thisScale;

        if (scaleX > scaleY)
            thisScale = scaleY;
        else
            thisScale = scaleX;

        // Shifts the picture down by half the unused height: in the 128x64 case the scaled height
        // is 32, so y is -16.
        SmallPictureTran.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -0.5f * (64 - SmallPictureHeight * thisScale), 0);
        SmallPictureTran.GetComponent<RectTransform>().localScale = new Vector3(thisScale, thisScale, 1);

    }
    public void OnClick()
    {
        if (isDrag)
            return;

        string cNa = transform.name;

        // "3_abc" and "7" give 3 and 7; int.Parse throws if the leading part is not a number.
        int index = cNa.IndexOf("_");
        int index2 = 0;
        if (index != -1)
            index2 = int.Parse(cNa.Substring(0, index));
        else
            index2 = int.Parse(cNa);

        _CanvasHomeTongBu_S.prefabIndex = index2; //点击的哪一个


        otherScript.gmePanelItems.SetActive(false);
        otherScript.RefreshNotes();

        otherScript.gmeArrowRight.GetComponent<Button>().interactable = true;
        otherScript.gmeArrowLeft.GetComponent<Button>().interactable = true;
    }
    public void OnEnter()
    {

    }

    public void OnEixt()
    {
    }
    void fun1(float value)
    {
        GetComponent<RectTransform>().localScale = new Vector3(value, value, 1);
    }
    private Vector2 downPos;
    private Vector2 movePos;
    private float startValue;
    public void OnBeginDrag(PointerEventData eventData)
    {
        if (!CameraMain_S.IsChange)
        {
            // Records the pointer in viewport-local space and the content's x, so OnDrag can move
            // by the delta.
            RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.qiCaiViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out downPos);
            startValue = otherScript.qiCaiContent.transform.localPosition.x;
            isDrag = true;
        }


    }
    private bool isDrag = false;
    public void OnDrag(PointerEventData eventData)
    {
        if (!CameraMain_S.IsChange)
        {
            RectTransformUtility.ScreenPointToLocalPointInRectangle(otherScript.qiCaiViewPort.GetComponent<RectTransform>(), eventData.position, eventData.pressEventCamera, out movePos);

            // Only x follows the pointer; y and z stay as they are.
            otherScript.qiCaiContent.transform.localPosition = new Vector3(startValue + (movePos.x - downPos.x), otherScript.qiCaiContent.transform.localPosition.y, otherScript.qiCaiContent.transform.localPosition.z);

        }

    }
    public void OnEndDrag(PointerEventData eventData)
    {
        isDrag = false;
    }
}
