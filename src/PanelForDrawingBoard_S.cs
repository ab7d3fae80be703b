/*
 * Sets up the drawing-board panel and exposes its single live component through a static Instance
 * property that Awake assigns. Start records the parent canvas's width, height, x scale and aspect
 * ratio as baseline values, then sets up the buttons, hides the sub-button panel and arrow image,
 * and finally deactivates this panel. The other fields hold the shared drawing state: colour,
 * width, line type and operation records.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Networking;
using Valve.VR.InteractionSystem;
using DG.Tweening;
using Valve.VR;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    // ####### 画板 ####### 
    private static PanelForDrawingBoard_S lk;
    // 画板（貌似不能颜色切换动画，所以要隐藏或者显示）
    public GameObject gmePanelForDrawingBoard_Paint;
    // 除自身外，各个按钮操作时生成的游戏对象（各种颜色小类球体）
    public GameObject gmeImageBaseFull;
    public GameObject gmeImageBaseHalf;
    public GameObject gmeImageBaseDot;
    public GameObject gmeImageBaseArrow;
    // 画笔和橡皮作为图标
    public GameObject gmeImagePen;
    public GameObject gmeImageRubber;
    public GameObject gmeImageText;
    public GameObject gmeForTrans;
    public GameObject gmeInputField;
    public GameObject gmePanellSubButtons;
    public GameObject gmeImageArrow;
    public GameObject gmeBottom;
    // 操作记录的次数
    private int iNumber;
    // 画板操作区域的尺寸，用于记录当前值，并且和现在对比，如果不同则进行缩放操作
    private float fCanvasWidthOld;
    private float fCanvasHeightOld;
    // 缩放
    private float fLossyScaleOld;  
    // 长宽之间的比例
    private float fBiLiXYOld; 
    // 标识，Update()的第一次
    private bool isFirstUpdate = true;
    // 画图后，记录数据的记录体对象
    public List<DrawObject> drawObjs;
    // 储存绘图记录
    private List<OperateRecorder> operateRecorders = new List<OperateRecorder>();
    // 记录创建类型（auxiliary, real）
    private string strCreatType;
    // 是否已创建的标签
    private bool isCreated;

    // 当前颜色
    private Color colNow;
    // 按下颜色按钮
    private int iColButtonIndex;
    // 主按钮，哪个被按下，切换为另一个样式
    private string strMainButton;
    // 粗细
    private float fWidthNow;
    // 粗细的级别
    private float fWidthXiShu;
    // 虚线还是实线
    private string strLineType;
    // 虚线虚线间隔因子
    private float fBroken;
    // 虚线虚线间隔因子和粗细因子之间的乘积
    private float fBrokenWithWidth;
    // 记录 isPanelForDrawingBoardMouseDown
    private bool isPanelForDrawingBoardMouseDown;
    /// <summary>
    /// Returns the static field lk, which stays null until some instance's Awake has run; only this
    /// class can set it.
    /// </summary>
    public static PanelForDrawingBoard_S Instance
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        get
        {
            return lk;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private set { lk = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Awake()
    {
        // Each Awake overwrites the field, so the most recently awakened panel becomes Instance.
        Instance = this;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        fCanvasWidthOld = this.transform.parent.GetComponent<RectTransform>().rect.width;
        fCanvasHeightOld = this.transform.parent.GetComponent<RectTransform>().rect.height;
        // Takes only the x component of the parent's world scale.
        fLossyScaleOld = gameObject.transform.parent.lossyScale.x;
        // For example, a 1920 by 1080 parent gives about 1.78; a zero height gives infinity or
        // NaN.
        fBiLiXYOld = fCanvasWidthOld / fCanvasHeightOld;    
        // Stops the paint image from being hit by UI raycasts.
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = false;
        SetColorButtonColor();
        SetSizeButtonColor();
        SetLineTypeButtonColor();
        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        // Runs last so the setup above completes before the panel hides; Start does not run again
        // on reactivation.
        this.gameObject.SetActive(false);
    }
}
