/*
 * Shows a lab's notes on a blackboard panel, with one section at a time picked by tab buttons.
 * Start fills in the scene title, caches the note Text, and hooks press and release handlers onto
 * the listed controls. It then opens the steps section. Btn_blackboard loads the notes resource,
 * strips braces and cuts out the part between the chosen section's markers. Update resizes and
 * repositions the scrollbar every frame to fit the text's preferred height, and press and release
 * on the hooked controls toggle the shared Lab3D.isMouseCtrlButton flag.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;

public class _CanvasBlackboard_S : MonoBehaviour
{
    // 实验名称
    public Text gmeNameOfShiYan;
    // 实验步骤
    public GameObject gmeSYMD;
    // 实验原理
    public GameObject gmeSYYL;
    // 实验器材
    public GameObject gmeSYQC;
    // 实验操作
    public GameObject gmeSYBZ;
    //实验结论
    public GameObject gmeSYJL;
    //实验注意事项
    public GameObject gmeRawImageMask;
    //实验内容显示
    public GameObject gmeTextNote;
    //滚动条
    public GameObject gmeScrollBar;
    //文字
    Text noteText;
    //控制滚动条大小
    float scrollVValue1;
    /// <summary>
    /// Comes from gmeTextNote, so it is the same RectTransform that
    /// noteText.GetComponent&lt;RectTransform&gt;() returns in Update and Btn_blackboard.
    /// </summary>
    RectTransform rectTransformTextNote;
    //鼠标控制按钮
    public List<GameObject> list_AddMouseCtrl;
    // Start is called before the first frame update
    void Start()
    {
        gmeNameOfShiYan.text = Lab3D.currentSceneTitleName;
        noteText = gmeTextNote.GetComponent<Text>();
        scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();
        // Each call to AddTriggerListener appends a new entry, so the handlers are registered once
        // here and not anywhere else.
        for (int i = 0; i < list_AddMouseCtrl.Count; i++)
        {
            AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerDown, SetTrue_IsMouseCtrlButton);
            AddTriggerListener(list_AddMouseCtrl[i], EventTriggerType.PointerUp, SetFalse_IsMouseCtrlButton);
        }
        // Runs after noteText is cached, because Btn_blackboard writes to it.
        Btn_blackboard("实验步骤");
    }
    void Update()
    {
        // The box height over the text's preferred height gives the visible fraction; for example,
        // 200 over 500 gives 0.4.
        float noteTextPrHeight = noteText.GetComponent<RectTransform>().sizeDelta.y;
        float space = noteText.preferredHeight;
        // Both this and the branch below move the same RectTransform, so this zero offset only
        // survives in the else branch.
        rectTransformTextNote.anchoredPosition = new UnityEngine.Vector3(0, 0, 0);
        float valueSize = noteTextPrHeight / space;
        // A ratio of 1 or less means the text fills or overflows the box, so it needs scrolling.
        if (valueSize <= 1)
        {
            //可滚动
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = valueSize;
            // Offset is (preferred − box) × (1 − value). With 500 and 200, a value of 1 gives 0
            // and shows the top, and a value of 0 gives 300 and shows the end.
            noteText.GetComponent<RectTransform>().anchoredPosition = new UnityEngine.Vector3(0, (space - noteTextPrHeight) * (1 - gmeScrollBar.GetComponent<Scrollbar>().value));
        }
        else
        {
            //内容小于显示，不显示滑动条
            gmeScrollBar.GetComponent<Scrollbar>().size = 1;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1;
            gmeScrollBar.SetActive(false);
        }
    }
    /// <summary>
    /// Takes a section key. Any key other than the five handled ones leaves the text as it is and
    /// turns every tab label grey.
    /// </summary>
    public void Btn_blackboard(string strCurrent)
    {
        string newResult;
        int len, index;
        if (strCurrent == "实验步骤")
        {
            // Reloads and reparses the notes resource named by Lab3D.currentSceneNotesName on
            // every tab click; every branch repeats this load and the brace stripping.
            newResult = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            // Removes every '{' and then every '}' one at a time by splicing the string around
            // each match, so markers are searched in brace-free text.
            len = newResult.IndexOf("{");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("{");
            }
            len = newResult.IndexOf("}");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("}");
            }
            // len and index are reused here as the start and end marker positions.
            len = newResult.IndexOf("STEPS_START");
            index = newResult.IndexOf("STEPS_END");
            if (len != -1)
            {
                // Starts 13 characters past the start of STEPS_START and ends one character before
                // STEPS_END. For example, markers at 0 and 40 take Substring(13, 26), which is
                // characters 13 to 38. The other sections use the same offsets from their own
                // markers.
                newResult = "实验步骤：\n" + newResult.Substring(len + 13, index - len - 14);
            }
            else
            {
                newResult = "实验步骤：\n";
            }
            noteText.text = newResult;
        }
        else if (strCurrent == "原理")
        {
            newResult = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            len = newResult.IndexOf("{");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("{");
            }
            len = newResult.IndexOf("}");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("}");
            }
            // The sections below each search for their own pair of bracket characters in place of
            // word markers.
            len = newResult.IndexOf("[");
            index = newResult.IndexOf("]");
            if (len != -1)
            {
                newResult = "\n原理：\n" + newResult.Substring(len + 13, index - len - 14);
            }
            else
            {
                newResult = "\n原理：\n";
            }
            noteText.text = newResult;
        }
        else if (strCurrent == "器材")
        {
            newResult = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            len = newResult.IndexOf("{");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("{");
            }
            len = newResult.IndexOf("}");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("}");
            }
            len = newResult.IndexOf("〖");
            index = newResult.IndexOf("〗");
            if (len != -1)
            {
                newResult = "实验器材：\n" + newResult.Substring(len + 13, index - len - 14);
            }
            else
            {
                newResult = "实验器材：\n";
            }
            noteText.text = newResult;
        }
        else if (strCurrent == "操作")
        {
            newResult = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            len = newResult.IndexOf("{");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("{");
            }
            len = newResult.IndexOf("}");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("}");
            }
            len = newResult.IndexOf("【");
            index = newResult.IndexOf("】");
            if (len != -1)
            {
                newResult = "实验操作：\n" + newResult.Substring(len + 13, index - len - 14);
            }
            else
            {
                newResult = "实验操作：\n";
            }
            noteText.text = newResult;
        }
        else if (strCurrent == "结论")
        {
            newResult = Resources.Load(Lab3D.currentSceneNotesName).ToString();
            len = newResult.IndexOf("{");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("{");
            }
            len = newResult.IndexOf("}");
            while (len != -1)
            {
                newResult = newResult.Substring(0, len) + newResult.Substring(len + 1, newResult.Length - len - 1);
                len = newResult.IndexOf("}");
            }
            len = newResult.IndexOf("『");
            index = newResult.IndexOf("』");
            if (len != -1)
            {
                newResult = "实验结论及反思：\n" + newResult.Substring(len + 13, index - len - 14);
            }
            else
            {
                newResult = "实验结论及反思：\n";
            }
            noteText.text = newResult;
        }

        // Repeats the Update layout right after the text changes, with the offset scaled by 10, so
        // the bar and text are set before the next frame.
        float noteTextPrHeight = noteText.GetComponent<RectTransform>().sizeDelta.y;
        float space = noteText.preferredHeight;
        rectTransformTextNote.anchoredPosition = new UnityEngine.Vector3(0, 0, 0);
        float valueSize = noteTextPrHeight / space;
        if (valueSize <= 1)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = valueSize;
            noteText.GetComponent<RectTransform>().anchoredPosition = new UnityEngine.Vector3(0, (space - noteTextPrHeight) * (1 - gmeScrollBar.GetComponent<Scrollbar>().value) * 10);
        }
        else
        {
            gmeScrollBar.GetComponent<Scrollbar>().size = 1;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1;
            gmeScrollBar.SetActive(false);
        }

        // Turns all five tab labels dark grey first, then lights only the chosen one at 0.85.
        // gmeSYBZ is the label highlighted for "操作".
        gmeSYMD.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYYL.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYQC.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYBZ.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYJL.GetComponent<Text>().color = new Color(0.45f, 0.45f, 0.45f);
        if (strCurrent == "实验步骤")
        {
            gmeSYMD.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "原理")
        {
            gmeSYYL.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "器材")
        {
            gmeSYQC.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "操作")
        {
            gmeSYBZ.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "结论")
        {
            gmeSYJL.GetComponent<Text>().color = new Color(0.85f, 0.85f, 0.85f);
        }
    }
    
    /// <summary>
    /// Logs a fixed message and resets the shared Lab3D.mouseState to 0.
    /// </summary>
    public void unfree()
    {
        print("cancanvas");
        Lab3D.mouseState = 0;
    }
    /// <summary>
    /// 为按钮面板关闭函数
    /// </summary>
    public void OnClick_CloseButton()
    {
        // Deactivating the panel also stops Update from running until it is shown again.
        gameObject.SetActive(false);
    }

    // Event Trigger
    private void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityAction<BaseEventData> action)
    {
        // Reuses an existing EventTrigger or adds one, so listeners stack on a control that
        // already has triggers.
        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();
        }

        // Replaces an empty triggers list with a fresh one; a non-empty list is kept and appended
        // to.
        if (trigger.triggers.Count == 0)
        {
            trigger.triggers = new List<EventTrigger.Entry>();
        }

        // 指定类型的事件操作  
        UnityAction<BaseEventData> callback = new UnityAction<BaseEventData>(action);
        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(callback);

        // Each call adds a separate entry, so repeated calls for the same event fire the action
        // once per call.
        trigger.triggers.Add(entry);
    }
    /// <summary>
    /// The flag is true only between a press and its release on a hooked control, and other code
    /// can read it through Lab3D.
    /// </summary>
    void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = true;
    }
    void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = false;
    }
}
