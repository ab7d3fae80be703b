/*
 * Builds a circuit-diagram editor panel: Awake reads a line list from a text resource and creates
 * one list entry per line, with an icon and label, under the content container. Awake also fills a
 * LabObjectDianLuTu record from this panel's transform and RectTransform, registers it in
 * Lab3D.labObjs and preloads sprites. Start reads that record back to set the panel's position,
 * uniform scale, size, name and view center. It then sets the button and VR layout, hides the drag
 * image and wire rectangle, and runs the refresh calls. Start depends on Awake having created
 * labObjDianLuTu first.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class _PanelDianLuTuGrid_S : MonoBehaviour {
    public GameObject gmeCameraMain;               // 相机主脚本
    public CameraMain_S cameraMain_S;
    private GameObject gmeCanvasMain = null;

    public Text textTitle;
    public GameObject gmePanelDLT;
    public GameObject gmePanelClient;
    public GameObject gmeScrollView_Left;
    public GameObject gmePanelBody;
    public GameObject gmePanelDontOperateInVR;
    public GameObject gmePanelLeftTop;
    public GameObject gmePanelRightBottom;
    public GameObject gmePanelGrid;
    public GameObject gmePanelMenu;
    public GameObject gmePanelMenuWire;
    public GameObject gmeXYSub;
    public GameObject gmePanelXSub;
    public GameObject gmePanelYSub;
    public GameObject gmeImageBtn;

    public GameObject gmeImageWireRect;
    public GameObject gmeElecObjs;
    public GameObject gmeWireObjs;
    public GameObject gmeWireDots;
    public GameObject gmePanelWire;
    public GameObject gmePanelWireDot;
    public GameObject gmeButtonCancelWire;
    public Text gmeButtonBZK_Text;
    public GameObject gmeButtonBtnsHide;
    public GameObject gmeButtonBtnsShow;
    public GameObject gmeContent;
    public GameObject gmeContentDLT;
    public float centerX;                         // 界面中心点位置
    public float centerY;
    public float relativeX;                       // 界面相对于中心点的位置
    public float relativeY;
    private float oldWidth;                       // 初始宽度
    private float oldHeight;                      // 初始高度

    private float fMouseX_Old;
    private float fMouseY_Old;

    public LabObjectDianLuTu labObjDianLuTu;      // 电路图对象

    private string strCreating;
    private string strImageCreating;
    private Sprite sprCreating;
    private Sprite sprA;
    private Sprite sprV;
    private Sprite sprG;
    private Sprite spruA;
    private Sprite sprM;
    private Sprite sprZF;
    private Sprite sprNull;
    private Sprite sprLine45_2;
    private Sprite sprLine45_R8;
    private Sprite sprLine45_R7;
    private Sprite sprLine45_R7_1;

    public bool isCreating;
    public bool isCanCreat;                       // 是否可以放置
    private Vector3 vctLocalPosition_ForCreat;
    private int iGridX_ForCreat;
    private int iGridY_ForCreat;

    private Vector3 vctLocalPosition_ForMove;

    public bool isCanMove;
    private bool isOverlay;
    public Vector3 vctOffset;

    public GameObject gmeImageObjSelected;
    public bool isImageObjDown;
    public bool isMoved;

    public bool isWireCreating;
    public bool isMoveWireDot;
    private int iGridX_ForWireCreat;
    private int iGridY_ForWireCreat;

    private bool isPreDotEnabled;
    private float fGirdX_PreDot;
    private float fGirdY_PreDot;
    private float fGirdX_PreDot_old;
    private float fGirdY_PreDot_old;


    public GameObject gmeImageWireDotSelected;
    public bool isWireDotMoved;

    public bool isNeedReFreshDianLuTu0;
    public bool isNeedReFreshDianLuTu1;

    /// <summary>
    /// One entry per line of the text resource; index i matches list entry "PanelDLT"+i, and the
    /// text also forms the icon path.
    /// </summary>
    public string[] strsDLT;

    #region <<-VR->>

    float fScreenWidth;
    float fScreenHeight;
    float fTouchTime;      // 触发时间
    bool isTouchMoved;
    Vector2 vctTouchPosition;

    float fFormWidth;
    float fFormHeight;
    #endregion

    /// <summary>
    /// Runs before Start, so everything Start reads from labObjDianLuTu is set up here.
    /// </summary>
    void Awake() {
        TextAsset textAssetDLT = Resources.Load("装置面板/电路图组件") as TextAsset;

        strsDLT = textAssetDLT.text.Split('\n');

        //创建下级控件
        for (int i = 0; i < gmeContentDLT.transform.childCount; i++) {
            // DestroyImmediate removes the child at once, so childCount drops, and the decrement
            // keeps i at 0; with 3 children, index 0 is removed three times until none remain.
            DestroyImmediate(gmeContentDLT.transform.GetChild(i).gameObject);
            i--;
        }

        for (int i = 0; i < strsDLT.Length; i++) {
            if (i != strsDLT.Length - 1) {
                // Every line except the last loses its final character; for example "Ab " becomes
                // "Ab", while the last line is kept whole.
                strsDLT[i] = strsDLT[i].Substring(0, strsDLT[i].Length - 1);//切去最后一个空格
            }

            GameObject gmeObjDLT = Instantiate(Resources.Load("装置面板/PanelDLT"), Vector3.zero, Quaternion.identity) as GameObject;
            gmeObjDLT.transform.SetParent(gmeContentDLT.transform);
            // SetParent keeps the world transform by default, which can rescale the entry under a
            // scaled parent, so the local scale is reset to 1.
            gmeObjDLT.transform.localScale = new Vector3(1f, 1f, 1f);
            gmeObjDLT.name = "PanelDLT" + i.ToString();

            // The prefab must have an Image as child 0 and a Text as child 1; the icon path is the
            // line text plus "0_0", the same suffix the sprites at the end of Awake use.
            gmeObjDLT.transform.GetChild(0).gameObject.GetComponent<Image>().sprite = Resources.Load<Sprite>("电路图标/" + strsDLT[i] + "0_0");
            gmeObjDLT.transform.GetChild(1).gameObject.GetComponent<Text>().text = strsDLT[i];
            // Gives each list entry a reference back to this panel.
            gmeObjDLT.GetComponent<PanelDLT_S>().gmePanelDianLuTu = this.gameObject;
        }

        // The wire rectangle gets a reference to this component.
        gmeImageWireRect.GetComponent<ImageWireRect_S>().script = this.gameObject.GetComponent<_PanelDianLuTuGrid_S>();

        gmeCameraMain = GameObject.Find("CAMERA_OBJECT_NAME");
        if (gmeCameraMain == null) {
            Debug.Log("CAMERA_NOT_FOUND_MESSAGE");
        }

        // Needs the camera object found above; if it is missing, the log is the only warning
        // before this call.
        cameraMain_S = gmeCameraMain.GetComponent<CameraMain_S>();

        gmeCanvasMain = GameObject.Find("CanvasMain");
        if (gmeCanvasMain == null) {
            Debug.LogError("_PanelDianLuTuGridション・lab3D ション音声ソースが見つかれない");
        }

        // Start renames this object again to labObjDianLuTu.name, because gmeObj points at this
        // same object.
        this.gameObject.name = "gmePanelDLT";

        // The record captures this panel's transform and rect size, zeroes every limit type, and
        // is added to the shared Lab3D.labObjs list.
        labObjDianLuTu = new LabObjectDianLuTu();                            // 电路图
        labObjDianLuTu.gmeObj = this.gameObject;
        labObjDianLuTu.position0 = this.transform.position;
        labObjDianLuTu.eulerAngles0 = this.transform.eulerAngles;
        labObjDianLuTu.scale0 = this.transform.localScale;
        // Only the x component is stored; Start applies it to all three axes.
        labObjDianLuTu.fScale = this.transform.localScale.x;
        labObjDianLuTu.isCastShadows = true;
        labObjDianLuTu.isRigidbody = false;
        labObjDianLuTu.isSeparateXZ = false;
        labObjDianLuTu.limitPXType = 0;
        labObjDianLuTu.limitPYType = 0;
        labObjDianLuTu.limitPZType = 0;
        labObjDianLuTu.limitEXType = 0;
        labObjDianLuTu.limitEYType = 0;
        labObjDianLuTu.limitEZType = 0;
        labObjDianLuTu.limitVXType = 0;
        labObjDianLuTu.limitVYType = 0;
        labObjDianLuTu.limitVZType = 0;
        labObjDianLuTu.fWidth = this.gameObject.GetComponent<RectTransform>().rect.width;
        labObjDianLuTu.fHeight = this.gameObject.GetComponent<RectTransform>().rect.height;
        labObjDianLuTu.isMenuEnable = true;
        labObjDianLuTu.labMenu = new LabMenu();// 菜单
        labObjDianLuTu.labMenu.menuPosition = new Vector3(30, 30, 0);
        labObjDianLuTu.labMenu.iCount = 0;
        labObjDianLuTu.settingDialogName = "SETTING_DIALOG_NAME";
        Lab3D.labObjs.Add(labObjDianLuTu);
        labObjDianLuTu.anchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;

        // These sprites are loaded once here, using the same icon folder as the list entries.
        sprA = Resources.Load<Sprite>("电路图标/A0_0");
        sprV = Resources.Load<Sprite>("电路图标/V0_0");
        sprG = Resources.Load<Sprite>("电路图标/G0_0");
        spruA = Resources.Load<Sprite>("电路图标/uA0_0");
        sprM = Resources.Load<Sprite>("电路图标/M0_0");
        sprZF = Resources.Load<Sprite>("电路图标/WireShadow");
        sprNull = Resources.Load<Sprite>("电路图标/Empty0_0");
        sprLine45_2 = Resources.Load<Sprite>("电路图标/Line45_2");
        sprLine45_R7 = Resources.Load<Sprite>("电路图标/Line45_R7");
        sprLine45_R7_1 = Resources.Load<Sprite>("电路图标/Line45_R7_1");
        sprLine45_R8 = Resources.Load<Sprite>("电路图标/Line45_R8");
    }



    // Use this for initialization
    public void Start() {
        // Exactly one of the hide and show buttons ends up active, chosen by isShowBtns.
        if (labObjDianLuTu.isShowBtns) {
            this.gmeButtonBtnsHide.SetActive(true);
            this.gmeButtonBtnsShow.SetActive(false);
        }
        else {
            this.gmeButtonBtnsHide.SetActive(false);
            this.gmeButtonBtnsShow.SetActive(true);
        }

        this.textTitle.text = "Pic>>Grid";

        #region <<-VR->>
        // VR overrides the previous step: both toggle buttons and the left list are hidden, the
        // blocking panel is shown, and the body is stretched to the client rect and centered at
        // the origin.
        if (CameraMain_S.IsVR) { //进入VR模式
            gmePanelDontOperateInVR.SetActive(true);
            this.gmeScrollView_Left.SetActive(false);
            this.gmeButtonBtnsHide.SetActive(false);
            this.gmeButtonBtnsShow.SetActive(false);

            //全画面表示
            this.gmePanelBody.GetComponent<RectTransform>().sizeDelta = new Vector2(this.gmePanelClient.GetComponent<RectTransform>().rect.width, this.gmePanelClient.GetComponent<RectTransform>().rect.height);//PanelBody
            this.gmePanelBody.GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 0f);
        }
        else {
            gmePanelDontOperateInVR.SetActive(false);
        }
        #endregion

        // Puts the stored position, scale and size from the record back onto the panel.
        this.gameObject.GetComponent<RectTransform>().anchoredPosition = this.labObjDianLuTu.anchoredPosition;
        this.gameObject.transform.localScale = new Vector3(this.labObjDianLuTu.fScale, this.labObjDianLuTu.fScale, this.labObjDianLuTu.fScale);
        this.gameObject.GetComponent<RectTransform>().sizeDelta = new Vector2(this.labObjDianLuTu.fWidth, this.labObjDianLuTu.fHeight);

        this.labObjDianLuTu.gmeObj.name = this.labObjDianLuTu.name;

        // Read after any VR resize, so in VR these values hold the client size.
        this.oldWidth = this.gmePanelBody.GetComponent<RectTransform>().rect.width;//获取Body的宽高
        this.oldHeight = this.gmePanelBody.GetComponent<RectTransform>().rect.height;

        // The view center comes from the record, not from the panel's current layout.
        this.centerX = this.labObjDianLuTu.fCenterX;
        this.centerY = this.labObjDianLuTu.fCenterY;

        this.gmeImageBtn.SetActive(false);
        this.gmeImageBtn.transform.GetChild(0).gameObject.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
        // The drag image is moved far off screen as well as deactivated.
        this.gmeImageBtn.transform.position = new Vector3(-10000f, -10000f);
        this.gmeImageWireRect.SetActive(false);
        this.gmeImageBtn.transform.position = new Vector3(-10000f, -10000f);

        // Call order: the middle-button handler first, then the sprite reload, then the grid and
        // diagram refresh calls with 0.
        this.OnButtonMiddleClick();
        this.Refresh_In_Start();
        ReFreshGrid(0);
        ReFreshDianLuTu(0);

        // The context menus are hidden after the refresh calls.
        this.gmePanelMenu.SetActive(false);
        this.gmePanelMenuWire.SetActive(false);
    }

    /// <summary>
    /// A width delta of 0 leaves the width to the anchors, and the height follows the grid layout's
    /// preferred height, so the scroll content fits all entries.
    /// </summary>
    void SetgmeContentDLTSize() {
        this.gmeContentDLT.GetComponent<RectTransform>().sizeDelta = new Vector2(0.0f, this.gmeContentDLT.GetComponent<GridLayoutGroup>().preferredHeight);
    }

    /// <summary>
    /// Reloads each element's sprite from its stored resource path; Resources.Load returns null
    /// when the path is not found, and an empty list does nothing.
    /// </summary>
    public void Refresh_In_Start() {
        for (int index = 0; index < this.labObjDianLuTu.elecObjs.Count; ++index) {
            this.labObjDianLuTu.elecObjs[index].sprImage = Resources.Load<Sprite>(this.labObjDianLuTu.elecObjs[index].strImageName);
        }
    }
}
