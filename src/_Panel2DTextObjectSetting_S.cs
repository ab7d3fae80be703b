/*
 * A settings panel for the text of the lab object Lab3D last selected. Start copies that object's
 * text, colors, shadow depth, font, size, link target and lock flag into the UI controls. OnApply
 * checks the controls and writes them back. The three color images pass their image and current
 * color to ShowColorBox on the object found by ColorBoxOwnerObjectName, and OnApply later reads
 * whatever color each image then holds. OnApply uses labObj and gmeCanvasMain, which Start sets,
 * and OnOkClick closes the panel only after a successful OnApply.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;

public class _Panel2DTextObjectSetting_S : MonoBehaviour {
    const string DialogTitle = "NOTICE";
    const string ColorBoxOwnerObjectName = "/CanvasMain";
    const string CanvasMainObjectName = "<canvas main object name>";
    const string CanvasMainMissingMessage = "<canvas main missing message>";
    const string FontSizeFormat = "<font size format>";
    const string NoLinkOptionText = "<no link option text>";
    const string EmptyTextMessage = "<empty text message>";
    const string FontSizeRangeMessage = "<font size range message>";
    const string FontSizeInvalidMessage = "<font size invalid message>";
    const string LinkedObjectNamePrefixC = "<linked object name prefix c>";
    const string LinkedObjectNamePrefixD = "<linked object name prefix d>";

    LabObject labObj;
    GameObject gmeCanvasMain;
    public Text textTitle;
    public InputField inputFieldNotes;
    public Image imageTextColor;
    public Image imageBGColor;
    public Image imageTextShadowColor;
    public Slider sliderShadowDeep;
    public Dropdown dropDownFontName;
    public Dropdown dropDownFontStyle;
    public InputField inputFieldFontSize;
    public Dropdown dropDownRelativeType;
    public Toggle toggleIsTextPositionLock;
    /// <summary>
    /// OnApply resets this to false on each call and sets it true only after every value is
    /// written, so a failed apply keeps the panel open even if an earlier apply succeeded.
    /// </summary>
    bool isApplyOK = false;

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start () {
        Dropdown.OptionData OptionData; //Dropdown 选项
        int i; //FontName对话框循环计数器
        int j; //FontStyle对话框循环计数器
        int iLabObjectCounter; //LabObj对话框循环计数器
        int iOption; //RelativeType对话框循环计数器

        gmeCanvasMain = GameObject.Find(CanvasMainObjectName);
        if (gmeCanvasMain == null) {
            Debug.LogError(CanvasMainMissingMessage);
        }
        // The object to edit is looked up by the name Lab3D recorded as last selected; if none is
        // found, Start returns and leaves the controls unchanged.
        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
        if (labObj == null) {
            return;
        }
        labObj.gmeObj.GetComponent<Outline>().enabled = false;
        //设文本框标题
        textTitle.text = labObj.showName;
        //设文本Text
        inputFieldNotes.text = labObj.textString;
        //设文本颜色
        imageTextColor.color = labObj.textColor;
        //设文本背景颜色
        imageBGColor.color = labObj.textBGColor;
        //设文本阴影颜色
        imageTextShadowColor.color = labObj.textShadowColor;
        //设阴影更
        sliderShadowDeep.value = Mathf.Pow(labObj.fShadowDeep, 0.333333333333f);
        //设置下拉框FontNames和FontStyles
        for (i = 0; i < dropDownFontName.options.Count; i++) {
            // The first option whose text equals the stored font name is selected; with no match,
            // the dropdown keeps its current value. The style loop below follows the same rule.
            if (dropDownFontName.options[i].text == labObj.textFont) {
                dropDownFontName.value = i;
                break;
            }
        }
        for (j = 0; j < dropDownFontStyle.options.Count; j++) {
            if (dropDownFontStyle.options[j].text == labObj.textFontStyle) {
                dropDownFontStyle.value = j;
                break;
            }
        }

        //设文本框字号
        inputFieldFontSize.text = labObj.textSize.ToString(FontSizeFormat);
        //设置下拉文本
        dropDownRelativeType.options.Clear();
        // Option 0 is always the no-link entry. The loop then adds the showName of every other
        // object in Lab3D.labObjs order and skips the edited object, so it is not offered as its
        // own link.
        OptionData = new Dropdown.OptionData();
        OptionData.text = NoLinkOptionText;
        dropDownRelativeType.options.Add(OptionData);
        for (iLabObjectCounter = 0; iLabObjectCounter < Lab3D.labObjs.Count; iLabObjectCounter++) {
            if (Lab3D.labObjs[iLabObjectCounter] == labObj) {
                continue;
            }
            OptionData = new Dropdown.OptionData();
            OptionData.text = Lab3D.labObjs[iLabObjectCounter].showName;
            dropDownRelativeType.options.Add(OptionData);
        }
        //设文本位置
        dropDownRelativeType.value = 0;
        // The link is matched by showName text and the first match wins; if the linked object's
        // name is not in the list, index 0 (no link) stays selected.
        if (labObj.labObjTextLink != null) {
            for (iOption = 0; iOption < dropDownRelativeType.options.Count; iOption++) {
                if (dropDownRelativeType.options[iOption].text == labObj.labObjTextLink.showName) {
                    dropDownRelativeType.value = iOption;
                    break;
                }
            }
        }
        //设置锁定框
        toggleIsTextPositionLock.isOn = labObj.isTextPositionLock;

    }
	
	// Update is called once per frame
	[MethodImpl(MethodImplOptions.NoInlining)]
	void Update () {
		
	}

    /// <summary>
    /// 点击文本颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageTextColorClick()
    {
        GameObject.Find(ColorBoxOwnerObjectName).GetComponent<CameraMain_S>().ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
    }

    /// <summary>
    /// 点击文本背景颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageTextGBColorClick()
    {
        GameObject.Find(ColorBoxOwnerObjectName).GetComponent<CameraMain_S>().ShowColorBox(imageBGColor.gameObject, imageBGColor.color);
    }

    /// <summary>
    /// 点击文本阴影颜色
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void OnImageShadowColor()
    {
        GameObject.Find(ColorBoxOwnerObjectName).GetComponent<CameraMain_S>().ShowColorBox(imageTextShadowColor.gameObject, imageTextShadowColor.color);
    }

    /// <summary>
    /// 点击确定
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void OnOkClick()
    {
        //要先应用再关闭
        OnApply();

        // Destroy runs only when OnApply passed every check and wrote all values.
        if (isApplyOK)
            Destroy(gameObject);
    }
    /// <summary>
    /// 点击应用
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
	public void OnApply()
    {
        isApplyOK = false;
        // The checks run in order: empty text, then an unparsable size, then the size range. Each
        // one shows a message box for its field and returns before labObj is touched, so a failed
        // apply changes nothing.
        if (inputFieldNotes.text == "") {
            Lab3D.ShowMessageBox(DialogTitle, EmptyTextMessage, 0, inputFieldNotes);
            return;
        }
        float fontSize = 0f;
        if (float.TryParse(inputFieldFontSize.text, out fontSize)) {
            // Sizes from 5 to 100 inclusive pass: 5 and 100 are accepted, while 4.9 and 100.5 are
            // rejected.
            if (fontSize < 5) {
                Lab3D.ShowMessageBox(DialogTitle, FontSizeRangeMessage, 0, inputFieldFontSize);
                return;
            }
            if (fontSize > 100) {
                Lab3D.ShowMessageBox(DialogTitle, FontSizeRangeMessage, 0, inputFieldFontSize);
                return;
            }
        } else {
            Lab3D.ShowMessageBox(DialogTitle, FontSizeInvalidMessage, 0, inputFieldFontSize);
            return;
        }
        labObj.textString = inputFieldNotes.text;
        labObj.textColor = imageTextColor.color;
        labObj.textBGColor = imageBGColor.color;
        labObj.textShadowColor = imageTextShadowColor.color;
        // The slider holds the cube root of fShadowDeep, as Start set it, and here the value is
        // cubed back: an fShadowDeep of 8 shows as 2, and a slider at 0.5 stores 0.125.
        labObj.fShadowDeep = sliderShadowDeep.value * sliderShadowDeep.value * sliderShadowDeep.value;
        labObj.textFont = dropDownFontName.options[dropDownFontName.value].text;
        labObj.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;
        // This parses the same text that already parsed above, so it yields the same value as
        // fontSize.
        labObj.textSize = float.Parse(inputFieldFontSize.text);
        labObj.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
        if (labObj.strTextLinkOtherObjectShowName != NoLinkOptionText) {
            // If no object has that showName, labObjTextLink becomes null and textPosition keeps
            // its previous value.
            labObj.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj.strTextLinkOtherObjectShowName);
            if (labObj.labObjTextLink != null) {
                string linkName = labObj.labObjTextLink.gmeObj.name;
                if (linkName.StartsWith("LabObjectTable")
                    || linkName.StartsWith("LabObjectCurve")
                    || linkName.StartsWith(LinkedObjectNamePrefixC)
                    || linkName.StartsWith(LinkedObjectNamePrefixD)) {
                    // For these four name prefixes, the offset is the world-space difference
                    // divided per axis by the canvas scale: a link at x 300, an object at x 100
                    // and a canvas scale x of 0.5 give 400.
                    labObj.textPosition = new Vector2(
                        (labObj.labObjTextLink.gmeObj.transform.position.x - labObj.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                        (labObj.labObjTextLink.gmeObj.transform.position.y - labObj.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
                }
                else {
                    // Other targets are first projected to screen space. The object's own position
                    // is then subtracted, and both axes are divided by the canvas x scale only.
                    Vector2 screenPosition = Camera.main.WorldToScreenPoint(labObj.labObjTextLink.gmeObj.transform.position);
                    labObj.textPosition = (screenPosition - (Vector2)labObj.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
                }
            }
        }
        else {
            // With no link, textPosition is the object's own x and y, not divided by the canvas
            // scale.
            labObj.textPosition = (Vector2)labObj.gmeObj.transform.position;
            labObj.labObjTextLink = null;
        }
        labObj.isTextPositionLock = toggleIsTextPositionLock.isOn;
        labObj.isChanged = true;
        isApplyOK = true;
    }
}
