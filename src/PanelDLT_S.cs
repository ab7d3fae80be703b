/*
 * Loads a file into the gmePanelDianLuTu grid on click, passing the text of this object's second
 * child.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelDLT_S : MonoBehaviour {
	public GameObject gmePanelDianLuTu;
	void Start ()
	{
	}
	void Update ()
	{
	}
    //面板上的按钮点击函数
    public void OnButtonClick ()
	{
		//从文件加载电路图
		gmePanelDianLuTu.GetComponent<_PanelDianLuTuGrid_S>().LoadDLTFormFile(gameObject.transform.GetChild(1).GetComponent<Text>().text);
	}
}
