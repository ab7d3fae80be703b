    /*
     * A settings panel for the selected 2D slider lab object: Start copies that object's current
     * values into the panel's input fields, swatches and dropdowns, and OnApply checks the edited
     * values and writes them back. The colour handlers only open the shared colour box on a
     * swatch. OnApply reads each swatch's colour when it runs, so whatever sets the swatch's
     * colour before that is what gets saved. OnOkClick runs OnApply and closes the panel only when
     * isApplyOK shows that every check passed. Both Start and OnApply work on the one object that
     * Start resolved.
     */
    using UnityEngine;
    using UnityEngine.UI;
    using UnityEngine.SceneManagement;

    public class _Panel2DSliderObjectSetting_S : MonoBehaviour
    {
        /// <summary>
        /// Set once in Start from Lab3D.lastSelectedGmeObjName. It stays null when the selected
        /// object is not a LabObject2DSlider, and every handler below dereferences it.
        /// </summary>
        LabObject2DSlider labObj2DSlider;
        /// <summary>
        /// Used by OnApply to turn world-space offsets into canvas units by dividing by the
        /// canvas's local scale.
        /// </summary>
        GameObject gmeCanvasMain;

        public InputField inputFieldLength;
        public InputField inputFieldR;
        public InputField inputFieldLeftData;
        public InputField inputFieldRightData;

        public Image imageLeftColor;
        public Image imageRightColor;
        public Image imageHandleColor;
        public Image imageRectColor;
        public Dropdown dropDownPutType;
        public Text textTitle;
        public InputField inputFieldNotes;

        public Image imageTextColor;
        public Image imageBGColor;
        public Image imageTextShadowColor;
        public Slider sliderShadowDeep;
        public Dropdown dropDownFontName;
        public Dropdown dropDownFontStyle;
        public InputField inputFieldFontSize;

        public InputField inputFieldDistance;
        public Dropdown dropDownRelativeType;
        public Toggle toggleIsTextPositionLock;

        public Dropdown dropDownBL;

        /// <summary>
        /// Set true only at the very end of OnApply, so any early return from a failed check leaves
        /// it false.
        /// </summary>
        bool isApplyOK = false;

        // Use this for initialization
        void Start()
        {
            int i;

            gmeCanvasMain = GameObject.Find("CanvasMain");
            // Only logs the problem and carries on. The slider fields are still filled in.
            if (gmeCanvasMain == null)
                Debug.LogError("Error! Can't find Object \"CanvasMain\".");

            labObj2DSlider = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObject2DSlider;
            // The cast yields null for any other object type, and then the panel's controls keep
            // their designer defaults.
            if (labObj2DSlider == null)
                return;
            labObj2DSlider.gmeObj.GetComponent<Outline>().enabled = false;

            // LRValue
            inputFieldLength.text = labObj2DSlider.fLength.ToString("#0");
            inputFieldR.text = labObj2DSlider.fR.ToString("#0");
            inputFieldLeftData.text = labObj2DSlider.fMin.ToString(Lab3D.strNumberRule);
            inputFieldRightData.text = labObj2DSlider.fMax.ToString(Lab3D.strNumberRule);
            imageLeftColor.color = labObj2DSlider.colFill;
            imageRightColor.color = labObj2DSlider.colBG;
            imageHandleColor.color = labObj2DSlider.colHandle;
            imageRectColor.color = labObj2DSlider.colRect;

            dropDownPutType.value = labObj2DSlider.iPutType;

            textTitle.text = labObj2DSlider.showName;

            // Notes
            inputFieldNotes.text = labObj2DSlider.strHandleText;
            imageTextColor.color = labObj2DSlider.textColor;
            imageBGColor.color = labObj2DSlider.textBGColor;
            imageTextShadowColor.color = labObj2DSlider.textShadowColor;
            // The slider holds the cube root of the shadow depth, and OnApply cubes it back. A
            // depth of 8 shows as 2, and 0.125 shows as 0.5. This gives finer slider control near
            // small depths.
            sliderShadowDeep.value = Mathf.Pow(labObj2DSlider.fShadowDeep, 1.0f / 3.0f);

            // Matches the stored font name against the option labels. If no label matches, the
            // dropdown keeps its current selection, and OnApply then saves that selection instead.
            for (i = 0; i < dropDownFontName.options.Count; i++)
            {
                if (dropDownFontName.options[i].text == labObj2DSlider.textFont)
                {
                    dropDownFontName.value = i;
                    break;
                }
            }
            for (i = 0; i < dropDownFontStyle.options.Count; i++)
            {
                if (dropDownFontStyle.options[i].text == labObj2DSlider.textFontStyle)
                {
                    dropDownFontStyle.value = i;
                    break;
                }
            }

            inputFieldFontSize.text = labObj2DSlider.textSize.ToString("0");
            // Only the y component of vctHandleRelation is edited here. OnApply rebuilds it with x
            // and z set to 0.
            inputFieldDistance.text = labObj2DSlider.vctHandleRelation.y.ToString("#0");

            // Rebuilt on each open: index 0 is "None", followed by every other lab object's
            // showName in Lab3D.labObjs order. The slider itself is left out so it cannot link to
            // itself.
            dropDownRelativeType.options.Clear();
            dropDownRelativeType.options.Add(new UnityEngine.UI.Dropdown.OptionData("None"));
            foreach (LabObject labObjCC in Lab3D.labObjs)
            {
                if (labObjCC == labObj2DSlider)
                    continue;
                dropDownRelativeType.options.Add(new UnityEngine.UI.Dropdown.OptionData(labObjCC.showName));
            }
            dropDownRelativeType.value = 0;
            if (labObj2DSlider.labObjTextLink != null)
            {
                // Selection is by showName text, so if two objects share a showName the first
                // listed one is chosen.
                for (int j = 0; j < dropDownRelativeType.options.Count; j++)
                {
                    if (dropDownRelativeType.options[j].text == labObj2DSlider.labObjTextLink.showName)
                    {
                        dropDownRelativeType.value = j;
                        break;
                    }
                }
            }

            toggleIsTextPositionLock.isOn = labObj2DSlider.isTextPositionLock;

            // Index 0 is a blank entry meaning no BL. Each LabProgram.BLs[i] sits at index i + 1.
            // The caption is set by hand alongside each value change.
            dropDownBL.options.Clear();
            dropDownBL.options.Add(new UnityEngine.UI.Dropdown.OptionData(""));
            dropDownBL.value = 0;
            dropDownBL.captionText.text = dropDownBL.options[dropDownBL.value].text;

            // There is no break, so if several BL names equal strBL the last match stays selected.
            for (i = 0; i < LabProgram.BLs.Count; i++)
            {
                dropDownBL.options.Add(new UnityEngine.UI.Dropdown.OptionData(LabProgram.BLs[i].name));
                if (labObj2DSlider.strBL == LabProgram.BLs[i].name)
                {
                    dropDownBL.value = i + 1;
                    dropDownBL.captionText.text = dropDownBL.options[i + 1].text;
                }
            }
        }

        // Update is called once per frame
        void Update()
        {

        }

        /// <summary>
        /// Passes the swatch object and its current colour to CameraMain_S.ShowColorBox. The same
        /// pattern repeats for each colour handler below.
        /// </summary>
        public void OnImageLeftColorClick()
        {
            GameObject.Find("CanvasMain").GetComponent<CameraMain_S>().ShowColorBox(imageLeftColor.gameObject, imageLeftColor.color);
        }

        public void OnImageRightColorClick()
        {
            GameObject.Find("CanvasMain").GetComponent<CameraMain_S>().ShowColorBox(imageRightColor.gameObject, imageRightColor.color);
        }

        public void OnImageHandleColorClick()
        {
            GameObject.Find("CanvasMain").GetComponent<CameraMain_S>().ShowColorBox(imageHandleColor.gameObject, imageHandleColor.color);
        }

        public void OnImageRectColorClick()
        {
            GameObject.Find("CanvasMain").GetComponent<CameraMain_S>().ShowColorBox(imageRectColor.gameObject, imageRectColor.color);
        }

        public void OnImageTextColorClick()
        {
            GameObject.Find("CanvasMain").GetComponent<CameraMain_S>().ShowColorBox(imageTextColor.gameObject, imageTextColor.color);
        }

        public void OnImageTextGBColorClick()
        {
            GameObject.Find("CanvasMain").GetComponent<CameraMain_S>().ShowColorBox(imageBGColor.gameObject, imageBGColor.color);
        }

        public void OnImageShadowColor()
        {
            GameObject.Find("CanvasMain").GetComponent<CameraMain_S>().ShowColorBox(imageTextShadowColor.gameObject, imageTextShadowColor.color);
        }

        /// <summary>
        /// If any check in OnApply fails, the panel stays open with the message box pointing at the
        /// offending field.
        /// </summary>
        public void OnOkClick()
        {
            OnApply();
            if (isApplyOK)
                Destroy(gameObject);
        }

        /// <summary>
        /// Every field is parsed and range-checked before anything is written. Any failure returns
        /// with the slider object untouched.
        /// </summary>
        public void OnApply()
        {
            float fTemp;

            isApplyOK = false;

            // Length
            if (!float.TryParse(inputFieldLength.text, out fTemp))
            {
                Lab3D.ShowMessageBox("エラー！", "長さを入力してください", 0, inputFieldLength);
                return;
            }
            // Length must lie within 20 to 3000 inclusive. For example 19.9 and 3000.1 are
            // rejected, while 20 and 3000 pass.
            if (fTemp < 20f)
            {
                Lab3D.ShowMessageBox("エラー！", "長さが短すぎます。", 0, inputFieldLength);
                return;
            }
            if (fTemp > 3000f)
            {
                Lab3D.ShowMessageBox("エラー！", "長さが短すぎます。", 0, inputFieldLength);
                return;
            }
            // R
            if (!float.TryParse(inputFieldR.text, out fTemp))
            {
                Lab3D.ShowMessageBox("エラー！", "Rを入力してください", 0, inputFieldR);
                return;
            }
            // R must lie within 5 to 300 inclusive.
            if (fTemp < 5f)
            {
                Lab3D.ShowMessageBox("エラー！", "Rが小さすぎます。", 0, inputFieldR);
                return;
            }
            if (fTemp > 300f)
            {
                Lab3D.ShowMessageBox("エラー！", "Rが小さすぎます。", 0, inputFieldR);
                return;
            }
            // Value
            if (!float.TryParse(inputFieldLeftData.text, out fTemp))
            {
                Lab3D.ShowMessageBox("エラー！", "左値を入力してください", 0, inputFieldLeftData);
                return;
            }
            if (!float.TryParse(inputFieldRightData.text, out fTemp))
            {
                Lab3D.ShowMessageBox("エラー！", "右値を入力してください", 0, inputFieldRightData);
                return;
            }
            if (!float.TryParse(inputFieldFontSize.text, out fTemp))
            {
                Lab3D.ShowMessageBox("エラー！", "文字サイズを入力してください", 0, inputFieldFontSize);
                return;
            }
            // Font size must lie within 5 to 100 inclusive.
            if (fTemp < 5f)
            {
                Lab3D.ShowMessageBox("エラー！", "文字サイズが範囲外です。", 0, inputFieldFontSize);
                return;
            }
            if (fTemp > 100f)
            {
                Lab3D.ShowMessageBox("エラー！", "文字サイズが範囲外です。", 0, inputFieldFontSize);
                return;
            }
            if (!float.TryParse(inputFieldDistance.text, out fTemp))
            {
                Lab3D.ShowMessageBox("エラー！", "距離を入力してください", 0, inputFieldDistance);
                return;
            }
            // The distance may be negative. Only its magnitude is capped, so -3000 passes and
            // -3001 fails.
            if (Mathf.Abs(fTemp) > 3000f)
            {
                Lab3D.ShowMessageBox("エラー！", "距離は3000を超えることはできません。", 0, inputFieldDistance);
                return;
            }

            // float.Parse reparses the same texts that TryParse accepted above, so these calls
            // cannot fail at this point.
            labObj2DSlider.fLength = float.Parse(inputFieldLength.text);
            labObj2DSlider.fR = float.Parse(inputFieldR.text);
            labObj2DSlider.fMin = float.Parse(inputFieldLeftData.text);
            labObj2DSlider.fMax = float.Parse(inputFieldRightData.text);
            labObj2DSlider.colFill = imageLeftColor.color;
            labObj2DSlider.colBG = imageRightColor.color;
            labObj2DSlider.colHandle = imageHandleColor.color;
            labObj2DSlider.colRect = imageRectColor.color;
            labObj2DSlider.iPutType = dropDownPutType.value;

            // Notes
            labObj2DSlider.strHandleText = inputFieldNotes.text;

            labObj2DSlider.textColor = imageTextColor.color;
            labObj2DSlider.textBGColor = imageBGColor.color;
            labObj2DSlider.textShadowColor = imageTextShadowColor.color;
            // Cubes the slider value to undo the cube root taken in Start. A slider value of 0.5
            // stores 0.125.
            labObj2DSlider.fShadowDeep = sliderShadowDeep.value * sliderShadowDeep.value * sliderShadowDeep.value;
            labObj2DSlider.textFont = dropDownFontName.options[dropDownFontName.value].text;
            labObj2DSlider.textFontStyle = dropDownFontStyle.options[dropDownFontStyle.value].text;
            labObj2DSlider.textSize = float.Parse(inputFieldFontSize.text);

            labObj2DSlider.vctHandleRelation = new Vector3(0f, float.Parse(inputFieldDistance.text), 0f);

            // The selected option's label is kept as the link's show name. Choosing "None" takes
            // the else branch.
            labObj2DSlider.strTextLinkOtherObjectShowName = dropDownRelativeType.options[dropDownRelativeType.value].text;
            if (labObj2DSlider.strTextLinkOtherObjectShowName != "None")
            {
                // If this lookup yields null, textPosition keeps its previous value.
                labObj2DSlider.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DSlider.strTextLinkOtherObjectShowName);

                if (labObj2DSlider.labObjTextLink != null)
                {
                    // For objects whose GameObject name starts with one of these four prefixes,
                    // the offset is taken directly between world positions, per axis, in canvas
                    // units. For example, link x 300 minus slider x 100 with a canvas scale of 0.5
                    // gives 400.
                    if (labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectHandle")
                        || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
                        || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectPlayerAvatar")
                        || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable"))
                    {
                        labObj2DSlider.textPosition = new Vector2((labObj2DSlider.labObjTextLink.gmeObj.transform.position.x - labObj2DSlider.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x, (labObj2DSlider.labObjTextLink.gmeObj.transform.position.y - labObj2DSlider.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
                    }
                    else
                    {
                        // For all other linked objects, the link's world position is first
                        // projected to screen space by the main camera. The slider's own position
                        // is then subtracted, and the result is divided by the canvas x scale for
                        // both axes.
                        Vector2 v2TextLinkPos = Camera.main.WorldToScreenPoint(labObj2DSlider.labObjTextLink.gmeObj.transform.position);
                        labObj2DSlider.textPosition = (v2TextLinkPos - (Vector2)labObj2DSlider.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
                    }
                }
            }
            else
            {
                // With no link, textPosition is set to the slider's own position rather than an
                // offset.
                labObj2DSlider.textPosition = (Vector2)labObj2DSlider.gmeObj.transform.position;
                labObj2DSlider.labObjTextLink = null;
            }
            labObj2DSlider.isTextPositionLock = toggleIsTextPositionLock.isOn;

            // Index 0 is the blank entry. Any other index uses the caption, which the dropdown
            // shows as the chosen BL name.
            if (dropDownBL.value == 0)
                labObj2DSlider.strBL = "";
            else
                labObj2DSlider.strBL = dropDownBL.captionText.text;

            // Flags the object as changed, and is set only after every field has been written.
            labObj2DSlider.isChanged = true;

            isApplyOK = true;
        }
    }
