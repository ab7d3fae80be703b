/*
 * Lists the .sba files given in strFiles as clickable rows, then loads or saves the name in the
 * input field through RunOptics_S on the ObjDBManager object. Awake empties the row container
 * before Start fills it. Start also sets the action button's label from the title text. Row
 * presses call SetFileName. OnOpenFileClick reads the button label to choose between loading and
 * saving under Application.persistentDataPath.
 */
using UnityEngine;
using UnityEngine.UI;

public class _OpenFileDialog_Android_S : MonoBehaviour {

	#region Interface
	public Text textTitle;
	public GameObject gmeTableContent;
	public string[] strFiles;
	public string strFileName;
	public Text textButtonOpen;
	public InputField inputFieldFileName;
	#endregion

	#region Interface to XR.
	void Awake()
	{
		// DestroyImmediate detaches the child at once, so the index is stepped back to keep
		// reading index 0 until no children remain.
		for (int i = 0; i < gmeTableContent.transform.childCount;i++)
		{
			DestroyImmediate(gmeTableContent.transform.GetChild(i).gameObject);
			i--;
		}
	}
	#endregion

	#region MonoBehaviour Functions.
	// Use this for initialization
	void Start () {
		int count = 0;
		GameObject obj;
		if (textTitle.text == Lab3D.XorStr("打开模型"))
		{
			textButtonOpen.text = Lab3D.XorStr("打开");
		}
		else if (textTitle.text == Lab3D.XorStr("保存模型"))
		{
			textButtonOpen.text = Lab3D.XorStr("保存");
		}
		else
		{
			Debug.LogError(Lab3D.XorStr("标题错误 SJF90"));
		}
		obj = null;
		for (int i = 0; i < strFiles.Length;i++)
		{
			if (strFiles[i].ToLower().EndsWith(Lab3D.XorStr(".sba")))
			{
				obj = Instantiate(Resources.Load(Lab3D.XorStr("FileLine")), new Vector3(0,0,0), Quaternion.identity) as GameObject;
				obj.transform.SetParent(gmeTableContent.transform);
				obj.transform.localScale = new Vector3(1f,1f,1f);
				strFiles[i] = strFiles[i].Replace(Lab3D.XorStr("\\"), Lab3D.XorStr("/"));
				// Shows the text after the last slash with its four-character extension cut off:
				// for "a/b/model.sba" the slash is at 3 and the length is 13, giving Substring(4,
				// 5) = "model".
				Lab3D.GetChildGameObjectByName(obj, Lab3D.XorStr("TextName")).GetComponent<Text>().text =
					strFiles[i].Substring(strFiles[i].LastIndexOf(Lab3D.XorStr("/")) + 1,
					strFiles[i].Length - strFiles[i].LastIndexOf(Lab3D.XorStr("/")) - 1 - 4);
				obj.GetComponent<_Panel_File_Line_S>().parent = transform;
				(obj.GetComponent<Image>()).color = new Color(0.5f,1f,1f,0f);
				obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, obj.transform.localPosition.y, 0);
				count++;
			}
		}
		// obj still holds the last row created, so only that row's named child image is tinted;
		// with no matching files nothing is tinted.
		if (obj != null)
		{
			Lab3D.GetChildGameObjectByName(obj, Lab3D.XorStr("IMAGE_CHILD_PLACEHOLDER")).GetComponent<Image>().color = new Color(1f,1f,1f,0.5f);
		}
		RectTransform  rectTransform = gmeTableContent.GetComponent<RectTransform>();
		Rect rect = gmeTableContent.GetComponent<RectTransform>().rect;
		// Each row gets 25 units of height, so three listed files make the content 75 high.
		rectTransform.sizeDelta = new Vector2(rect.width, 25* count);
	}	
	#endregion
	
	public void  SetFileName(string strFileName) {
		foreach(Transform row in gmeTableContent.transform)
		{
			row.gameObject.GetComponent<Image>().color = new Color(0.5f,1f,1f,0f);
		}
		inputFieldFileName.text = strFileName;
	}
	
	public void OnOpenFileClick ()
	{
		GameObject obj = GameObject.Find(Lab3D.XorStr("ObjDBManager"));
		if (obj == null)
		{
			return;
		}
		if (inputFieldFileName.text.ToLower().EndsWith(Lab3D.XorStr(".sba")))
		{
			// A typed extension is dropped in any letter case, because one is appended again when
			// the path is built.
			inputFieldFileName.text = inputFieldFileName.text.Substring(0, inputFieldFileName.text.Length - 4);
		}
		if (inputFieldFileName.text == "")
		{
			Lab3D.ShowMessageBox(Lab3D.XorStr("中文40KE"),Lab3D.XorStr("中文85KJ无文件名"),0,null);
		}
		else if (textButtonOpen.text == Lab3D.XorStr("打开"))
		{
			// The dialog closes only when loading returns true; otherwise it stays open.
			if (obj.GetComponent<RunOptics_S>().LoadFromFileKernel(Application.persistentDataPath + Lab3D.XorStr("/") + inputFieldFileName.text + Lab3D.XorStr(".sba")))
			{
				DestroyImmediate(gameObject);
			}
		}
		else if (textButtonOpen.text == Lab3D.XorStr("保存"))
		{
			if(obj.GetComponent<RunOptics_S>().SaveToFileKernel(Application.persistentDataPath + Lab3D.XorStr("/") + inputFieldFileName.text + Lab3D.XorStr(".sba")))
			{
				Lab3D.strCurrentFileName = Application.persistentDataPath + Lab3D.XorStr("/") + inputFieldFileName.text + Lab3D.XorStr(".sba");
				DestroyImmediate(gameObject);
			}
		}
	} // function OnOpenFileClick


}//class
