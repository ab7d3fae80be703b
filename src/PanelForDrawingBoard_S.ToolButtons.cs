/*
 * Turns pointer events on the drawing board into new drawing objects and handles the toolbar
 * buttons that pick which kind of object gets created. A tool button stores the chosen kind in
 * strCreatType, turns on raycasting on the paint image so the board receives presses, and shows
 * the sub-button strip. A press then appends a DrawObject to drawObjs using the current colour,
 * line type and width. The release converts that last object's coordinates from world to local
 * space and logs a copy in operateRecorders. The release step assumes the last entry in drawObjs
 * is the one the matching press created.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour {

    public void OnPanelForDrawingBoardMouseDown()
    {
        // isCreated is cleared on every press, so the release conversion below runs only when a
        // creation is flagged during this press.
        isCreated = false;
        FinishTextInput(true);

        // An empty strCreatType means the plain pointer tool is active, so a press creates nothing
        // and only hides the sub-buttons.
        if (strCreatType != "")
        {
            Lab3D.isMouseCtrlButton = true;

            DrawObject obj = new DrawObject();
            // iNumber is post-incremented, so each created object takes the current counter value
            // and the next one gets a number one higher.
            obj.iNumber = iNumber++;
            obj.strType = strCreatType;
            obj.col = colNow;
            obj.strLineType = strLineType;
            obj.fWidth = fWidthNow;

            drawObjs.Add(obj);
            isPanelForDrawingBoardMouseDown = true;

            if (strCreatType == "Text")
            {
                // The parent's name embeds the object's number, so each text object's container
                // can be told apart in the hierarchy.
                GameObject gmeParent = new GameObject("gmePanelForDrawingBoardObjclick-" + drawObjs[drawObjs.Count - 1].iNumber);
                gmeParent.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeParent.transform.localPosition = Vector3.zero;
                gmeParent.transform.localScale = new Vector3(1, 1, 1);
                drawObjs[drawObjs.Count - 1].gmeParent = gmeParent;

                GameObject tmpInputField = Instantiate(gmeInputField, Vector3.zero, Quaternion.identity);
                tmpInputField.name = "myBZRect";
                tmpInputField.transform.SetParent(drawObjs[drawObjs.Count - 1].gmeParent.transform);
                // The input field is placed in world space at the mouse position and only then
                // keeps that spot under its parent.
                tmpInputField.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0);
                tmpInputField.transform.localScale = new Vector3(1,1,1);
                tmpInputField.SetActive(true);
                Lab3D.GetChildGameObjectByName(tmpInputField, "Text").GetComponent<Text>().color = colNow;

                // The stroke width is mapped to a font size by matching it within 0.1 to 1, 2.5 or
                // 4.5 times fWidthXiShu; e.g. with fWidthXiShu = 2 and fWidthNow = 5, the 2.5 case
                // matches and the size becomes 20. If no case matches, the prefab's font size
                // stays.
                if (Mathf.Abs(fWidthNow - 1f*fWidthXiShu) < 0.1f)
                {
                    Lab3D.GetChildGameObjectByName(tmpInputField, "Text").GetComponent<Text>().fontSize = 13;
                }
                else if (Mathf.Abs(fWidthNow - 2.5f * fWidthXiShu) < 0.1f)
                {
                    Lab3D.GetChildGameObjectByName(tmpInputField, "Text").GetComponent<Text>().fontSize = 20;
                }
                else if (Mathf.Abs(fWidthNow - 4.5f * fWidthXiShu) < 0.1f)
                {
                    Lab3D.GetChildGameObjectByName(tmpInputField, "Text").GetComponent<Text>().fontSize = 32;
                }

                tmpInputField.GetComponent<InputField>().text = "";
                tmpInputField.GetComponent<InputField>().ActivateInputField();

                // The field is activated again from the coroutine callback, and the null check
                // skips this if the field has been destroyed meanwhile.
                StartCoroutine(TestInputField(() =>
                {
                    if (tmpInputField)
                    {
                        tmpInputField.GetComponent<InputField>().ActivateInputField();
                    }
                }));

                isCreated = true;
            }
        }

        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
    }
    public void OnPanelForDrawingBoardMouseUp()
    {
        isPanelForDrawingBoardMouseDown = false;

        // Text objects are skipped because their content lives in the input field rather than in
        // points and rectangles.
        if (strCreatType != "" && strCreatType != "Text" && isCreated)
        {
            for (int i=0; i<drawObjs[drawObjs.Count - 1].penDots.Count; i++)
            {
                // gmeForTrans serves as a scratch transform: assigning a world position and
                // reading localPosition converts each point into its parent's local space.
                gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].penDots[i];
                drawObjs[drawObjs.Count - 1].penDots[i] = gmeForTrans.transform.localPosition;
            }

            gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].vct2Start;
            drawObjs[drawObjs.Count - 1].vct2Start = gmeForTrans.transform.localPosition;

            gmeForTrans.transform.position = drawObjs[drawObjs.Count - 1].vct2End;
            drawObjs[drawObjs.Count - 1].vct2End = gmeForTrans.transform.localPosition;

            // Setting Rect.xMin or yMin keeps the opposite edge fixed, so xMax and yMax still hold
            // their world values when they are read and converted in the next step.
            gmeForTrans.transform.position = new Vector2(drawObjs[drawObjs.Count - 1].rect.xMin, drawObjs[drawObjs.Count - 1].rect.yMin);
            drawObjs[drawObjs.Count - 1].rect.xMin = gmeForTrans.transform.localPosition.x;
            drawObjs[drawObjs.Count - 1].rect.yMin = gmeForTrans.transform.localPosition.y;

            gmeForTrans.transform.position = new Vector2(drawObjs[drawObjs.Count - 1].rect.xMax, drawObjs[drawObjs.Count - 1].rect.yMax);
            drawObjs[drawObjs.Count - 1].rect.xMax = gmeForTrans.transform.localPosition.x;
            drawObjs[drawObjs.Count - 1].rect.yMax = gmeForTrans.transform.localPosition.y;

            OperateRecorder operateRecorder = new OperateRecorder();
            operateRecorder.strType = "画点";
            // The recorder stores a copy taken after conversion, so the log holds local
            // coordinates and is detached from later edits to the live object.
            operateRecorder.drawObj.Copy(drawObjs[drawObjs.Count - 1]);
            operateRecorders.Add(operateRecorder);
        }

        isCreated = false;
    }

    public void OnButtonDown()
    {
        Lab3D.isMouseCtrlButton = true;
        // Pressing any toolbar button commits an open text entry first, the same as a press on the
        // board.
        FinishTextInput(true);
    }
    public void OnButtonMouseClick()
    {
        strCreatType = "";
        // Turning off raycasting on the paint image stops the board from receiving presses, so the
        // mouse-down handler no longer fires for this tool.
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = false;
        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        strMainButton = "";
        SetMainButtonColor();
        Lab3D.isHasPanelShowSelected = false;
    }
    public void OnButtonPenClick()
    {
        strCreatType = "画笔";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        // The Text tool hides the up and down sub-buttons, so each drawing tool first makes every
        // sub-button visible again before showing the strip.
        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        // The arrow x offset steps by 24 per tool button: -96 pen, -72 line, -48 arrow, -24
        // rectangle, 0 ellipse, 24 text.
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-96, 15.46f);
        strMainButton = "画笔";
        SetMainButtonColor();
        Lab3D.isHasPanelShowSelected = false;
    }
    public void OnButtonLineClick()
    {
        strCreatType = "线段";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-72, 15.46f);
        strMainButton = "线段";
        SetMainButtonColor();
        Lab3D.isHasPanelShowSelected = false;
    }
    public void OnButtonArrowClick()
    {
        strCreatType = "箭头";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-48, 15.46f);
        strMainButton = "箭头";
        SetMainButtonColor();
        Lab3D.isHasPanelShowSelected = false;
    }
    public void OnButtonRectClick()
    {
        strCreatType = "矩形";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(-24, 15.46f);
        strMainButton = "矩形";
        SetMainButtonColor();
        Lab3D.isHasPanelShowSelected = false;
    }
    public void OnButtonEllipseClick()
    {
        strCreatType = "椭圆";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(264, 20);
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 15.46f);
        strMainButton = "椭圆";
        SetMainButtonColor();
        Lab3D.isHasPanelShowSelected = false;
    }
    public void OnButtonTextClick()
    {
        strCreatType = "Text";
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        SetPanelSubButtonsAllActiveTrue();
        gmePanellSubButtons.SetActive(true);
        gmeImageArrow.SetActive(true);
        // The strip is narrowed from 264 to 220 because its up and down buttons are hidden for
        // text.
        gmePanellSubButtons.GetComponent<RectTransform>().sizeDelta = new Vector2(220, 20);
        gmePanellSubButtons.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 32);
        gmeImageArrow.GetComponent<RectTransform>().anchoredPosition = new Vector2(24, 15.46f);
        Lab3D.GetChildGameObjectByName(gmePanellSubButtons, "gmeButtonSubUp").SetActive(false);
        Lab3D.GetChildGameObjectByName(gmePanellSubButtons, "gmeButtonSubDown").SetActive(false);
        // strMainButton takes a different value from strCreatType here, so SetMainButtonColor and
        // the creation code compare against separate strings.
        strMainButton = "文本";
        SetMainButtonColor();
        // Only the Text tool sets this flag to true; every other button in this file clears it.
        Lab3D.isHasPanelShowSelected = true;
    }
}
