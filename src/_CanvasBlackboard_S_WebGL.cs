/// <summary>
/// 作用：Lab3D黑板内容描述（团队合作版）
/// </summary>
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using UnityEngine.Events;

/// <summary>
/// Shows one section of a scene's lab notes on a blackboard panel and keeps a vertical scrollbar in
/// step with the text height. Start caches the note Text, fills Lab3D's static fields with
/// localized section names and marker names from Lab3D.languagesDic, and hooks pointer handlers
/// onto the listed buttons. It then opens the SYMD section; Btn_blackboard reads those marker
/// names, so they must be set first. Btn_blackboard loads the notes resource, cuts out the text
/// between a section's opening and End markers, and highlights the chosen menu entry. Update
/// repositions the text every frame from the scrollbar value, and the other handlers close the
/// panel, raise a quit prompt, or return to the choosesteps scene.
/// </summary>
public class _CanvasBlackboard_S_WebGL : MonoBehaviour {

    /// <summary>
    /// Receives the localized scene title in Start.
    /// </summary>
    public Text gmeNameOfShiYan;
    /// <summary>
    /// Menu entries for the five sections: Btn_blackboard sets every entry's Text to white and
    /// normal weight, then sets the selected entry to the highlight color and bold.
    /// </summary>
    public GameObject gmeSYMD;
    public GameObject gmeSYYL;
    public GameObject gmeSYQC;
    public GameObject gmeSYBZ;
    public GameObject gmeSYJL;
    public GameObject gmeClose;
    public GameObject gmeBack;
    public GameObject gmeQuit;

    /// <summary>
    /// Background images of the five menu entries: all become fully transparent on each section
    /// change, and only the selected one gets the opaque highlight color.
    /// </summary>
    public Image image_SYMD;
    public Image image_SYYL;
    public Image image_SYQC;
    public Image image_SYBZ;
    public Image image_SYJL;

    public GameObject gmeRawImageMask;
    /// <summary>
    /// Carries both the note Text and the RectTransform that Update and Btn_blackboard move to
    /// scroll the content.
    /// </summary>
    public GameObject gmeTextNote;
    /// <summary>
    /// Shown while the text's preferred height is at least the box height; a value of 1 places the
    /// top of the text in view.
    /// </summary>
    public GameObject gmeScrollBar;
    /// <summary>
    /// Header set to the localized name of the current section.
    /// </summary>
    public Text title;

    private Text noteText;
    private float scrollVValue1;
    private RectTransform rectTransformTextNote;

    /// <summary>
    /// In Start, each object gets PointerDown and PointerUp entries that set and clear
    /// Lab3D.isMouseCtrlButton.
    /// </summary>
    public List<GameObject> list_AddMouseCtrl;//为按钮加事件
    private string enterStr;

    /// <summary>
    /// Must finish before Btn_blackboard can work, because noteText and the marker names it reads
    /// are set here; this is why the first SYMD call comes last.
    /// </summary>
    void Start()
    {
        gmeNameOfShiYan.text = Lab3D.languagesDic[Lab3D.currentSceneTitleName];
        noteText = gmeTextNote.GetComponent<Text>();
        scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
        enterStr = "\r\n";

        // Localized section names, used as board titles and as fallback content when a section's
        // opening marker is missing.
        Lab3D.languageSYJJStr = Lab3D.languagesDic["SYJs"];
        Lab3D.languageSYMDStr = Lab3D.languagesDic["SYMd"];
        Lab3D.languageSYQCStr = Lab3D.languagesDic["SYQc"];
        Lab3D.languageSYBZStr = Lab3D.languagesDic["SYBz"];
        Lab3D.languageSYJLStr = Lab3D.languagesDic["SYJl"];
        Lab3D.languageSYYLStr = Lab3D.languagesDic["SYYl"];

        // Marker names, searched for as {name} and {name}End in the notes text.
        Lab3D.languageSYJJJudgeStr = Lab3D.languagesDic[PrefVar.L2]; 
        Lab3D.languageSYMDJudgeStr = Lab3D.languagesDic[PrefVar.L1];//{实验目的}       
        Lab3D.languageSYQCJudgeStr = Lab3D.languagesDic[PrefVar.L4]; //{实验器材}
        Lab3D.languageSYBZJudgeStr = Lab3D.languagesDic[PrefVar.L5];//{实验步骤}
        Lab3D.languageSYJLJudgeStr = Lab3D.languagesDic[PrefVar.L6];//{实验讲解}
        Lab3D.languageSYYLJudgeStr = Lab3D.languagesDic[PrefVar.L3];//{实验原理}

        if (list_AddMouseCtrl.Count > 0)
        {
            for (int i = 0; i < list_AddMouseCtrl.Count; i++)
            {
                // PointerDown sets the flag and PointerUp clears it, so the flag is true only
                // while a press that began on a listed object is held.
                AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerDown, SetTrue_IsMouseCtrlButton);
                AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerUp, SetFalse_IsMouseCtrlButton);
            }
        }

        // Shows the SYMD section, with its highlight, when the panel starts.
        Btn_blackboard("SYMD");
    }

    /// <summary>
    /// Runs every frame while the panel is active, so it overrides the offsets Btn_blackboard
    /// applies; the shown position comes from the scrollbar value here.
    /// </summary>
    void Update()
    {
        float textHeight = noteText.GetComponent<RectTransform>().sizeDelta.y;
        float preferredHeight = noteText.preferredHeight;
        // Resets the offset first, so text that fits sits at its anchor; the overflow branch then
        // replaces this offset.
        rectTransformTextNote.anchoredPosition = new Vector3(0, 0, 0);
        // Example: a box 300 high holding text with a preferred height of 600 gives 0.5. A
        // preferred height of 0 gives infinity, or NaN when both values are 0; both fail the <=
        // test and go to the else branch.
        float fraction = textHeight / preferredHeight; // 计算滚动条的斜率（拖拽滚动条控制滚动）

        if (fraction <= 1.0f)
        {
            gmeScrollBar.SetActive(true);//visible when content text's Height longer than Horizon height
            gmeScrollBar.GetComponent<Scrollbar>().size = fraction;//设置滚动条上快的斜率
            // Offset = (preferred − box) × (1 − value). With 600 and 300, a value of 1 gives 0
            // (the top) and a value of 0 gives 300, which moves the text up by its hidden height.
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, (preferredHeight - textHeight) * (1 - gmeScrollBar.GetComponent<Scrollbar>().value));
        }
        else
        {
            // The text fits, so the handle fills the track and the value is pinned to 1 before the
            // bar is hidden; a later overflow therefore starts at the top.
            gmeScrollBar.GetComponent<Scrollbar>().size = 1;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1;//complete scroll
            gmeScrollBar.SetActive(false);//invisible when content text can show completly when Horizon height uncovered
        }
    }

    //黑板内容显示按钮事件,监听点击事件
    public void Btn_blackboard(string strCurrent)
    {
        //实验目的
        if (strCurrent == "SYMD")
        {
            // Every section branch repeats the same steps: load the notes text, strip newlines,
            // cut out the text between the section's markers, and show it under the section title.
            // An unknown strCurrent skips all branches and keeps the old text, but still resets
            // the scrollbar and clears every menu highlight.
            string ss1;
            // The resource with the language suffix is tried first; if it is absent, the
            // unsuffixed name is loaded. The loaded asset's string form becomes the notes text.
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                ss1 = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();//添加语言后缀切换语言资源
            else
                ss1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            // Removes each \n one at a time, so the markers are searched in one continuous line;
            // \r characters stay in the text.
            int inDexSS3 = ss1.IndexOf("\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);//删除换行符
                inDexSS3 = ss1.IndexOf("\n");
            }
            inDexSS3 = ss1.IndexOf("\r\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);
                inDexSS3 = ss1.IndexOf("\r\n");
            }

            // Both searches start at the beginning of the text, so only the first {name} and the
            // first {name}End are used.
            int inDexSS4 = ss1.IndexOf("{" + Lab3D.languageSYMDJudgeStr + "}");//目的开始点
            int inDexSS6 = ss1.IndexOf("{" + Lab3D.languageSYMDJudgeStr + "End}");//目的结束点
            string ss2;
            // Content starts 9 + L characters after the opening brace, which is 7 characters past
            // the end of the {name} marker, and ends one character before the End marker. With L =
            // 4 and markers at 0 and 40, this is Substring(13, 26), characters 13 to 38. An
            // opening marker with no End marker gives a negative length, and Substring throws
            // ArgumentOutOfRangeException.
            if (inDexSS4 != -1)
                ss2 = ss1.Substring(inDexSS4 + 9 + Lab3D.languageSYMDJudgeStr.Length, inDexSS6 - inDexSS4 - 10 - Lab3D.languageSYMDJudgeStr.Length);//获取到实验目的内容
            else
                ss2 = Lab3D.languageSYMDStr + "\r\n";

            noteText.text = ss2;
            title.text = Lab3D.languageSYMDStr;//修改板书标题
        }
        //实验原理
        else if (strCurrent == "SYYL")
        {
            string ss1;
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                ss1 = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
            else
                ss1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            int inDexSS3 = ss1.IndexOf("\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);
                inDexSS3 = ss1.IndexOf("\n");
            }
            inDexSS3 = ss1.IndexOf("\r\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);
                inDexSS3 = ss1.IndexOf("\r\n");
            }

            int inDexSS4 = ss1.IndexOf("{" + Lab3D.languageSYYLJudgeStr + "}");//原理开始点
            int inDexSS5 = ss1.IndexOf("{" + Lab3D.languageSYYLJudgeStr + "End}");//原理结束点
            string ss2;
            // Same marker arithmetic as the SYMD branch, using the SYYL marker name; the SYQC,
            // SYBZ and SYJL branches follow the same pattern.
            if (inDexSS4 != -1)
                ss2 = ss1.Substring(inDexSS4 + 9 + Lab3D.languageSYYLJudgeStr.Length, inDexSS5 - inDexSS4 - 10 - Lab3D.languageSYYLJudgeStr.Length);
            else
                ss2 = Lab3D.languageSYYLStr + "\r\n";

            noteText.text = ss2;
            title.text = Lab3D.languageSYYLStr;
        }
        //实验器材
        else if (strCurrent == "SYQC")
        {
            string ss1;
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                ss1 = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
            else
                ss1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            int inDexSS3 = ss1.IndexOf("\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);
                inDexSS3 = ss1.IndexOf("\n");
            }
            inDexSS3 = ss1.IndexOf("\r\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);
                inDexSS3 = ss1.IndexOf("\r\n");
            }

            int inDexSS4 = ss1.IndexOf("{" + Lab3D.languageSYQCJudgeStr + "}");//器材开始点
            int inDexSS5 = ss1.IndexOf("{" + Lab3D.languageSYQCJudgeStr + "End}");//器材结束点
            string ss2;
            if (inDexSS4 != -1)
                ss2 = ss1.Substring(inDexSS4 + 9 + Lab3D.languageSYQCJudgeStr.Length, inDexSS5 - inDexSS4 - 10 - Lab3D.languageSYQCJudgeStr.Length);
            else
                ss2 = Lab3D.languageSYQCStr + "\r\n";

            noteText.text = ss2;
            title.text = Lab3D.languageSYQCStr;//黑板左上角菜单栏文字变化
        }
        //实验步骤
        else if (strCurrent == "SYBZ")
        {
            string ss1;
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                ss1 = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
            else
                ss1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            int inDexSS3 = ss1.IndexOf("\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);
                inDexSS3 = ss1.IndexOf("\n");
            }
            inDexSS3 = ss1.IndexOf("\r\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);
                inDexSS3 = ss1.IndexOf("\r\n");
            }

            int inDexSS4 = ss1.IndexOf("{" + Lab3D.languageSYBZJudgeStr + "}");//步骤开始点
            int inDexSS5 = ss1.IndexOf("{" + Lab3D.languageSYBZJudgeStr + "End}");//步骤结束点
            string ss2;
            if (inDexSS4 != -1)
                ss2 = ss1.Substring(inDexSS4 + 9 + Lab3D.languageSYBZJudgeStr.Length, inDexSS5 - inDexSS4 - 10 - Lab3D.languageSYBZJudgeStr.Length);
            else
                ss2 = Lab3D.languageSYBZStr + "\r\n";

            noteText.text = ss2;
            title.text = Lab3D.languageSYBZStr;//黑板左上角菜单栏文字变化
        }
        //实验讲解
        else if (strCurrent == "SYJL")
        {
            string ss1;
            if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null)
                ss1 = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
            else
                ss1 = Resources.Load(Lab3D.currentSceneNotesName).ToString();

            int inDexSS3 = ss1.IndexOf("\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);
                inDexSS3 = ss1.IndexOf("\n");
            }
            inDexSS3 = ss1.IndexOf("\r\n");
            while (inDexSS3 != -1)
            {
                ss1 = ss1.Substring(0, inDexSS3) + ss1.Substring(inDexSS3 + 1, ss1.Length - inDexSS3 - 1);
                inDexSS3 = ss1.IndexOf("\r\n");
            }

            int inDexSS4 = ss1.IndexOf("{" + Lab3D.languageSYJLJudgeStr + "}");//讲解开始点
            int inDexSS7 = ss1.IndexOf("{" + Lab3D.languageSYJLJudgeStr + "End}");//讲解结束点
            string ss2;
            if (inDexSS4 != -1)
                ss2 = ss1.Substring(inDexSS4 + 9 + Lab3D.languageSYJLJudgeStr.Length, inDexSS7 - inDexSS4 - 10 - Lab3D.languageSYJLJudgeStr.Length);//截取板书中的讲解内容
            else
                ss2 = Lab3D.languageSYJLStr + "\r\n";

            noteText.text = ss2;
            title.text = Lab3D.languageSYJLStr;
        }

        //滚动条设置
        float textHeight = noteText.GetComponent<RectTransform>().sizeDelta.y;
        float preferredHeight = noteText.preferredHeight;
        // Places the new text at a local y of −25. Update resets anchoredPosition every frame, so
        // this position and the offset below last only until the next frame.
        rectTransformTextNote.localPosition = new Vector3(0, -25f, 0);
        float fraction = textHeight / preferredHeight;
        if (fraction <= 1.0f)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = fraction;
            // Same offset formula as Update but scaled by 10, and it uses the scrollbar value from
            // before the reset below.
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, (preferredHeight - textHeight) * (1 - gmeScrollBar.GetComponent<Scrollbar>().value) * 10f);
        }
        else
        {
            gmeScrollBar.GetComponent<Scrollbar>().size = 1;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1;
            gmeScrollBar.SetActive(false);
        }
        // Forced to 1 on every section change, so the next Update draws the new text with zero
        // offset, at its top.
        gmeScrollBar.GetComponent<Scrollbar>().value = 1;//滚动条回到顶部

        //设置菜单栏非选择项颜色，取消字体加粗
        gmeSYMD.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYMD.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYYL.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYYL.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYQC.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYQC.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYBZ.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYBZ.GetComponent<Text>().fontStyle = FontStyle.Normal;
        gmeSYJL.GetComponent<Text>().color = new Color(1f, 1f, 1f);
        gmeSYJL.GetComponent<Text>().fontStyle = FontStyle.Normal;
        // All five backgrounds are cleared with alpha 0 before one is highlighted, so only one can
        // show at a time.
        image_SYMD.color = image_SYYL.color = image_SYQC.color = image_SYBZ.color = image_SYJL.color = new Color(1f, 1f, 1f, 0);//改变非点击界面颜色

        //当前点击之后采用的颜色设置
        if (strCurrent == "SYMD")
        {
            // Highlight color for the selected entry; the same value is used for its text and its
            // background image.
            gmeSYMD.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
            gmeSYMD.GetComponent<Text>().fontStyle = FontStyle.Bold;//菜单栏字体加粗
            image_SYMD.color = new Color(1f, 0.6901961f, 0.44705883f);//改变点击状态界面颜色
        }
        else if (strCurrent == "SYYL")
        {
            gmeSYYL.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
            gmeSYYL.GetComponent<Text>().fontStyle = FontStyle.Bold;
            image_SYYL.color = new Color(1f, 0.6901961f, 0.44705883f);
        }
        else if (strCurrent == "SYQC")
        {
            gmeSYQC.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
            gmeSYQC.GetComponent<Text>().fontStyle = FontStyle.Bold;
            image_SYQC.color = new Color(1f, 0.6901961f, 0.44705883f);
        }
        else if (strCurrent == "SYBZ")
        {
            gmeSYBZ.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
            gmeSYBZ.GetComponent<Text>().fontStyle = FontStyle.Bold;//字体加粗
            image_SYBZ.color = new Color(1f, 0.6901961f, 0.44705883f);
        }
        else if (strCurrent == "SYJL")
        {
            gmeSYJL.GetComponent<Text>().color = new Color(1f, 0.6901961f, 0.44705883f);
            gmeSYJL.GetComponent<Text>().fontStyle = FontStyle.Bold;
            image_SYJL.color = new Color(1f, 0.6901961f, 0.44705883f);
        }
    }

    //解除鼠标显示
    public void unfree()
    {
        // Only logs a message and sets Lab3D.mouseState to 0; the cursor itself is not changed
        // here.
        print("【状态】解除鼠标，切换鼠标状态，进行自由浏览");
        Lab3D.mouseState = 0;
    }

    public void OnClick_CloseButton()
    {
        // Deactivating the object also stops Update. Start does not run again when the object is
        // reactivated, so the board keeps its last section.
        gameObject.SetActive(false);
    }

    private void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityAction<BaseEventData> action)
    {
        // Each call adds one new entry and does not check for an existing entry of the same event
        // type, so repeated calls for one object stack their callbacks.
        EventTrigger _trigger = obj.GetComponent<EventTrigger>();//获取事件触发器组件
        if (_trigger == null)
        {
            _trigger = obj.AddComponent<EventTrigger>();
        }
        if (_trigger.triggers.Count == 0)
        {
            _trigger.triggers = new List<EventTrigger.Entry>();
        }
        // Wraps the action in a new UnityAction that forwards to it, and registers that wrapper on
        // the entry's own callback event.
        UnityAction<BaseEventData> callback = new UnityAction<BaseEventData>(action.Invoke);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        //listener 是监听器
        entry.callback.AddListener(callback);
        _trigger.triggers.Add(entry);
    }

    /// <summary>
    /// Bound to PointerDown for each object in list_AddMouseCtrl; the event data is ignored.
    /// </summary>
    private void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = true;
    }

    private void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = false;
    }

    /// <summary>
    /// A two-step exit: the first call opens the CanvasTopUp panel, and a call made while that
    /// panel exists quits the application.
    /// </summary>
    public void OnClickQuit()
    {
        if (GameObject.Find("CanvasTopUp(Clone)") != null)
        {
            Application.Quit();
            return;
        }
        GameObject gmeSetting = Object.Instantiate(Resources.Load("MyTest/Prefabs/CanvasTopUp")) as GameObject;
        // Sets the exact name that the Find check looks for, so the next call takes the quit path.
        gmeSetting.name = "CanvasTopUp(Clone)";
        // Needs an active object named CanvasMain; if there is none, GameObject.Find returns null
        // and the next line throws.
        GameObject gmeParent = GameObject.Find("CanvasMain");
        // By default, SetParent keeps world position and scale, so the local scale is reset to 1
        // afterwards and z is set to −0.5.
        gmeSetting.transform.SetParent(gmeParent.transform);
        gmeSetting.transform.localScale = new Vector3(1, 1, 1);
        gmeSetting.transform.localPosition = new Vector3(gmeSetting.transform.localPosition.x, gmeSetting.transform.localPosition.y, -0.5f);
        RectTransform rect = gmeSetting.GetComponent<RectTransform>();
        Rect rectParent = gmeParent.GetComponent<RectTransform>().rect;
        // Shifts the panel left by half the parent's width; a CanvasMain 1920 wide gives x = −960.
        rect.anchoredPosition = new Vector3(-rectParent.width / 2, 0);
    }

    /// <summary>
    /// Clears audio, tweens and Lab3D's linked objects and object list before leaving; loading in
    /// Single mode then unloads the current scene.
    /// </summary>
    public void OnClickHome()
    {
        // AudioListener.pause is a global setting, so audio stays paused in the loaded scene
        // unless something unpauses it.
        AudioListener.pause = true;
        iTween.Stop();
        Lab3D.RemoveAllLinkeds();
        Lab3D.labObjs.Clear();
        Lab3D.UpdatePlayerAndPlayerControl();
        // The cursor is made visible only in the showAllDevices mode; in any other mode its
        // visibility is left as it is.
        if (Lab3D.typeOf3D == PrefVar.showAllDevices)
            Cursor.visible = true;
        // Only this exact showModel value is cleared; any other value is kept.
        if (Lab3D.showModel == "MoundedMode_S_WebGL")
            Lab3D.showModel = "";
        CameraMain_S.IsChange = false;
        SceneManager.LoadScene("choosesteps", LoadSceneMode.Single);
    }
}
