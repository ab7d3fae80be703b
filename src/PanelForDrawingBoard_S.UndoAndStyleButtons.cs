/*
 * Handles the drawing board's toolbar: switching to the eraser, undoing the last recorded
 * operation, clearing all drawn objects, and picking stroke width and colour. Undo and delete
 * share the operateRecorders list as a stack. Delete pushes one "删除" record, flagged isClear, for
 * each non-empty object. Undo pops records from the end, rebuilding deleted objects or destroying
 * the object a "画点" record names. Width and colour buttons set fWidthNow and colNow, then restyle
 * the buttons to match.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    public void OnButtonRubberClick()
    {
        strCreatType = "橡皮擦";
        // Turning raycastTarget on lets the paint panel's Image receive pointer events while the
        // eraser is active.
        gmePanelForDrawingBoard_Paint.GetComponent<Image>().raycastTarget = true;
        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive( false);
        strMainButton = "橡皮擦";
        SetMainButtonColor();
        // Detaching and then reparenting makes the rubber image the last child of the paint panel,
        // so it draws above the earlier siblings in the UI.
        gmeImageRubber.transform.SetParent(null);
        gmeImageRubber.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
        Lab3D.isHasPanelShowSelected = false;
    }

    public void OnButtonUndoClick()
    {
        // One undo can restore a whole clear. Each pass pops one record, and bAgain stays true
        // while both the popped record and the one below it are isClear. For example, three clear
        // records take three passes, and the loop stops at a non-clear record or an empty list.
        bool bAgain = false;
        do
        {
            bAgain = false;
            if (operateRecorders.Count <= 0)
            {
                break;
            }
            string strType = operateRecorders[operateRecorders.Count - 1].strType;

            if (strType == "画点")
            {
                //清除上一步画的
                foreach (DrawObject drawObj in drawObjs)
                {
                    // Only the first object with a matching iNumber is removed. The break matters
                    // because continuing a foreach after Remove would throw.
                    if (drawObj.iNumber == operateRecorders[operateRecorders.Count - 1].drawObj.iNumber)
                    {
                        Object.DestroyImmediate(drawObj.gmeParent);
                        drawObjs.Remove(drawObj);
                        break;
                    }
                }
            }
            else if (strType == "删除")
            {
                //恢复删除的
                DrawObject drawObjTemp = new DrawObject();
                // The record's object is copied into a new DrawObject, which is added to drawObjs
                // and passed to ReFresh.
                drawObjTemp.Copy(operateRecorders[operateRecorders.Count - 1].drawObj);
                drawObjs.Add(drawObjTemp);
                ReFresh(drawObjTemp);

                if (operateRecorders.Count - 2 >= 0
                    && operateRecorders[operateRecorders.Count - 1].isClear
                    && operateRecorders[operateRecorders.Count - 2].isClear)
                {
                    bAgain = true;
                }
            }

            // The top record is popped whatever its type, even if nothing matched above.
            operateRecorders.RemoveAt(operateRecorders.Count - 1);
        } while (bAgain);

        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        Lab3D.isHasPanelShowSelected = false;
    }

    public void OnButtonDeleteClick()
    {
        OperateRecorder operateRecorder = null;
        foreach (DrawObject p in drawObjs)
        {
            // Objects with no pen lengths are destroyed without a record, so undo cannot restore
            // them.
            if (p.penLengths.Count > 0)//正常删除，
            {
                operateRecorder = new OperateRecorder();
                operateRecorder.strType = "删除";
                operateRecorder.isClear = true;
                operateRecorder.drawObj.Copy(p);
                operateRecorders.Add(operateRecorder);
            }

            // Destroying inside the loop is fine because drawObjs itself is only cleared after the
            // loop ends.
            Object.DestroyImmediate(p.gmeParent);
        }
        drawObjs.Clear();

        gmePanellSubButtons.SetActive(false);
        gmeImageArrow.SetActive(false);
        Lab3D.isHasPanelShowSelected = false;
    }

    public void SetPanelSubButtonsAllActiveTrue()
    {
       
        //还原子操作面板
        foreach(Transform tf in gmePanellSubButtons.transform)
        {
            // Only direct children of the sub-button panel are re-enabled; deeper descendants keep
            // their state.
            tf.gameObject.SetActive(true);
        }



    }



    public void OnButtonSize1Click()
    {
        // The three sizes are 1, 2.5 and 4.5 times fWidthXiShu; SetSizeButtonColor maps them back
        // through its thresholds.
        fWidthNow = 1 * fWidthXiShu;
        SetSizeButtonColor();
    }

    public void OnButtonSize2Click()
    {
        fWidthNow = 2.5f * fWidthXiShu;
        SetSizeButtonColor();
    }

    public void OnButtonSize3Click()
    {
        fWidthNow = 4.5f * fWidthXiShu;
        SetSizeButtonColor();
    }



    private void SetSizeButtonColor()
    {
        // ColorBlock is a struct, so these are copies; the changes only take effect once assigned
        // back to the buttons.
        ColorBlock colorBlockNormal1 = Lab3D.GetChildGameObjectByName(gameObject, "Button_Size1").GetComponent<Button>().colors;
        ColorBlock colorBlockNormal2 = Lab3D.GetChildGameObjectByName(gameObject, "Button_Size2").GetComponent<Button>().colors;
        ColorBlock colorBlockNormal3 = Lab3D.GetChildGameObjectByName(gameObject, "Button_Size3").GetComponent<Button>().colors;

        // Thresholds of 2 and 4 times fWidthXiShu put any width into one of three bands. For
        // example, 2.5 is above 2 and at most 4, so button 2 takes colNow and the other two turn
        // grey.
        if (fWidthNow <= 2 * fWidthXiShu)
        {
            colorBlockNormal1.normalColor = colNow;
            colorBlockNormal2.normalColor = new Color(0.5f, 0.5f, 0.5f);
            colorBlockNormal3.normalColor = new Color(0.5f, 0.5f, 0.5f);
        }
        else if (fWidthNow <= 4 * fWidthXiShu)
        {
            colorBlockNormal2.normalColor = colNow;
            colorBlockNormal1.normalColor = new Color(0.5f, 0.5f, 0.5f);
            colorBlockNormal3.normalColor = new Color(0.5f, 0.5f, 0.5f);
        }
        else
        {
            colorBlockNormal3.normalColor = colNow;
            colorBlockNormal1.normalColor = new Color(0.5f, 0.5f, 0.5f);
            colorBlockNormal2.normalColor = new Color(0.5f, 0.5f, 0.5f);
        }

        // All three buttons highlight in the current colour, whichever one is selected.
        colorBlockNormal1.highlightedColor = colNow;
        colorBlockNormal2.highlightedColor = colNow;
        colorBlockNormal3.highlightedColor = colNow;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_Size1").GetComponent<Button>().colors = colorBlockNormal1;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_Size2").GetComponent<Button>().colors = colorBlockNormal2;
        Lab3D.GetChildGameObjectByName(gameObject, "Button_Size3").GetComponent<Button>().colors = colorBlockNormal3;
    }


    public void OnButtonColor1Click()
    {
        // Each colour handler copies its button's Image colour into colNow and stores its index 1
        // to 8 before calling SetColorButtonColor.
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_Color1").GetComponent<Image>().color;
        
        iColButtonIndex = 1;

        SetColorButtonColor();

    }

    public void OnButtonColor2Click()
    {
        iColButtonIndex = 2;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_Color2").GetComponent<Image>().color;
        
        SetColorButtonColor();
    }

    public void OnButtonColor3Click()
    {
        iColButtonIndex = 3;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_Color3").GetComponent<Image>().color;
        
        SetColorButtonColor();
    }

    public void OnButtonColor4Click()
    {
        iColButtonIndex = 4;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_Color4").GetComponent<Image>().color;
        
        SetColorButtonColor();
    }

    public void OnButtonColor5Click()
    {
        iColButtonIndex = 5;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_Color5").GetComponent<Image>().color;
       
        SetColorButtonColor();
    }

    public void OnButtonColor6Click()
    {
        iColButtonIndex = 6;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_Color6").GetComponent<Image>().color;
       
        SetColorButtonColor();
    }

    public void OnButtonColor7Click()
    {
        iColButtonIndex = 7;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_Color7").GetComponent<Image>().color;
       
        SetColorButtonColor();
    }

    public void OnButtonColor8Click()
    {
        iColButtonIndex = 8;
        colNow = Lab3D.GetChildGameObjectByName(gameObject, "Button_Color8").GetComponent<Image>().color;
      
       
        SetColorButtonColor();
    }
}
