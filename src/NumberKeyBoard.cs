/*
 * An on-screen keyboard that types into whichever input field ShowLine.InstanceInputField
 * currently refers to. Each key on the digit panel or the symbol panel appends its own GameObject
 * name to that field. The menu keys delete the last character, clear the text, switch between the
 * two panels, or hide ShowLine.VRKeyBoard. After every key press, IEnd puts focus back on the
 * field and moves the caret to the end.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class NumberKeyBoard : MonoBehaviour
{
    Coroutine CorMouse;
	public Transform _NumberKeyBoard;
	
	public Transform FukeyBoard;
	public Transform MenuKeyBoard;


	Button cleanBtn; //清空
	Button fuHaoBtn; //符号
	Button backBtn; //回退
	Button confirmBtn; //确认
	Button moveBtn; //移动

	Text fuTxt; //切换键盘文本

	void Awake()
	{

		var numerKeyBoardBtns = _NumberKeyBoard.GetComponentsInChildren<Button>();

		var fukeyBoardBtns = FukeyBoard.GetComponentsInChildren<Button>();

		for (int i = 0; i < numerKeyBoardBtns.Length; i++)
		{
			// Each lambda captures its own copy of the index. Capturing the shared loop variable i
			// would make every listener read numerKeyBoardBtns.Length, which is out of range.
			int index = i;
			numerKeyBoardBtns[index].onClick.AddListener(() => NormalBtn(numerKeyBoardBtns[index], ShowLine.InstanceInputField));
		}

		for (int i = 0; i < fukeyBoardBtns.Length; i++)
		{
			int index = i;
			fukeyBoardBtns[index].onClick.AddListener(() => NormalBtn(fukeyBoardBtns[index], ShowLine.InstanceInputField));
		}




		backBtn = MenuKeyBoard.Find("BackBtn").GetComponent<Button>();
		backBtn.onClick.AddListener(() => BackTxt(ShowLine.InstanceInputField));

		cleanBtn = MenuKeyBoard.Find("CleanBtn").GetComponent<Button>();
		cleanBtn.onClick.AddListener(() => CleanBtn(ShowLine.InstanceInputField));

		fuHaoBtn = MenuKeyBoard.Find("FuHaoBtn").GetComponent<Button>();

		fuTxt = fuHaoBtn.GetComponentInChildren<Text>();

		fuHaoBtn.onClick.AddListener(() => FuHaoBtn());

		confirmBtn = MenuKeyBoard.Find("ConfrimBtn").GetComponent<Button>();
		confirmBtn.onClick.AddListener(ConfrimBtn);

	}


	void OnEnable()
	{
		// Every time the keyboard is enabled, it starts on the digit panel.
		KetBoardChongZhi();
	}

	void NormalBtn(Button obj, InputField TextShowTxt)
	{

		if (TextShowTxt != null)
		{
			// The button's GameObject name is the typed text, so a key named "7" appends "7".
			TextShowTxt.text += obj.name;
		}

		StartCoroutine(IEnd());

	}


	void BackTxt(InputField TextShowTxt)
	{

		if (TextShowTxt != null)
		{
			// Without this guard, an empty field would call Remove(-1), which throws.
			if (TextShowTxt.text != "")
				TextShowTxt.text = TextShowTxt.text.Remove(TextShowTxt.text.Length - 1);
		}
		StartCoroutine(IEnd());

	}

	void CleanBtn(InputField TextShowTxt)
	{
		if (TextShowTxt != null)
		{

			TextShowTxt.text = "";
		}

		StartCoroutine(IEnd());


	}

	void FuHaoBtn()
	{
		// Whichever panel is active sets the direction of the switch. The label then names the
		// panel that the next press will show.
		if (_NumberKeyBoard.gameObject.activeSelf)
		{
			fuTxt.text = "123";
			FukeyBoard.gameObject.SetActive(true);
			_NumberKeyBoard.gameObject.SetActive(false);
		}
		else
		{
			fuTxt.text = "*#!";
			FukeyBoard.gameObject.SetActive(false);
			_NumberKeyBoard.gameObject.SetActive(true);
		}

		StartCoroutine(IEnd());
	}



	void KetBoardChongZhi()
	{
		fuTxt.text = "*#!";
		FukeyBoard.gameObject.SetActive(false);
		_NumberKeyBoard.gameObject.SetActive(true);
	}

	void ConfrimBtn()
	{
		ShowLine.VRKeyBoard.SetActive(false);

	}


	IEnumerator IEnd()
	{
		if (ShowLine.InstanceInputField)
		{
			ShowLine.InstanceInputField.ActivateInputField();
			InputFieldMagnger.mTime = 0;
			// MoveTextEnd runs only after the end of the frame in which activation was requested.
			yield return new WaitForEndOfFrame();
			ShowLine.InstanceInputField.MoveTextEnd(true);
			CorMouse = null;
		}

	}

    public void OnClickBG()
    {
		// The handle is stored in CorMouse. IEnd resets it to null only when a field exists.
		CorMouse=StartCoroutine(IEnd());

	}

}
