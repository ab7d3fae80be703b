/*
 * An on-screen keyboard that types into the shared input field exposed as
 * ShowLine.InstanceInputField. Awake attaches a listener to every button in the four key panels,
 * and each one appends that button's GameObject name to the field. The menu buttons add a space,
 * delete the last character, clear the field, switch between the two centre panels, switch between
 * the number and symbol panels, or hide the keyboard. After any change to the text or the panels,
 * the IEnd coroutine gives focus back to the field and moves the caret to the end. Each time the
 * keyboard is enabled, it returns to the number panel and the Upper centre panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TotalKeyBoard : MonoBehaviour
{
    private Coroutine CorMouse;
    public Transform NumberKeyBoard;
    public Transform FukeyBoard;
    public Transform CenterKeyUpperBoard;
    public Transform CenterKeyTowwerBoard;
    public Transform MenuKeyBoard;
    private Button fomatChangeBtn;
    private Button spaceBtn;
    private Button backBtn;
    private Button cleanBtn;
    private Button itemBtn;
    private Button confirmBtn;
    private Text fuTxt;



    void Awake()
    {
        Button[] numerKeyBoardBtns = NumberKeyBoard.GetComponentsInChildren<Button>();
        Button[] fukeyBoardBtns = FukeyBoard.GetComponentsInChildren<Button>();
        Button[] centerKeyUpperBoards = CenterKeyUpperBoard.GetComponentsInChildren<Button>();
        Button[] centerKeyTowwerBoards = CenterKeyTowwerBoard.GetComponentsInChildren<Button>();

        // Find needs MenuKeyBoard to have direct children with exactly these names, or
        // GetComponent runs on null.
        fomatChangeBtn = MenuKeyBoard.Find("FormatChange").GetComponent<Button>();
        spaceBtn = MenuKeyBoard.Find("Space").GetComponent<Button>();
        backBtn = MenuKeyBoard.Find("Back").GetComponent<Button>();
        cleanBtn = MenuKeyBoard.Find("Clean").GetComponent<Button>();
        itemBtn = MenuKeyBoard.Find("Fu").GetComponent<Button>();
        confirmBtn = MenuKeyBoard.Find("Confirm").GetComponent<Button>();

        // Awake runs before OnEnable, so fuTxt is already set when KetBoardChongZhi writes to it.
        fuTxt = itemBtn.GetComponentInChildren<Text>();

        for (int index = 0; index < numerKeyBoardBtns.Length; index++)
        {
            // Each pass gets its own copy of the index for the lambda to capture. If the lambdas
            // captured the loop variable, they would all share it, and every click would read
            // index == Length.
            int keyIndex = index;
            // The lambda reads ShowLine.InstanceInputField on each click, not once in Awake, so it
            // always targets the field that is current at that moment.
            numerKeyBoardBtns[index].onClick.AddListener(() => NormalBtn(numerKeyBoardBtns[keyIndex], ShowLine.InstanceInputField));
        }

        for (int index = 0; index < fukeyBoardBtns.Length; index++)
        {
            int keyIndex = index;
            fukeyBoardBtns[index].onClick.AddListener(() => NormalBtn(fukeyBoardBtns[keyIndex], ShowLine.InstanceInputField));
        }

        for (int index = 0; index < centerKeyUpperBoards.Length; index++)
        {
            int keyIndex = index;
            centerKeyUpperBoards[index].onClick.AddListener(() => NormalBtn(centerKeyUpperBoards[keyIndex], ShowLine.InstanceInputField));
        }

        for (int index = 0; index < centerKeyTowwerBoards.Length; index++)
        {
            int keyIndex = index;
            centerKeyTowwerBoards[index].onClick.AddListener(() => NormalBtn(centerKeyTowwerBoards[keyIndex], ShowLine.InstanceInputField));
        }


        fomatChangeBtn.onClick.AddListener(TowweOrUpperBtn);
        spaceBtn.onClick.AddListener(() => SpaceBtn(ShowLine.InstanceInputField));
        backBtn.onClick.AddListener(() => BackTxt(ShowLine.InstanceInputField));
        cleanBtn.onClick.AddListener(() => CleanBtn(ShowLine.InstanceInputField));
        itemBtn.onClick.AddListener(() => FuHaoBtn(fuTxt));
        confirmBtn.onClick.AddListener(ConfrimBtn);
    }

    private void OnEnable()
    {
        KetBoardChongZhi();
    }

    /// <summary>
    /// 数字加符号按钮
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="TextShowTxt"></param>
    private void NormalBtn(Button obj, InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            TextShowTxt.text += obj.name;
        }
        // Every key handler ends this way so the field keeps focus after a button takes the click.
        CorMouse = StartCoroutine(IEnd());
    }

    /// <summary>
    /// 大小写切换按钮
    /// </summary>
    private void TowweOrUpperBtn()
    {
        // Whatever the state of the Towwer panel, an inactive Upper panel is always made visible.
        if (CenterKeyUpperBoard.gameObject.activeSelf)
        {
            CenterKeyTowwerBoard.gameObject.SetActive(true);
            CenterKeyUpperBoard.gameObject.SetActive(false);
        }
        else
        {
            CenterKeyUpperBoard.gameObject.SetActive(true);
            CenterKeyTowwerBoard.gameObject.SetActive(false);
        }
        CorMouse = StartCoroutine(IEnd());
    }

    /// <summary>
    /// space按钮
    /// </summary>
    /// <param name="TextShowTxt"></param>
    private void SpaceBtn(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            TextShowTxt.text += " ";
        }
        CorMouse = StartCoroutine(IEnd());
    }
    /// <summary>
    /// 退格按钮
    /// </summary>
    /// <param name="TextShowTxt"></param>
    private void BackTxt(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            // The empty check stops Remove(-1) from throwing. For example, "abc" has length 3, so
            // Remove(2) leaves "ab".
            if (!TextShowTxt.text.Equals(""))
            {
                TextShowTxt.text = TextShowTxt.text.Remove(TextShowTxt.text.Length - 1);
            }
        }
        CorMouse = StartCoroutine(IEnd());
    }

    /// <summary>
    /// 清除按钮
    /// </summary>
    /// <param name="TextShowTxt"></param>
    private void CleanBtn(InputField TextShowTxt)
    {
        if (TextShowTxt != null)
        {
            TextShowTxt.text = "";
        }
        CorMouse = StartCoroutine(IEnd());
    }
    /// <summary>
    /// 符号按钮
    /// </summary>
    /// <param name="FuKey"></param>
    private void FuHaoBtn(Text FuKey)
    {
        // The label shows the action the next press will take, so it reads "返回" while the symbol
        // panel is shown.
        if (NumberKeyBoard.gameObject.activeSelf)
        {
            NumberKeyBoard.gameObject.SetActive(false);
            FuKey.text = "返回";
            FukeyBoard.gameObject.SetActive(true);
        }
        else
        {
            FukeyBoard.gameObject.SetActive(false);
            NumberKeyBoard.gameObject.SetActive(true);
            FuKey.text = "符";
        }
        CorMouse = StartCoroutine(IEnd());
    }

    /// <summary>
    /// 确认按钮
    /// </summary>
    private void ConfrimBtn()
    {
        // Hides the whole root object, not only this panel, and does not refocus the field.
        transform.root.gameObject.SetActive(false);
    }

    private IEnumerator IEnd()
    {
        ShowLine.InstanceInputField.ActivateInputField();
        // Sets InputFieldMagnger.mTime to 0 on every key press.
        InputFieldMagnger.mTime = 0;
        // The caret is moved only at the end of the frame, after the field has been activated.
        yield return new WaitForEndOfFrame();
        ShowLine.InstanceInputField.MoveTextEnd(true);
        CorMouse = null;
    }

    /// <summary>
    /// Public entry point that refocuses the field without changing its text.
    /// </summary>
    public void OnClickBG()
    {
        CorMouse = StartCoroutine(IEnd());
    }

    private void KetBoardChongZhi()
    {
        // Resets the panels and the symbol label to their starting state each time the keyboard is
        // enabled.
        NumberKeyBoard.gameObject.SetActive(true);
        CenterKeyTowwerBoard.gameObject.SetActive(false);
        CenterKeyUpperBoard.gameObject.SetActive(true);
        FukeyBoard.gameObject.SetActive(false);
        fuTxt.text = "符";
    }
}
