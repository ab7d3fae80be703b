/*
 * Drives an in-scene notice board for a 3D lab. Five section buttons, a back button and a quit
 * button are polled every frame, and a button on the "MC8" layer counts as clicked. A section
 * click reloads the scene's notes asset, strips its line breaks, cuts out the text between that
 * section's tags and shows it in a UI Text under the section heading. After the else-if chain has
 * handled at most one click, Update sets the scrollbar and text offset from the text height, greys
 * every section button and brightens the one named by strCurrent. Start must run first, because it
 * caches the Text and fills the Lab3D tag and heading strings that the branches read.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// 说明牌脚本
/// </summary>
public class _PlaneBlackboard_S : MonoBehaviour {
    /// <summary>
    /// Back and quit only act while Lab3D.mouseState is 1; the section buttons don't check that
    /// flag.
    /// </summary>
    public GameObject BackTongBu; // 按钮 返回
    public GameObject gme3DTextNameOfShiYan; // 按钮 3D实验名

    public GameObject gmeSYMD; // 按钮 实验目的
    public GameObject gmeSYYL; // 按钮 实验原理
    public GameObject gmeSYQC; // 按钮 器材
    public GameObject gmeSYBZ; // 按钮 步骤
    public GameObject gmeSYJL; // 按钮 记录

    public GameObject gmeSYCJ; // 按钮 操作

    public GameObject gmeRawImageMask; // 说明牌面板
    public GameObject gmeTextNote; // 说明牌 文字滚动面板
    public GameObject gmeScrollBar; // 说明牌 滑动条
    public GameObject gmeQuit; // 按钮 退出

    float scrollVValue1; // 操作内容滚动条的值

    RectTransform rectTransformTextNote; // 操作说明牌的rectTransform

    /// <summary>
    /// Holds one of five fixed keys, e.g. "typeOfAgitation" for the purpose section, naming the
    /// section on show; it both prevents reloading the same section and picks the highlighted
    /// button.
    /// </summary>
    string strCurrent; // 当前操作说明
    Text noteText; // 说明牌的文本

    /// <summary>
    /// False until the first Update writes the title, then true for the rest of the object's life.
    /// </summary>
    bool isFirstUpdate;
    string strCurrentShowModel; // 当前的模式
    /// <summary>
    /// Two characters, a slash and an n, placed between the heading and the section text, matching
    /// the markers the tag searches look for.
    /// </summary>
    string enterStr; // 回车换行符

    // Use this for initialization
    void Start () {
        noteText = gmeTextNote.GetComponent<Text>(); // 说明牌的文本

        // 说明牌的rectTransform
        rectTransformTextNote = gmeTextNote.GetComponent<RectTransform>();

		// 操作内容滚动条的值
		scrollVValue1 = gmeScrollBar.GetComponent<Scrollbar>().value;



        // The "Judge" strings are tag names searched for in the notes text; the plain strings
        // below are the headings shown above each section.
        Lab3D.languageSYJJJudgeStr = Lab3D.languagesDic["实验装置描体文字及框描体左右"];
        Lab3D.languageSYMDJudgeStr = Lab3D.languagesDic["实验目的描体文字及框描体左右"];
        Lab3D.languageSYYLJudgeStr = Lab3D.languagesDic["实验原理描体文字及框描体左右"];
        Lab3D.languageSYQCJudgeStr = Lab3D.languagesDic["实验器材描体文字及框描体左右"];
        Lab3D.languageSYBZJudgeStr = Lab3D.languagesDic["实验步骤描体文字及框描体左右"];
        Lab3D.languageSYJLJudgeStr = Lab3D.languagesDic["实验记录描体文字及框描体左右"];

        // Putting the purpose button on MC8 just below makes the first Update treat it as clicked,
        // so the board opens on that section.
        Lab3D.languageSYJJStr = Lab3D.languagesDic["实验装置"];
        Lab3D.languageSYMDStr = Lab3D.languagesDic["实验目的"];
        Lab3D.languageSYYLStr = Lab3D.languagesDic["实验原理"];
        Lab3D.languageSYQCStr = Lab3D.languagesDic["实验器材"];
        Lab3D.languageSYBZStr = Lab3D.languagesDic["实验步骤"];
        Lab3D.languageSYJLStr = Lab3D.languagesDic["实验记录"];

        // 默认显示 实验目的
        gmeSYMD.layer = LayerMask.NameToLayer("MC8");

        strCurrentShowModel = Lab3D.showModel;
        enterStr = "/n"; // 回车换行符
    }

    // Update is called once per frame
    void Update()
    {
        // 第一次更新时 显示实验名称
        if (!isFirstUpdate)
        {
            // Runs once, on the first frame, from Lab3D.currentSceneTitleName; later changes to
            // that field are not shown.
            isFirstUpdate = true;
            gme3DTextNameOfShiYan.GetComponent<TextMesh>().text = Lab3D.currentSceneTitleName;
        }

        // The order of this chain sets priority: if several buttons are on MC8 in the same frame,
        // only the first is handled and the rest wait for later frames.
        if (gmeSYMD.layer == LayerMask.NameToLayer("MC8")) // 如果 实验目的 被点击
        {
            // Clearing mouseState and moving the button to "Ignore Raycast" consumes the click, so
            // the branch runs once per click rather than every frame.
            Lab3D.mouseState = 0;
            gmeSYMD.layer = LayerMask.NameToLayer("Ignore Raycast");

            // Clicking the section already on show still consumes the click but skips the reload,
            // so the text and scroll position stay as they are.
            if (strCurrent != "typeOfAgitation")
            {
                strCurrent = "typeOfAgitation";

                string strNotes;
                // The asset named with the language suffix is preferred; the base asset is loaded
                // only when that one isn't found, so the base one is expected to exist.
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null) // 如果资源存在,文件本身也存在
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                else
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName).ToString();

                // Each carriage return is removed by rebuilding the string around it, one at a
                // time, so "a\r\nb" becomes "a\nb" before the line-feed pass turns it into "ab".
                int startMD = strNotes.IndexOf("\r");
                while (startMD != -1)
                {
                    strNotes = strNotes.Substring(0, startMD)
                           + strNotes.Substring(startMD + 1, strNotes.Length - startMD - 1);
                    startMD = strNotes.IndexOf("\r");
                }

                // Every line feed is stripped as well, so each section is one run of text and the
                // literal "/n" markers stay for the tag searches below.
                startMD = strNotes.IndexOf("\n");
                while (startMD != -1)
                {
                    strNotes = strNotes.Substring(0, startMD)
                           + strNotes.Substring(startMD + 1, strNotes.Length - startMD - 1);
                    startMD = strNotes.IndexOf("\n");
                }

                // Both tags include the trailing "/n" marker, so a tag without it directly after
                // is not matched; IndexOf finds the first occurrence of each.
                int strMDJudge = strNotes.IndexOf("<" + Lab3D.languageSYMDJudgeStr + ">/n");
                int endMD = strNotes.IndexOf("</" + Lab3D.languageSYMDJudgeStr + ">/n");

                string strCurrentSYMD;

                // The content starts 9 + L characters after the opening tag and ends one character
                // before the closing tag, L being the tag name length: with L = 4, opening at 0
                // and closing at 40, Substring(13, 26) takes indexes 13 to 38. The closing tag has
                // to be found after the opening one, or the length is negative. With no opening
                // tag only the heading is shown.
                if (strMDJudge != -1)
                    strCurrentSYMD = Lab3D.languageSYMDStr + enterStr
                           + strNotes.Substring(strMDJudge + 9 + Lab3D.languageSYMDJudgeStr.Length, endMD - strMDJudge - 10 - Lab3D.languageSYMDJudgeStr.Length);
                else
                    strCurrentSYMD = Lab3D.languageSYMDStr + "/n";

                // The new text changes preferredHeight, which the scroll code at the end of this
                // same Update uses.
                noteText.text = strCurrentSYMD;
            }
        }
        else if (gmeSYYL.layer == LayerMask.NameToLayer("MC8")) // 如果 实验原理 被点击
        {
            // This branch and the next three repeat the purpose branch step for step, differing
            // only in the key stored in strCurrent and in the tag and heading strings used.
            Lab3D.mouseState = 0;
            gmeSYYL.layer = LayerMask.NameToLayer("Ignore Raycast");

            if (strCurrent != "typeOfSuspendedWaterDropDirect3D")
            {
                strCurrent = "typeOfSuspendedWaterDropDirect3D";

                string strNotes;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null) // 如果资源存在,文件本身也存在
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                else
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName).ToString();

                int startYL = strNotes.IndexOf("\r");
                while (startYL != -1)
                {
                    strNotes = strNotes.Substring(0, startYL)
                           + strNotes.Substring(startYL + 1, strNotes.Length - startYL - 1);
                    startYL = strNotes.IndexOf("\r");
                }

                startYL = strNotes.IndexOf("\n");
                while (startYL != -1)
                {
                    strNotes = strNotes.Substring(0, startYL)
                           + strNotes.Substring(startYL + 1, strNotes.Length - startYL - 1);
                    startYL = strNotes.IndexOf("\n");
                }

                int strYLJudge = strNotes.IndexOf("<" + Lab3D.languageSYYLJudgeStr + ">/n");
                int endYL = strNotes.IndexOf("</" + Lab3D.languageSYYLJudgeStr + ">/n");

                string strCurrentSYYL;

                if (strYLJudge != -1)
                    strCurrentSYYL = Lab3D.languageSYYLStr + enterStr
                           + strNotes.Substring(strYLJudge + 9 + Lab3D.languageSYYLJudgeStr.Length, endYL - strYLJudge - 10 - Lab3D.languageSYYLJudgeStr.Length);
                else
                    strCurrentSYYL = Lab3D.languageSYYLStr + "/n";

                noteText.text = strCurrentSYYL;
            }
        }
        else if (gmeSYQC.layer == LayerMask.NameToLayer("MC8")) // 如果 实验器材 被点击
        {
            Lab3D.mouseState = 0;
            gmeSYQC.layer = LayerMask.NameToLayer("Ignore Raycast");

            if (strCurrent != "typeOfWaterMeter")
            {
                strCurrent = "typeOfWaterMeter";

                string strNotes;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null) // 如果资源存在,文件本身也存在
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                else
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName).ToString();

                int startYL = strNotes.IndexOf("\r");
                while (startYL != -1)
                {
                    strNotes = strNotes.Substring(0, startYL)
                           + strNotes.Substring(startYL + 1, strNotes.Length - startYL - 1);
                    startYL = strNotes.IndexOf("\r");
                }

                startYL = strNotes.IndexOf("\n");
                while (startYL != -1)
                {
                    strNotes = strNotes.Substring(0, startYL)
                           + strNotes.Substring(startYL + 1, strNotes.Length - startYL - 1);
                    startYL = strNotes.IndexOf("\n");
                }

                int strYLJudge = strNotes.IndexOf("<" + Lab3D.languageSYQCJudgeStr + ">/n");
                int endYL = strNotes.IndexOf("</" + Lab3D.languageSYQCJudgeStr + ">/n");

                string strCurrentSYQC;
                if (strYLJudge != -1)
                    strCurrentSYQC = Lab3D.languageSYQCStr + enterStr
                           + strNotes.Substring(strYLJudge + 9 + Lab3D.languageSYQCJudgeStr.Length, endYL - strYLJudge - 10 - Lab3D.languageSYQCJudgeStr.Length);
                else
                    strCurrentSYQC = Lab3D.languageSYQCStr + "/n";

                noteText.text = strCurrentSYQC;
            }
        }
        else if (gmeSYBZ.layer == LayerMask.NameToLayer("MC8")) // 如果 实验步骤 被点击
        {
            Lab3D.mouseState = 0;
            gmeSYBZ.layer = LayerMask.NameToLayer("Ignore Raycast");

            if (strCurrent != "typeOfSYJZJY")
            {
                strCurrent = "typeOfSYJZJY";

                string strNotes;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null) // 如果资源存在,文件本身也存在
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                else
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName).ToString();

                int startSM = strNotes.IndexOf("\r");
                while (startSM != -1)
                {
                    strNotes = strNotes.Substring(0, startSM)
                           + strNotes.Substring(startSM + 1, strNotes.Length - startSM - 1);
                    startSM = strNotes.IndexOf("\r");
                }

                startSM = strNotes.IndexOf("\n");
                while (startSM != -1)
                {
                    strNotes = strNotes.Substring(0, startSM)
                           + strNotes.Substring(startSM + 1, strNotes.Length - startSM - 1);
                    startSM = strNotes.IndexOf("\n");
                }

                int strSMJudge = strNotes.IndexOf("<" + Lab3D.languageSYBZJudgeStr + ">/n");
                int endSM = strNotes.IndexOf("</" + Lab3D.languageSYBZJudgeStr + ">/n");

                string strCurrentSYBZ;
                if (strSMJudge != -1)
                    strCurrentSYBZ = Lab3D.languageSYBZStr + enterStr
                            + strNotes.Substring(strSMJudge + 9 + Lab3D.languageSYBZJudgeStr.Length, endSM - strSMJudge - 10 - Lab3D.languageSYBZJudgeStr.Length);
                else
                    strCurrentSYBZ = Lab3D.languageSYBZStr + "/n";

                noteText.text = strCurrentSYBZ;
            }
        }
        else if (gmeSYJL.layer == LayerMask.NameToLayer("MC8")) // 如果 记录 被点击
        {
            Lab3D.mouseState = 0;
            gmeSYJL.layer = LayerMask.NameToLayer("Ignore Raycast");

            if (strCurrent != "typeOfWZ")
            {
                strCurrent = "typeOfWZ";

                string strNotes;
                if (Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr) != null) // 如果资源存在,文件本身也存在
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName + Lab3D.languageStr).ToString();
                else
                    strNotes = Resources.Load(Lab3D.currentSceneNotesName).ToString();

                int startYL = strNotes.IndexOf("\r");
                while (startYL != -1)
                {
                    strNotes = strNotes.Substring(0, startYL)
                           + strNotes.Substring(startYL + 1, strNotes.Length - startYL - 1);
                    startYL = strNotes.IndexOf("\r");
                }

                startYL = strNotes.IndexOf("\n");
                while (startYL != -1)
                {
                    strNotes = strNotes.Substring(0, startYL)
                           + strNotes.Substring(startYL + 1, strNotes.Length - startYL - 1);
                    startYL = strNotes.IndexOf("\n");
                }

                int strYLJudge = strNotes.IndexOf("<" + Lab3D.languageSYJLJudgeStr + ">/n");
                int endYL = strNotes.IndexOf("</" + Lab3D.languageSYJLJudgeStr + ">/n");

                string strCurrentSYJL;
                if (strYLJudge != -1)
                    strCurrentSYJL = Lab3D.languageSYJLStr + enterStr
                           + strNotes.Substring(strYLJudge + 9 + Lab3D.languageSYJLJudgeStr.Length, endYL - strYLJudge - 10 - Lab3D.languageSYJLJudgeStr.Length);
                else
                    strCurrentSYJL = Lab3D.languageSYJLStr + "/n";

                noteText.text = strCurrentSYJL;
            }
        }
        else if (BackTongBu.layer == LayerMask.NameToLayer("MC8") && Lab3D.mouseState == 1) // 如果 返回 被点击
        {
            // Back resets neither its layer nor mouseState, because MainMenu replaces the scene at
            // the end of this branch. Before that, audio is paused, iTween animations are stopped
            // and Lab3D's linked objects and object list are cleared.
            AudioListener.pause = true;
            iTween.Stop();

            Lab3D.RemoveAllLinkeds();
            Lab3D.labObjs.Clear();
            Lab3D.UpdatePlayerAndPlayerControl();

            if (Lab3D.typeOf3D == "种子萌发")
            {
                Cursor.visible = true;
            }

            // Only "typeOfDirect3D" is switched, to "typeOfSuspendedWaterDropDirect3D"; every
            // other mode is kept as it is.
            if (Lab3D.showModel == "typeOfDirect3D")
            {
                Lab3D.showModel = "typeOfSuspendedWaterDropDirect3D";
            }

            CameraMain_S.IsChange = false;
            SceneManager.LoadScene("MainMenu", LoadSceneMode.Single);
        }
        else if (gmeQuit.layer == LayerMask.NameToLayer("MC8") && Lab3D.mouseState == 1) // 如果 退出 被点击
        {
            // Layer 0 is Unity's Default layer; together with mouseState 0 this consumes the quit
            // click.
            gmeQuit.layer = 0;
            Lab3D.mouseState = 0;

            // 退出提示已显示时 再次点击则退出
            if (GameObject.Find("QuitDialog") != null)
            {
                // The dialog is found by the name set below, so a second quit click while it
                // exists ends the application; Application.Quit does nothing in the editor.
                Application.Quit();
            }
            else
            {
                // The prefab must be at Resources/Prefabs/QuitDialog and a GameObject named
                // "Canvas" must exist, since both results are used without checks.
                GameObject quitDialog = Instantiate(Resources.Load("Prefabs/QuitDialog")) as GameObject;
                quitDialog.name = "QuitDialog";

                GameObject canvas = GameObject.Find("Canvas");
                quitDialog.transform.SetParent(canvas.transform);
                quitDialog.transform.localScale = new Vector3(1, 1, 1);
                // After parenting, the scale is set to 1 and z to -0.5, while x and y are kept.
                quitDialog.transform.localPosition = new Vector3(quitDialog.transform.localPosition.x, quitDialog.transform.localPosition.y, -0.5f);

                Rect canvasRect = canvas.GetComponent<RectTransform>().rect;
                // The x of anchoredPosition is minus half the canvas width: on a canvas 800 wide
                // the dialog goes to (-400, 0) from its anchors.
                quitDialog.GetComponent<RectTransform>().anchoredPosition = new Vector3(-canvasRect.width / 2, 0);
            }
        }


        // The scroll layout is redone every frame, after any click branch, so it follows text
        // changes and scrollbar drags straight away.
        float minNoteHeight = gmeRawImageMask.GetComponent<RectTransform>().sizeDelta.y;

        // preferredHeight is scaled by the fixed factor 0.0028 before being compared with the
        // mask's sizeDelta height.
        float textHeight = noteText.preferredHeight * 0.0028f; // 说明文字的高度

        // This and noteText's RectTransform are on the same object, gmeTextNote, so this reset is
        // overwritten below whenever the text overflows.
        rectTransformTextNote.anchoredPosition = new Vector3(0, 0, 0);

        // 滚动条改变比例
        float scale = minNoteHeight / textHeight;

        // A scale of 1 or less means the text is at least as tall as the mask. Empty text gives
        // height 0, the division gives infinity, and the else branch runs. Example: mask 2 and
        // text 4 give scale 0.5, a handle half the bar; value 1 gives offset 0 (top), value 0
        // gives offset 2, the whole overflow.
        if (scale <= 1)
        {
            gmeScrollBar.SetActive(true);
            gmeScrollBar.GetComponent<Scrollbar>().size = scale;

            // 根据滚动条的值 移动说明文字
            noteText.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, (textHeight - minNoteHeight) * (1 - gmeScrollBar.GetComponent<Scrollbar>().value));
        }
        else
        {
            // Setting size and value to 1 before hiding the bar means the next text that overflows
            // starts at offset 0, its top.
            gmeScrollBar.GetComponent<Scrollbar>().size = 1;
            gmeScrollBar.GetComponent<Scrollbar>().value = 1;
            gmeScrollBar.SetActive(false);
        }

        // 按钮颜色
        gmeSYMD.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        // All five buttons are greyed every frame so that only the one matching strCurrent ends up
        // bright; before any section is shown, none is.
        gmeSYYL.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYQC.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYBZ.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);
        gmeSYJL.GetComponent<MeshRenderer>().material.color = new Color(0.45f, 0.45f, 0.45f);

        // 当前显示的说明 高亮
        if (strCurrent == "typeOfAgitation") // 实验目的
        {
            gmeSYMD.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "typeOfSuspendedWaterDropDirect3D") // 实验原理
        {
            gmeSYYL.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "typeOfWaterMeter") // 实验器材
        {
            gmeSYQC.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "typeOfSYJZJY") // 实验步骤
        {
            gmeSYBZ.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
        else if (strCurrent == "typeOfWZ") // 记录
        {
            gmeSYJL.GetComponent<MeshRenderer>().material.color = new Color(0.85f, 0.85f, 0.85f);
        }
    }

    /// <summary>
    /// 解锁
    /// </summary>
    public void unfree()
    {
        // Public entry that clears Lab3D.mouseState, the flag that back and quit need to be 1.
        Lab3D.mouseState = 0;
    }

    /// <summary>
    /// 裁剪文本
    /// </summary>
    /// <param name="strName">文本字符串</param>
    /// <param name="textMesh">TextMesh类型</param>
    /// <param name="eachLength">每段的长度</param>
    /// <returns></returns>
    string FitTextLength(string strName, TextMesh textMesh, int eachLength = 395)
    {
        int i, j, n;
        int nLength = 0, mLength = 0, backLength = 0;

        Font font = textMesh.font;
        UnityEngine.CharacterInfo characterInfo;

        // 整段文本的长度
        font.RequestCharactersInTexture(strName, textMesh.fontSize);

        // Widths are summed from each glyph's advance at the TextMesh font size; the
        // RequestCharactersInTexture call above loads the glyphs that GetCharacterInfo reads.
        for (i = 0; i < strName.Length; i++)
        {
            font.GetCharacterInfo(strName[i], out characterInfo, textMesh.fontSize);
            nLength += characterInfo.advance;
        }

        // Text no wider than eachLength, 395 by default, is returned unchanged.
        if (nLength <= eachLength) // 小于等于一段的限长
            return strName;

        // 找到文本中间的位置
        for (n = 0; n < strName.Length; n++)
        {
            // n becomes the first index where the running width passes half the total: with a
            // total of 600 it is the character that takes the sum above 300.
            font.GetCharacterInfo(strName[n], out characterInfo, textMesh.fontSize);
            mLength += characterInfo.advance;

            if (mLength > nLength / 2)
                break;
        }

        if (n >= strName.Length)
            return strName;

        // 向前找到空格
        for (j = n; j >= 0; j--)
        {
            // Walks back from n, counting n itself, to the nearest space, adding widths to
            // backLength, so mLength - backLength is the width of the characters before the space;
            // with no space the string is returned unchanged.
            font.GetCharacterInfo(strName[j], out characterInfo, textMesh.fontSize);
            backLength += characterInfo.advance;

            if (strName[j] == ' ')
                break;
        }

        if (j < 0)
            return strName;

        // 在空格处换行
        strName = strName.Insert(j, "\n");
        // Insert puts the line feed in front of the space, which moves to j + 1, and Remove
        // deletes it, so the text splits into two lines there and loses only the space.
        strName = strName.Remove(j + 1, 1);

        // The left side is the width from the space to the end, i.e. the second line plus the
        // space; the title is shrunk only when that exceeds eachLength.
        if (nLength - (mLength - backLength) > eachLength) // 大于第一段的限长
        {
            // The scale is halved and the search starts at (fontSize - 1) * 2, near double the old
            // size: with font size 20 it tries 38, 37 and so on, stopping at the first size at
            // which the second line is at most 2 * eachLength wide.
            gme3DTextNameOfShiYan.transform.localScale /= 2f;

            string s2 = strName.Substring(j + 1, strName.Length - (j + 1));

            // 缩小字号 直到第二段不超过限长
            for (int fontSize = (textMesh.fontSize - 1) * 2; fontSize > 0; fontSize--)
            {
                // If no size down to 1 fits, fontSize keeps its old value while the scale stays
                // halved.
                int s2Length = 0;

                font.RequestCharactersInTexture(s2, fontSize);

                for (i = 0; i < s2.Length; i++)
                {
                    font.GetCharacterInfo(s2[i], out characterInfo, fontSize);
                    s2Length += characterInfo.advance;
                }

                if (s2Length <= eachLength * 2)
                {
                    textMesh.fontSize = fontSize;
                    break;
                }
            }
        }

        // Reached whenever the text was split, shrunk or not: the title moves to local z 4 and
        // this board moves 0.05 world units down.
        gme3DTextNameOfShiYan.transform.localPosition = new Vector3(gme3DTextNameOfShiYan.transform.localPosition.x, gme3DTextNameOfShiYan.transform.localPosition.y, 4f);
        transform.position += Vector3.down * 0.05f;

        return strName;
    }
}
