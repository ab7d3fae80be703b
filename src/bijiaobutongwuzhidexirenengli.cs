/*
 * Drives a Unity lab scene that compares two substances: two marker transforms, kedu and kedu2,
 * grow taller each frame once started, and kedu2 grows floatKind times faster. Start sets the
 * shared Lab3D camera and scene names, then loads localized strings, and the buttons and two
 * sliders call the public methods. Update advances the timer and markers, drains the water once
 * kedu reaches maxscaley and ends the run when kedu2 does. FixedUpdate keeps the two label
 * canvases beside the marker tops, and ChangeKind restores the starting state when the substance
 * changes.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public partial class bijiaobutongwuzhidexirenengli : MonoBehaviour
{

    // Use this for initialization
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        // Keeps the scales both markers had in the scene before any run.
        yskedu = kedu.localScale;
        yskedu2 = kedu2.localScale;
        Lab3D.labScene.initCameraPosition1 = new Vector3(-0.0f, 0.45f, -0.8f);
        Lab3D.labScene.initLookAtPosition1 = new Vector3(-0.0f, 0.35f, 0.0f);
        Lab3D.labScene.initfieldOfView1 = Lab3D.labScene.initFieldOfView1Value;
        Lab3D.labScene.backGroundColor1 = new Color(0.23529412f, 0.23529412f, 0.23529412f, 1);
        Lab3D.currentSceneName = "TouchMoveWithWater2";
        Lab3D.currentSceneTitleName = "TouchMoveWithWater2";
        Lab3D.currentSceneNotesName = "TouchMoveWithWater2";
        Lab3D.titleNamePY = "TouchMoveWithWater2";
        Lab3D.labScene.iniTCamrea(GameObject.Find("Main Camera_Left").GetComponent<Camera>(), 1);
        // The slider's value becomes timeScale, which multiplies the timer and marker steps in
        // Update.
        timeScaleSlider.onValueChanged.AddListener(SliderValueChange);
        for (int i = 0; i < ListGmeMesh.Count; i++)
        {
            // Queue 3500 draws these meshes and the water after Unity's standard Transparent queue
            // (3000), so they render over other transparent geometry.
            ListGmeMesh[i].GetComponent<MeshRenderer>().material.renderQueue = 3500;
        }
        meshReShui.material.renderQueue = 3500;
        // Runs last because the language table is loaded by currentSceneName, which is set above.
        this.ChangeLanguage();
    }

    // Update is called once per frame
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
        // Once ended or paused, nothing moves, including the time readout. Only ChangeKind clears
        // IsEnd, and only the pause button or ChangeKind clears IsPause.
        if (this.IsEnd) return;
        if (this.IsPause) return;

        JR_Time_Text.text = JR_Time.ToString("f2") + "秒";

        if (this.isStart)
        {
            JR_Time += Time.deltaTime * timeScale;

            // Per-frame growth is speed·Δt·timeScale/3. For example, speed 1, timeScale 30 and Δt
            // 0.02 give 0.2 per frame.
            float keduY = kedu.localScale.y + speed * Time.deltaTime * timeScale / 3;
            // The test uses the height from before this frame's step. One step can overshoot
            // maxscaley (11.55), and it is clamped on the next frame, which is also when boiling
            // starts.
            if (kedu.localScale.y >= maxscaley)
            {
                kedu.localScale = new Vector3(kedu.localScale.x, maxscaley, kedu.localScale.z);
                IsFeiTeng = true;
            }
            else
            {
                kedu.localScale = new Vector3(kedu.localScale.x, keduY, kedu.localScale.z);
                IsFeiTeng = false;
                // Water height is sampled only before boiling and is the starting point for the
                // drain below.
                WaterHight = Shui.transform.localScale.y;
            }

            // Same rule scaled by floatKind, so kedu2 reaches the top 2.132 or 2 times sooner,
            // depending on the substance.
            float kedu2Y = kedu2.localScale.y + floatKind * speed * Time.deltaTime * timeScale / 3;
            if (kedu2.localScale.y >= maxscaley)
            {
                kedu2.localScale = new Vector3(kedu2.localScale.x, maxscaley, kedu2.localScale.z);
                _Message.GetComponent<RectTransform>().sizeDelta = new Vector2(450, 48);
                TiShiCtrl.instance.TiShiMessageSet(Lab3D.languagesDic["请您暂停后拖动比例尺向上调整"]);
                // Ending freezes Update and the canvas tracking, and re-enables the substance
                // slider so another kind can be picked.
                IsEnd = true;
                this.sliderKind.interactable = true;
            }
            else
            {
                kedu2.localScale = new Vector3(kedu2.localScale.x, kedu2Y, kedu2.localScale.z);
            }

            if (this.IsFeiTeng)
            {
                if (this.WaterHight > 0.7f)
                {
                    // Drains at Speed per second, without the timeScale factor.
                    WaterHight -= Time.deltaTime * Speed;
                    Shui.transform.localScale = new Vector3(1, WaterHight, 1);
                }
                else
                {
                    TiShiCtrl.instance.TiShiMessageSet(strWord6);
                    // Toggles to paused. While the water stays at or below 0.7, resuming comes
                    // straight back here on the next frame.
                    buttonclick1();
                }
            }
        }

        // Steam starts once (y − 5)/0.0655 exceeds 30, that is above y = 6.965. The rate then
        // rises from 0 there to about 131 at 11.55. This check runs even when no run is in
        // progress.
        if ((kedu.localScale.y - 5) / 0.0655f > 30)
        {
            if (!zhengqi.gameObject.activeSelf)
                zhengqi.gameObject.SetActive(true);
            if (!zhengqi.isPlaying)
                zhengqi.Play();
            zhengqi.emissionRate = 150 * (kedu.localScale.y - 6.965f) / 5.24f;
        }

        // Maps height to temperature: 5 gives 20, and each 5.27 of height adds 80. feiTeng applies
        // the same map to maxscaley, giving about 119.4.
        fWenDu = 20 + (kedu.localScale.y - 5) / 5.2700005f * 80;
        feiTeng = 20 + (maxscaley - 5) / 5.2700005f * 80;
    }

    void FixedUpdate()
    {
        if (!this.IsEnd)
        {
            // Canvas y is 0.1461 + (height − 4.25)/50, so 5.44 gives about 0.1699. ChangeKind
            // places the canvases with the same formula.
            gmeCanvas1.transform.position = new Vector3(gmeCanvas1.transform.position.x, 0.1461f + (kedu.localScale.y - 4.25f) / 50, gmeCanvas1.transform.position.z);
            gmeCanvas2.transform.position = new Vector3(gmeCanvas2.transform.position.x, 0.1461f + (kedu2.localScale.y - 4.25f) / 50, gmeCanvas2.transform.position.z);
        }
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick()
    {
        // Ignored while paused. Otherwise it shows the prompt and locks the substance slider for
        // the run.
        if (this.IsPause) return;
        this.isStart = true;
        TiShiCtrl.instance.TiShiMessageSet(strWord5);
        sliderKind.interactable = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick1()
    {
        IsPause = !IsPause;
        textPauseBtn.text = IsPause ? strWord8 : strWord7;
        // Time.timeScale is global, so pausing also halts FixedUpdate. OnDestroy restores it.
        Time.timeScale = IsPause ? 0 : 1;
        // During a run, the panel holding txt is hidden on pause and shown on resume, but only
        // while txt still holds this literal text.
        if (txt.text == "请您点击开始" && this.isStart)
        {
            txt.transform.parent.parent.gameObject.SetActive(!IsPause);
        }
        // The substance can be changed only while paused.
        sliderKind.interactable = this.IsPause;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void ChangeKind()
    {
        // Only the exact values 0 and 1 are handled. Any other value keeps the previous text and
        // factor.
        if (this.sliderKind.value == 0)
        {
            textKind.text = strWord3;
            floatKind = 2.132f;
        }
        if (this.sliderKind.value == 1)
        {
            textKind.text = strWord4;
            floatKind = 2f;
        }

        for (int i = 0; i < ListGmeTag.Count; i++)
        {
            // Slider value i shows the tag and mesh at index i and hides the others.
            ListGmeTag[i].SetActive(i == this.sliderKind.value);
        }

        for (int i = 0; i < ListGmeMesh.Count; i++)
        {
            ListGmeMesh[i].SetActive(i == this.sliderKind.value);
        }

        // Both markers restart at 5.44, below the steam threshold of 6.965.
        kedu.localScale = new Vector3(kedu.localScale.x, 5.44f, kedu.localScale.z);
        kedu2.localScale = new Vector3(kedu2.localScale.x, 5.44f, kedu2.localScale.z);
        // Setting the slider value also fires onValueChanged into SliderValueChange, which writes
        // the same timeScale and label.
        timeScaleSlider.value = 30f;
        timeScale = 30f;
        timeScaletext.text = strWord2 + "：" + 30;
        gmeCanvas1.transform.position = new Vector3(gmeCanvas1.transform.position.x, 0.1461f + (kedu.localScale.y - 4.25f) / 50, gmeCanvas1.transform.position.z);
        gmeCanvas2.transform.position = new Vector3(gmeCanvas2.transform.position.x, 0.1461f + (kedu2.localScale.y - 4.25f) / 50, gmeCanvas2.transform.position.z);
        JR_Time = 0;
        this.JR_Time_Text.text = this.JR_Time.ToString("f2") + "秒";
        this.isStart = false;
        IsEnd = false;
        IsPause = false;
        textPauseBtn.text = strWord7;
        // Resets global time in case the change was made while paused.
        Time.timeScale = 1;
        zhengqi.gameObject.SetActive(false);
        zhengqi.Stop();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void buttonclick2()
    {
        // Empties the shared object list before reloading the active scene, so the new scene
        // starts with no leftover entries.
        Lab3D.labObjs.Clear();
        Scene scene = SceneManager.GetActiveScene();
        SceneManager.LoadScene(scene.name);
    }

    public void OnMouseClick()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void SliderValueChange(float value)
    {
        timeScale = value;
        timeScaletext.text = strWord2 + "：" + value;
    }

    public void SliderValueAdd()
    {
        // Goes through the slider, which clamps to its range and notifies SliderValueChange.
        timeScaleSlider.value = (timeScaleSlider.value) + (1);
    }

    /// <summary>
    /// 按钮事件
    /// </summary>
    public void SliderValueDele()
    {
        timeScaleSlider.value = (timeScaleSlider.value) - (1);
    }

    public void OnDestroy()
    {
        // Time.timeScale outlives this object, so leaving while paused would otherwise keep the
        // next scene frozen.
        Time.timeScale = 1;
    }

    public void ChangeLanguage()
    {
        Lab3D.LoadLanguages(Lab3D.currentSceneName);
        txtBtnStart.text = Lab3D.languagesDic["开始"];
        txtBtnReset.text = Lab3D.languagesDic["重设"];
        txtTagWater.text = Lab3D.languagesDic["制冷剂疗法"];
        txtTime.text = Lab3D.languagesDic["时间"];
        strWord2 = Lab3D.languagesDic["TimeScale"];
        strWord3 = Lab3D.languagesDic["冷却"];
        strWord4 = Lab3D.languagesDic["湿度"];
        strWord5 = Lab3D.languagesDic["请您点击开始"];
        strWord6 = Lab3D.languagesDic["请您暂停后拖动比例尺向上调整"];
        textKind.text = strWord3;
        timeScaletext.text = strWord2 + "：" + (this.timeScaleSlider.value);
        strWord7 = Lab3D.languagesDic["暂停"];
        strWord8 = Lab3D.languagesDic["继续"];
        textPauseBtn.text = strWord7;
        if (listCountKey == null)
        {
            listCountKey = new List<string>();
            for (int i = 0; i < ListGmeTag.Count; i++)
                listCountKey.Add(ListGmeTag[i].transform.Find("count").GetComponent<Text>().text);
        }
        for (int i = 0; i < ListGmeTag.Count; i++)
        {
            Text countText = ListGmeTag[i].transform.Find("count").GetComponent<Text>();
            // Each tag's original count text, captured on the first call, is its lookup key.
            countText.text = Lab3D.languagesDic[listCountKey[i]];
        }
    }

    #region BTXJMA

    #region BTXJMA＿PMG

    public GameObject Shui;
    public float Speed;
    public ParticleSystem qipao;
    public ParticleSystem zhengqi;
    public Text txt;
    public Text JR_Time_Text; // 加热时间
    /// <summary>
    /// maxscaley is 5 + 0.0655·100 = 11.55, the height at which both markers stop.
    /// </summary>
    float tmpt, maxscaley = (float)(5 + 0.065500000 * 100);
    public float speed;

    public Transform kedu;
    public Transform kedu2;

    //温度值
    float fWenDu;

    //沸腾值
    float feiTeng;

    //开始识别
    bool isStart = false;


    float JR_Time; // 加热时间
    float tmp;
    float lt;

    /// <summary>
    /// True while kedu is held at maxscaley, and it gates the water drain.
    /// </summary>
    bool IsFeiTeng; // 是否开始沸腾

    /// <summary>
    /// The drain stops once this is at or below 0.7.
    /// </summary>
    float WaterHight;
    bool IsEnd = false; // 是否结束

    bool IsPause = false; // 是否暂停
    public Text textPauseBtn;


    public Text textKind;//switch文本
    public Slider sliderKind;//物质种类的slider
    public GameObject gmeCanvas1;//canvas1
    public GameObject gmeCanvas2;//canvas2

    public List<GameObject> ListGmeTag;//标签
    /// <summary>
    /// Original count-label texts of each tag, filled on the first ChangeLanguage call.
    /// </summary>
    List<string> listCountKey;

    // List集合，存储mesh
    public List<GameObject> ListGmeMesh;

    /// <summary>
    /// Growth ratio of kedu2 to kedu. 2.132 matches slider value 0.
    /// </summary>
    float floatKind = (float)2.132;

    // 消息提示
    public Transform _Message;
    public Text TipMess;

    /// <summary>
    /// 滑动条变化时调整压缩和冷却的速度
    /// </summary>
    public float timeScale = 30f;

    /// <summary>
    /// 滑动条前面的文字
    /// </summary>
    public Text timeScaletext;

    /// <summary>
    /// 滑动条
    /// </summary>
    public Slider timeScaleSlider;

    /// <summary>
    /// 烧杯的水
    /// </summary>
    public MeshRenderer meshReShui;

    // 场景里面所有要转换语言文字文本控件
    public Text txtBtnStart;
    public Text txtBtnReset;
    public Text txtTagWater;
    public Text txtTime;
    /// <summary>
    /// Filled by ChangeLanguage. strWord5 to strWord8 are the start prompt, the drain message, and
    /// the pause and resume labels.
    /// </summary>
    private string strWord1, strWord2, strWord3, strWord4, strWord5, strWord6, strWord7, strWord8;

    #endregion BTXJMA，End

    #endregion BTXJMA，End
}
