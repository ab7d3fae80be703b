/*
 * Edits the 3D text settings of the lab object selected last. Start finds that object by name and
 * fills the panel from it, converting its stored size to a font level and listing the other
 * objects as link targets. OnApply checks the text and font level, writes the panel's values back
 * to the object and marks it changed. OnOkClick applies and closes the panel only when the checks
 * pass.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel3DTextObjectSetting_S : MonoBehaviour {
	/// <summary>
	/// Looked up once in Start from the last selected object's name, and OnApply writes into it.
	/// </summary>
	LabObject labObj;
	public Text textTitle;

	public InputField	inputFieldNotes;
	public Image		imageTextColor;
	public Image		ImageTextBGColor;

	public Dropdown		dropDownFontName;
	public Dropdown		dropDownFontStyle;
	public InputField	inputFieldFontSize;
	public Dropdown 	dropDownRelativeType;
	public Toggle 		toggleIsTextPositionLock;
	public Dropdown		dropDownZiTaiType;

	/// <summary>
	/// Set only at the end of an OnApply that passed every check, and read by OnOkClick to decide
	/// whether to close.
	/// </summary>
	private bool		isApplyOK;

	void Start () {
		labObj = Lab3D.FindLabObjectByName (Lab3D.lastSelectedGmeObjName);

		if (labObj != null) {
			textTitle.text = labObj.showName;
			inputFieldNotes.text = labObj.textString;
			imageTextColor.color = labObj.textColor;
			ImageTextBGColor.color = labObj.textBGColor;

			int i;
			// 字体
			for (i = 0; i < dropDownFontName.options.Count; i++) {
				if (dropDownFontName.options [i].text == labObj.textFont) {
					dropDownFontName.value = i;
					break;
				}
			}

			for (i = 0; i < dropDownFontStyle.options.Count; i++) {
				if (dropDownFontStyle.options [i].text == labObj.textFontStyle) {
					dropDownFontStyle.value = i;
					break;
				}
			}

			// 字级
			inputFieldFontSize.text = (labObj.textSize * 15f).ToString("0");

			// 关联
			dropDownRelativeType.options.Clear ();
			// Option 0 is the 没有 placeholder meaning no link; the object itself and objects whose
			// name starts with Ex7_ are left out of the list.
			Dropdown.OptionData od = new Dropdown.OptionData ();
			od.text = "没有";
			dropDownRelativeType.options.Add (od);

			for (i = 0; i < Lab3D.labObjs.Count; i++) {
				if (Lab3D.labObjs [i] == labObj)
					continue;

				if (Lab3D.labObjs [i].name.StartsWith ("Ex7_"))
					continue;

				od = new Dropdown.OptionData ();
				od.text = Lab3D.labObjs [i].showName;
				dropDownRelativeType.options.Add (od);
			}

			// Starts at the placeholder, then matches the existing link by showName, so a link to
			// an object left out above stays at 0.
			dropDownRelativeType.value = 0;
			if (labObj.labObjTextLink != null) {
				for (i = 0; i < dropDownRelativeType.options.Count; i++) {
					if (dropDownRelativeType.options [i].text == labObj.labObjTextLink.showName) {
						dropDownRelativeType.value = i;
						break;
					}
				}
			}

			// 位置锁定
			toggleIsTextPositionLock.isOn = labObj.isTextPositionLock;

			// 自动转向
			dropDownZiTaiType.value = labObj.iTextLookAtType;
		}
	}

	void Update () {
	}

	public void OnImageTextColorClick()
	{
		GameObject gmeCtrl = GameObject.Find ("gmeCtrl");
		// Passes the swatch's GameObject and its current colour to the colour box; a GameObject
		// named gmeCtrl with CameraMain_S must be in the scene.
		gmeCtrl.GetComponent<CameraMain_S> ().ShowColorBox (imageTextColor.gameObject, imageTextColor.color);
	}

	public void OnImageTextGBColorClick()
	{
		GameObject gmeCtrl = GameObject.Find ("gmeCtrl");
		gmeCtrl.GetComponent<CameraMain_S> ().ShowColorBox (ImageTextBGColor.gameObject, ImageTextBGColor.color);
	}

	public void OnOkClick()
	{
		OnApply ();
		if (isApplyOK) {
			// On a failed check the panel stays open behind the message box.
			Destroy (gameObject);
		}
	}

	public void OnApply()
	{
		float f;

		// Reset first so that a success from an earlier call cannot close the panel after this
		// call fails.
		isApplyOK = false;

		// 检查备注
		if (inputFieldNotes.text == "") {
			Lab3D.ShowMessageBox ("信息", "3D文字的内容不能为空！", 0, inputFieldNotes);
			return;
		}

		// 检查字级
		if (float.TryParse(inputFieldFontSize.text, out f) == false) {
			Lab3D.ShowMessageBox ("信息", "不正确的字级！", 0, inputFieldFontSize);
			return;
		}
		// Accepted font levels run from 5 to 100, which gives stored sizes from about 0.33 to
		// 6.67.
		if (f < 5f) {
			Lab3D.ShowMessageBox ("信息", "最小只支持5级字体！", 0, inputFieldFontSize);
			return;
		}
		if (f > 100f) {
			Lab3D.ShowMessageBox ("信息", "最小只支持5级字体！", 0, inputFieldFontSize);
			return;
		}

		labObj.textString = inputFieldNotes.text;
		labObj.textColor = imageTextColor.color;
		labObj.textBGColor = ImageTextBGColor.color;

		labObj.textFont = dropDownFontName.options [dropDownFontName.value].text;
		labObj.textFontStyle = dropDownFontStyle.options [dropDownFontStyle.value].text;		
		// Stored size is the font level divided by 15, and Start multiplies it back: entering 30
		// stores 2 and shows 30 again.
		labObj.textSize = float.Parse (inputFieldFontSize.text) / 15f;

		labObj.strTextLinkOtherObjectShowName = dropDownRelativeType.options [dropDownRelativeType.value].text;

		// With a link, textPosition is the offset from this object to the linked one; if no object
		// has that showName, the link becomes null and textPosition is left as it was.
		if (labObj.strTextLinkOtherObjectShowName != "没有") {
			labObj.labObjTextLink = Lab3D.FindLabObjectByShowName (labObj.strTextLinkOtherObjectShowName);
			if (labObj.labObjTextLink != null) {
				labObj.textPosition = labObj.labObjTextLink.gmeObj.transform.position - labObj.gmeObj.transform.position;
			}
		} else {
			// The Vector2 cast drops the z coordinate of the object's position.
			labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
			labObj.labObjTextLink = null;
		}

		labObj.isTextPositionLock = toggleIsTextPositionLock.isOn;
		labObj.iTextLookAtType = dropDownZiTaiType.value;

		labObj.isChanged = true;
		isApplyOK = true;
	}
}
