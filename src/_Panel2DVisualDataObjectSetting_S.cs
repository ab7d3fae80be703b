/*
 * A settings panel that edits one 2D visual lab object. Start finds the last selected object
 * through Lab3D, copies its colors, rotation, notes, text style, offsets, link target and two
 * BL/scale pairs into the UI controls, and fills three dropdowns from the live object and BL
 * lists. The color images open a shared color box on CanvasShowSetting. OnApply then validates the
 * text fields in a fixed order and, only if all pass, writes every control back into the object
 * and marks it changed. OnOkClick runs OnApply and closes the panel only on success.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DVisualDataObjectSetting_S : MonoBehaviour {

    /// <summary>
    /// The object being edited, resolved once in Start; OnApply writes into it, so Start must have
    /// found it first.
    /// </summary>
    LabObject2DVisualData labObj2DVisualData;
    /// <summary>
    /// Its localScale converts world-space offsets into canvas units when OnApply computes the text
    /// position.
    /// </summary>
    GameObject gmeCanvasMain;
    public Text textRectColor;
    public Text textControlColor;
    public Image imageRectColor;
    public Image imageControlColor;
    public InputField inputFieldRotation;
    public Text textTitle;
    public InputField inputFieldNotes;
    public Image imageTextColor;
    public Image imageBGColor;
    public Image imageTextShadowColor;
    public Slider sliderShadowDeep;
    public Dropdown dropDownFontName;
    public Dropdown dropDownFontStyle;
    public InputField inputFieldFontSize;
    public InputField inputFieldDistanceX;
    public InputField inputFieldDistanceY;
    public Dropdown dropDownBLX;
    public Dropdown dropDownBLY;
    public InputField inputFieldScaleX;
    public InputField inputFieldScaleY;
    public Dropdown dropDownRelativeType;
    public Toggle toggleIsTextPositionLock;

    /// <summary>
    /// Set by OnApply and read by OnOkClick to decide whether the panel may be destroyed.
    /// </summary>
    bool isApplyOK;
    
    // Use this for initialization
    void Start () {
        gmeCanvasMain = GameObject.Find("CanvasMain");
        if (gmeCanvasMain == null)
        {
            Debug.LogError("出现了错误的5cd1198f-0b0f-4927-a73b-f29264c69e3f");
        }
        // The selected object is looked up by game object name, but later links are matched by
        // showName.
        labObj2DVisualData = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DVisualData;
        if (labObj2DVisualData == null)
        {
            return;
        }

        if (labObj2DVisualData.name.StartsWith("Canvas"))
        {
            textControlColor.text = "控制颜色：";
            textRectColor.text = "整体颜色：";
        }
        else
        {
            textControlColor.text = "控制颜色：";
            textRectColor.text = "整体颜色：";
        }
        imageRectColor.color = labObj2DVisualData.colRect;
        imageControlColor.color = labObj2DVisualData.colControl;
        inputFieldRotation.text = labObj2DVisualData.eulerAngles0.z.ToString(Lab3D.strNumberRule);
        textTitle.text = labObj2DVisualData.showName;
        inputFieldNotes.text = labObj2DVisualData.strHandleText;
        imageTextColor.color = labObj2DVisualData.textColor;
        imageBGColor.color = labObj2DVisualData.textBGColor;
        imageTextShadowColor.color = labObj2DVisualData.textShadowColor;
        // The slider holds the cube root of the shadow depth and OnApply cubes it back, e.g. a
        // depth of 8 shows as 2 and a slider at 0.5 saves 0.125.
        sliderShadowDeep.value = Mathf.Pow(labObj2DVisualData.fShadowDeep, 0.33333334f);

        // The first option whose text equals the stored font is chosen; with no match the dropdown
        // keeps whatever value it already had.
        for (int i = 0; i < dropDownFontName.options.Count; i++)
        {
            if (dropDownFontName.options[i].text == labObj2DVisualData.textFont)
            {
                dropDownFontName.value = i;
                break;
            }
        }
        for (int i=0;i< dropDownFontStyle.options.Count;i++)
        {
            if(dropDownFontStyle.options[i].text == labObj2DVisualData.textFontStyle )
            {
                dropDownFontStyle.value = i;
                break;
            }
        }
        inputFieldFontSize.text = labObj2DVisualData.textSize.ToString("0.#");
        inputFieldDistanceX.text = labObj2DVisualData.vctHandleRelation.x.ToString("0.###");
        inputFieldDistanceY.text = labObj2DVisualData.vctHandleRelation.y.ToString("0.###");

        // Option 0 is left blank to mean "no link", so every real object sits one index further
        // on.
        dropDownRelativeType.options.Clear();
        UnityEngine.UI.Dropdown.OptionData dropDownRelativeTypeOptionDataEmpty = new UnityEngine.UI.Dropdown.OptionData();
        dropDownRelativeTypeOptionDataEmpty.text = "";
        dropDownRelativeType.options.Add(dropDownRelativeTypeOptionDataEmpty);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            // The object itself is skipped so it cannot be linked to itself.
            if (Lab3D.labObjs[i] == labObj2DVisualData)
            {
                continue;
            }
            UnityEngine.UI.Dropdown.OptionData data = new UnityEngine.UI.Dropdown.OptionData();
            data.text = Lab3D.labObjs[i].showName;
            dropDownRelativeType.options.Add(data);
        }
        dropDownRelativeType.value = 0;
        // Options are matched by showName and the loop stops at the first hit, so when two objects
        // share a showName the earlier one is selected.
        if (labObj2DVisualData.labObjTextLink != null)
        {
            for (int i = 0; i < dropDownRelativeType.options.Count; i++)
            {
                if (dropDownRelativeType.options[i].text == labObj2DVisualData.labObjTextLink.showName)
                {
                    dropDownRelativeType.value = i;
                    break;
                }
            }
        }
        toggleIsTextPositionLock.isOn = labObj2DVisualData.isTextPositionLock;

        // Same layout as the link list: blank option 0, then BLs[i] at index i + 1.
        dropDownBLX.options.Clear();
        UnityEngine.UI.Dropdown.OptionData dropDownBLXOptionDataEmpty = new UnityEngine.UI.Dropdown.OptionData();
        dropDownBLXOptionDataEmpty.text = "";
        dropDownBLX.options.Add(dropDownBLXOptionDataEmpty);
        dropDownBLX.value = 0;
        dropDownBLX.captionText.text = dropDownBLX.options[dropDownBLX.value].text;
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            UnityEngine.UI.Dropdown.OptionData dataBLX = new UnityEngine.UI.Dropdown.OptionData();
            dataBLX.text = LabProgram.BLs[i].name;
            dropDownBLX.options.Add(dataBLX);
            // No break here, so if several BLs share the stored name the last one wins; e.g. a
            // match at BLs[2] sets value 3.
            if (labObj2DVisualData.strBL_x == LabProgram.BLs[i].name)
            {
                dropDownBLX.value = i + 1;
                // The caption is set by hand alongside value so the shown text matches the
                // restored option.
                dropDownBLX.captionText.text = dropDownBLX.options[i+1].text;
            }
        }
        inputFieldScaleX.text = labObj2DVisualData.fScale_x.ToString();

        dropDownBLY.options.Clear();
        UnityEngine.UI.Dropdown.OptionData dropDownBLYOptionDataEmpty = new UnityEngine.UI.Dropdown.OptionData();
        dropDownBLYOptionDataEmpty.text = "";
        dropDownBLY.options.Add(dropDownBLYOptionDataEmpty);
        dropDownBLY.value = 0;
        dropDownBLY.captionText.text = dropDownBLY.options[dropDownBLY.value].text;
        for (int i = 0; i < LabProgram.BLs.Count; i++)
        {
            UnityEngine.UI.Dropdown.OptionData dataBLY = new UnityEngine.UI.Dropdown.OptionData();
            dataBLY.text = LabProgram.BLs[i].name;
            dropDownBLY.options.Add(dataBLY);
            if (labObj2DVisualData.strBL_y == LabProgram.BLs[i].name)
            {
                dropDownBLY.value = i + 1;
                dropDownBLY.captionText.text = dropDownBLY.options[i + 1].text;
            }
        }
        inputFieldScaleY.text = labObj2DVisualData.fScale_y.ToString();
    }

    // Update is called once per frame
    void Update () {
    }
    
    /// <summary>
    /// Each color image hands itself and its current color to the color box; OnApply later reads
    /// whatever color the image holds at that moment.
    /// </summary>
    public void OnImageRectColorClick()
    {
        GameObject.Find("CanvasShowSetting").GetComponent<CameraMain_S>().ShowColorBox(imageRectColor.gameObject, imageRectColor.color);
    }
    public void OnImageControlColorClick()
    {
        GameObject.Find("CanvasShowSetting").GetComponent<CameraMain_S>().ShowColorBox(imageControlColor.gameObject, imageControlColor.color);
    }
    public void OnImageTextColorClick()
    {
        GameObject.Find("CanvasShowSetting").GetComponent<CameraMain_S>().ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
    }
    public void OnImageTextGBColorClick()
    {
        GameObject.Find("CanvasShowSetting").GetComponent<CameraMain_S>().ShowColorBox(imageBGColor.gameObject, imageBGColor.color);
    }
    public void OnImageShadowColor()
    {
        GameObject.Find("CanvasShowSetting").GetComponent<CameraMain_S>().ShowColorBox(imageTextShadowColor.gameObject, imageTextShadowColor.color);
    }

    /// <summary>
    /// The panel stays open after a failed apply so the user can correct the field the message box
    /// points at.
    /// </summary>
    public void OnOkClick()
    {
        OnApply();
        if (isApplyOK)
        {
            Destroy(gameObject);
        }
    }
    public void OnApply()
    {
        // Reset first so a failed validation never leaves an earlier success in place.
        isApplyOK = false;
        // f is reused by every check, so each range test must come straight after the TryParse
        // that filled it.
        float f = 0;
        // The checks run in order and stop at the first failure, each showing a message box tied
        // to the offending field; nothing is written to the object unless every check passes.
        if (float.TryParse(inputFieldRotation.text, out f) == false)
        {
            Lab3D.ShowMessageBox("Save_Message04", "Lab3d_2DDataSetting_Message21", 0, inputFieldRotation);
        }
        else if (float.TryParse(inputFieldFontSize.text, out f) == false)
        {
            Lab3D.ShowMessageBox("Save_Message04", "Lab3d_2DDataSetting_Message10", 0, inputFieldFontSize);
        }
        else if (f < 5 || f > 100)
        {
            Lab3D.ShowMessageBox("Save_Message04", "Font size must be between 5 and 100.", 0, inputFieldFontSize);
        }
        else if (float.TryParse(inputFieldDistanceX.text, out f) == false)
        {
            Lab3D.ShowMessageBox("Save_Message04", "Lab3d_2DDataSetting_Message18", 0, inputFieldDistanceX);
        }
        else if (float.TryParse(inputFieldDistanceY.text, out f) == false)
        {
            Lab3D.ShowMessageBox("Save_Message04", "Lab3d_2DDataSetting_Message18", 0, inputFieldDistanceY);
        }
        else if (float.TryParse(inputFieldScaleX.text, out f) == false || f == 0)
        {
            Lab3D.ShowMessageBox("Save_Message04", "Lab3d_2DDataSetting_Message19", 0, inputFieldScaleX);
        }
        else if (float.TryParse(inputFieldScaleY.text, out f) == false || f == 0)
        {
            Lab3D.ShowMessageBox("Save_Message04", "Lab3d_2DDataSetting_Message20", 0, inputFieldScaleY);
        }
        else
        {
            // From here on every float.Parse reads a field that already passed TryParse under the
            // same culture rules.
            labObj2DVisualData.colRect = imageRectColor.color;
            labObj2DVisualData.colControl = imageControlColor.color;
            labObj2DVisualData.eulerAngles0 = new Vector3(0, 0, float.Parse(inputFieldRotation.text));
            labObj2DVisualData.strHandleText = inputFieldNotes.text;
            labObj2DVisualData.textColor = imageTextColor.color;
            labObj2DVisualData.textBGColor = imageBGColor.color;
            labObj2DVisualData.textShadowColor = imageTextShadowColor.color;
            labObj2DVisualData.fShadowDeep = sliderShadowDeep.value * sliderShadowDeep.value * sliderShadowDeep.value;
            labObj2DVisualData.textFont = dropDownFontName.options[dropDownFontName.value].text;
            labObj2DVisualData.textFontStyle =dropDownFontStyle.options[dropDownFontStyle.value].text;
            labObj2DVisualData.textSize = float.Parse(inputFieldFontSize.text);
            labObj2DVisualData.vctHandleRelation = new Vector3(float.Parse(inputFieldDistanceX.text), float.Parse(inputFieldDistanceY.text), 0);

            // The blank option 0 yields an empty name, which means the text is not linked.
            labObj2DVisualData.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
            if (labObj2DVisualData.strTextLinkOtherObjectShowName == "")
            {
                // Unlinked text takes the object's own world position.
                labObj2DVisualData.textPosition = (Vector2)labObj2DVisualData.gmeObj.transform.position;
                labObj2DVisualData.labObjTextLink = null;
            }
            else
            {
                // The link is resolved by showName; if no object matches, the link becomes null
                // and textPosition keeps its old value.
                labObj2DVisualData.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DVisualData.strTextLinkOtherObjectShowName);

                if (labObj2DVisualData.labObjTextLink != null)
                {
                    // For these object kinds both positions are compared in world space and
                    // divided per axis by the canvas scale, e.g. linked x 300, own x 100, scale
                    // 0.5 gives 400.
                    if (labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable") || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
                        || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectText") || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectImage"))
                    {
                        labObj2DVisualData.textPosition = new Vector2(
                            (labObj2DVisualData.labObjTextLink.gmeObj.transform.position.x - labObj2DVisualData.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                            (labObj2DVisualData.labObjTextLink.gmeObj.transform.position.y - labObj2DVisualData.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
                    }
                    else
                    {
                        // Other objects are projected to screen space with the main camera before
                        // the own position is subtracted, and both axes are divided by the canvas
                        // x scale.
                        Vector2 vctScreenPosition = Camera.main.WorldToScreenPoint(labObj2DVisualData.labObjTextLink.gmeObj.transform.position);
                        labObj2DVisualData.textPosition = (vctScreenPosition - (Vector2)labObj2DVisualData.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
                    }
                }
            }

            labObj2DVisualData.isTextPositionLock = toggleIsTextPositionLock.isOn;

            // Index 0 is the blank option, so it clears the BL name instead of storing an empty
            // caption.
            if (dropDownBLX.value != 0)
            {
                labObj2DVisualData.strBL_x = dropDownBLX.captionText.text;
            }
            else
            {
                labObj2DVisualData.strBL_x = "";
            }
            labObj2DVisualData.fScale_x = float.Parse(inputFieldScaleX.text);

            if (dropDownBLY.value != 0)
            {
                labObj2DVisualData.strBL_y = dropDownBLY.captionText.text;
            }
            else
            {
                labObj2DVisualData.strBL_y = "";
            }
            labObj2DVisualData.fScale_y = float.Parse(inputFieldScaleY.text);
            // Set only after every field is written, so a change is flagged only for a complete,
            // validated set of values.
            labObj2DVisualData.isChanged = true;

            isApplyOK = true;
        }
    }
}
