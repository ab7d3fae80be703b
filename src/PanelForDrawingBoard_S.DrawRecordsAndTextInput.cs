/*
 * Keeps the drawing board's records and its text-entry flow: each stroke or shape is a DrawObject
 * holding its dots, per-dot lengths, bounds, colour and scene object, and an undo entry is an
 * OperateRecorder holding a copy of one. The paint enter and exit handlers swap the system cursor
 * for a pen, rubber or text image according to strCreatType. FinishTextInput closes the text entry
 * that is the last item of drawObjs. It drops the entry if it is empty; otherwise it sizes the
 * entry to its text, stores a closed box outline and bounds in local coordinates, and may add an
 * undo record.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    [Serializable]
    public class DrawObject
    {
        public string strType;      //pen,text,rect,round,3d,editText,line
        public string strLineType;  //线在Text中的类型
        public int iNumber;         //序号
        public string strText;      //文本
        public List<Vector2> penDots = new List<Vector2>();       //笔划经过的点
        /// <summary>
        /// One entry per dot is expected: Copy reads penLengths at each penDots index, and
        /// FinishTextInput writes five zeros for its five box dots.
        /// </summary>
        public List<float> penLengths = new List<float>();
        public float fLengthAll;
        public Vector2 vct2Start;
        public Vector2 vct2End;
        public Rect rect;
        public Color col;           //笔划
        public float fWidth;       //笔划线宽
        public GameObject gmeParent;//实体的父物体，Destroy(gme)就可以删除
        /// <summary>
        /// The dot list is copied point by point, so later edits to the source's dots do not reach
        /// this object, while gmeParent is copied as a reference, so both still point at the same
        /// scene object.
        /// </summary>
        public void Copy(DrawObject from)
        {
            strType = from.strType;
            strLineType = from.strLineType;
            iNumber = from.iNumber;
            strText     = from.strText;

            penDots.Clear();
            for (int i = 0; i < from.penDots.Count; i++)
            {
                penDots.Add(new Vector2(from.penDots[i].x, from.penDots[i].y));
                penLengths.Add(from.penLengths[i]);
            }

            vct2Start   = from.vct2Start;
            vct2End     = from.vct2End;
            rect        = from.rect;

            col         = from.col;
            fWidth     = from.fWidth;
            gmeParent   = from.gmeParent;
        }
    }

    public class OperateRecorder
    {
        public string strType;  //add or sub
        public bool isClear;    //是否执行了撤消all的操作
        public DrawObject drawObj = new DrawObject();
    }

    /// <summary>
    /// Shows only one of the three cursor images, chosen by comparing strCreatType with three
    /// strings from KX0HrYNeb; for any other mode the system cursor stays visible and nothing
    /// changes.
    /// </summary>
    public void OnPanelForDrawingBoard_Paint_Enter()
    {
        if (strCreatType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8338))
        {
            Cursor.visible = false;
            gmeImagePen.SetActive(true);
        }
        else if (strCreatType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8322))
        {
            Cursor.visible = false;
            gmeImageRubber.SetActive(true);
        }
        else if (strCreatType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5160))
        {
            Cursor.visible = false;
            gmeImageText.SetActive(true);
        }
    }
    public void OnPanelForDrawingBoard_Paint_Exit()
    {
        Cursor.visible = true;

        if (gmeImageRubber.activeSelf)
        {
            gmeImageRubber.SetActive(false);
        }
        if (gmeImagePen.activeSelf)
        {
            gmeImagePen.SetActive(false);
        }
        if (gmeImageText.activeSelf)
        {
            gmeImageText.SetActive(false);
        }
    }

    /// <summary>
    /// Replaces penDots with iSegments + 1 points on an axis-aligned ellipse; the extra point
    /// repeats the first, so the outline closes. Angles start at the top and go clockwise, e.g.
    /// iSegments 4, radii 2 and 1, centre (0,0) gives about (0,1), (2,0), (0,-1), (-2,0), (0,1).
    /// The z of vctCenter is unused, and penLengths is left empty.
    /// </summary>
    private void CreatEllipsePoints(DrawObject drawObj, int iSegments, Vector3 vctCenter, float fradiusX, float fradiusY)    //忽略轨迹类型
    {
        drawObj.penDots.Clear();
        for (int i = 0; i < iSegments + 1; i++)
        {
            float x = Mathf.Sin(Mathf.Deg2Rad * i * 360f / iSegments) * fradiusX + vctCenter.x;
            float y = Mathf.Cos(Mathf.Deg2Rad * i * 360f / iSegments) * fradiusY + vctCenter.y;
            drawObj.penDots.Add(new Vector3(x, y, 0));
        }
        drawObj.penLengths.Clear();
    }

    //为了保证按住鼠标的时候能进行橡皮擦动作
    public void OnImageRubberDown()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    /// <summary>
    /// Acts only if the newest draw object is a text object whose input field is still
    /// interactable. Turning interactable off first makes a second call return early, and isNew
    /// decides whether an undo record is added.
    /// </summary>
    public void FinishTextInput(bool isNew = true)
    {
        if (drawObjs.Count <= 0)
        {
            return;
        }
        if (drawObjs[drawObjs.Count - 1].strType != vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5160))
        {
            return;
        }

        GameObject gmeInputField = Lab3D.GetChildGameObjectByName(drawObjs[drawObjs.Count - 1].gmeParent, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8462));
        if (!gmeInputField.GetComponent<InputField>().interactable)
        {
            return;
        }
        gmeInputField.GetComponent<InputField>().interactable = false;

        // Empty text leaves nothing to keep: the scene object is destroyed at once, the entry is
        // removed, and no undo record is made.
        if (gmeInputField.GetComponent<InputField>().text == "")
        {
            DestroyImmediate(drawObjs[drawObjs.Count - 1].gmeParent);
            drawObjs.RemoveAt(drawObjs.Count - 1);
            return;
        }

        //还原inputField的大小
        Text oldText = Lab3D.GetChildGameObjectByName(gmeInputField, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5160)).GetComponent<Text>();
        oldText.text = gmeInputField.GetComponent<InputField>().text;

        // This is the preferred size of the child Text showing the same string, in the panel's
        // local units, and multiplying by the panel's lossyScale turns it into world units below.
        // For example, width 200 with lossyScale.x 0.01 makes the box 2 world units wide.
        float x = oldText.preferredWidth;
        float y = oldText.preferredHeight;

        gmeInputField.GetComponent<RectTransform>().sizeDelta = new Vector2(x, y);

        drawObjs[drawObjs.Count - 1].strText = gmeInputField.GetComponent<InputField>().text;
        drawObjs[drawObjs.Count - 1].vct2Start = (Vector2)gmeInputField.transform.position;

        //绘制出框
        drawObjs[drawObjs.Count - 1].penDots.Clear();
        // Taking the field's position as the top-left corner, the five dots go top-left,
        // top-right, bottom-right, bottom-left and back to top-left, with y decreasing downward.
        drawObjs[drawObjs.Count - 1].penDots.Add((Vector2)gmeInputField.transform.position);
        drawObjs[drawObjs.Count - 1].penDots.Add((Vector2)(gmeInputField.transform.position
            + new Vector3(x * gmePanelForDrawingBoard_Paint.transform.lossyScale.x, 0, 0)));
        drawObjs[drawObjs.Count - 1].penDots.Add((Vector2)(gmeInputField.transform.position
            + new Vector3(x * gmePanelForDrawingBoard_Paint.transform.lossyScale.x, -y * gmePanelForDrawingBoard_Paint.transform.lossyScale.y, 0)));
        drawObjs[drawObjs.Count - 1].penDots.Add((Vector2)(gmeInputField.transform.position
            + new Vector3(0, -y * gmePanelForDrawingBoard_Paint.transform.lossyScale.y, 0)));
        drawObjs[drawObjs.Count - 1].penDots.Add((Vector2)gmeInputField.transform.position);

        // One zero per box dot keeps penLengths the same size as penDots.
        drawObjs[drawObjs.Count - 1].penLengths.Clear();
        for (int i = 0; i < 5; i++)
        {
            drawObjs[drawObjs.Count - 1].penLengths.Add(0);
        }

        drawObjs[drawObjs.Count - 1].rect.xMin = gmeInputField.transform.position.x;
        drawObjs[drawObjs.Count - 1].rect.xMax = gmeInputField.transform.position.x
            + x * gmePanelForDrawingBoard_Paint.transform.lossyScale.x;
        drawObjs[drawObjs.Count - 1].rect.yMin = gmeInputField.transform.position.y - y * gmePanelForDrawingBoard_Paint.transform.lossyScale.y;
        drawObjs[drawObjs.Count - 1].rect.yMax = gmeInputField.transform.position.y;

        // Setting gmeForTrans's world position and reading its localPosition converts a world
        // point into its parent's space, so dots, start, end and bounds all end up in that space.
        for (int i = 0; i < drawObjs[drawObjs.Count - 1].penDots.Count; i++)
        {
            gmeForTrans.transform.position = (Vector3)drawObjs[drawObjs.Count - 1].penDots[i];
            drawObjs[drawObjs.Count - 1].penDots[i] = (Vector2)gmeForTrans.transform.localPosition;
        }

        gmeForTrans.transform.position = (Vector3)drawObjs[drawObjs.Count - 1].vct2Start;
        drawObjs[drawObjs.Count - 1].vct2Start = (Vector2)gmeForTrans.transform.localPosition;
        // vct2End is not set here, so whatever value it already holds goes through the same
        // conversion.
        gmeForTrans.transform.position = (Vector3)drawObjs[drawObjs.Count - 1].vct2End;
        drawObjs[drawObjs.Count - 1].vct2End = (Vector2)gmeForTrans.transform.localPosition;

        gmeForTrans.transform.position = (Vector3)new Vector2(drawObjs[drawObjs.Count - 1].rect.xMin, drawObjs[drawObjs.Count - 1].rect.yMin);
        drawObjs[drawObjs.Count - 1].rect.xMin = gmeForTrans.transform.localPosition.x;
        drawObjs[drawObjs.Count - 1].rect.yMin = gmeForTrans.transform.localPosition.y;
        gmeForTrans.transform.position = (Vector3)new Vector2(drawObjs[drawObjs.Count - 1].rect.xMax, drawObjs[drawObjs.Count - 1].rect.yMax);
        drawObjs[drawObjs.Count - 1].rect.xMax = gmeForTrans.transform.localPosition.x;
        drawObjs[drawObjs.Count - 1].rect.yMax = gmeForTrans.transform.localPosition.y;

        if (isNew)
        {
            OperateRecorder operateRecorder = new OperateRecorder();
            operateRecorder.strType = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8486);
            // Copy gives the undo record its own dot list, so later edits to the live object's
            // dots do not change it.
            operateRecorder.drawObj.Copy(drawObjs[drawObjs.Count - 1]);
            operateRecorders.Add(operateRecorder);      //undo用的
        }

        // This is reached only when the text was kept, because the empty-text branch returns
        // before it.
        isCreated = false;
    }
}
