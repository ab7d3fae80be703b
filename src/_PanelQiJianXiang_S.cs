/*
 * Builds and scrolls a horizontal strip of equipment buttons for one of three sub-panels. Each
 * sub-panel handler sets Lab3D.labQJX.currentSubPanelQJX and currentPanelQJXIndex, then calls
 * CreatButtons. CreatButtons destroys the old buttons, creates one prefab per matching entry, lays
 * them out left to right and sizes the scrollbar. While the scrollbar is held, which
 * OnScrollBarMouseDown and OnScrollBarMouseUp track, Update eases the strip toward the scrollbar
 * value and stores the eased value per sub-panel in scrollCurrentValueQJX. The mouse handlers
 * record presses on shared static Lab3D fields.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Runtime.CompilerServices;
using Debug = UnityEngine.Debug;

public class _PanelQiJianXiang_S : MonoBehaviour
{
    GameObject gmePanelQJXButtons;	//子面板器械箱 按钮区
    GameObject gmeScrollbarQJX;     //子面板器械箱Scrollbar

    public Font simH;	//字体

    /// <summary>
    /// Indexed by currentPanelQJXIndex, which goes up to 2, so it needs at least three entries;
    /// each holds the last eased or settled scroll value of one sub-panel.
    /// </summary>
    public float[] scrollCurrentValueQJX;	// 滚动条的位置

    /// <summary>
    /// Set to 0, 1 or 2 by the three sub-panel handlers before CreatButtons reads it.
    /// </summary>
    public int currentPanelQJXIndex = 0;

    /// <summary>
    /// True only between OnScrollBarMouseDown and OnScrollBarMouseUp; Update does nothing
    /// otherwise.
    /// </summary>
    bool isScrollBarDown = false;

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // The scrollbar is looked up only when the button area exists, so if the area is missing
        // both stay null and Start builds nothing.
        gmePanelQJXButtons = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "panel_Buttons_QJX");
        if (gmePanelQJXButtons != null)
        {
            gmeScrollbarQJX = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "Scrollbar_ButtonsQJX");
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // 默认值
        if (gmePanelQJXButtons != null)
        {
            // Builds the first sub-panel's strip as the default view.
            OnButton_ElecDianYuan();
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        float buttonsX = 0, mouseX = 0, buttonWidth;

        RectTransform rectButtons = null;
        Scrollbar scrollbar = null;

        // 条目标题是否触动过scrollbar-QJX
        if (!isScrollBarDown)
            return;

        scrollbar = gmeScrollbarQJX.GetComponent<Scrollbar>();

        // Already at the scrollbar value, so there is nothing to move.
        if (Mathf.Abs((scrollCurrentValueQJX[currentPanelQJXIndex] - scrollbar.value)) <= 0.000001)
            return;

        rectButtons = gmePanelQJXButtons.GetComponent<RectTransform>();
        Rect r = rectButtons.rect;
        buttonWidth = r.width;

        // Offset before this frame's step, kept to measure how far the step moved the strip.
        buttonsX = -(Lab3D.labQJX.width - buttonWidth) * scrollCurrentValueQJX[currentPanelQJXIndex];

        // 使用估值赋值方式设置scrollbar的位置
        scrollCurrentValueQJX[currentPanelQJXIndex] += (scrollbar.value - scrollCurrentValueQJX[currentPanelQJXIndex]) / 3.0f;

        // Each frame covers a third of the remaining gap, e.g. stored 0.0 and scrollbar 0.9 give
        // 0.3, then 0.5, then about 0.633; the value 0..1 maps to an offset of 0 down to
        // -(labQJX.width - area width).
        mouseX = -(Lab3D.labQJX.width - buttonWidth) * scrollCurrentValueQJX[currentPanelQJXIndex];
        rectButtons.anchoredPosition = new Vector2(mouseX, 0f);

        // Once a step moves the strip less than one unit, it snaps to the scrollbar value, so the
        // check at the top stops further easing.
        if (Mathf.Abs(mouseX - buttonsX) < 1)
        {
            // 记录scrollbar-QJX的值
            scrollCurrentValueQJX[currentPanelQJXIndex] = scrollbar.value;
            rectButtons.anchoredPosition = new Vector2(-(Lab3D.labQJX.width - buttonWidth) * scrollbar.value, 0f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnOnMouseDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    //  创建条目
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void CreatButtons()
    {
        RectTransform rectButtons = null, rectBtn = null;

        Rect r;
        float btnW;

        int i;
        GameObject gmeBtn = null, gmeImgLock = null;
        ColorBlock colors;

        // 清除原有的条目
        for (i = 0; i < gmePanelQJXButtons.transform.childCount; i++)
        {
            // Destroy takes effect at the end of the frame, so childCount does not shrink during
            // the loop and every old child is visited.
            Destroy(gmePanelQJXButtons.transform.GetChild(i).gameObject);
        }

        // 子面板按钮的颜色
        GameObject gmeBtnDianYuan = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_ElecDianYuan");
        // ColorBlock is a struct, so it is copied, edited and assigned back; all three tab buttons
        // get the same grey normal colour and Lab3D.colorOrangeHighLight.
        colors = gmeBtnDianYuan.GetComponent<Button>().colors;
        colors.normalColor = new Color(0.93333334f, 0.93333334f, 0.93333334f);
        colors.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeBtnDianYuan.GetComponent<Button>().colors = colors;

        GameObject gmeBtnDianZu = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_ElecDianZu");
        colors = gmeBtnDianZu.GetComponent<Button>().colors;
        colors.normalColor = new Color(0.93333334f, 0.93333334f, 0.93333334f);
        colors.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeBtnDianZu.GetComponent<Button>().colors = colors;

        GameObject gmeBtnDianJian = Lab3D.GetChildGameObjectByName(this.gameObject, "Button_ElecDianJian");
        colors = gmeBtnDianJian.GetComponent<Button>().colors;
        colors.normalColor = new Color(0.93333334f, 0.93333334f, 0.93333334f);
        colors.highlightedColor = Lab3D.colorOrangeHighLight;
        gmeBtnDianJian.GetComponent<Button>().colors = colors;

        rectButtons = gmePanelQJXButtons.GetComponent<RectTransform>();
        r = rectButtons.rect;
        btnW = r.width;

        // With the area's centre at x=0, starting at minus half its width puts the first gap at
        // the left edge, e.g. width 600 gives -300.
        Lab3D.labQJX.left = -btnW / 2;   //  使得当前按钮区(0,0),且左侧可以滚动

        foreach (LabQJX.QJXButton btn in Lab3D.labQJX.buttons)
        {
            if (btn.subPanelQJX != Lab3D.labQJX.currentSubPanelQJX)
                continue;

            // Count is reset to Count0 on every rebuild, and entries whose Count0 is zero get no
            // button.
            btn.Count = btn.Count0;

            if (btn.Count == 0)
                continue;

            // A 20-unit gap precedes each button: from -300, a 100-wide button is centred at -230
            // and left moves to -180.
            Lab3D.labQJX.left += 20;

            gmeBtn = (GameObject)Instantiate(Resources.Load(btn.prefabBtnName), Vector3.zero, Quaternion.identity);

            // The name is the last segment of the prefab path plus Lab3D.QJXBtnNO, which is
            // incremented for each button created.
            btn.gmeObjBtnName = btn.prefabBtnName.Substring(btn.prefabBtnName.LastIndexOf("/") + 1) + (Lab3D.QJXBtnNO++);

            gmeBtn.name = btn.gmeObjBtnName;
            gmeBtn.transform.SetParent(gmePanelQJXButtons.transform);
            // Local z is zeroed and scale reset to 1 after parenting, because SetParent keeps
            // world position and scale by default.
            gmeBtn.transform.localPosition = new Vector3(gmeBtn.transform.localPosition.x, gmeBtn.transform.localPosition.y, 0);
            gmeBtn.transform.localScale = new Vector3(1, 1, 1);

            //检查对象是否被锁住
            gmeImgLock = Lab3D.GetChildGameObjectByName(gmeBtn, "Image_SuoQJX");

            // The lock image is shown only for entries whose type is -1.
            if (gmeImgLock != null)
            {
                // 包含Image组件，可设置透明度
                if (btn.type == -1)
                    gmeImgLock.GetComponent<Image>().enabled = true;
                else
                    gmeImgLock.GetComponent<Image>().enabled = false;
            }

            rectBtn = gmeBtn.GetComponent<RectTransform>();

            // The y position is fixed at 53; x is the button's centre measured from the running
            // left edge.
            rectBtn.anchoredPosition = new Vector2(Lab3D.labQJX.left + rectBtn.rect.width / 2, 53);    //更新按钮位置

            btn.anchoredPosition = rectBtn.anchoredPosition;    //需要用到，保存锁解开后的位置

            Lab3D.labQJX.left += rectBtn.rect.width;
        }

        //根据按钮的宽度，计算全部按钮加起来的宽度
        Lab3D.labQJX.width = Lab3D.labQJX.left + btnW / 2 + 20;

        // The total width adds back half the area plus a trailing 20 gap; one 100-wide button in a
        // 600 area gives -180+300+20 = 140, which is below 600, so the strip is shifted by
        // (600-140)/2 = 230, moving the span -280..-180 to -50..50.
        if (Lab3D.labQJX.width < btnW)
        {
            gmeScrollbarQJX.SetActive(false);

            rectButtons.anchoredPosition = new Vector2((btnW - Lab3D.labQJX.width) / 2, 0f);

            return;
        }
        else
        {
            Scrollbar scrollbar;

            scrollbar = gmeScrollbarQJX.GetComponent<Scrollbar>();
            // The thumb size is the visible fraction, e.g. 600 of 1200 gives 0.5, with a floor of
            // 0.07 for long strips.
            scrollbar.size = btnW / Lab3D.labQJX.width;

            if (scrollbar.size < 0.07f)
                scrollbar.size = 0.07f;

            // Restores this sub-panel's saved scroll value, so each strip keeps its own position
            // across tab switches.
            scrollbar.value = scrollCurrentValueQJX[currentPanelQJXIndex];

            gmeScrollbarQJX.SetActive(true);

            r = rectButtons.rect;
            // Uses the same value-to-offset mapping as Update.
            rectButtons.anchoredPosition = new Vector2(-(Lab3D.labQJX.width - r.width) * scrollbar.value, 0f);
        }
    }

    // 鼠标按下来
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseDown()
    {
        // Marks this panel as the one being held; OnMouseUp clears both fields.
        Lab3D.isMouseCtrlButton = true;

        Lab3D.isPanelControlDown = true;
        Lab3D.gmePanelControlDown = this.gameObject;
    }

    // 鼠标松开
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnMouseUp()
    {
        Lab3D.isPanelControlDown = false;
        Lab3D.gmePanelControlDown = null;
    }

    //关闭
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnClose()
    {
        // 保存当前的位置
        Lab3D.labQJX.AnchoredPosition = this.gameObject.GetComponent<RectTransform>().anchoredPosition;
        // The position is saved to Lab3D.labQJX.AnchoredPosition first; the panel is only
        // deactivated, not destroyed.
        this.gameObject.SetActive(false);
    }

    //. 	鼠标按下器械行
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnPanelQJXButtonsMouseDown()
    {
        // Looks up the camera object by name on every call and forwards the press to it.
        GameObject sceneCamera = GameObject.Find("ObjectCameraPlayer_S");
        CameraMain_S sript = sceneCamera.GetComponent<CameraMain_S>();
        sript.OnPanelQJXButtonsMouseDown();

    }

    //点击"ScrollbarQJX【按钮区】"
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScrollBarMouseDown()
    {
        isScrollBarDown = true;
        Lab3D.isMouseCtrlButton = true;
    }

    //鼠标在"ScrollbarQJX"滚动区抬起1
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnScrollBarMouseUp()
    {
        // Releasing stops Update's easing even if the strip has not yet reached the scrollbar
        // value.
        isScrollBarDown = false;
        Lab3D.isMouseCtrlButton = false;
    }

    // 电源装置“电源”
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButton_ElecDianYuan()
    {
        // 子面板的名字
        Lab3D.labQJX.currentSubPanelQJX = "Button_ElecDianYuan";
        // Selects this sub-panel's slot in scrollCurrentValueQJX; it must be set before
        // CreatButtons runs.
        currentPanelQJXIndex = 0;
        CreatButtons();
        Lab3D.isMouseCtrlButton = true;
    }

    // 电源装置“电阻”
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButton_ElecDianZu()
    {
        // 子面板的名字
        Lab3D.labQJX.currentSubPanelQJX = "Button_ElecDianZu";
        currentPanelQJXIndex = 1;
        CreatButtons();
        Lab3D.isMouseCtrlButton = true;
    }

    // 电源装置“电键”
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButton_ElecDianJian()
    {
        // 子面板的名字
        Lab3D.labQJX.currentSubPanelQJX = "Button_ElecDianJian";
        currentPanelQJXIndex = 2;
        CreatButtons();
        Lab3D.isMouseCtrlButton = true;
    }
}
