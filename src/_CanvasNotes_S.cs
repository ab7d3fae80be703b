/*
 * Drives an animated notes panel on a Unity UI canvas with two parts: a top page that grows from
 * and shrinks to nothing, and a detail sub-panel that flies out of a pressed button while scaling
 * up, filled with one tagged section of a notes text resource. Public handlers only set a
 * direction flag, reset radStep and set iState to -1. Update then moves radStep by 5 degrees per
 * frame and uses its sine as the scale until it reaches 0 or π/2. When an animation ends, Update
 * sets iState to 0, 1 or 2, runs one finishing step and parks at 3, where it does nothing until
 * the next handler call.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class _CanvasNotes_S : MonoBehaviour
{
    /// <summary>
    /// The component's own GameObject, set in Awake, so it is usable before Start resolves the
    /// child references.
    /// </summary>
    GameObject gmeCanvasNotes;
    GameObject gmeCanvasNotesTop;
    GameObject gmeCanvasNotesSub1;
    GameObject gmeRawImageBackGround;
    GameObject gmeRawImageBackGroundSub;
    GameObject gmeTextExperimentName;
    GameObject gmeTextExperimentNameSub;
    RectTransform rectTransformCanvasNotes;
    RectTransform rectTransformCanvasNotesTop;
    RectTransform rectTransformCanvasNotesSub1;
    RectTransform rTRawImageBackGround;
    RectTransform rTRawImageBackGroundSub;
    RectTransform rTTextExperimentName;

    /// <summary>
    /// Read from the root RectTransform in Start and again in every non-idle Update frame.
    /// </summary>
    private float width0, height0;
    float fStep=0.1f;
    /// <summary>
    /// Animation angle in radians: 0 means scale 0 and π/2 means full size. Handlers reset it and
    /// Update moves it by littleStep each frame.
    /// </summary>
    private float radStep;
    /// <summary>
    /// Set in Start to 5 degrees in radians (about 0.0873), so a full sweep between 0 and π/2 takes
    /// about 18 frames.
    /// </summary>
    private float littleStep;
    private Vector3 scale0;
    /// <summary>
    /// World-space start of the sub-panel flight, taken from the pressed button. It is kept after
    /// opening, so the closing animation returns to the same button.
    /// </summary>
    float x0, y0;
    /// <summary>
    /// World-space end of the flight: the root canvas position when the sub-panel was opened.
    /// </summary>
    private float x1, y1;

    GameObject gmeTextNote;
    RectTransform rectTransformTextNote;
    GameObject gmeScrollbar1;
    GameObject gmeRawImageMask;

    GameObject gmeButtonBack;

    float speed;
    /// <summary>
    /// Refreshed only in frames where Update does not return early, so while iState is 3 it keeps
    /// the value from Start or from the last animated frame.
    /// </summary>
    Vector3 initPosition0, initPositionTop;

    public bool isClosing=false;
    public bool isShowing=false;
    public bool isSubShowing=false;
    public bool isSubClosing=false;
    public bool out0=false, in0=false;
    /// <summary>
    /// -1 while an animation runs; 0, 1 and 2 ask for a one-off finishing step in the second half
    /// of Update; 3 means idle. Awake starts it at 2, so the first Update hides the top canvas.
    /// </summary>
    public int iState=-1;
    private string strSub;
    string notesFileName;
    /// <summary>
    /// Last scrollbar value stored by Start or Srollbar1Changed, read by the note text positioning
    /// formula.
    /// </summary>
    float scrollVValue1;

    void Awake() {
        // The object is renamed when it wakes, so lookups by name must use CanvasNotesUpper.
        this.gameObject.name = "CanvasNotesUpper";

        gmeCanvasNotes = this.gameObject;

        gmeButtonBack = Lab3D.GetChildGameObjectStartsWith(this.gameObject, "ButtonBack");

        // The back button stays hidden until a sub-panel has fully opened.
        gmeButtonBack.SetActive(false);

        iState = 2;
    }

    void Start()
    {
        // Child references are resolved here, after Awake, so fields such as gmeTextNote and
        // gmeScrollbar1 stay null until Start has run.
        rectTransformCanvasNotes = gmeCanvasNotes.GetComponent<RectTransform>();

        gmeCanvasNotesTop = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesTop");
        rectTransformCanvasNotesTop = gmeCanvasNotesTop.GetComponent<RectTransform>();

        gmeCanvasNotesSub1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesSub1");
        rectTransformCanvasNotesSub1 = gmeCanvasNotesSub1.GetComponent<RectTransform>();

        Rect sRect;
        sRect = rectTransformCanvasNotes.rect;
        width0 = sRect.width;

        sRect = rectTransformCanvasNotes.rect;
        height0 = sRect.height;

        scale0 = rectTransformCanvasNotes.localScale;

        initPosition0 = rectTransformCanvasNotes.position;

        initPositionTop = rectTransformCanvasNotesTop.position;

        gmeTextNote = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextNote");
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();

        gmeRawImageBackGround = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "RawImageBackGround");
        rTRawImageBackGround = gmeRawImageBackGround.GetComponent<RectTransform>();
        gmeRawImageBackGroundSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "RawImageBackGroundSub");
        rTRawImageBackGroundSub = gmeRawImageBackGroundSub.GetComponent<RectTransform>();

        gmeTextExperimentName = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextExperimentName");
        gmeTextExperimentNameSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "TextExperimentNameSub");
        rTTextExperimentName = gmeTextExperimentName.GetComponent<RectTransform>();

        gmeRawImageMask = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "RawImageMask");
        gmeScrollbar1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "Scrollbar1");

        // Captures the scrollbar's initial value, so the first layout of a note uses it.
        scrollVValue1 = gmeScrollbar1.GetComponent<Scrollbar>().value;

        littleStep = 5f * Mathf.PI / 180f;
    }

    /// <summary>
    /// Returns to the top page: hides the sub-panel canvas, restores the top canvas to full scale
    /// and visible, and clears all four animation flags. Update calls it when iState is 0 and then
    /// sets iState to 3 right after it returns.
    /// </summary>
    public void init()
    {
        iState = 0;
        
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = false;
        rectTransformCanvasNotesTop.localScale = new Vector3(1, 1, 1);
        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = true;

        isSubShowing = false;
        isSubClosing = false;
        isClosing = false;
        isShowing = false;
    }

    void Update()
    {
        Rect sRect;
        float temp1 = 0, temp2 = 0;

        // Idle: return before refreshing the cached geometry, so nothing runs until a handler
        // changes iState.
        if (iState == 3)
        {
            return;
        }

        // Cached sizes and positions are re-read in each active frame before any animation step
        // uses them.
        sRect = rectTransformCanvasNotes.rect;
        width0 = sRect.width;

        sRect = rectTransformCanvasNotes.rect;
        height0 = sRect.height;

        scale0 = rectTransformCanvasNotes.localScale;

        initPosition0 = rectTransformCanvasNotes.position;

        initPositionTop = rectTransformCanvasNotesTop.position;

        // Only one animation advances per frame, in this priority: sub-panel closing, sub-panel
        // opening, page closing, page opening.
        if (isSubClosing)
        {

            radStep -= littleStep;

            // Moves the sub-panel along the line from the button (x0,y0) to the canvas centre
            // (x1,y1) by sin(radStep). Example: button at (100,50), centre at (400,300), radStep
            // π/6 gives sine 0.5, so the panel sits at (250,175) at half scale.
            temp1 = x0 + (x1 - x0) * Mathf.Sin(radStep);
            temp2 = y0 + (y1 - y0) * Mathf.Sin(radStep);

            rectTransformCanvasNotesSub1.localScale = new Vector3(Mathf.Sin(radStep), Mathf.Sin(radStep), 1);
            rectTransformCanvasNotesSub1.position = new Vector3(temp1, temp2, initPosition0.z);

            gmeButtonBack.SetActive(false);

            // Ending with iState 0 makes the second half of this same Update call init(), which
            // restores the top page.
            if (radStep <= 0)
            {
                isSubClosing = false;

                iState = 0;
            }

        }
        else
        if(isSubShowing)
        {
            // The sub-panel's title mirrors the main experiment name label, which the ShowSY
            // methods hide while the sub-panel is open.
            gmeTextExperimentNameSub.GetComponent<Text>().text = gmeTextExperimentName.GetComponent<Text>().text;

            radStep += littleStep;

            temp1 = x0 + (x1 - x0) * Mathf.Sin(radStep);
            temp2 = y0 + (y1 - y0) * Mathf.Sin(radStep);

            rectTransformCanvasNotesSub1.localScale = new Vector3(Mathf.Sin(radStep), Mathf.Sin(radStep), 1);
            rectTransformCanvasNotesSub1.position = new Vector3(temp1, temp2, initPosition0.z);

            // The scale is snapped to exactly 1 in case the last 5-degree step stops short of π/2
            // or passes it.
            if (radStep >= Mathf.PI / 2)
            {
                isSubShowing = false;

                // iState 1 lets the code below, in this same frame, pin the sub-panel to
                // initPosition0 and then go idle.
                iState = 1;

                rectTransformCanvasNotesSub1.localScale = new Vector3(1, 1, 1);

                // The back button appears only once the sub-panel is fully open; BackToIntroduce
                // starts the reverse animation.
                gmeButtonBack.SetActive(true);
            }

        }
        else
        if (isClosing)
        {
            // Closing shrinks only the top page, because Hide has already disabled the sub-panel
            // canvas.
            radStep -= littleStep;

            rectTransformCanvasNotesTop.localScale = new Vector3(Mathf.Sin(radStep), Mathf.Sin(radStep), 1);

            if (radStep <= 0)
            {
                isClosing = false;

                iState = 2;

                // At the end, the whole upper canvas is disabled and the canvas named CanvasNotes0
                // is enabled at unit scale. GameObject.Find returns only active objects, so that
                // object must be active for this step to work.
                gameObject.GetComponent<Canvas>().enabled = false;

                GameObject gmeCanvasNotesLower0;
                gmeCanvasNotesLower0 = GameObject.Find("CanvasNotes0");
                gmeCanvasNotesLower0.GetComponent<Canvas>().enabled = true;
                gmeCanvasNotesLower0.GetComponent<Canvas>().pixelPerfect = true;
                gmeCanvasNotesLower0.transform.localScale = new Vector3(1,1,1);

                Lab3D.isFreeze = false;
            }
        }
        else
        if (isShowing)
        {
            radStep += littleStep;

            rectTransformCanvasNotesTop.localScale = new Vector3(Mathf.Sin(radStep), Mathf.Sin(radStep), 1);
            // The top page is held at its parent's origin every frame while it grows.
            rectTransformCanvasNotesTop.localPosition = new Vector3(0,0,0);

            if (radStep >= Mathf.PI / 2)
            {
                isShowing = false;

                // iState 0 sends the second half of this Update into init(), which sets full scale
                // and clears the flags.
                iState = 0;
            }

        }

        // Finishing steps: each runs once and moves iState to 3.
        if (iState == 0)
        {
            init();

            iState = 3;
        }
        else
        if (iState == 1)
        {
            rectTransformCanvasNotesSub1.position = initPosition0;

            iState = 3;
        }
        else
        if (iState == 2)
        {
            // Reached from Awake's initial 2, from the end of a page close, or from
            // HideImmediately.
            gmeCanvasNotesTop.GetComponent<Canvas>().enabled = false;

            iState = 3;
        }
        return;

    }

    /// <summary>
    /// Reloads the scene named by Lab3D.currentSceneName.
    /// </summary>
    public void Load3DScene()
    {
        SceneManager.LoadScene(Lab3D.currentSceneName);
    }

    /// <summary>
    /// Opens the sub-panel with the TRI section of the current notes resource. The panel starts at
    /// zero scale at initPosition0, and Update flies it from ButtonSYQC to the canvas centre. The
    /// other four ShowSY methods follow the same steps with their own button and tag.
    /// </summary>
    public void ShowSYQC()
    {
        GameObject gmeButtonSub;
        Text textNote;
        int indexC;
        int indexD;
        int indexE;
        float height0, height1;

        string tempStr, tempStrEach;

        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
        rectTransformCanvasNotesSub1.position = initPosition0;

        strSub = "SYQC";

        gmeButtonSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonSYQC");

        x0 = gmeButtonSub.transform.position.x;
        y0 = gmeButtonSub.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;
        y1 = gmeCanvasNotes.transform.position.y;

        isSubShowing = true;
        // The main title is hidden while the sub-panel is open; Update copies its text into the
        // sub-panel's own title.
        gmeTextExperimentName.SetActive(false);

        radStep = 0;
        // Clearing iState to -1 wakes Update from idle so the opening animation runs.
        iState = -1;

        textNote = gmeTextNote.GetComponent<Text>();

        // The whole notes text is reloaded on every call from the resource named by
        // Lab3D.currentSceneNotesName, using the loaded object's ToString() text.
        tempStr = Resources.Load(Lab3D.currentSceneNotesName).ToString();

        // Each pass deletes only the first character of the match, the '<', so that occurrence
        // stops matching and the next IndexOf finds the following one; for example, "<Note>abc"
        // becomes "Note>abc". The closing-tag loop below works the same way.
        indexD = tempStr.IndexOf(@"<Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"<Note>");
        }

        indexD = tempStr.IndexOf(@"</Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"</Note>");
        }

        // The body starts 13 characters after the start of the opening tag and ends 2 characters
        // before the start of the closing tag. Example: with indexC 10 and indexE 40, it is the 16
        // characters at indexes 23 to 38. Two ideographic spaces (U+3000) are put in front.
        indexC = tempStr.IndexOf(@"<TRI>");
        indexE = tempStr.IndexOf("</TRI>");
        if (indexC != -1)
        {
            tempStrEach = "\u3000\u3000" + tempStr.Substring(indexC + 13, indexE - indexC - 14);
        }
        else
        {
            // Without the opening tag, the note shows only the two spaces.
            tempStrEach = "\u3000\u3000";
        }
        textNote.text = tempStrEach;

        Rect sRect;
        // height0 is the visible mask height and height1 is the height the text needs for its new
        // content.
        sRect = gmeRawImageMask.GetComponent<RectTransform>().rect;
        height0 = sRect.height;
        height1 = textNote.preferredHeight;

        // Default spot, 20 units below the anchor; it stays as is when the text fits.
        rectTransformTextNote.anchoredPosition = new Vector3(0f, -20f, 0f);
        // Scrolling is switched on when the text plus a 40-unit margin is taller than the mask.
        if (height1 + 40 > height0)
        {
            // The handle size is the visible fraction: a 300-high mask over 600 of text gives 0.5.
            gmeScrollbar1.GetComponent<Scrollbar>().size = height0 / textNote.preferredHeight;
            // Text y is height0/2 - 20 plus (1 - scroll value) times (height1 - two thirds of
            // height0). With mask 300 and text 600, value 1 gives 130 and value 0 gives 130 + 400
            // = 530. This line uses the stored scrollVValue1, read before the value is reset to 1
            // below.
            rectTransformTextNote.localPosition = new Vector3(0f, height0 / 2 - 20f + (1 - scrollVValue1) * (height1 - height0 / 3 * 2), 0f);
            gmeScrollbar1.SetActive(true);
            // Puts the handle back at the top for the new note.
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
        }
        else
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            // The scrollbar is hidden for short notes, and size 1 fills the whole track.
            gmeScrollbar1.SetActive(false);
        }
    }


    /// <summary>
    /// Same flow as ShowSYQC, using ButtonSYYL and the ALS section.
    /// </summary>
    public void ShowSYYL()
    {
        GameObject gmeButtonSub;
        Text textNote;
        int indexC;
        int indexD;
        int indexE;
        float height0, height1;

        string tempStr, tempStrEach;

        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
        rectTransformCanvasNotesSub1.position = initPosition0;

        strSub = "SYYL";

        gmeButtonSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonSYYL");

        x0 = gmeButtonSub.transform.position.x;
        y0 = gmeButtonSub.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;
        y1 = gmeCanvasNotes.transform.position.y;

        isSubShowing = true;
        gmeTextExperimentName.SetActive(false);

        radStep = 0;
        iState = -1;

        textNote = gmeTextNote.GetComponent<Text>();

        tempStr = Resources.Load(Lab3D.currentSceneNotesName).ToString();

        indexD = tempStr.IndexOf(@"<Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"<Note>");
        }

        indexD = tempStr.IndexOf(@"</Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"</Note>");
        }

        indexC = tempStr.IndexOf(@"<ALS>");
        indexE = tempStr.IndexOf("</ALS>");
        if (indexC != -1)
        {
            // Same offsets as in ShowSYQC: from 13 past the opening tag's start to 2 before the
            // closing tag's start.
            tempStrEach = "\u3000\u3000" + tempStr.Substring(indexC + 13, indexE - indexC - 14);
        }
        else
        {
            tempStrEach = "\u3000\u3000";
        }
        textNote.text = tempStrEach;

        Rect sRect;
        sRect = gmeRawImageMask.GetComponent<RectTransform>().rect;
        height0 = sRect.height;
        height1 = textNote.preferredHeight;

        rectTransformTextNote.anchoredPosition = new Vector3(0f, -20f, 0f);
        if (height1 + 40 > height0)
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = height0 / textNote.preferredHeight;
            rectTransformTextNote.localPosition = new Vector3(0f, height0 / 2 - 20f + (1 - scrollVValue1) * (height1 - height0 / 3 * 2), 0f);
            gmeScrollbar1.SetActive(true);
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
            Debug.Log("OK");
        }
        else
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            gmeScrollbar1.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as ShowSYQC, using ButtonSYMD and the WFL section.
    /// </summary>
    public void ShowSYMD()
    {
        GameObject gmeButtonSub;
        Text textNote;
        int indexC;
        int indexD;
        int indexE;
        float height0, height1;

        string tempStr, tempStrEach;

        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
        rectTransformCanvasNotesSub1.position = initPosition0;

        strSub = "SYMD";

        gmeButtonSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonSYMD");

        x0 = gmeButtonSub.transform.position.x;
        y0 = gmeButtonSub.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;
        y1 = gmeCanvasNotes.transform.position.y;

        isSubShowing = true;
        gmeTextExperimentName.SetActive(false);

        radStep = 0;
        iState = -1;

        textNote = gmeTextNote.GetComponent<Text>();

        tempStr = Resources.Load(Lab3D.currentSceneNotesName).ToString();

        indexD = tempStr.IndexOf(@"<Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"<Note>");
        }

        indexD = tempStr.IndexOf(@"</Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"</Note>");
        }

        indexC = tempStr.IndexOf(@"<WFL>");
        indexE = tempStr.IndexOf("</WFL>");
        if (indexC != -1)
        {
            // Same offsets as in ShowSYQC, applied to the WFL tags.
            tempStrEach = "\u3000\u3000" + tempStr.Substring(indexC + 13, indexE - indexC - 14);
        }
        else
        {
            tempStrEach = "\u3000\u3000";
        }
        textNote.text = tempStrEach;

        Rect sRect;
        sRect = gmeRawImageMask.GetComponent<RectTransform>().rect;
        height0 = sRect.height;
        height1 = textNote.preferredHeight;

        rectTransformTextNote.anchoredPosition = new Vector3(0f, -20f, 0f);
        if (height1 + 40 > height0)
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = height0 / textNote.preferredHeight;
            rectTransformTextNote.localPosition = new Vector3(0f, height0 / 2 - 20f + (1 - scrollVValue1) * (height1 - height0 / 3 * 2), 0f);
            gmeScrollbar1.SetActive(true);
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
        }
        else
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            gmeScrollbar1.SetActive(false);
        }
    }

    /// <summary>
    /// Same flow as ShowSYQC, using ButtonSYJL and the JLS section.
    /// </summary>
    public void ShowSYJL()
    {
        GameObject gmeButtonSub;
        Text textNote;
        int indexC;
        int indexD;
        int indexE;
        float height0, height1;

        string tempStr, tempStrEach;

        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
        rectTransformCanvasNotesSub1.position = initPosition0;

        strSub = "SYJL";

        gmeButtonSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonSYJL");

        x0 = gmeButtonSub.transform.position.x;
        y0 = gmeButtonSub.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;
        y1 = gmeCanvasNotes.transform.position.y;

        isSubShowing = true;
        gmeTextExperimentName.SetActive(false);

        radStep = 0;
        iState = -1;

        textNote = gmeTextNote.GetComponent<Text>();

        tempStr = Resources.Load(Lab3D.currentSceneNotesName).ToString();

        indexD = tempStr.IndexOf(@"<Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"<Note>");
        }

        indexD = tempStr.IndexOf(@"</Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"</Note>");
        }

        indexC = tempStr.IndexOf(@"<JLS>");
        indexE = tempStr.IndexOf("</JLS>");
        if (indexC != -1)
        {
            // Same offsets as in ShowSYQC, applied to the JLS tags.
            tempStrEach = "\u3000\u3000" + tempStr.Substring(indexC + 13, indexE - indexC - 14);
        }
        else
        {
            tempStrEach = "\u3000\u3000";
        }
        textNote.text = tempStrEach;

        Rect sRect;
        sRect = gmeRawImageMask.GetComponent<RectTransform>().rect;
        height0 = sRect.height;
        height1 = textNote.preferredHeight;

        rectTransformTextNote.anchoredPosition = new Vector3(0f, -20f, 0f);
        if (height1 + 40 > height0)
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = height0 / textNote.preferredHeight;
            rectTransformTextNote.localPosition = new Vector3(0f, height0 / 2 - 20f + (1 - scrollVValue1) * (height1 - height0 / 3 * 2), 0f);
            gmeScrollbar1.SetActive(true);
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
        }
        else
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            gmeScrollbar1.SetActive(false);
        }
    }


    /// <summary>
    /// Same flow as ShowSYQC, using ButtonSYBZ and the BZL section.
    /// </summary>
    public void ShowSYBZ()
    {
        GameObject gmeButtonSub;
        Text textNote;
        int indexC;
        int indexD;
        int indexE;
        float height0, height1;

        string tempStr, tempStrEach;

        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = true;
        rectTransformCanvasNotesSub1.localScale = new Vector3(0, 0, 1);
        rectTransformCanvasNotesSub1.position = initPosition0;

        strSub = "SYBZ";

        gmeButtonSub = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "ButtonSYBZ");

        x0 = gmeButtonSub.transform.position.x;
        y0 = gmeButtonSub.transform.position.y;
        x1 = gmeCanvasNotes.transform.position.x;
        y1 = gmeCanvasNotes.transform.position.y;

        isSubShowing = true;
        gmeTextExperimentName.SetActive(false);

        radStep = 0;
        iState = -1;

        textNote = gmeTextNote.GetComponent<Text>();

        tempStr = Resources.Load(Lab3D.currentSceneNotesName).ToString();

        indexD = tempStr.IndexOf(@"<Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"<Note>");
        }

        indexD = tempStr.IndexOf(@"</Note>");
        while (true)
        {
            if (indexD == -1)
                break;

            tempStr = tempStr.Substring(0, indexD) + tempStr.Substring(indexD + 1, tempStr.Length - indexD - 1);

            indexD = tempStr.IndexOf(@"</Note>");
        }

        indexC = tempStr.IndexOf(@"<BZL>");
        indexE = tempStr.IndexOf("</BZL>");
        if (indexC != -1)
        {
            // Same offsets as in ShowSYQC, applied to the BZL tags.
            tempStrEach = "\u3000\u3000" + tempStr.Substring(indexC + 13, indexE - indexC - 14);
        }
        else
        {
            tempStrEach = "\u3000\u3000";
        }
        textNote.text = tempStrEach;

        Rect sRect;
        sRect = gmeRawImageMask.GetComponent<RectTransform>().rect;
        height0 = sRect.height;
        height1 = textNote.preferredHeight;

        rectTransformTextNote.anchoredPosition = new Vector3(0f, -20f, 0f);
        if (height1 + 40 > height0)
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = height0 / textNote.preferredHeight;
            rectTransformTextNote.localPosition = new Vector3(0f, height0 / 2 - 20f + (1 - scrollVValue1) * (height1 - height0 / 3 * 2), 0f);
            gmeScrollbar1.SetActive(true);
            gmeScrollbar1.GetComponent<Scrollbar>().value = 1;
        }
        else
        {
            gmeScrollbar1.GetComponent<Scrollbar>().size = 1;
            gmeScrollbar1.SetActive(false);
        }
    }

    /// <summary>
    /// Reverses the sub-panel animation from full size. x0 and y0 still hold the button it opened
    /// from, so it shrinks back there, and the main title shows again at once. Update's finishing
    /// step then calls init().
    /// </summary>
    public void BackToIntroduce()
    {
        isSubClosing = true;

        gmeTextExperimentName.SetActive(true);

        radStep = Mathf.PI / 2;

        iState = -1;

        strSub = "";

        return;
    }

    /// <summary>
    /// Starts the page close: the sub-panel canvas goes off at once and the top page shrinks from
    /// full scale. Lab3D.isFreeze is cleared here and again when the close finishes.
    /// </summary>
    public void Hide()
    {
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = false;

        isClosing = true;

        radStep = Mathf.PI / 2;

        iState = -1;

        Lab3D.isFreeze = false;
    }

    /// <summary>
    /// Turns off the root, top and sub canvases with no animation. The children are looked up again
    /// from the Awake-set root, so this works even before Start. iState 2 makes the next Update
    /// disable the top canvas once more and then go idle.
    /// </summary>
    public void HideImmediately()
    {
        gmeCanvasNotes.GetComponent<Canvas>().enabled = false;

        gmeCanvasNotesTop = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesTop");
        gmeCanvasNotesSub1 = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesSub1");
        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = false;
        gmeCanvasNotesSub1.GetComponent<Canvas>().enabled = false;

        iState = 2;
    }

    /// <summary>
    /// Starts the page opening; both canvases are enabled first so the growth is visible. The first
    /// Update step sets the scale to sin(5°), and when radStep reaches π/2 Update runs init().
    /// </summary>
    public void Show()
    {
        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = true;
        gmeCanvasNotes.GetComponent<Canvas>().enabled = true;

        isShowing = true;
        radStep = 0;

        iState = -1;

        return;
    }

    /// <summary>
    /// Shows the top page without animation: iState 0 makes the next Update call init(), which sets
    /// full scale and hides the sub-panel.
    /// </summary>
    public void ShowImmediately()
    {
        gmeCanvasNotes.GetComponent<Canvas>().enabled = true;

        gmeCanvasNotesTop = Lab3D.GetChildGameObjectStartsWith(gmeCanvasNotes, "CanvasNotesTop");
        gmeCanvasNotesTop.GetComponent<Canvas>().enabled = true;

        iState = 0;

        return;
    }

    /// <summary>
    /// Stores the new scrollbar value and repositions the note text with the same formula the
    /// ShowSY methods use. When the text fits inside the mask plus margin, nothing moves.
    /// </summary>
    public void Srollbar1Changed()
    {
        float height0, height1;
        Text textNote;

        scrollVValue1 = gmeScrollbar1.GetComponent<Scrollbar>().value;

        textNote = gmeTextNote.GetComponent<Text>();
        Rect sRect;
        sRect = gmeRawImageMask.GetComponent<RectTransform>().rect;
        height0 = sRect.height;
        height1 = textNote.preferredHeight;
        if (height1 + 40 > height0)
        {
            // The handle size is the visible fraction, computed from the same preferredHeight read
            // above.
            gmeScrollbar1.GetComponent<Scrollbar>().size = height0 / height1;
            rectTransformTextNote.localPosition = new Vector3(0f, height0 / 2 - 20f + (1 - scrollVValue1) * (height1 - height0 / 3 * 2), 0f);
        }

    }
}
