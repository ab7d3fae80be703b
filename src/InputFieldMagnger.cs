/*
 * Links a UI InputField to a shared VR on-screen keyboard. A click makes the field the active one
 * in ShowLine, creates or reuses the single VRKeyBoard object, places it, and shows either the
 * number layout or the full layout. Start chooses that layout once from the field's content type
 * when keyType is Other. Update runs in each instance: when the shared active field changes, it
 * hides the new field's "HC_VR_Keyboard" child and shows it again on the previous field if that
 * field was left empty.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class InputFieldMagnger : MonoBehaviour, IPointerClickHandler
{
    public enum KeyBoardType
    {
        Other,
        NumberKeyBoard,
        TotalKeyBoard
    }

    public KeyBoardType keyType;

    public static float mTime;

    public static bool isFollow = true;

    public InputField NeiRong;

    private bool isVrKey;

    private GameObject gmeCanvasMain;

    private InputField lastInputField;

    private void Start()
    {
        NeiRong = GetComponent<InputField>();
        // Only Other is replaced, so a layout set in the inspector is kept. Integer and decimal
        // fields get the number pad, and every other content type gets the full keyboard.
        if (keyType == KeyBoardType.Other)
        {
            if (NeiRong.contentType == InputField.ContentType.IntegerNumber || NeiRong.contentType == InputField.ContentType.DecimalNumber)
            {
                keyType = KeyBoardType.NumberKeyBoard;
            }
            else
            {
                keyType = KeyBoardType.TotalKeyBoard;
            }
        }
    }

    private void Update()
    {
        // lastInputField belongs to each instance, so every component with this script runs the
        // swap below once for each change of the shared field.
        if (ShowLine.InstanceInputField == null || lastInputField == ShowLine.InstanceInputField)
        {
            return;
        }
        foreach (Transform child in ShowLine.InstanceInputField.transform)
        {
            if (child.gameObject.name == "HC_VR_Keyboard")
            {
                child.gameObject.SetActive(false);
            }
        }
        // The child is shown again only on a previous field whose text is empty.
        if (lastInputField != null && lastInputField.text == "")
        {
            foreach (Transform child in lastInputField.transform)
            {
                if (child.gameObject.name == "HC_VR_Keyboard")
                {
                    child.gameObject.SetActive(true);
                }
            }
        }
        lastInputField = ShowLine.InstanceInputField;
    }

    public void OnPointerClick(PointerEventData eventData)
    {
        // Clicks do nothing unless CameraMain_S.IsChange or isVrKey is true.
        if (!isVrKey && !CameraMain_S.IsChange)
        {
            return;
        }
        ShowLine.InstanceInputField = NeiRong;
        ShowLine.InstanceInputField.placeholder.enabled = false;
        // KeyBoardTra is looked up only in the "BeforeStart" scene. In other scenes it stays
        // unset, and the non-follow placement reads it.
        if (!ShowLine.KeyBoardTra)
        {
            Scene activeScene = SceneManager.GetActiveScene();
            if (activeScene.name == "BeforeStart")
            {
                ShowLine.KeyBoardTra = GameObject.Find("KeyBoardTra").transform;
            }
        }
        if (ShowLine.VRKeyBoard == null)
        {
            ShowLine.VRKeyBoard = Instantiate(Resources.Load("VRKeyBoard"), Vector3.zero, Quaternion.identity) as GameObject;
            if (isFollow)
            {
                // This puts the keyboard halfway between the controller and this field, then 0.4
                // units lower. For example, a controller at (0,1,0) and a field at (0,1,2) give
                // (0,0.6,1).
                ShowLine.VRKeyBoard.transform.position = ShowLine.VRcontroller_pos + (transform.position - ShowLine.VRcontroller_pos) * 0.5f - new Vector3(0f, 0.4f, 0f);
            }
            else
            {
                ShowLine.VRKeyBoard.transform.position = ShowLine.KeyBoardTra.transform.position;
            }
            Lab3D.UpdatePlayerAndPlayerControl();
        }
        else
        {
            ShowLine.VRKeyBoard.SetActive(true);
            if (isFollow)
            {
                ShowLine.VRKeyBoard.transform.position = ShowLine.VRcontroller_pos + (transform.position - ShowLine.VRcontroller_pos) * 0.5f - new Vector3(0f, 0.4f, 0f);
            }
            else
            {
                ShowLine.VRKeyBoard.transform.position = ShowLine.KeyBoardTra.transform.position;
            }
        }
        ShowLine.VRKeyBoard.transform.localRotation = Quaternion.identity;

        WorldCanvasRaycast raycaster = GetComponentInParent<WorldCanvasRaycast>();
        // Disabling and then enabling the raycaster runs its OnDisable and then its OnEnable.
        raycaster.enabled = false;
        raycaster.enabled = true;

        // The keyboard's first child holds both layouts: child 0 is the full keyboard and child 1
        // is the number pad.
        Transform keyBoards = ShowLine.VRKeyBoard.transform.GetChild(0);
        if (keyType == KeyBoardType.NumberKeyBoard)
        {
            keyBoards.GetChild(0).gameObject.SetActive(false);
            keyBoards.GetChild(1).gameObject.SetActive(true);
        }
        else if (keyType == KeyBoardType.TotalKeyBoard)
        {
            keyBoards.GetChild(0).gameObject.SetActive(true);
            keyBoards.GetChild(1).gameObject.SetActive(false);
        }

        ShowLine.InstanceInputField.ActivateInputField();
        // Because shift is true, the selection is extended to the end of the text rather than only
        // moving the caret there.
        ShowLine.InstanceInputField.MoveTextEnd(shift: true);

        // This hides the matching child right away on click, without waiting for Update.
        Text[] childTexts = ShowLine.InstanceInputField.GetComponentsInChildren<Text>();
        foreach (Text childText in childTexts)
        {
            if (childText.gameObject.name == "HC_VR_Keyboard")
            {
                childText.gameObject.SetActive(false);
            }
        }
    }
}
