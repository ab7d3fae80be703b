/*
 * Draws a draggable 2D visual aid on the UI canvas: an arrow from the object's origin to a handle
 * (type 1), or a rectangle spanned by the origin and a handle (type 2). The handle offset is kept
 * in sync with the two program variables named in strBL_x and strBL_y. Awake builds a
 * LabObject2DVisualData record with defaults and adds it to Lab3D.labObjs. Start resolves scene
 * objects and the text link. Each frame, Update tracks dragging and touch, LateUpdate exchanges
 * values between handle and variables and follows a linked object, and Refresh redraws. Any step
 * that alters geometry or style sets the record's isChanged flag, and Refresh clears it after
 * rebuilding.
 */
using UnityEngine;
using UnityEngine.UI;

public class _Panel2DVisualDataObject_S : MonoBehaviour {
    /// <summary>
    /// Type 1 parts: the line is stretched and rotated so it points from the origin to the control
    /// image.
    /// </summary>
    public Image imageControlVector, imageLine;//angle
    public RectTransform rectTransformLine;
    /// <summary>
    /// Type 2 parts: the rect is sized and mirrored so it spans from the origin to the control box.
    /// </summary>
    public Image imageControlBox, imageRect;//size
    public RectTransform rectTransformRect;
    /// <summary>
    /// Text panel that follows the active handle at the offset vctHandleRelation.
    /// </summary>
    public GameObject gmePanelTextHandle;
    public Image imagePanelTextHandle;
    public Text textHandle;
    public Shadow shadowTextHandle;
    /// <summary>
    /// Enabled only while the object sits on the layer named by Lab3D.sZhCn[1978].
    /// </summary>
    public Outline outLineLine, outLineRect, outLineVector, outLineBox;
    public GameObject gmeTextTiShi;

    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    GameObject gmeCanvasMain;

    /// <summary>
    /// Refresh picks one of these three fonts by comparing textFont with entries of Lab3D.sZhCn.
    /// </summary>
    public GameObject text_Arial, text_simhei, text_simkai;
    Font font_Arial, font_simhei, font_simkai;
    /// <summary>
    /// True between OnHandleDown and OnHandleUp. It decides whether LateUpdate writes the handle
    /// into the variables or reads the variables into the handle.
    /// </summary>
    bool isHandleDown;
    public LabObject2DVisualData labObj2DVisualData;
    #region gesture
    /// <summary>
    /// Stays 0 if the name matches neither prefix in Awake; Refresh, the outline code and
    /// OnHandleDown then take the box branch.
    /// </summary>
    int iType;//1 = vector, 2 = box
    /// <summary>
    /// Reset on every frame that does not have exactly one touch, so during a single touch it holds
    /// the start time unless the finger moves.
    /// </summary>
    float fTouchTime;//long press
    /// <summary>
    /// Set once the finger strays more than 10 pixels from where it began; cleared only when the
    /// touch count is no longer one.
    /// </summary>
    bool isTouchMoved;
    Vector2 vctTouchPosition;
    #endregion
    #region reset position
    /// <summary>
    /// Screen size cache for resize detection, last relative handle values for change detection,
    /// and the pointer-to-handle grab offset recorded on press.
    /// </summary>
    float fScreenWidth, fScreenHeight, fOldRelativeX, fOldRelativeY, fDx, fDy;
    #endregion
    #region Awake
    void Awake() {
        text_Arial = GameObject.Find(Lab3D.sZhCn[7705] + Lab3D.sZhCn[7706]);
        text_simhei = GameObject.Find(Lab3D.sZhCn[7705] + Lab3D.sZhCn[7707]);
        text_simkai = GameObject.Find(Lab3D.sZhCn[7705] + Lab3D.sZhCn[7708]);
        font_Arial = text_Arial.GetComponent<Text>().font;
        font_simhei = text_simhei.GetComponent<Text>().font;
        font_simkai = text_simkai.GetComponent<Text>().font;
        rectTransformLine = imageLine.gameObject.GetComponent<RectTransform>();
        rectTransformRect = imageRect.gameObject.GetComponent<RectTransform>();

        labObj2DVisualData = new LabObject2DVisualData();
        labObj2DVisualData.gmeObj = gameObject;
        // The name prefix picks the type. ObjNameNO is post-incremented, so the new name carries
        // the old counter value, and ObjNameNO - 1 below recovers that same number.
        if (gameObject.name.StartsWith(Lab3D.sZhCn[10772])) {
            gameObject.name = Lab3D.sZhCn[10775] + Lab3D.ObjNameNO++;
            iType = 1;
        } else if (gameObject.name.StartsWith(Lab3D.sZhCn[10780])) {
            gameObject.name = Lab3D.sZhCn[10783] + (Lab3D.ObjNameNO++);
            iType = 2;
        }
        labObj2DVisualData.name = gameObject.name;

        #region unique show name
        // Tries prefix + number, then number + 1, and so on, until no other record in
        // Lab3D.labObjs has that show name. Example: counter value 5 with "prefix5" already taken
        // gives "prefix6". ReferenceEquals keeps this record from matching itself.
        int iNameOffset = 0;
        bool isNameUsed = true;
        while (isNameUsed) {
            if (iType == 1)
                labObj2DVisualData.showName = Lab3D.sZhCn[7723] + (Lab3D.ObjNameNO - 1 + iNameOffset);
            else if (iType == 2)
                labObj2DVisualData.showName = Lab3D.sZhCn[10785] + (Lab3D.ObjNameNO - 1 + iNameOffset);

            isNameUsed = false;
            for (int i = 0; i < Lab3D.labObjs.Count; i++) {
                if (!ReferenceEquals(Lab3D.labObjs[i], labObj2DVisualData) && labObj2DVisualData.showName == Lab3D.labObjs[i].showName) {
                    iNameOffset++;
                    isNameUsed = true;
                    break;
                }
            }
        }
        #endregion

        labObj2DVisualData.parentName = "";
        if (iType == 1) {
            labObj2DVisualData.prefabName = Lab3D.sZhCn[10773];
            labObj2DVisualData.type = Lab3D.sZhCn[10774];
        } else if (iType == 2) {
            labObj2DVisualData.prefabName = Lab3D.sZhCn[10781];
            labObj2DVisualData.type = Lab3D.sZhCn[10782];
        }
        // The transform at creation is stored as the record's base position, rotation and scale;
        // Refresh reapplies eulerAngles0 on each rebuild.
        labObj2DVisualData.position0 = transform.position;
        labObj2DVisualData.eulerAngles0 = transform.eulerAngles;
        labObj2DVisualData.scale0 = transform.localScale;
        labObj2DVisualData.isCastShadows = true;
        labObj2DVisualData.isRigidbody = false;
        labObj2DVisualData.isSeparateXZ = false;
        labObj2DVisualData.limitPXType = 0;
        labObj2DVisualData.limitPYType = 0;
        labObj2DVisualData.limitPZType = 0;
        labObj2DVisualData.limitEXType = 0;
        labObj2DVisualData.limitEYType = 0;
        labObj2DVisualData.limitEZType = 0;
        labObj2DVisualData.limitVXType = 0;
        labObj2DVisualData.limitVYType = 0;
        labObj2DVisualData.limitVZType = 0;
        if (iType == 1) {
            // Type 1 gives line and handle the same colour; type 2 fills the rect with
            // half-transparent white and keeps that handle colour.
            labObj2DVisualData.colRect = new Color(1f, .64705882352941176470588235294118f, .29411764705882352941176470588235f);
            labObj2DVisualData.colControl = new Color(1f, .64705882352941176470588235294118f, .29411764705882352941176470588235f);
        } else if (iType == 2) {
            labObj2DVisualData.colRect = new Color(1f, 1f, 1f, .5f);
            labObj2DVisualData.colControl = new Color(1f, .64705882352941176470588235294118f, .29411764705882352941176470588235f);
        }
        // Default label is the type prefix without a number; any type other than 1 falls to the
        // box text.
        if (iType == 1)
            labObj2DVisualData.textString = Lab3D.sZhCn[7723];
        else
            labObj2DVisualData.textString = Lab3D.sZhCn[10785];
        labObj2DVisualData.textColor = new Color(1f, 1f, 1f, 1f);
        labObj2DVisualData.textSize = 15f;
        labObj2DVisualData.isTextActive = true;
        labObj2DVisualData.isTextShadow = true;
        labObj2DVisualData.isText3D = false;
        labObj2DVisualData.textEulerAngles = Vector3.zero;
        // The shadow colour is fully transparent, so no shadow shows even though isTextShadow is
        // true.
        labObj2DVisualData.textShadowColor = new Color(0, 0, 0, 0);
        labObj2DVisualData.textFont = Lab3D.sZhCn[7710];
        labObj2DVisualData.textFontStyle = Lab3D.sZhCn[10778];
        labObj2DVisualData.textBGColor = new Color(1f, 1f, 1f, 0.125f);
        labObj2DVisualData.iTextLookAtType = 0;
        // This sentinel means no text link; Start only looks up a linked object when the value
        // differs from it.
        labObj2DVisualData.strTextLinkOtherObjectShowName = Lab3D.sZhCn[11478];
        labObj2DVisualData.isMenuEnable = true;
        // A two-entry context menu, both entries with state 2, used by PopMenu.
        labObj2DVisualData.labMenu = new LabMenu();
        labObj2DVisualData.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObj2DVisualData.labMenu.iCount = 2;
        labObj2DVisualData.labMenu.strMenu = new string[2];
        labObj2DVisualData.labMenu.iMenuState = new int[2];
        labObj2DVisualData.labMenu.isShowing = false;
        labObj2DVisualData.labMenu.strMenu[0] = Lab3D.sZhCn[7704];
        labObj2DVisualData.labMenu.iMenuState[0] = 2;
        labObj2DVisualData.labMenu.strMenu[1] = Lab3D.sZhCn[10779];
        labObj2DVisualData.labMenu.iMenuState[1] = 2;
        labObj2DVisualData.settingDialogName = Lab3D.sZhCn[10776];
        Lab3D.labObjs.Add(labObj2DVisualData);
    }
    #endregion
    #region Start
    void Start() {
        // The camera and canvas are found by name, and a missing one is only logged. The canvas
        // scale is used in every text-link offset calculation.
        gmeCameraMain = GameObject.Find(Lab3D.sZhCn[1786]);
        if (gmeCameraMain == null) {
            Debug.Log(Lab3D.sZhCn[10790]);
        }
        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
        gmeCanvasMain = GameObject.Find(Lab3D.sZhCn[10788]);
        if (gmeCanvasMain == null) {
            Debug.LogError(Lab3D.sZhCn[10789]);
        }
        // FindLabObjectByShowName may yield null, which LateUpdate treats as having no link.
        if (labObj2DVisualData.strTextLinkOtherObjectShowName != Lab3D.sZhCn[11478]) {
            labObj2DVisualData.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DVisualData.strTextLinkOtherObjectShowName);
        }

        // Forcing isChanged makes the first Refresh build the geometry even though no value has
        // changed yet.
        isHandleDown = false;
        labObj2DVisualData.isChanged = true;
        Refresh();
    }
    #endregion
    #region Update
    void Update() {
        // The object keeps the selected layer only while it is also Lab3D.lastSelectedGmeObjName.
        // In every other case it is moved to the layer named by Lab3D.sZhCn[1974] each frame, so
        // selecting another object drops this one.
        if (gameObject.layer != LayerMask.NameToLayer(Lab3D.sZhCn[1978]) || Lab3D.lastSelectedGmeObjName != gameObject.name)
            gameObject.layer = LayerMask.NameToLayer(Lab3D.sZhCn[1974]);

        // Screen pointer minus object position minus grab offset, divided by lossy scale, gives
        // the handle's local offset. Example: object at x=400, fDx=10, pointer at 610, scale 1
        // gives fRelativeX 200.
        if (isHandleDown) {
            labObj2DVisualData.fRelativeX = (Input.mousePosition.x - gameObject.transform.position.x - fDx) / gameObject.transform.lossyScale.x;
            labObj2DVisualData.fRelativeY = (Input.mousePosition.y - gameObject.transform.position.y - fDy) / gameObject.transform.lossyScale.y;
            // Keeping the old values in step means that after release, the not-dragging branch
            // only flags a change when a variable yields a different offset.
            fOldRelativeX = labObj2DVisualData.fRelativeX;
            fOldRelativeY = labObj2DVisualData.fRelativeY;
            labObj2DVisualData.isChanged = true;
        }

        #region mobile gesture
        if (Input.touchCount == 1) {
            if (Input.GetTouch(0).phase == TouchPhase.Began) {
                vctTouchPosition = Input.GetTouch(0).position;
            } else if (Input.GetTouch(0).phase == TouchPhase.Ended && Time.realtimeSinceStartup - fTouchTime > .5f && !isTouchMoved) {
                fTouchTime = Time.realtimeSinceStartup;
                if (gameObject.layer == LayerMask.NameToLayer(Lab3D.sZhCn[1978]))
                    PopMenu();
            }

            // Movement beyond 10 pixels restarts the timer and marks the touch as moved, so it can
            // no longer count as a long press.
            if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10) {
                fTouchTime = Time.realtimeSinceStartup;
                isTouchMoved = true;
            }
        } else {
            // With zero or several touches the gesture state starts over.
            fTouchTime = Time.realtimeSinceStartup;
            isTouchMoved = false;
        }
        #endregion
    }
    #endregion
    #region Reset
    /// <summary>
    /// Stores textPosition as this object's offset from the linked object in canvas units, so
    /// LateUpdate can later hold that offset. Without a link it stores this object's own screen
    /// position.
    /// </summary>
    void ReSetPosition() {
        if (labObj2DVisualData.labObjTextLink != null) {
            // A destroyed linked object compares equal to null in Unity, so the link is dropped.
            if (labObj2DVisualData.labObjTextLink.gmeObj == null) {
                labObj2DVisualData.labObjTextLink = null;
            } else if (labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable")
                || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
                || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith(Lab3D.sZhCn[7716])
                || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith(Lab3D.sZhCn[10791])) {
                // Objects with these name prefixes already have screen-space positions. Example:
                // linked at (300,200), this at (350,260), canvas scale 0.5 gives (-100,-120).
                labObj2DVisualData.textPosition = new Vector2((labObj2DVisualData.labObjTextLink.gmeObj.transform.position.x - labObj2DVisualData.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x, (labObj2DVisualData.labObjTextLink.gmeObj.transform.position.y - labObj2DVisualData.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);
            } else {
                // Other linked objects are world objects, projected to screen pixels before the
                // difference is taken; both axes are divided by the canvas x scale.
                Vector2 v2 = Camera.main.WorldToScreenPoint(labObj2DVisualData.labObjTextLink.gmeObj.transform.position);
                labObj2DVisualData.textPosition = (v2 - (Vector2)labObj2DVisualData.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
            }
        } else
            labObj2DVisualData.textPosition = (Vector2)labObj2DVisualData.gmeObj.transform.position;
    }
    #endregion
    #region LateUpdate
    public void LateUpdate() {
        #region screen size
        // Runs on the first LateUpdate too, since the cached sizes start at 0. It resets local
        // scale, forces a rebuild and captures the link offset again.
        if (fScreenWidth != Screen.width || fScreenHeight != Screen.height) {
            labObj2DVisualData.isChanged = true;
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
            ReSetPosition();
        }
        #endregion

        if (isHandleDown) {
            #region setting bl by handle
            // While dragging, the variable gets fRelativeX * 0.02 * fScale_x, i.e. 50 local units
            // per variable unit at scale 1. Example: 200 gives "4". Variables whose strType equals
            // Lab3D.sZhCn[12842] are skipped.
            int iIndex = LabProgram.NameToIndex(labObj2DVisualData.strBL_x);
            if (iIndex != -1 && LabProgram.BLs[iIndex].strType != Lab3D.sZhCn[12842]) {
                float fX = labObj2DVisualData.fRelativeX * 0.02f * labObj2DVisualData.fScale_x;
                LabProgram.BLs[iIndex].strValue = fX.ToString();

                // A variable name holding the separator Lab3D.sZhCn[7700] is split into an object
                // show name and a field name; the field part assumes a one-character separator.
                int iIndexSign = LabProgram.BLs[iIndex].name.IndexOf(Lab3D.sZhCn[7700]);
                if (iIndexSign != -1) {
                    string strName = LabProgram.BLs[iIndex].name.Substring(0, iIndexSign);
                    string strField = LabProgram.BLs[iIndex].name.Substring(iIndexSign + 1, LabProgram.BLs[iIndex].name.Length - iIndexSign - 1);
                    LabObject labObjSpecified = Lab3D.FindLabObjectByShowName(strName);
                    if (labObjSpecified != null) {
                        // SendMessage calls the receiver synchronously, so the shared
                        // LabProgram.strValue_tmp must hold this value at the moment of the call.
                        LabProgram.strValue_tmp = LabProgram.BLs[iIndex].strValue;
                        labObjSpecified.gmeObj.SendMessage(Lab3D.sZhCn[10794], strField);
                    }
                }
            }

            // Same path for the y variable, using fRelativeY and fScale_y.
            iIndex = LabProgram.NameToIndex(labObj2DVisualData.strBL_y);
            if (iIndex != -1 && LabProgram.BLs[iIndex].strType != Lab3D.sZhCn[12842]) {
                float fY = labObj2DVisualData.fRelativeY * 0.02f * labObj2DVisualData.fScale_y;
                LabProgram.BLs[iIndex].strValue = fY.ToString();

                int iIndexSign = LabProgram.BLs[iIndex].name.IndexOf(Lab3D.sZhCn[7700]);
                if (iIndexSign != -1) {
                    string strName = LabProgram.BLs[iIndex].name.Substring(0, iIndexSign);
                    string strField = LabProgram.BLs[iIndex].name.Substring(iIndexSign + 1, LabProgram.BLs[iIndex].name.Length - iIndexSign - 1);
                    LabObject labObjSpecified = Lab3D.FindLabObjectByShowName(strName);
                    if (labObjSpecified != null) {
                        LabProgram.strValue_tmp = LabProgram.BLs[iIndex].strValue;
                        labObjSpecified.gmeObj.SendMessage(Lab3D.sZhCn[10794], strField);
                    }
                }
            }
            #endregion
        } else {
            #region setting handle by bl
            // When not dragging, the variable drives the handle through the inverse mapping.
            // Example: "4" with fScale_x 1 gives fRelativeX 200.
            int iIndex = LabProgram.NameToIndex(labObj2DVisualData.strBL_x);
            // Parsing uses the current culture; a linked variable that does not hold a number
            // leaves the handle where it is.
            if (iIndex != -1 && float.TryParse(LabProgram.BLs[iIndex].strValue, out float fValue_X)) {
                labObj2DVisualData.fRelativeX = fValue_X * 50f / labObj2DVisualData.fScale_x;
                // Only a value that differs from the last one seen triggers a rebuild, so a steady
                // variable costs no redraw.
                if (fOldRelativeX != labObj2DVisualData.fRelativeX) {
                    labObj2DVisualData.isChanged = true;
                    fOldRelativeX = labObj2DVisualData.fRelativeX;
                }
            }

            iIndex = LabProgram.NameToIndex(labObj2DVisualData.strBL_y);
            if (iIndex != -1 && float.TryParse(LabProgram.BLs[iIndex].strValue, out float fValue_Y)) {
                labObj2DVisualData.fRelativeY = fValue_Y * 50f / labObj2DVisualData.fScale_y;
                if (fOldRelativeY != labObj2DVisualData.fRelativeY) {
                    labObj2DVisualData.isChanged = true;
                    fOldRelativeY = labObj2DVisualData.fRelativeY;
                }
            }
            #endregion
        }

        #region text link
        // While selected and locked, the object is pinned at the stored offset from its link, or
        // at the stored position with no link. While selected and unlocked, ReSetPosition captures
        // the offset again each frame, so moving the object sets a new offset. While not selected,
        // it always follows its link.
        if (gameObject.layer == LayerMask.NameToLayer(Lab3D.sZhCn[1978])) {
            if (labObj2DVisualData.isTextPositionLock) {
                if (labObj2DVisualData.labObjTextLink != null) {
                    if (labObj2DVisualData.labObjTextLink.gmeObj != null) {
                        if (labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable")
                            || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
                            || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith(Lab3D.sZhCn[7716])
                            || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith(Lab3D.sZhCn[10791])) {
                            // The cast to Vector2 drops z, so the object's z becomes 0.
                            transform.position = (Vector2)(labObj2DVisualData.labObjTextLink.gmeObj.transform.position - labObj2DVisualData.textPosition * gmeCanvasMain.transform.localScale.x);
                        } else {
                            transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DVisualData.labObjTextLink.gmeObj.transform.position) - labObj2DVisualData.textPosition * gmeCanvasMain.transform.localScale.x);
                        }
                    } else {
                        labObj2DVisualData.labObjTextLink = null;
                    }
                } else {
                    // With no link, textPosition holds an absolute screen position rather than an
                    // offset.
                    transform.position = labObj2DVisualData.textPosition;
                }
            } else {
                ReSetPosition();
            }
        } else if (labObj2DVisualData.labObjTextLink != null) {
            if (labObj2DVisualData.labObjTextLink.gmeObj != null) {
                if (labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable")
                    || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve")
                    || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith(Lab3D.sZhCn[7716])
                    || labObj2DVisualData.labObjTextLink.gmeObj.name.StartsWith(Lab3D.sZhCn[10791])) {
                    transform.position = (Vector2)(labObj2DVisualData.labObjTextLink.gmeObj.transform.position - labObj2DVisualData.textPosition * gmeCanvasMain.transform.localScale.x);
                } else {
                    transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DVisualData.labObjTextLink.gmeObj.transform.position) - labObj2DVisualData.textPosition * gmeCanvasMain.transform.localScale.x);
                }
            } else {
                labObj2DVisualData.labObjTextLink = null;
            }
        }
        #endregion

        // Refresh runs after positions and values are settled for this frame.
        Refresh();
    }
    #endregion
    #region Refresh
    /// <summary>
    /// Text is rebuilt when its substituted value differs or isChanged is set. Geometry is rebuilt
    /// only when isChanged is set, and that rebuild clears it. Outlines are set on every call.
    /// </summary>
    public void Refresh() {
        #region textValue
        string strValue;
        strValue = labObj2DVisualData.strHandleText;
        int i = 0;
        // Each variable name wrapped in Lab3D.sZhCn[10792] and Lab3D.sZhCn[10793] is replaced, in
        // all occurrences. Numeric values are formatted with Lab3D.strNumberRule, and every
        // variable is checked on each call.
        for (i = 0; i < LabProgram.BLs.Count; i++) {
            if (strValue.Contains(Lab3D.sZhCn[10792] + LabProgram.BLs[i].name + Lab3D.sZhCn[10793])) {
                // A variable whose strValue is not numeric is shown as its text.
                float fValue;
                string strNumber = LabProgram.BLs[i].strValue;
                if (float.TryParse(strNumber, out fValue)) {
                    strNumber = fValue.ToString(Lab3D.strNumberRule);
                }
                strValue = strValue.Replace(Lab3D.sZhCn[10792] + LabProgram.BLs[i].name + Lab3D.sZhCn[10793], strNumber);
            }
        }

        // This test must read isChanged before the geometry block below clears it; otherwise style
        // changes would never reach the text.
        if (strValue != textHandle.text || labObj2DVisualData.isChanged) {
            textHandle.fontSize = (int)(labObj2DVisualData.textSize);
            #region switch font and fontStyle
            // An unrecognised font or style name leaves the previous one in place.
            if (labObj2DVisualData.textFont == Lab3D.sZhCn[10795])
                textHandle.font = font_Arial;
            else if (labObj2DVisualData.textFont == Lab3D.sZhCn[7710])
                textHandle.font = font_simhei;
            else if (labObj2DVisualData.textFont == Lab3D.sZhCn[10564])
                textHandle.font = font_simkai;

            if (labObj2DVisualData.textFontStyle == Lab3D.sZhCn[10778])
                textHandle.fontStyle = FontStyle.Normal;
            else if (labObj2DVisualData.textFontStyle == Lab3D.sZhCn[10796])
                textHandle.fontStyle = FontStyle.Bold;
            else if (labObj2DVisualData.textFontStyle == Lab3D.sZhCn[10798])
                textHandle.fontStyle = FontStyle.Italic;
            else if (labObj2DVisualData.textFontStyle == Lab3D.sZhCn[10797])
                textHandle.fontStyle = FontStyle.BoldAndItalic;
            #endregion

            textHandle.text = strValue;
            textHandle.color = labObj2DVisualData.textColor;
            shadowTextHandle.effectColor = labObj2DVisualData.textShadowColor;
            // Equal and opposite offsets place the shadow down and to the right by fShadowDeep.
            shadowTextHandle.effectDistance = new Vector2(labObj2DVisualData.fShadowDeep, -labObj2DVisualData.fShadowDeep);
            imagePanelTextHandle.color = labObj2DVisualData.textBGColor;

            // In play modes 0 and 2 the panel fits the text exactly with 8 units of padding. In
            // other modes it is resized only when the text is wider than the panel, so it never
            // shrinks.
            if (Lab3D.iPlayStation == 0 || Lab3D.iPlayStation == 2) {
                gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta = new Vector2(textHandle.preferredWidth + 8f, textHandle.preferredHeight + 8f);//resize
            } else if (textHandle.preferredWidth + 8f > gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta.x) {
                gmePanelTextHandle.GetComponent<RectTransform>().sizeDelta = new Vector2(textHandle.preferredWidth + 8f, textHandle.preferredHeight + 8f);
            }
        }
        #endregion

        if (labObj2DVisualData.isChanged) {
            labObj2DVisualData.isChanged = false;
            // Rotation is reset to the stored base angles before the handle geometry is laid out.
            gameObject.transform.eulerAngles = labObj2DVisualData.eulerAngles0;
            #region type vector
            if (iType == 1) {
                imageLine.color = labObj2DVisualData.colRect;
                imageControlVector.color = labObj2DVisualData.colControl;
                // The handle sits at the offset and points along it; XYToRad's radians are turned
                // into degrees.
                imageControlVector.gameObject.transform.localPosition = new Vector3(labObj2DVisualData.fRelativeX, labObj2DVisualData.fRelativeY, 0);
                imageControlVector.gameObject.transform.localEulerAngles = new Vector3(0, 0, 180.0f / Mathf.PI * Math3D.XYToRad(labObj2DVisualData.fRelativeX, labObj2DVisualData.fRelativeY));
                // Line length is the offset distance minus 10 units, at a thickness of 8. Example:
                // offset (30,40) gives length 40.
                rectTransformLine.sizeDelta = new Vector2(Mathf.Sqrt(labObj2DVisualData.fRelativeX * labObj2DVisualData.fRelativeX + labObj2DVisualData.fRelativeY * labObj2DVisualData.fRelativeY) - 10f, 8);
                imageLine.gameObject.transform.localEulerAngles = imageControlVector.gameObject.transform.localEulerAngles;
                gmePanelTextHandle.transform.localPosition = imageControlVector.gameObject.transform.localPosition + labObj2DVisualData.vctHandleRelation;
            #endregion
            #region type box
            } else {
                imageRect.color = labObj2DVisualData.colRect;
                imageControlBox.color = labObj2DVisualData.colControl;
                imageControlBox.gameObject.transform.localPosition = new Vector3(labObj2DVisualData.fRelativeX, labObj2DVisualData.fRelativeY, 0);

                // The corner pivot plus a negative scale on a negative axis lets the rect grow
                // from the origin toward the handle in any quadrant. Example: (-60,30) gives 60 by
                // 30, extending left.
                float fWidth, fHeight, fPivotX, fPivotY, fScaleX, fScaleY;
                fWidth = Mathf.Abs(labObj2DVisualData.fRelativeX);
                fHeight = Mathf.Abs(labObj2DVisualData.fRelativeY);
                fPivotX = 0f;
                fPivotY = 0f;
                fScaleX = 1f;
                fScaleY = 1f;
                if (labObj2DVisualData.fRelativeX < 0)
                    fScaleX = -1f;
                if (labObj2DVisualData.fRelativeY < 0)
                    fScaleY = -1f;
                // Offsets of 4 or less get a minimum size of 4 and a centred pivot, so the rect
                // becomes a thin strip across the axis. Example: (2,50) gives a 4-wide strip
                // centred on x=0.
                if (Mathf.Abs(labObj2DVisualData.fRelativeX) <= 4) {
                    fWidth = 4;
                    fPivotX = 0.5f;
                }
                if (Mathf.Abs(labObj2DVisualData.fRelativeY) <= 4) {
                    fHeight = 4;
                    fPivotY = 0.5f;
                }
                rectTransformRect.pivot = new Vector2(fPivotX, fPivotY);
                rectTransformRect.sizeDelta = new Vector2(fWidth, fHeight);
                imageRect.transform.localPosition = new Vector2(0, 0);
                imageRect.transform.localScale = new Vector2(fScaleX, fScaleY);
                gmePanelTextHandle.transform.localPosition = imageControlBox.gameObject.transform.localPosition + labObj2DVisualData.vctHandleRelation;
            }
            #endregion
        }

        #region outline
        // Outlines mark selection; only the pair belonging to this object's type is switched.
        if (gameObject.layer == LayerMask.NameToLayer(Lab3D.sZhCn[1978])) {
            if (iType == 1) {
                outLineLine.enabled = true;
                outLineVector.enabled = true;
            } else {
                outLineRect.enabled = true;
                outLineBox.enabled = true;
            }
        } else {
            if (iType == 1) {
                outLineLine.enabled = false;
                outLineVector.enabled = false;
            } else {
                outLineRect.enabled = false;
                outLineBox.enabled = false;
            }
        }
        #endregion
    }
    #endregion
    #region Handle event
    /// <summary>
    /// Recording the gap between pointer and handle centre keeps the handle from jumping under the
    /// cursor; Update subtracts it while dragging. Pressing the handle also selects the object.
    /// </summary>
    public void OnHandleDown() {
        if (iType == 1) {
            fDx = Input.mousePosition.x - imageControlVector.gameObject.transform.position.x;
            fDy = Input.mousePosition.y - imageControlVector.gameObject.transform.position.y;
        } else {
            fDx = Input.mousePosition.x - imageControlBox.gameObject.transform.position.x;
            fDy = Input.mousePosition.y - imageControlBox.gameObject.transform.position.y;
        }
        isHandleDown = true;
        Lab3D.isMouseCtrlButton = true;
        Lab3D.lastSelectedGmeObjName = this.name;
        gameObject.layer = LayerMask.NameToLayer(Lab3D.sZhCn[1978]);
    }
    /// <summary>
    /// Ends the drag only; the object stays selected until Update demotes it.
    /// </summary>
    public void OnHandleUp() {
        isHandleDown = false;
    }
    /// <summary>
    /// Clicking the body selects the object without starting a drag.
    /// </summary>
    public void OnMouseDown() {
        Lab3D.lastSelectedGmeObjName = this.name;
        gameObject.layer = LayerMask.NameToLayer(Lab3D.sZhCn[1978]);
    }
    /// <summary>
    /// The menu opens on release only when Lab3D.mouseState is 2 or 3.
    /// </summary>
    public void OnMouseUp() {
        if (Lab3D.mouseState == 2 || Lab3D.mouseState == 3) {
            PopMenu();
        }
    }
    #endregion
    /// <summary>
    /// Binds the shared menu panel held by cameraMain_S to this record and places it 15 pixels
    /// right of the pointer. Making it the last sibling draws it above its siblings.
    /// </summary>
    public void PopMenu() {
        Lab3D.isMouseCtrlButton = false;

        int _iChildCount;
        cameraMain_S.gmePanelPopMenu_nor.SetActive(true);
        labObj2DVisualData.labMenu.iShowType = 2;
        cameraMain_S.gmePanelPopMenu_nor.transform.GetComponent<Canvas3Script>().labObj = labObj2DVisualData;
        cameraMain_S.gmePanelPopMenu_nor.transform.GetComponent<Canvas3Script>().ReRect();
        cameraMain_S.gmePanelPopMenu_nor.transform.position = Input.mousePosition + new Vector3(15, 0, 0);
        _iChildCount = cameraMain_S.gmePanelPopMenu_nor.transform.parent.childCount;
        cameraMain_S.gmePanelPopMenu_nor.transform.SetSiblingIndex(_iChildCount - 1);
        Lab3D.menuLabObject = labObj2DVisualData;
    }
    public void SetPropertyPanel() {

    }
}
