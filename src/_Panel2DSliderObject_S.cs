/*
 * Drives a 2D UI slider that stands for a lab object and is bound by name to a program variable.
 * Awake builds a LabObject2DSlider record with default text, menu and transform settings, caches
 * three fonts from scene text objects and registers the record in Lab3D.labObjs. Start resolves
 * the camera, the canvas and an optional linked object, then forces a full Refresh. Each
 * LateUpdate rebuilds the handle label, either pushes the slider value into the variable while the
 * handle is held or pulls the variable into the slider, and repositions the panel relative to a
 * linked object. Touch and mouse handlers select the object and open the shared popup menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using System;
using System.Runtime.CompilerServices;
using Valve.VR;

public class _Panel2DSliderObject_S : MonoBehaviour
{
    public Image image;
    public Outline outLine;
    public GameObject gmeSlider;
    public Slider slider;
    public Image imageBackground;
    public Image imageFill;
    public Image imageHandle;
    public GameObject gmePanelTextHandle;
    public Image imagePanelTextHandle;
    public Text textHandle;
    public Shadow shadowTextHandle;
    public GameObject gmeTextTiShi;
    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    /// <summary>
    /// Found by name in Start; its localScale converts between screen or world offsets and the
    /// canvas-unit offset stored in textPosition.
    /// </summary>
    private GameObject gmeCanvasMain;
    public GameObject text_Arial;
    public GameObject text_simhei;
    public GameObject text_simkai;
    /// <summary>
    /// Taken in Awake from the Text components of three objects under TextTiShi; Refresh picks one
    /// of them according to textFont.
    /// </summary>
    private Font font_Arial;
    private Font font_simhei;
    private Font font_simkai;

    //是否Handle是否被按下
    private Boolean isHandleDown = false;

    /// <summary>
    /// Record shared through Lab3D.labObjs; setting its isChanged flag makes the next Refresh
    /// reapply sizes, colours, rotation and slider range.
    /// </summary>
    public LabObject2DSlider labObj2DSlider;


    /// <summary>
    /// Reset on every frame without exactly one touch, so while a touch lasts it holds roughly the
    /// touch start time; a touch ending counts as a long press only after more than 0.5 s.
    /// </summary>
    private float fTouchTime;
    private Boolean isTouchMoved;
    private Vector2 vctTouchPosition;
    /// <summary>
    /// Last seen screen size; both start at 0, so the first LateUpdate always takes the resize
    /// branch and runs ReSetPosition.
    /// </summary>
    private float fScreenWidth;
    private float fScreenHeight;

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        int iSuffix;

        //参数
        labObj2DSlider = new LabObject2DSlider();
        labObj2DSlider.gmeObj = this.gameObject;
        // The global counter is read and then incremented, so each slider created through this
        // path gets a distinct object name.
        this.gameObject.name = "Panel2DSlider" + Lab3D.ObjNameNO++;
        labObj2DSlider.name = this.gameObject.name;

        // The search starts from the number just used in the object name and restarts at index 0
        // after every clash, so it ends only when no registered record shares the showName; e.g.
        // with 5 and 6 taken, it tries 5, then 6, then settles on 7.
        iSuffix = 0;
        labObj2DSlider.showName = "Panel2DSlider" + (Lab3D.ObjNameNO - 1 + iSuffix);
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (!ReferenceEquals(Lab3D.labObjs[i], labObj2DSlider)
                && labObj2DSlider.showName == Lab3D.labObjs[i].showName)
            {
                iSuffix++;
                labObj2DSlider.showName = "Panel2DSlider" + (Lab3D.ObjNameNO - 1 + iSuffix);
                i = -1;
            }
        }

        labObj2DSlider.textString = "Panel2DSlider";
        labObj2DSlider.textFont = "黑体";
        labObj2DSlider.textColor = new Color(1f, 1f, 1f, 1f);
        labObj2DSlider.textSize = 15;
        labObj2DSlider.textBGColor = new Color(1f, 1f, 1f, 0.125f);
        labObj2DSlider.isTextShadow = true;
        labObj2DSlider.textShadowColor = new Color(0f, 0f, 0f, 0f);
        labObj2DSlider.isTextActive = true;
        labObj2DSlider.textFontStyle = "Nor";
        labObj2DSlider.iTextLookAtType = 0;
        labObj2DSlider.textEulerAngles = Vector3.zero;
        labObj2DSlider.isText3D = false;
        // The string "Null" means no link; Start looks up a linked object only when the name
        // differs from it.
        labObj2DSlider.strTextLinkOtherObjectShowName = "Null";

        labObj2DSlider.limitPXType = 0;
        labObj2DSlider.limitPYType = 0;
        labObj2DSlider.limitPZType = 0;
        labObj2DSlider.limitEXType = 0;
        labObj2DSlider.limitEYType = 0;
        labObj2DSlider.limitEZType = 0;
        labObj2DSlider.limitVXType = 0;
        labObj2DSlider.limitVYType = 0;
        labObj2DSlider.limitVZType = 0;


        labObj2DSlider.prefabName = "Panel2DSliderObject";
        labObj2DSlider.type = "Panel2DSlider";
        labObj2DSlider.parentName = "";

        // The transform as it stands when the object wakes is kept as the initial state.
        labObj2DSlider.position0 = this.transform.position;
        labObj2DSlider.eulerAngles0 = this.transform.eulerAngles;
        labObj2DSlider.scale0 = this.transform.localScale;

        labObj2DSlider.isRigidbody = false;
        labObj2DSlider.isSeparateXZ = false;
        labObj2DSlider.isCastShadows = true;

        // Two menu entries, both with state 2; PopMenu shows this menu with iShowType 2.
        labObj2DSlider.labMenu = new LabMenu();
        labObj2DSlider.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj2DSlider.labMenu.isShowing = false;
        labObj2DSlider.labMenu.iCount = 2;
        labObj2DSlider.labMenu.strMenu = new string[2];
        labObj2DSlider.labMenu.strMenu[0] = "未选中扳机选择状态";
        labObj2DSlider.labMenu.strMenu[1] = "被选中但未抓取";
        labObj2DSlider.labMenu.iMenuState = new int[2];
        labObj2DSlider.labMenu.iMenuState[0] = 2;
        labObj2DSlider.labMenu.iMenuState[1] = 2;
        labObj2DSlider.isMenuEnable = true;

        labObj2DSlider.settingDialogName = "SettingPanel2DSlider";

        text_Arial = GameObject.Find("TextTiShi/Text_Arial");
        text_simhei = GameObject.Find("TextTiShi/Text_simhei");
        text_simkai = GameObject.Find("TextTiShi/Text_simkai");

        font_Arial = text_Arial.GetComponent<Text>().font;
        font_simhei = text_simhei.GetComponent<Text>().font;
        font_simkai = text_simkai.GetComponent<Text>().font;

        // Registered only after the name search, so that search compares only against objects
        // already in the list.
        Lab3D.labObjs.Add(labObj2DSlider);
    }

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        gmeCameraMain = GameObject.Find("Cameramain");
        if (gmeCameraMain == null)
        {
            Debug.Log("gmeCameraMain == null");
        }

        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();

        gmeCanvasMain = GameObject.Find("PanelVRMenu");
        if (gmeCanvasMain == null)
        {
            Debug.LogError("出错了！");
        }

        // The link is resolved once, by showName, after every object's Awake has run.
        if(labObj2DSlider.strTextLinkOtherObjectShowName != "Null")
        {
            labObj2DSlider.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DSlider.strTextLinkOtherObjectShowName);
        }

        isHandleDown = false;

        // Forcing isChanged lets the first Refresh apply fonts, sizes, colours and the slider
        // range.
        labObj2DSlider.isChanged = true;
        Refresh();
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Only the last clicked object keeps the outline and the selected layer; any other object
        // is dropped back to LabObject here every frame.
        if (this.gameObject.layer != LayerMask.NameToLayer("LabSelected")
            || Lab3D.lastSelectedGmeObjName != this.gameObject.name)
        {
            outLine.enabled = false;
            this.gameObject.layer = LayerMask.NameToLayer("LabObject");
        }

        // A single finger held for more than 0.5 s and lifted without moving more than 10 px opens
        // the menu, but only if the object is selected.
        if (Input.touchCount == 1)
        {
            Touch oneFinger = Input.GetTouch(0);

            switch (oneFinger.phase)
            {
                case TouchPhase.Began:
                    vctTouchPosition = oneFinger.position;
                    break;

                case TouchPhase.Ended:
                    if (Time.realtimeSinceStartup - fTouchTime > 0.5 && isTouchMoved == false)
                    {
                        fTouchTime = Time.realtimeSinceStartup;
                        if (this.gameObject.layer == LayerMask.NameToLayer("LabSelected"))
                        {
                            PopMenu();
                        }
                    }
                    break;
            }

            // Any drift beyond 10 pixels from the start point marks the touch as a drag, which
            // blocks the menu until the touch ends.
            if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10)
            {
                fTouchTime = Time.realtimeSinceStartup;
                isTouchMoved = true;
            }
        }
        else
        {
            // Any frame without exactly one touch clears the drag flag and restarts the timer.
            fTouchTime = Time.realtimeSinceStartup;
            isTouchMoved = false;
        }
    }

    /// <summary>
    /// 重新设置当前Text的位置
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ReSetPosition()
    {
        // Stores textPosition as the offset from this panel to the linked object in canvas units,
        // or the panel's own 2D position when there is no link; e.g. link at x 300, panel at x
        // 200, canvas scale 0.5 gives an offset of 200.
        if(labObj2DSlider.labObjTextLink != null)
        {
            // A destroyed linked object compares equal to null in Unity, so the link is dropped.
            if (labObj2DSlider.labObjTextLink.gmeObj == null)
            {
                labObj2DSlider.labObjTextLink = null;
                return;
            }

            // Objects with these name prefixes are positioned by their transform directly; any
            // other linked object is first projected through Camera.main into screen pixels.
            if (labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable")
                || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
                || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectSphere")
                || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectCube")
                )
            {
                labObj2DSlider.textPosition =
                    (Vector3)new Vector2(
                        (labObj2DSlider.labObjTextLink.gmeObj.transform.position.x - labObj2DSlider.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                        (labObj2DSlider.labObjTextLink.gmeObj.transform.position.y - labObj2DSlider.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y
                        );
            }
            else
            {
                Vector2 vctPosition;
                // In this branch both axes are divided by the canvas x scale.
                vctPosition = (Vector2)Camera.main.WorldToScreenPoint(labObj2DSlider.labObjTextLink.gmeObj.transform.position);
                labObj2DSlider.textPosition =
                    (Vector3)((vctPosition - (Vector2)labObj2DSlider.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x);
            }
        }
        else
        {
            labObj2DSlider.textPosition = (Vector3)(Vector2)labObj2DSlider.gmeObj.transform.position;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void LateUpdate()
    {
        int iTmp;
        int tmp;

        // On a resize the panel scale goes back to 1 and the stored offset is recomputed.
        if (Screen.width != fScreenWidth || Screen.height != fScreenHeight)
        {
            labObj2DSlider.isChanged = true;
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            ReSetPosition();
        }

        // Refresh runs every frame for the label text; its layout part runs only when isChanged is
        // set.
        Refresh();

        // While the handle is held, the slider drives the variable; otherwise the variable drives
        // the slider.
        if (isHandleDown)
        {
            // An index of -1 means no variable named strBL exists; the hint object is then shown
            // instead.
            iTmp = LabProgram.NameToIndex(labObj2DSlider.strBL);
            if (iTmp != -1)
            {
                gmeTextTiShi.gameObject.SetActive(false);

                // Variables whose type is "label" are not written from the slider.
                if (LabProgram.BLs[iTmp].strType != "label")
                {
                    LabProgram.BLs[iTmp].strValue = slider.value.ToString(Lab3D.strNumberRule);

                    // A name containing the member separator is split into an object name and a
                    // parameter name; with a one-character separator at index 4 of a 9-character
                    // name, characters 0 to 3 name the object and 5 to 8 the parameter.
                    tmp = LabProgram.BLs[iTmp].name.IndexOf(Lab3D.strSymbolMemberIntervalIsDot);
                    if (tmp != -1)
                    {
                        string strObjName = LabProgram.BLs[iTmp].name.Substring(0, tmp);
                        string strParamName = LabProgram.BLs[iTmp].name.Substring(tmp + 1, LabProgram.BLs[iTmp].name.Length - tmp - 1);

                        LabObject labObj = Lab3D.FindLabObjectByShowName(strObjName);
                        if (labObj != null)
                        {
                            // The new value is placed in LabProgram.strValue_tmp just before the
                            // message, which carries only the parameter name.
                            LabProgram.strValue_tmp = LabProgram.BLs[iTmp].strValue;
                            labObj.gmeObj.SendMessage("SetParameter", strParamName);
                        }
                    }
                }
            }
            else
            {
                gmeTextTiShi.SetActive(true);
                gmeTextTiShi.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            }
        }
        else
        {
            iTmp = LabProgram.NameToIndex(labObj2DSlider.strBL);
            if (iTmp != -1)
            {
                gmeTextTiShi.gameObject.SetActive(false);

                // When the variable's strValue does not parse as a float, the slider keeps its
                // current value.
                float fValue;
                // When the variable's value does not parse as a float, the slider keeps its
                // current value.
                if (!float.TryParse(LabProgram.BLs[iTmp].strValue, out fValue))
                {
                    fValue = slider.value;
                }
                // An empty range (fMax equal to fMin) pins the slider to fMin.
                if (Mathf.Abs(labObj2DSlider.fMax - labObj2DSlider.fMin) > 0f)
                {
                    slider.value = fValue;
                }
                else
                {
                    slider.value = labObj2DSlider.fMin;
                }
            }
            else
            {
                gmeTextTiShi.SetActive(true);
                gmeTextTiShi.transform.eulerAngles = new Vector3(0f, 0f, 0f);
            }
        }

        // When selected and unlocked, only the offset is recomputed, so the panel stays where it
        // was dragged. When locked with no link, it snaps back to textPosition. When unselected
        // with no link, it is left alone.
        if (this.gameObject.layer == LayerMask.NameToLayer("LabSelected"))
        {
            if (labObj2DSlider.isTextPositionLock == false)
            {
                ReSetPosition();
                return;
            }

            if (labObj2DSlider.labObjTextLink == null)
            {
                this.transform.position = labObj2DSlider.textPosition;
                return;
            }
        }
        else if (labObj2DSlider.labObjTextLink == null)
        {
            return;
        }

        if (labObj2DSlider.labObjTextLink.gmeObj == null)
        {
            labObj2DSlider.labObjTextLink = null;
            return;
        }

        // The panel follows its link: link position minus the offset times the canvas scale, with
        // z dropped; e.g. link at x 300, offset 200, scale 0.5 places it at x 200.
        if (labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable")
            || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
            || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectSphere")
            || labObj2DSlider.labObjTextLink.gmeObj.name.StartsWith("LabObjectCube")
            )
        {
            this.transform.position =
           (Vector3)(Vector2)(labObj2DSlider.labObjTextLink.gmeObj.transform.position -
            labObj2DSlider.textPosition * gmeCanvasMain.transform.localScale.x);
        }
        else
        {
            this.transform.position =
                (Vector3)(Vector2)(Camera.main.WorldToScreenPoint(labObj2DSlider.labObjTextLink.gmeObj.transform.position) -
                labObj2DSlider.textPosition * gmeCanvasMain.transform.localScale.x);
        }
    }

    /// <summary>
    /// 设置图片
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Refresh()
    {
        string strText;
        int i;
        float sf;

        // Placeholders of the form /$name$/ in strHandleText are replaced by variable values;
        // values that parse as floats are reformatted with strNumberRule, and any other value is
        // inserted as it is.
        strText = labObj2DSlider.strHandleText;

        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            if (strText.Contains("/$" + LabProgram.BLs[i].name + "$/"))
            {
                if (float.TryParse(LabProgram.BLs[i].strValue, out sf))
                {
                    strText =
                        strText.Replace("/$" + LabProgram.BLs[i].name + "$/", sf.ToString(Lab3D.strNumberRule));
                }
                else
                {
                    strText =
                        strText.Replace("/$" + LabProgram.BLs[i].name + "$/", LabProgram.BLs[i].strValue);
                }
            }
        }

        // Text and style are reapplied only when the label text changed or a full refresh was
        // requested.
        if (textHandle.text != strText || labObj2DSlider.isChanged)
        {
            textHandle.fontSize = (int)labObj2DSlider.textSize;

            // An unrecognised font or style name leaves the current font or style unchanged.
            if (labObj2DSlider.textFont == "Arial加粗")
            {
                textHandle.font = font_Arial;
            }
            else if (labObj2DSlider.textFont == "黑体")
            {
                textHandle.font = font_simhei;
            }
            else if (labObj2DSlider.textFont == "宋体")
            {
                textHandle.font = font_simkai;
            }

            if (labObj2DSlider.textFontStyle == "Nor")
            {
                textHandle.fontStyle = FontStyle.Normal;
            }
            else if (labObj2DSlider.textFontStyle == "Bold")
            {
                textHandle.fontStyle = FontStyle.Bold;
            }
            else if (labObj2DSlider.textFontStyle == "Italic")
            {
                textHandle.fontStyle = FontStyle.Italic;
            }
            else if (labObj2DSlider.textFontStyle == "BlodItalic")
            {
                textHandle.fontStyle = FontStyle.BoldAndItalic;
            }

            textHandle.text = strText;

            textHandle.color = labObj2DSlider.textColor;

            shadowTextHandle.effectColor = labObj2DSlider.textShadowColor;
            // The shadow is offset by fShadowDeep to the right and downward.
            shadowTextHandle.effectDistance = new Vector2(labObj2DSlider.fShadowDeep, -labObj2DSlider.fShadowDeep);

            imagePanelTextHandle.color = labObj2DSlider.textBGColor;

            // In play modes 0 and 2 the background fits the text plus 8 px exactly; in other modes
            // it only grows when the text is wider, and never shrinks.
            if (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 2)
            {
                gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta =
                new Vector2(textHandle.preferredWidth + 8, textHandle.preferredHeight + 8);
            }
            else if (textHandle.preferredWidth + 8 > gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta.x)
            {
                gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta =
                new Vector2(textHandle.preferredWidth + 8, textHandle.preferredHeight + 8);
            }
        }

        if (labObj2DSlider.isChanged == false)
        {
            return;
        }

        // Cleared here, so the layout below runs once per change.
        labObj2DSlider.isChanged = false;

        //根据R调解参数 
        float R;
        // fR of 20 gives scale 1. The width is divided by R so the scaled length still equals
        // fLength; e.g. fR 40 gives R 2, width 100 scaled by 2 is 200 px.
        R = labObj2DSlider.fR / 20;

        gmeSlider.transform.localScale = new Vector3(R, R, R);
        gmeSlider.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj2DSlider.fLength / R, 20);

        imageBackground.color = labObj2DSlider.colBG;
        imageFill.color = labObj2DSlider.colFill;
        imageHandle.color = labObj2DSlider.colHandle;

        image.color = labObj2DSlider.colRect;

        //设置顺时针还是逆时针
        if (labObj2DSlider.iPutType == 0)
        {
            //设定Slider,顺时针
            gmeSlider.transform.localEulerAngles = new Vector3(0, 0, 0);
            // Horizontal layout: the label panel sits at vctHandleRelation from the handle, scaled
            // to the canvas, and the outer rect is sized along x.
            gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position +
                labObj2DSlider.vctHandleRelation * (gmeCanvasMain.transform.localScale.x);
            base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj2DSlider.fLength + 16, R * 20 + 12);
        }
        else if (labObj2DSlider.iPutType == 1)
        {
            //设定Slider，逆时针
            gmeSlider.transform.localEulerAngles = new Vector3(0, 0, 90);
            // Vertical layout rotates the slider by 90 degrees and swaps the x and y parts of the
            // label offset. Other iPutType values leave rotation and size untouched.
            gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position +
                new Vector3(labObj2DSlider.vctHandleRelation.y * (gmeCanvasMain.transform.localScale.x),
                labObj2DSlider.vctHandleRelation.x * (gmeCanvasMain.transform.localScale.x), 0);
            base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(R * 20 + 12, labObj2DSlider.fLength + 16);
        }

        slider.maxValue = labObj2DSlider.fMax;
        slider.minValue = labObj2DSlider.fMin;

        // A reversed range is swapped so that minValue is below maxValue, and the slider is turned
        // a further 180 degrees so it runs the other way; e.g. fMin 10 and fMax 0 become 0 to 10,
        // flipped.
        if (labObj2DSlider.fMax < labObj2DSlider.fMin)
        {
            slider.maxValue = labObj2DSlider.fMin;
            slider.minValue = labObj2DSlider.fMax;
            gmeSlider.transform.localEulerAngles = new Vector3(0, 0, gmeSlider.transform.localEulerAngles.z + 180);
        }
    }

    /// <summary>
    /// 改变位置
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnSliderValueChanged()
    {
        // Keeps the label panel at the same offset from the handle that Refresh uses, for both
        // layouts.
        if (labObj2DSlider.iPutType == 0)
        {
            gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position +
            labObj2DSlider.vctHandleRelation * (gmeCanvasMain.transform.localScale.x);
        }
        else if (labObj2DSlider.iPutType == 1)
        {
            gmePanelTextHandle.transform.position = imageHandle.gameObject.transform.position +
            new Vector3(labObj2DSlider.vctHandleRelation.y * (gmeCanvasMain.transform.localScale.x),
            labObj2DSlider.vctHandleRelation.x * (gmeCanvasMain.transform.localScale.x), 0);
        }
        else
        {
            return;
        }
    }

    /// <summary>
    /// 鼠标按下OnHandleDown
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHandleDown()
    {
        // Held-handle state switches LateUpdate to writing the slider value into the variable;
        // OnHandleUp switches it back to reading.
        isHandleDown = true;
    }

    /// <summary>
    /// 鼠标抬起OnHandleUp
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnHandleUp()
    {
        isHandleDown = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseDown()
    {
        // Marks this object as the last selected one; Update clears the outline and layer once
        // another name is recorded there.
        Lab3D.lastSelectedGmeObjName = this.gameObject.name;
        this.gameObject.layer = LayerMask.NameToLayer(Lab3D.strLayerLabSelected);
        outLine.enabled = true;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseUp()
    {
        // Only mouse states 2 and 3 open the menu on release.
        if (Lab3D.mouseState == 2 || Lab3D.mouseState == 3)
        {
            PopMenu();
        }
    }


    /// <summary>
    /// 出现的菜单
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PopMenu()
    {
        int i;

        // One popup panel is shared by all objects; it is bound to this record and re-laid out by
        // ReRect before it is placed.
        cameraMain_S.gmePanelPopMenu_nor.SetActive(true);

        labObj2DSlider.labMenu.iShowType = 2;

        Canvas3Script scrpt = cameraMain_S.gmePanelPopMenu_nor.GetComponent<Canvas3Script>();
        scrpt.labObj = labObj2DSlider;
        scrpt.ReRect();

        Lab3D.menuLabObject = labObj2DSlider;

        // The menu is placed 15 px to the right of the mouse.
        cameraMain_S.gmePanelPopMenu_nor.transform.position = Input.mousePosition + new Vector3(15, 0, 0);

        i = cameraMain_S.gmePanelPopMenu_nor.transform.parent.childCount;
        // Moving the menu to the last sibling index makes it draw above its sibling UI elements.
        cameraMain_S.gmePanelPopMenu_nor.transform.SetSiblingIndex(i - 1);

        Lab3D.isMouseCtrlButton = false;
    }

    /// <summary>
    /// 设置属性面板
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPropertyPanel()
    {
    }
}
