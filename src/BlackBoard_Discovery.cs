/*
 * A draggable notes panel whose left-hand buttons each pick one titled note to show on the right.
 * Refresh(Info) is the entry point for new notes: it keeps a private copy, hides the panel when
 * the incoming notes are blank, and otherwise redraws and shows the panel only if something
 * changed. Start must run before any Refresh(Info) call because it sizes the stored arrays to the
 * button count. Each frame Update recomputes the drag bounds when the screen size changes. Pointer
 * enter, exit and drag handlers set Lab3D.isMouseCtrlButton while the pointer is over the panel's
 * controls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public partial class BlackBoard_Discovery : MonoBehaviour
{
    /// <summary>
    /// Holds one set of notes: a title plus parallel arrays in which modules[i] labels button i and
    /// contents[i] is its text.
    /// </summary>
    public class Info
    {
        /// <summary>
        /// Copies element by element into this instance's existing arrays, so the arrays stay the
        /// ones Start sized; info needs at least as many entries as this instance has, and
        /// isShowLine is left unchanged.
        /// </summary>
        public void Copy(Info info)
        {
            title = info.title;
            for (int i = 0; i < modules.Length; i++)
            {
                modules[i] = info.modules[i];
            }
            for (int i = 0; i < contents.Length; i++)
            {
                contents[i] = info.contents[i];
            }
        }
        /// <summary>
        /// Counts as empty only when the title and every module label and content equal
        /// string.Empty; a single non-empty entry returns false.
        /// </summary>
        public bool IsEmpty()
        {
            if (!title.Equals(string.Empty)) return false;
            for (int i = 0; i < modules.Length; i++)
            {
                if (!modules[i].Equals(string.Empty)) return false;
                if (!contents[i].Equals(string.Empty)) return false;
            }
            return true;
        }
        /// <summary>
        /// Compares with string.Equals, so two nulls count as equal; isShowLine is not compared, so
        /// a change only to it reports no difference.
        /// </summary>
        public bool IsDifferent(Info info)
        {
            if (false == string.Equals(title, info.title)) return true;
            for (int i = 0; i < modules.Length; i++)
            {
                if (false == string.Equals(modules[i], info.modules[i])) return true;
            }
            for (int i = 0; i < contents.Length; i++)
            {
                if (false == string.Equals(contents[i], info.contents[i])) return true;
            }
            return false;
        }
        public string title;
        public string[] modules; //模块的标题
        public string[] contents; //模块描述
        public bool isShowLine; //是否显示笔记下划线
    }
    private partial class Module
    {
        /// <summary>
        /// Position of this button in the btns list, used to index info.modules and info.contents.
        /// </summary>
        public int index;
        public Button btn;
        public Text text;
        public Image line;
        static Color color_Select;
        static Color color_Normal;
        static Module()
        {
            color_Select = new Color(1.0f, 0.6901961f, 0.44705883f);
            color_Normal = Color.white;
        }
        /// <summary>
        /// Expects the button's first child to hold the label Text and its second child the
        /// underline Image.
        /// </summary>
        public Module(Button btn, int index)
        {
            this.btn = btn;
            this.index = index;
            this.text = btn.transform.GetChild(0).GetComponent<Text>();
            this.line = btn.transform.GetChild(1).GetComponent<Image>();
        }
        /// <summary>
        /// Highlights the label with the select colour and bold text and shows the underline;
        /// Unselect reverses all three.
        /// </summary>
        public void Select()
        {
            this.text.color = color_Select;
            this.text.fontStyle = FontStyle.Bold;
            this.line.gameObject.SetActive(true);
        }
        public void Unselect()
        {
            this.text.color = color_Normal;
            this.text.fontStyle = FontStyle.Normal;
            this.line.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Start gives it one empty title and content per module button; Refresh(Info) copies into them.
    /// </summary>
    private Info info = new Info();
    public Text text_Title;
    public Text text_ModuleTitle;
    public Text text_Note;

    /// <summary>左侧模块 </summary>
    private List<Module> modules;
    public List<Button> btns;
    private Module curSelect;

    public List<GameObject> gos_MouseBtnCtr;
    public List<GameObject> gos_Drag;

    RectTransform rect;
    PointerEventData pointerData;
    Vector2 movePos;
    Vector2 offset;

    Vector2 min = new Vector2();
    Vector2 max = new Vector2();
    Vector2 curScreen;

    void Init()
    {
        // Cached for dragging and range clamping, both of which move this panel's
        // anchoredPosition.
        rect = GetComponent<RectTransform>();

        #region
        transform.Find("Content/Close/Btn_Close").GetComponent<Button>().onClick.AddListener(OnClick_Close);
        #endregion

        // Each drag area gets begin, drag and end handlers, so dragging any of them moves the
        // whole panel.
        for (int i = 0; i < gos_Drag.Count; i++)
        {
            AddTriggerListener(gos_Drag[i], EventTriggerType.BeginDrag, BeginDrag_Panel);
            AddTriggerListener(gos_Drag[i], EventTriggerType.Drag, OnDrag_Panel);
            AddTriggerListener(gos_Drag[i], EventTriggerType.EndDrag, EndDrag_Panel);
        }

        for (int i = 0; i < gos_MouseBtnCtr.Count; i++)
        {
            AddTriggerListener(gos_MouseBtnCtr[i], EventTriggerType.PointerEnter, SetTrue_IsMouseCtrlButton);
            AddTriggerListener(gos_MouseBtnCtr[i], EventTriggerType.PointerExit, SetFalse_IsMouseCtrlButton);
        }

        for (int i = 0; i < btns.Count; i++)
        {
            AddTriggerListener(btns[i].gameObject, EventTriggerType.PointerEnter, SetTrue_IsMouseCtrlButton);
            AddTriggerListener(btns[i].gameObject, EventTriggerType.PointerExit, SetFalse_IsMouseCtrlButton);
        }
        // The index is copied into a local so each click closure keeps its own button position
        // instead of the loop variable.
        for (int i = 0; i < btns.Count; i++)
        {
            int index = i;
            modules.Add(new Module(btns[i], i));
            btns[i].onClick.AddListener(() => OnClick_Module(modules[index]));
        }
        // Needs at least one button; the first module is the default selection before any notes
        // arrive.
        curSelect = modules[0];

        Refresh();
    }

    void Start()
    {
        // The list and arrays are created here, before Init, because Init fills modules and
        // Refresh indexes info by module position.
        modules = new List<Module>();
        info.title = string.Empty;
        info.modules = new string[btns.Count];
        info.contents = new string[btns.Count];
        for (int i = 0; i < btns.Count; i++)
        {
            info.modules[i] = string.Empty;
            info.contents[i] = string.Empty;
        }
        Init();
    }

    void Update()
    {
        Update_CheckRange();
    }

    /// <summary>
    /// Example: blank notes hide the panel; notes that equal the stored copy change nothing,
    /// including visibility; changed notes are copied, redrawn and shown.
    /// </summary>
    public void Refresh(Info info)
    {
        if (info.IsEmpty())
        {
            this.info.Copy(info);
            this.gameObject.SetActive(false);
            return;
        }
        if (this.info.IsDifferent(info))
        {
            this.info.Copy(info);
            Refresh();
            gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// Writes every button label, then keeps the current selection if its label is non-empty and
    /// shows its note without changing the highlight.
    /// </summary>
    void Refresh()
    {
        #region Refresh Note
        text_Title.text = info.title;
        for (int i = 0; i < modules.Count; i++)
        {
            modules[i].text.text = info.modules[i];
        }
        #region Check Module
        if (info.modules[curSelect.index] != string.Empty)
        {
            text_ModuleTitle.text = info.modules[curSelect.index];
            text_Note.text = info.contents[curSelect.index];
            return;
        }
        // Otherwise the first button with a non-empty label becomes selected, e.g. labels "", "A",
        // "B" select index 1.
        for (int i = 0; i < modules.Count; i++)
        {
            if (info.modules[i] != string.Empty)
            {
                curSelect = modules[i];
                RefreshSelectState();
                return;
            }
        }
        // With no non-empty labels the selection falls back to the first button.
        curSelect = modules[0];
        #endregion

        #region Refresh State
        RefreshSelectState();
        #endregion
        #endregion
    }
    /// <summary>
    /// Shows the selected module's title and note and highlights only the selected button.
    /// </summary>
    void RefreshSelectState()
    {
        text_ModuleTitle.text = info.modules[curSelect.index];
        text_Note.text = info.contents[curSelect.index];
        for (int i = 0; i < modules.Count; i++)
        {
            if (modules[i] == curSelect)
            {
                modules[i].Select();
            }
            else
            {
                modules[i].Unselect();
            }
        }
    }

    #region UI Event
    /// <summary>
    /// Toggles visibility without touching the stored notes, so reopening shows the last content.
    /// </summary>
    public void OnClick_ShowNotes()
    {
        if (this.gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }
    void OnClick_Module(Module module)
    {
        Debug.Log(string.Format("Not have {0} row", module.index));
        // Buttons with an empty label ignore clicks, so the selection stays on a module that has
        // content.
        if (module.text.text == "")
        {
            return;
        }
        curSelect = module;

        RefreshSelectState();
        RefreshSelectState();
    }

    void OnClick_Close()
    {
        gameObject.SetActive(false);
    }
    #endregion

    #region Drag
    void BeginDrag_Panel(BaseEventData eventData)
    {
        // Converts the screen point into the parent's local space and stores the panel-to-pointer
        // offset so the panel does not jump to the pointer.
        pointerData = eventData as PointerEventData;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rect.parent.GetComponent<RectTransform>(), pointerData.position, pointerData.pressEventCamera, out movePos))
        {
            offset = rect.anchoredPosition - movePos;
        }
        Lab3D.isMouseCtrlButton = true;
    }
    void OnDrag_Panel(BaseEventData eventData)
    {
        pointerData = eventData as PointerEventData;
        if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rect.parent.GetComponent<RectTransform>(), pointerData.position, pointerData.pressEventCamera, out movePos))
        {
            // Positions are clamped to the bounds from Update_CheckRange, so the panel cannot be
            // dragged past them.
            rect.anchoredPosition = CheckRange(movePos + offset);
        }
    }
    Vector2 CheckRange(Vector2 pos)
    {
        pos.x = Mathf.Clamp(pos.x, min.x, max.x);
        pos.y = Mathf.Clamp(pos.y, min.y, max.y);
        return pos;
    }
    void EndDrag_Panel(BaseEventData eventData)
    {
        Lab3D.isMouseCtrlButton = false;
    }
    /// <summary>
    /// Recomputes bounds only when the screen size changes. Example: parent 1000x600, panel 400x300
    /// at scale 1 gives x from -270 to 275 and y from -150 to 150.
    /// </summary>
    void Update_CheckRange()
    {
        if (curScreen.x != Screen.width || curScreen.y != Screen.height)
        {
            curScreen.x = Screen.width;
            curScreen.y = Screen.height;

            Vector2 parentSize = transform.parent.GetComponent<RectTransform>().sizeDelta;
            Vector2 rectSize = rect.sizeDelta;

            // Multiplying by local scale gives the panel's actual extent within the parent.
            rectSize.x *= rect.localScale.x;
            rectSize.y *= rect.localScale.y;

            min.x = -(parentSize.x / 2f - rectSize.x / 2f) + 30f;
            min.y = -(parentSize.y / 2f - rectSize.y / 2f);

            max.x = parentSize.x / 2f - rectSize.x / 2f - 25f;
            max.y = parentSize.y / 2f - rectSize.y / 2f;

            // Re-clamps the current position so a resize cannot leave the panel outside the new
            // bounds.
            rect.anchoredPosition = CheckRange(rect.anchoredPosition);
        }
    }
    void SetTrue_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = true;
    }
    void SetFalse_IsMouseCtrlButton(BaseEventData arg0)
    {
        Lab3D.isMouseCtrlButton = false;
    }
    #endregion

    /// <summary>
    /// Reuses an existing EventTrigger or adds one; each call appends a new entry, so registering
    /// the same event twice runs the handler twice.
    /// </summary>
    void AddTriggerListener(GameObject obj, EventTriggerType eventID, UnityEngine.Events.UnityAction<BaseEventData> action)
    {
        EventTrigger trigger = obj.GetComponent<EventTrigger>();
        if (trigger == null)
        {
            trigger = obj.AddComponent<EventTrigger>();
        }

        if (trigger.triggers.Count == 0)
            trigger.triggers = new List<EventTrigger.Entry>();

        UnityEngine.Events.UnityAction<BaseEventData> call = new UnityEngine.Events.UnityAction<BaseEventData>(action.Invoke);

        EventTrigger.Entry entry = new EventTrigger.Entry();
        entry.eventID = eventID;
        entry.callback.AddListener(call);

        trigger.triggers.Add(entry);
    }
}
