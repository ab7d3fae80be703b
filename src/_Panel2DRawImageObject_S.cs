/*
 * Drives a resizable 2D picture panel in a Unity UI lab scene. Awake builds a LabObject2DRawImage
 * record and registers it in Lab3D.labObjs; the record holds the panel's texture, colours, sizes
 * and link settings. Start resolves an optional link to another lab object by show name and forces
 * a first Refresh. Each frame, LateUpdate handles screen size changes, keeps the aspect ratio when
 * it is locked, stores the current size, and places the panel either at its saved point or at a
 * fixed offset from the linked object. Update swaps colours between the expanded and collapsed
 * sizes, and a long touch or certain mouse-up states open the shared pop-up menu.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

public class _Panel2DRawImageObject_S : MonoBehaviour
{
    public GameObject gmeCameraMain;
    public CameraMain_S cameraMain_S;
    /// <summary>
    /// Canvas whose localScale converts between screen-space offsets and the canvas units stored in
    /// textPosition. LateUpdate looks it up again for as long as it is null.
    /// </summary>
    GameObject gmeCanvasMain;

    public RectTransform rectTransform;
    public Image image;
    public RawImage rawImage;
    public Image ImageBK1;
    public Image ImageBK2;
    public Image ImageBK3;
    public Image ImageBK4;
    public GameObject panelControl1;
    public GameObject panelControl2;
    public GameObject panelControl3;
    public GameObject panelControl4;
    public GameObject panelControl5;
    public GameObject panelControl6;
    public GameObject panelControl7;
    public GameObject panelControl8;
    public GameObject panelZhanKai;
    public GameObject panelShouQi;
    public Text textTiShi;

    public LabObject2DRawImage labObj2DRawImage;

    /// <summary>
    /// Last seen screen size. Both start at 0, so the first LateUpdate always takes the
    /// resolution-change branch.
    /// </summary>
    float fScreenWidth, fScreenHeight;
    /// <summary>
    /// Size at the end of the previous LateUpdate, used by the aspect lock to tell which edge the
    /// user dragged. Refresh reloads these from the record, so a resize made in code is not read as
    /// a drag.
    /// </summary>
    float oldWidth, oldHeight;

    /// <summary>
    /// 0 means no drag axis has been chosen yet, 1 means height drives width, and 2 means width
    /// drives height. It is reset to 0 whenever Lab3D.mouseState is 0.
    /// </summary>
    int iMovingType;
    /// <summary>
    /// Set to the current time on every frame without exactly one touch and whenever the touch
    /// moves. The press length is measured from this value.
    /// </summary>
    float fTouchTime;
    bool isTouchMoved;
    Vector2 vctTouchPosition;

    void Awake()
    {
        //get GameObject
        gmeCameraMain = GameObject.Find("CameraMainKeepSize");
        if (gmeCameraMain == null)
        {
            Debug.Log("Not find GameObject:CameraMainKeepSize");
        }
        else
        {
            cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();
        }
        gmeCanvasMain = GameObject.Find("CanvasMain");
        if (gmeCanvasMain == null)
        {
            Debug.LogError("Not find GameObject:CanvasMain");
        }

        rectTransform = gameObject.GetComponent<RectTransform>();

        labObj2DRawImage = new LabObject2DRawImage();

        labObj2DRawImage.gmeObj = gameObject;

        // The post-increment gives this object a unique name, and showName starts from that same
        // number (ObjNameNO - 1).
        gameObject.name = "2DRawImage" + (Lab3D.ObjNameNO++);
        labObj2DRawImage.name = gameObject.name;

        int iNO = 0;
        labObj2DRawImage.showName = "2DRawImage" + (Lab3D.ObjNameNO - 1 + iNO);
        // Each clash with another entry's showName bumps iNO and sets i to -1, which restarts the
        // scan from index 0. Example: with number 5, if "2DRawImage5" and "2DRawImage6" are
        // already taken, the loop ends on "2DRawImage7".
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] == labObj2DRawImage)
            {
                continue;
            }
            if (labObj2DRawImage.showName == Lab3D.labObjs[i].showName)
            {
                iNO++;
                labObj2DRawImage.showName = "2DRawImage" + (Lab3D.ObjNameNO - 1 + iNO);
                i = -1;
            }
        }

        labObj2DRawImage.prefabName = "Scene/Prefabs/LabPrefabObjetsS/PanelGmeObj2DRawImage";
        labObj2DRawImage.position0 = transform.position;
        labObj2DRawImage.eulerAngles0 = transform.eulerAngles;
        labObj2DRawImage.scale0 = transform.localScale;
        labObj2DRawImage.parentName = "";

        labObj2DRawImage.isRigidbody = false;
        labObj2DRawImage.isCastShadows = true;

        labObj2DRawImage.limitPXType = 0;
        labObj2DRawImage.limitPYType = 0;
        labObj2DRawImage.limitPZType = 0;
        labObj2DRawImage.limitVXType = 0;
        labObj2DRawImage.limitVYType = 0;
        labObj2DRawImage.limitVZType = 0;
        labObj2DRawImage.limitEXType = 0;
        labObj2DRawImage.limitEYType = 0;
        labObj2DRawImage.limitEZType = 0;

        labObj2DRawImage.isMenuEnable = true;
        // Two menu entries, each with state 2. iCount must match the length of both arrays.
        labObj2DRawImage.labMenu = new LabMenu();
        labObj2DRawImage.labMenu.menuPosition = new Vector3(30f, 30f, 0f);
        labObj2DRawImage.labMenu.strMenu = new string[2];
        labObj2DRawImage.labMenu.strMenu[0] = "Group";
        labObj2DRawImage.labMenu.strMenu[1] = "Copy";
        labObj2DRawImage.labMenu.iMenuState = new int[2];
        labObj2DRawImage.labMenu.iMenuState[0] = 2;
        labObj2DRawImage.labMenu.iMenuState[1] = 2;
        labObj2DRawImage.labMenu.iCount = 2;
        labObj2DRawImage.labMenu.isShowing = false;

        labObj2DRawImage.isSeparateXZ = false;

        labObj2DRawImage.settingDialogName = "CanvasSetting2DRawImage";

        labObj2DRawImage.type = "2DRawImage";

        // Registered only after the show name is settled, so other objects that search by show
        // name see the final value.
        Lab3D.labObjs.Add(labObj2DRawImage);
    }

    // Use this for initialization
    void Start()
    {
        // The link is resolved in Start, after the Awake calls have registered other objects, so
        // the lookup by show name can find them.
        if (labObj2DRawImage.strTextLinkOtherObjectShowName != "")
        {
            labObj2DRawImage.labObjTextLink = Lab3D.FindLabObjectByShowName(labObj2DRawImage.strTextLinkOtherObjectShowName);
        }

        // Forces Refresh to apply the texture and the stored size on the first frame.
        labObj2DRawImage.isChanged = true;
        Refresh();
    }

    /// <summary>
    /// Stores in textPosition where the panel sits. With no link, it is the panel's own position;
    /// with a link, it is the offset from the panel to the linked object in canvas units. Example:
    /// linked object at (500,300), panel at (400,250) and canvas scale 0.5 give an offset of
    /// (200,100). LateUpdate later computes (500,300) - (200,100)*0.5 = (400,250), which reproduces
    /// the spot.
    /// </summary>
    void ReSetPosition()
    {
        if (labObj2DRawImage.labObjTextLink == null)
        {
            labObj2DRawImage.textPosition = new Vector3(labObj2DRawImage.gmeObj.transform.position.x,
                labObj2DRawImage.gmeObj.transform.position.y);
            return;
        }
        // The linked object's GameObject is gone, so the link is dropped and textPosition is left
        // unchanged.
        if (labObj2DRawImage.labObjTextLink.gmeObj == null)
        {
            labObj2DRawImage.labObjTextLink = null;
            return;
        }
        if ((labObj2DRawImage.labObjTextLink.gmeObj != null) && labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabLDSlidebar"))
        {
            // UI-type targets, matched by name prefix, already have screen-space transforms. Their
            // position is used directly and each axis is divided by its own canvas scale.
            labObj2DRawImage.textPosition = new Vector2((labObj2DRawImage.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImage.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImage.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);

        }
        else if ((labObj2DRawImage.labObjTextLink.gmeObj != null) && labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabCurveDaoYa2DPoints"))
        {
            labObj2DRawImage.textPosition = new Vector2((labObj2DRawImage.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImage.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImage.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);

        }
        else if ((labObj2DRawImage.labObjTextLink.gmeObj != null) && labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve"))
        {
            labObj2DRawImage.textPosition = new Vector2((labObj2DRawImage.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImage.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImage.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);

        }
        else if ((labObj2DRawImage.labObjTextLink.gmeObj != null) && labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable"))
        {
            labObj2DRawImage.textPosition = new Vector2((labObj2DRawImage.labObjTextLink.gmeObj.transform.position.x - labObj2DRawImage.gmeObj.transform.position.x) / gmeCanvasMain.transform.localScale.x,
                (labObj2DRawImage.labObjTextLink.gmeObj.transform.position.y - labObj2DRawImage.gmeObj.transform.position.y) / gmeCanvasMain.transform.localScale.y);

        }
        else
        {
            // Any other target is treated as a world object and projected to screen pixels. The
            // implicit Vector2 conversion drops the depth.
            Vector2 p = Camera.main.WorldToScreenPoint(labObj2DRawImage.labObjTextLink.gmeObj.transform.position);

            labObj2DRawImage.textPosition = (p - (Vector2)labObj2DRawImage.gmeObj.transform.position) / gmeCanvasMain.transform.localScale.x;
        }

    }

    public void LateUpdate()
    {
        if (gmeCanvasMain == null)
        {
            gmeCanvasMain = GameObject.Find("CanvasMain");
        }

        // On a resolution change, the scale is reset to 1, isChanged makes Refresh reapply the
        // stored size, and the link offset is recomputed.
        if ((fScreenWidth != Screen.width) || (fScreenHeight != Screen.height))
        {
            labObj2DRawImage.isChanged = true;
            fScreenWidth = Screen.width;
            fScreenHeight = Screen.height;
            gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            ReSetPosition();
        }
        // Called every frame, but it only does work when isChanged is set.
        Refresh();

        if (Lab3D.mouseState == 0)
        {
            iMovingType = 0;
        }

        // fSourceScale is width divided by height. On the first changed frame of a drag, the edge
        // that changed more sets the other edge, and that choice holds until the mouse state
        // returns to 0. Example: ratio 1.5, old size 300x200, new size 300x260. The height change
        // (60) beats the width change (0), so the width becomes 260*1.5 = 390 and the mode becomes
        // 1.
        if (labObj2DRawImage.isLockScale1)
        {
            if ((oldHeight != rectTransform.rect.height) || (oldWidth != rectTransform.rect.width))
            {
                if (iMovingType == 0)
                {
                    if (Mathf.Abs(oldHeight - rectTransform.rect.height) > Mathf.Abs(oldWidth - rectTransform.rect.width))
                    {
                        rectTransform.sizeDelta = new Vector2(rectTransform.rect.height * labObj2DRawImage.fSourceScale, rectTransform.rect.height);
                        iMovingType = 1;
                    }
                    else
                    {
                        rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, rectTransform.rect.width / labObj2DRawImage.fSourceScale);
                        iMovingType = 2;
                    }
                }
                else if (iMovingType == 1)
                {
                    rectTransform.sizeDelta = new Vector2(rectTransform.rect.height * labObj2DRawImage.fSourceScale, rectTransform.rect.height);
                }
                else if (iMovingType == 2)
                {
                    rectTransform.sizeDelta = new Vector2(rectTransform.rect.width, rectTransform.rect.width / labObj2DRawImage.fSourceScale);
                }
            }
        }

        // Saved after any aspect correction, so next frame compares against the corrected size.
        // fWidth_now and fHeight_now are what Refresh restores.
        oldHeight = rectTransform.rect.height;
        oldWidth = rectTransform.rect.width;
        labObj2DRawImage.fWidth_now = rectTransform.rect.width;
        labObj2DRawImage.fHeight_now = rectTransform.rect.height;

        // LabLayer01 is the layer OnMouseDown assigns. While the panel is on it and not
        // position-locked, the offset is recaptured every frame, so a drag updates the stored
        // placement. When the panel is locked and has no link, it is pinned to textPosition.
        if (gameObject.layer == LayerMask.NameToLayer("LabLayer01"))
        {
            if (!labObj2DRawImage.isTextPositionLock)
            {
                ReSetPosition();
                return;
            }
            if (labObj2DRawImage.labObjTextLink == null)
            {
                transform.position = labObj2DRawImage.textPosition;
                return;
            }
        }
        else if (labObj2DRawImage.labObjTextLink == null)
        {
            return;
        }

        // The linked object was destroyed, so the link is dropped and the panel stays where it is.
        if (labObj2DRawImage.labObjTextLink.gmeObj == null)
        {
            labObj2DRawImage.labObjTextLink = null;
            return;
        }

        // The inverse of ReSetPosition: the linked position minus the stored offset scaled back to
        // screen units by the canvas x scale.
        if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabLDSlidebar"))
        {
            transform.position = (Vector2)(labObj2DRawImage.labObjTextLink.gmeObj.transform.position - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
        }
        else if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabCurveDaoYa2DPoints"))
        {
            transform.position = (Vector2)(labObj2DRawImage.labObjTextLink.gmeObj.transform.position - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
        }
        else if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectCurve"))
        {
            transform.position = (Vector2)(labObj2DRawImage.labObjTextLink.gmeObj.transform.position - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
        }
        else if (labObj2DRawImage.labObjTextLink.gmeObj.name.StartsWith("LabObjectTable"))
        {
            transform.position = (Vector2)(labObj2DRawImage.labObjTextLink.gmeObj.transform.position - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
        }
        else
        {
            // The world-space target is projected again every frame, so the panel follows it as
            // the camera moves.
            transform.position = (Vector2)(Camera.main.WorldToScreenPoint(labObj2DRawImage.labObjTextLink.gmeObj.transform.position) - labObj2DRawImage.textPosition * gmeCanvasMain.transform.localScale.x);
        }
    }

    void Update()
    {
        // On the selected layer, the expand and collapse buttons are shown. The picture tint
        // depends on whether either dimension exceeds the collapsed size fWidth2/fHeight2. Without
        // a texture, the grey placeholder tint from Refresh is left alone.
        if (gameObject.layer == LayerMask.NameToLayer("LabLayer01"))
        {
            if (!panelZhanKai.activeSelf)
            {
                panelZhanKai.SetActive(true);
                panelShouQi.SetActive(true);
            }

            if ((rectTransform.rect.width > labObj2DRawImage.fWidth2) || (rectTransform.rect.height > labObj2DRawImage.fHeight2))
            {
                if (labObj2DRawImage.texture2D != null)
                {
                    rawImage.color = labObj2DRawImage.colRawImage1;
                }
            }
            else
            {
                if (labObj2DRawImage.texture2D != null)
                {
                    rawImage.color = labObj2DRawImage.colRawImage2;
                }
            }
        }
        else
        {
            // Off the selected layer, the four border images are recoloured only while ImageBK1 is
            // enabled, using the same size test. The expand and collapse buttons are hidden.
            if (ImageBK1.enabled)
            {
                if ((rectTransform.rect.width > labObj2DRawImage.fWidth2) || (rectTransform.rect.height > labObj2DRawImage.fHeight2))
                {
                    ImageBK1.color = labObj2DRawImage.colBG1;
                    ImageBK2.color = labObj2DRawImage.colBG1;
                    ImageBK3.color = labObj2DRawImage.colBG1;
                    ImageBK4.color = labObj2DRawImage.colBG1;
                    if (labObj2DRawImage.texture2D != null)
                    {
                        rawImage.color = labObj2DRawImage.colRawImage1;
                    }
                }
                else
                {
                    ImageBK1.color = labObj2DRawImage.colBG2;
                    ImageBK2.color = labObj2DRawImage.colBG2;
                    ImageBK3.color = labObj2DRawImage.colBG2;
                    ImageBK4.color = labObj2DRawImage.colBG2;
                    if (labObj2DRawImage.texture2D != null)
                    {
                        rawImage.color = labObj2DRawImage.colRawImage2;
                    }
                }
            }

            if (panelZhanKai.activeSelf)
            {
                panelZhanKai.SetActive(false);
                panelShouQi.SetActive(false);
            }
        }

        // Long-press detection. fTouchTime holds the time of the last frame without a touch, so at
        // TouchPhase.Ended the difference is the press length. Example: press at 10.0, release at
        // 10.8 without moving more than 10 pixels gives 0.8 > 0.5, so the menu opens if the panel
        // is selected.
        if (Input.touchCount == 1)
        {
            Touch t = Input.GetTouch(0);
            if (t.phase == TouchPhase.Began)
            {
                vctTouchPosition = Input.GetTouch(0).position;
            }
            else if (t.phase == TouchPhase.Ended)
            {
                if ((Time.realtimeSinceStartup - fTouchTime > 0.5) && (isTouchMoved == false))
                {
                    fTouchTime = Time.realtimeSinceStartup;
                    if (gameObject.layer == LayerMask.NameToLayer("LabLayer01"))
                    {
                        PopMenu();
                    }
                }
            }

            // Moving more than 10 pixels from the start point resets the timer and sets
            // isTouchMoved. This blocks the menu until the touch count leaves 1.
            if (Vector2.Distance(vctTouchPosition, Input.GetTouch(0).position) > 10)
            {
                fTouchTime = Time.realtimeSinceStartup;
                isTouchMoved = true;
            }
        }
        else
        {
            fTouchTime = Time.realtimeSinceStartup;
            isTouchMoved = false;
        }
    }

    /// <summary>
    /// Selects the panel. It records the name in Lab3D, moves the panel onto LabLayer01 (which
    /// switches Update and LateUpdate into their selected branches), and tints all four borders
    /// with a highlight colour.
    /// </summary>
    public void OnMouseDown()
    {
        Lab3D.lastSelectedGmeObjName = gameObject.name;
        gameObject.layer = LayerMask.NameToLayer("LabLayer01");

        ImageBK4.color = new Color(0.5f, 1f, 1f, 1f);
        ImageBK1.color = new Color(0.5f, 1f, 1f, 1f);
        ImageBK2.color = new Color(0.5f, 1f, 1f, 1f);
        ImageBK3.color = new Color(0.5f, 1f, 1f, 1f);
    }
    /// <summary>
    /// Opens the menu only for mouse states 2 and 3; other states do nothing here.
    /// </summary>
    public void OnMouseUp()
    {
        if (Lab3D.mouseState == 2)
        {
            PopMenu();
        }else if(Lab3D.mouseState == 3)
        {
            PopMenu();
        }
    }

    /// <summary>
    /// Reuses the single pop-up panel held by the camera script. It points the panel at this
    /// record, lets ReRect lay it out, places it 15 pixels right of the mouse, and makes it the
    /// last sibling so it draws over the other children of its parent.
    /// </summary>
    public void PopMenu()
    {
        cameraMain_S.gmePanelPopMenu_nor.SetActive(true);

        labObj2DRawImage.labMenu.iShowType = 2;

        Canvas3Script canvas3_S = cameraMain_S.gmePanelPopMenu_nor.GetComponent<Canvas3Script>();
        Debug.Log(cameraMain_S.gmePanelPopMenu_nor.name);

        canvas3_S.labObj = labObj2DRawImage;
        canvas3_S.ReRect();

        Lab3D.menuLabObject = labObj2DRawImage;

        cameraMain_S.gmePanelPopMenu_nor.transform.position = Input.mousePosition + new Vector3(15f, 0f, 0f);

        int i = cameraMain_S.gmePanelPopMenu_nor.transform.parent.childCount;
        cameraMain_S.gmePanelPopMenu_nor.transform.SetSiblingIndex(i - 1);

        Lab3D.isMouseCtrlButton = false;
    }

    /// <summary>
    /// Expands to fWidth1/fHeight1 with the expanded colours. Update keeps these colours because
    /// the new size exceeds the collapsed size.
    /// </summary>
    public void OnZhanKaiDown()
    {
        rectTransform.sizeDelta = new Vector2(labObj2DRawImage.fWidth1, labObj2DRawImage.fHeight1);

        if (labObj2DRawImage.texture2D != null)
        {
            rawImage.color = labObj2DRawImage.colRawImage1;
        }

        ImageBK1.color = labObj2DRawImage.colBG1;
        ImageBK2.color = labObj2DRawImage.colBG1;
        ImageBK3.color = labObj2DRawImage.colBG1;
        ImageBK4.color = labObj2DRawImage.colBG1;
    }
    /// <summary>
    /// Collapses to fWidth2/fHeight2 with the collapsed colours. This size is exactly the threshold
    /// Update compares against, so it stays in the collapsed colour branch.
    /// </summary>
    public void OnShouQiDown()
    {

        rectTransform.sizeDelta = new Vector2(labObj2DRawImage.fWidth2, labObj2DRawImage.fHeight2);
        Debug.Log(labObj2DRawImage.fWidth2 + " " + labObj2DRawImage.fHeight2);
        if (labObj2DRawImage.texture2D != null)
        {
            rawImage.color = labObj2DRawImage.colRawImage2;
        }


        ImageBK1.color = labObj2DRawImage.colBG2;
        ImageBK2.color = labObj2DRawImage.colBG2;
        ImageBK3.color = labObj2DRawImage.colBG2;
        ImageBK4.color = labObj2DRawImage.colBG2;
    }

    /// <summary>
    /// Consumes the isChanged flag, so each change is applied once. With no texture, it shows the
    /// hint text and a grey tint; otherwise it hides the hint and applies the texture. It then
    /// restores the stored size and syncs oldWidth/oldHeight so the aspect lock does not treat this
    /// resize as a user drag.
    /// </summary>
    public void Refresh()
    {
        if (labObj2DRawImage.isChanged)
        {
            labObj2DRawImage.isChanged = false;

            if (labObj2DRawImage.texture2D == null)
            {
                textTiShi.gameObject.SetActive(true);
                rawImage.color = new Color(0.41568628f, 0.41568628f, 0.41568628f, 1f);
            }
            else
            {
                textTiShi.gameObject.SetActive(false);
                rawImage.color = labObj2DRawImage.colRawImage1;


                rawImage.texture = labObj2DRawImage.texture2D;
            }

            oldWidth = labObj2DRawImage.fWidth_now;
            oldHeight = labObj2DRawImage.fHeight_now;
            base.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(labObj2DRawImage.fWidth_now, labObj2DRawImage.fHeight_now);
        }
    }

    public void SetPropertyPanel()
    {
    }
    /// <summary>
    /// Coroutine that yields on the WWW request until the download finishes, and exits if the
    /// request reports an error.
    /// </summary>
    IEnumerator GetImage()
    {
        WWW crunchURL = new WWW("http://ditu.google.cn/maps/api/staticmap?center=40.07977,116.306667&zoom=15&size=512x512&maptype=roadmap&sensor=false");

        yield return crunchURL;

        Debug.Log(crunchURL.ToString() + crunchURL.url);

        if ((crunchURL == null) || !string.IsNullOrEmpty(crunchURL.error))
        {
            Debug.Log("");
            yield break;
        }

        // Copies the downloaded pixels into a new texture. Apply(true) uploads it and builds
        // mipmaps before bilinear filtering is set.
        Texture2D texture2D = new Texture2D(crunchURL.texture.width, crunchURL.texture.height);
        texture2D.SetPixels(crunchURL.texture.GetPixels());

        texture2D.Apply(true);

        texture2D.filterMode = FilterMode.Bilinear;

        // Only rawImage.texture is set, not labObj2DRawImage.texture2D, so the record and the tint
        // checks in Update do not see this image.
        rawImage.texture = texture2D;

        Debug.Log("GetImage done");
    }
}
