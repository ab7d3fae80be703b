/*
 * Runs a 3D lab scene in which a glass tube of mercury is flipped into a trough, then tilted,
 * lengthened, thickened, and optionally struck by a hammer until it breaks. Start sets camera and
 * scene values on Lab3D, loads the localized texts and derives the cap on the mercury column's Y
 * scale. Button and slider callbacks only flip flags or set scales, and Update reads those flags
 * and sliders every frame to rotate the tube and size the column. The iTween chain buttonclick,
 * fun, fun2, then fun3 and fun4 must finish before canrotate turns true. Once the hammer coroutine
 * leads to OnKnockEnd setting isPo, Update switches to easing the column toward targetScaleY.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public partial class tuolichalishiyan : MonoBehaviour
{
    //手柄模型
    public GameObject handmesh;
    //试管水银模型
    public Transform shiguanshuiying;
    //水银柱
    public Transform shuiying;
    public Transform box;
    //玻璃管中的判定点
    public Transform dot;
    //玻璃池中的一米直的标记点
    public Transform zhiChi1m;
    //控制显示玻璃管内空气的按钮
    public Transform kongQiButton;
    //试管对象
    public Transform shiGuanTra;
    //水银槽
    public Transform shuiYingCao;
    //锤子模型
    public Transform chuiZi;
    //分析面板
    public Transform analyzeTra;
    //另一只手柄
    public Transform handTwo;
    //试管的外壳
    public Transform transShiGuan;
    /// <summary>
    /// Start button, hidden by buttonclick once the flip begins.
    /// </summary>
    public GameObject btn;
    //白色直线
    public GameObject gmeLine;
    //显示隐藏直线按钮的文本
    public Text textShowLine;
    //控制显示玻璃管内空气的按钮的文本
    public Text kongQiButtonText;
    //锤子按钮上的文本
    public Text knockButtonText;
    //分析按钮的文本
    public Text analyeButtonText;
    //试管的倾斜角度
    public Slider sd;
    //水银柱基准高度的调节
    public Slider sd2;
    //显示倾斜角度的文本
    public Text Tsd;
    //显示气压值的文本
    public Text Tsd2;
    //水银面到判定点的高度差
    float y;
    //当前是否显示白色直线
    public bool isShowLine;
    //是否显示玻璃管内空气的判断
    public bool hasKongQi;
    //是否敲击
    public bool isKnock;
    //是否显示分析面板
    public bool isShowAnalye;
    //试管是否破了的判断
    public bool isPo;
    //水银柱y轴缩放的目标值
    public float targetScaleY;
    //修正误差旋转的角度
    public float xiuZhengRotation;
    //是否可以旋转试管的判断
    bool canrotate;
    //破试管的Mesh
    public Mesh poShiGuan;
    //好试管的Mesh
    public Mesh haoShiGuan;
    //控制位置的脚本
    public phy_velverio_VRMove vrMoveInstance;
    /// <summary>
    /// Sets the tube's X and Z scale in OnValueSliderChange, and is locked while the air toggle is
    /// on.
    /// </summary>
    public Slider sliderChangeRadius;
    //锤子揍下去的第一个目标位置
    public Transform transChuiZiPos;

    //显示当前语言的静态文本
    public UnityEngine.UI.Text textHuanJingQiYa;
    public Text textBoLiGuanCuXi;
    public UnityEngine.UI.Text textQingXieShuiYinBoLiGuan;
    public Text textFangZhiShuiYinBoLiGuan;
    public UnityEngine.UI.Text textLengthBoLiGuan;
    //控制切换场景的按钮上的文本
    public UnityEngine.UI.Text textBtnReset;
    //从语言字典中获取的文本
    string strLanguage1;
    string strLanguage2;
    string strLanguage3;
    string strLanguage4;
    string strLanguage5;
    string strLanguage6;
    string strLanguage7;
    string strLanguage8;
    /// <summary>
    /// Its value plus scaleBLG gives both the tube's Y scale and the column cap.
    /// </summary>
    public Slider lengthSlider;
    //玻璃管横向缩放的最小值
    private float scaleBLG = 1;
    //水银柱y轴缩放的最大值
    private float scaleMaxSY;
    private void Start()
    {
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.06f, 1f, -1.12f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.06f, 0.7f, 0);

        gmeLine.SetActive(false);
        Lab3D.labScene.iniTCamrea(GameObject.Find("camera_zhu").GetComponent<Camera>(), 1);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(80 / 255f, 80 / 255f, 80 / 255f);
        Lab3D.titleNamePY = "WJ30__Lje1";
        Lab3D.currentSceneName = "WJ30fangzhishuiyinboliguan";
        Lab3D.currentSceneNotesName = "notesChangePath";
        Lab3D.currentSceneTitleName = "WJ29plkdx";
        // Must come after currentSceneName is set above, because ChangeLanguage loads texts by
        // that name.
        ChangeLanguage();
        initPosition = transform.parent.position;
        y = Mathf.Abs(shuiying.position.y - dot.position.y);
        initPositionZhiChi1m = zhiChi1m.position;
        // With the slider at 0.5, blji is 1/1.5, so scaleMaxSY is 0.7545 × 1.5 = 1.13175, the same
        // cap OnValueChange computes.
        float blji = 1 / (lengthSlider.value + scaleBLG);
        scaleMaxSY = 0.7545f / blji;
    }
    private void Update()
    {
        // Until fun3 sets canrotate, both sliders are forced back to 0 every frame, so the tube
        // cannot be tilted or lengthened during the setup animation.
        if (canrotate == false)
        {
            sd.value = 0;
            lengthSlider.value = 0;
        }
        else
        {
            // Once setup is done, the trough's parent loses its collider and is pinned to the
            // origin each frame.
            shuiYingCao.parent.GetComponent<BoxCollider>().enabled = false;
            if (shuiYingCao.parent.position != Vector3.zero)
            {
                shuiYingCao.parent.position = Vector3.zero;
            }
            shiguanshuiying.localRotation = Quaternion.Euler(0, 0, sd.value);
            if (isKnock)
            {
                if (isPo)
                {
                    // The MoveTowards step is deltaTime times the remaining gap, so the column
                    // shrinks quickly at first and slows as it nears targetScaleY.
                    shuiying.localScale = new Vector3(shuiying.localScale.x, Mathf.MoveTowards(shuiying.localScale.y, targetScaleY, Time.deltaTime * (shuiying.localScale.y - targetScaleY)), shuiying.localScale.x);
                    // The trough's Z scale eases from the usual 0.39 toward 0.44 in the same
                    // proportional way.
                    shuiYingCao.localScale = new Vector3(0.39f, 0.39f, Mathf.MoveTowards(shuiYingCao.localScale.z, 0.44f, Time.deltaTime * (0.44f - shuiYingCao.localScale.z)));
                }
            }
            else
            {
                if (sd.value > 0)
                {
                    // Height = (0.76 + (0.25 − tube y) + sd2 − 0.0055) / cos(tilt in radians plus
                    // xiuZhengRotation). With the tube at y 0.25, sd2 at 0 and no tilt this gives
                    // 0.7545. At 60° with no correction it gives 1.509, which is clamped to
                    // scaleMaxSY.
                    if (((0.76f + (0.25f - shiGuanTra.position.y) + sd2.value - 0.0055f) / Mathf.Cos((sd.value * Mathf.PI / 180) + xiuZhengRotation)) < scaleMaxSY)
                    {
                        shuiying.localScale = new Vector3(shuiying.localScale.x, (0.76f + (0.25f - shiGuanTra.position.y) + sd2.value - 0.0055f) / Mathf.Cos((sd.value * Mathf.PI / 180) + xiuZhengRotation), shuiying.localScale.x);
                    }
                    else
                    {
                        shuiying.localScale = new Vector3(shuiying.localScale.x, scaleMaxSY, shuiying.localScale.x);
                    }
                }
                else
                {
                    if (((0.76f + (0.25f - shiGuanTra.position.y) + sd2.value - 0.0055f) / Mathf.Cos((sd.value * Mathf.PI / 180))) < scaleMaxSY)
                    {
                        shuiying.localScale = new Vector3(shuiying.localScale.x, (0.76f + (0.25f - shiGuanTra.position.y) + sd2.value - 0.0055f) / Mathf.Cos((sd.value * Mathf.PI / 180) - xiuZhengRotation), shuiying.localScale.x);
                    }
                    else
                    {
                        shuiying.localScale = new Vector3(shuiying.localScale.x, scaleMaxSY, shuiying.localScale.x);
                    }
                }
                // Puts the trough back to a uniform 0.39, undoing the Z growth from a knock.
                shuiYingCao.localScale = Vector3.one * 0.39f;
            }
        }
        // The label shows whole degrees of the absolute tilt, so a negative tilt reads as
        // positive.
        Tsd.text = (int)Mathf.Abs(sd.value) + "度";
        // With sd2 at 0 this is 1.3328001 × 0.76 ≈ 1.0129, shown as "1.01 mm".
        Tsd2.text = (1.3328001f * (0.76f + sd2.value)).ToString("f2") + " mm";
        // The second hand copies the tube's local rotation so it follows the tilt.
        handTwo.parent.localEulerAngles = shiguanshuiying.localEulerAngles;
    }
    /// <summary>
    /// 点击隐藏显示白色直线
    /// </summary>
    public void OnShowHideLineClick()
    {
        // Each click flips the line's visibility and label, then calls
        // Lab3D.UpdatePlayerAndPlayerControl.
        if (isShowLine == false)
        {
            isShowLine = true;
            gmeLine.SetActive(true);
            textShowLine.text = strLanguage1;
        }
        else
        {
            isShowLine = false;

            gmeLine.SetActive(false);
            textShowLine.text = strLanguage2;
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }

    /// <summary>
    /// 隐藏或显示玻璃管内空气的按钮
    /// </summary>
    public void OnClickKongQiButton()
    {
        // While air is shown, both size sliders are disabled, the column is raised to local y
        // 0.01, and the tube's tag changes. Turning it off restores the 0.00614 offset and the
        // other tag.
        hasKongQi = !hasKongQi;
        if (hasKongQi)
        {
            kongQiButtonText.text = strLanguage3;
            lengthSlider.interactable = false;
            shuiying.localPosition = new Vector3(0, 0.01f, 0);
            shiGuanTra.tag = "shuiyingchushui";
        }
        else
        {
            kongQiButtonText.text = strLanguage4;
            lengthSlider.interactable = true;
            shuiying.localPosition = new Vector3(0, 0.00614f, 0);
            shiGuanTra.tag = "shuiyingchushui1";
        }
        if (hasKongQi)
        {
            sliderChangeRadius.interactable = false;
        }
        else
        {
            sliderChangeRadius.interactable = true;
        }
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    /// <summary>
    /// 点击显示隐藏分析面板的按钮
    /// </summary>
    public void OnClickAnalyeButton()
    {

        // Shows or hides the analysis panel, and its label, on every click.
        isShowAnalye = !isShowAnalye;
        if (isShowAnalye)
        {
            analyzeTra.gameObject.SetActive(true);
            analyeButtonText.text = strLanguage5;
        }
        else
        {
            analyzeTra.gameObject.SetActive(false);
            analyeButtonText.text = strLanguage6;
        }
    }
    /// <summary>
    /// 点击显示锤子的按钮
    /// </summary>
    public void OnClickKnockButton()
    {
        // Knocking is ignored until the setup chain has enabled rotation.
        if (!canrotate)
        {
            return;
        }
        isKnock = !isKnock;

        if (isKnock)
        {
            knockButtonText.text = strLanguage7;

            // A new hammer coroutine starts on each switch to the knocking state.
            StartCoroutine(ChuiZiDongHua());
        }
        else
        {
            // Clearing isPo stops the draining branch in Update, and the intact mesh is restored
            // below.
            isPo = false;
            knockButtonText.text = strLanguage8;
        }
        if (!isKnock)
        {

            // The mesh is reached through a fixed child path, so changing the tube's hierarchy
            // breaks the mesh swap here, in fun4 and in OnKnockEnd.
            shiGuanTra.GetChild(0).GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh = haoShiGuan;
        }
    }
    /// <summary>
    /// 锤子的动画
    /// </summary>
    IEnumerator ChuiZiDongHua()
    {
        // The hammer is placed at a fixed offset from transChuiZiPos with a −30° Z angle, then
        // rotated toward 0° over 0.2 s.
        chuiZi.localEulerAngles = new Vector3(0, 0, -30);
        chuiZi.gameObject.SetActive(true);
        chuiZi.transform.position = new Vector3(transChuiZiPos.transform.position.x + 0.0724f, transChuiZiPos.transform.position.y + 0.01095f, transChuiZiPos.transform.position.z);
        JD_Tools.ChildLocalRotate(chuiZi, new Vector3(0, 0, -30), Vector3.zero, 0.2f, OnKnockEnd);
        // The call is repeated once per frame until isPo is true. The coroutine therefore ends
        // only after OnKnockEnd has run, which hides the hammer and sets isPo.
        while (!isPo)
        {
            yield return new WaitForEndOfFrame();
            JD_Tools.ChildLocalRotate(chuiZi, new Vector3(0, 0, -30), Vector3.zero, 0.2f, OnKnockEnd);
        }
    }
    /// <summary>
    /// 试管长度缩放
    /// </summary>
    public void OnValueChange()
    {
        // The tube's parent Y scale equals bl, and the column cap grows in step: 0.7545 × bl.
        float bl = lengthSlider.value + scaleBLG;
        float blji = 1 / bl;
        scaleMaxSY = 0.7545f / blji;
        transShiGuan.parent.localScale = new Vector3(1, bl, 1);
    }
    public void buttonclick()
    {
        // iTween calls "fun" by name on this object when the 1.5 s flip to 180° ends, so renaming
        // fun, fun2, fun3 or fun4 breaks the chain.
        iTween.RotateTo(transform.parent.gameObject, iTween.Hash("rotation", new Vector3(0, 0, 180), "time", 1.5f, "oncomplete", "fun", "oncompletetarget", this.gameObject));
        btn.SetActive(false);
        kongQiButton.gameObject.SetActive(true);
    }
    private void fun()
    {
        // After the flip, the tube is lifted to y 0.3 before fun2 lowers it.
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(0, 0.3f, 0), "time", 1.5f, "oncomplete", "fun2", "oncompletetarget", this.gameObject));
    }
    private void fun2()
    {
        // Lowers the tube to y 0.25 over 1.2 s, then calls fun4.
        iTween.MoveTo(transform.parent.gameObject, iTween.Hash("position", new Vector3(0, 0.25f, 0), "time", 1.2f, "oncomplete", "fun4", "oncompletetarget", this.gameObject));
        // Moving the slider to its own position changes nothing visible and acts as a 1 s timer,
        // so fun3 runs before fun4.
        iTween.MoveTo(sd.gameObject, iTween.Hash("position", sd.transform.position, "time", 1.00f, "oncomplete", "fun3", "oncompletetarget", this.gameObject));
    }
    private void fun4()
    {
        handmesh.SetActive(false);
        // Makes the tube clickable and swaps the first hand for the second.
        shiGuanTra.GetChild(0).GetChild(0).GetChild(0).GetComponent<BoxCollider>().enabled = true;
        handTwo.gameObject.SetActive(true);
        Lab3D.UpdatePlayerAndPlayerControl();
    }
    private void fun3()
    {
        // Unlocks tilting and knocking, and grows the column to 0.76 + sd2 over 2 s.
        canrotate = true;
        handmesh.SetActive(false);
        iTween.ScaleTo(shuiying.gameObject, new Vector3(0.8f, 0.76f + sd2.value, 0.8f), 2.0f);
    }
    /// <summary>
    /// 试管粗细的推动条
    /// </summary>
    public void OnValueSliderChange()
    {
        Lab3D.isMouseCtrlButton = true;
        // The column keeps 0.8 of the tube's X and Z scale and leaves its own Y unchanged.
        transShiGuan.transform.localScale = new Vector3(sliderChangeRadius.value, transShiGuan.transform.localScale.y, sliderChangeRadius.value);
        shuiying.transform.localScale = new Vector3(transShiGuan.transform.localScale.x * 0.8f, shuiying.transform.localScale.y, transShiGuan.transform.localScale.z * 0.8f);
    }
    public void buttonclick2()
    {
        // Clears Lab3D.labObjs, then reloads the active scene, which resets every flag and scale.
        Lab3D.labObjs.Clear();
        Scene currentScene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(currentScene.name);
    }

    /// <summary>
    /// 读取当前页面下静态文本的语言文本
    /// </summary>
    public void ChangeLanguage()
    {
        // The language table must be loaded before any key is read below.
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        strLanguage1 = Lab3D.languagesDic["WJ30__Lje1notesChangePath1"];
        strLanguage2 = Lab3D.languagesDic["WJ30__Lje1notesChangePath2"];
        strLanguage3 = Lab3D.languagesDic["LANGUAGE_KEY_3"];
        strLanguage4 = Lab3D.languagesDic["WJ30__Lje1notesChangePath4"];
        strLanguage5 = Lab3D.languagesDic["WJ30__Lje1notesChangePath5"];
        strLanguage6 = Lab3D.languagesDic["WJ30__Lje1notesChangePath6"];
        strLanguage7 = Lab3D.languagesDic["WJ30__Lje1notesChangePath7"];
        strLanguage8 = Lab3D.languagesDic["WJ30__Lje1notesChangePath8"];
        // Labels start on the "off" strings, matching flags that start false.
        analyeButtonText.text = strLanguage6;
        kongQiButtonText.text = strLanguage4;
        textShowLine.text = strLanguage2;
        textHuanJingQiYa.text = Lab3D.languagesDic["ltlsy1tl_tips_hjqyd"];
        textBoLiGuanCuXi.text = Lab3D.languagesDic["WJ30__Lje1tips_bolicuxi"];
        textQingXieShuiYinBoLiGuan.text = Lab3D.languagesDic["WJ30__Lje1tips_qxsybolig"];
        textFangZhiShuiYinBoLiGuan.text = Lab3D.languagesDic["WJ30__Lje1tips_fzsybolig"];
        textLengthBoLiGuan.text = Lab3D.languagesDic["WJ30__Lje1tips_changdubolig"];
        textBtnReset.text = Lab3D.languagesDic["ltlsy1tl_dkld_btn_cxjz"];
        knockButtonText.text = strLanguage8;

    }
    IEnumerator ChangeViewPos()
    {
        yield return new WaitForSeconds(0.1f);
    }
    private void OnKnockEnd()
    {
        // Runs when the hammer swing ends: the hammer hides and the tube switches to its broken
        // mesh.
        chuiZi.gameObject.SetActive(false);
        isPo = true;
        shiGuanTra.GetChild(0).GetChild(0).GetChild(0).GetComponent<MeshFilter>().mesh = poShiGuan;
    }

}
