/*
 * Handles the drawing board's per-frame input. It places the panel once, keeps the active tool's
 * cursor image under the pointer, erases objects under the pointer, and, while the panel's
 * mouse-down flag is set, grows or reshapes the last entry in drawObjs. Each drawing mode keeps
 * its points in penDots and draws its strokes as UI Image children under one parent GameObject
 * created on the shape's first frame. Two fields carry state across frames: isCreated says whether
 * those children already exist, so later frames reuse them by child index, and fLengthAll holds
 * the running stroke length that sets the dash phase. Erasing copies the removed object into
 * operateRecorders before destroying it.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    /// <summary>
    /// Unity calls this once per frame. The cursor and eraser work runs whenever a tool key is set.
    /// Everything after the empty-mode and mouse-down checks runs only during a press on the panel,
    /// and each drawing branch returns as soon as it has updated the last object in drawObjs.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // isFirstUpdate is cleared at once, so the panel is repositioned only on the first frame.
        if (isFirstUpdate)
        {
            isFirstUpdate = false;
            RectTransform rectTransform = transform.GetComponent<RectTransform>();
            Rect _rect = transform.root.GetComponent<RectTransform>().rect;
            // Shifts the panel left by half the root rect's width while keeping its anchored y.
            // For example, a root rect 1920 wide gives an anchored x of -960.
            rectTransform.anchoredPosition = new Vector2(-_rect.width / 2, transform.GetComponent<RectTransform>().anchoredPosition.y);
        }
        // Set again every frame, so the object returns to the layer named by this key even if its
        // layer is changed between frames.
        gameObject.layer = LayerMask.NameToLayer(StringTable.Get(944));

        //!↓！橡皮：擦除鼠标下的对象并记录以便撤销
        if (strCreatType == StringTable.Get(8322))
        {
            // In the mode keyed 8322 the eraser image follows the pointer. Erasing happens only on
            // frames where Lab3D.mouseState equals 1.
            gmeImageRubber.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f);
            if (Lab3D.mouseState == 1)
            {
                // An object is erased either when the pointer is near one of its segments or, for
                // the type keyed 5160, when the pointer lies inside its rect.
                for (int b = 0; b < drawObjs.Count; b++)
                {
                    string strTypeForErase = drawObjs[b].strType;
                    // Only the six listed types can be erased. Any other strType is skipped
                    // untouched.
                    if (strTypeForErase != StringTable.Get(8338) &&
                        strTypeForErase != StringTable.Get(8348) &&
                        strTypeForErase != StringTable.Get(8360) &&
                        strTypeForErase != StringTable.Get(8374) &&
                        strTypeForErase != StringTable.Get(8386) &&
                        strTypeForErase != StringTable.Get(5160))
                    {
                        continue;
                    }

                    bool isErased = false;
                    // The pointer is moved into the local space of gmeForTrans's parent by placing
                    // gmeForTrans at the pointer and reading its localPosition back. Both the
                    // segment test and the rect test compare against this value.
                    gmeForTrans.transform.position = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
                    Vector3 vct3ForJudge = gmeForTrans.transform.localPosition;
                    // Each consecutive pair of penDots is tested as one segment. An object with
                    // fewer than two points has no segment to hit and can only be erased through
                    // the rect test below.
                    for (int f = 0; f < drawObjs[b].penDots.Count - 1; f++)
                    {
                        // The distance is measured to the foot point that Math3D.GetFootOfLine3D
                        // returns for this segment. z is forced to 0 so that only the 2D position
                        // counts.
                        Vector3 vct3Foot = Math3D.GetFootOfLine3D(new Vector3(vct3ForJudge.x, vct3ForJudge.y, 0f), drawObjs[b].penDots[f], drawObjs[b].penDots[f + 1], true);
                        // A hit needs the pointer within 7.5 units of that foot point. A foot
                        // point 5 units away erases the object; one 8 units away does not.
                        if (Vector2.Distance(new Vector3(vct3ForJudge.x, vct3ForJudge.y, 0f), vct3Foot) < 7.5f)
                        {
                            // The object is copied into an undo record under key 8404, with
                            // isClear false, before its GameObject is destroyed. Doing it in this
                            // order lets the record take its data while gmeParent still exists.
                            OperateRecorder operateRecorder_Erase = new OperateRecorder();
                            operateRecorder_Erase.strType = StringTable.Get(8404);
                            operateRecorder_Erase.isClear = false;
                            operateRecorder_Erase.drawObj.Copy(drawObjs[b]);
                            operateRecorders.Add(operateRecorder_Erase);
                            // DestroyImmediate removes the drawn children right away. Taking the
                            // entry out of drawObjs means later frames no longer test it.
                            UnityEngine.Object.DestroyImmediate(drawObjs[b].gmeParent);
                            drawObjs.RemoveAt(b);
                            // Setting isErased and breaking stops further segment tests on an
                            // object that has just been removed.
                            isErased = true;
                            break;
                        }
                    }

                    // For the type keyed 5160, an object not hit by a segment is also erased when
                    // the pointer lies strictly inside its rect. A pointer exactly on an edge does
                    // not count. The isErased guard keeps this test off the entry that moved into
                    // index b after a removal.
                    if (!isErased &&
                        drawObjs[b].strType == StringTable.Get(5160) &&
                        vct3ForJudge.x > drawObjs[b].rect.xMin &&
                        vct3ForJudge.x < drawObjs[b].rect.xMax &&
                        vct3ForJudge.y > drawObjs[b].rect.yMin &&
                        vct3ForJudge.y < drawObjs[b].rect.yMax)
                    {
                        // Builds the same undo record as a segment hit, then destroys and removes
                        // the object in the same way.
                        OperateRecorder operateRecorder_Erase = new OperateRecorder();
                        operateRecorder_Erase.strType = StringTable.Get(8404);
                        operateRecorder_Erase.isClear = false;
                        operateRecorder_Erase.drawObj.Copy(drawObjs[b]);
                        operateRecorders.Add(operateRecorder_Erase);
                        UnityEngine.Object.DestroyImmediate(drawObjs[b].gmeParent);
                        drawObjs.RemoveAt(b);
                    }
                }
            }
        }
        else if (strCreatType == StringTable.Get(8338))
        {
            // In the mode keyed 8338 only the cursor image follows the pointer here. The stroke
            // itself is built further down while the press is held.
            gmeImagePen.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f);
        }
        else if (strCreatType == StringTable.Get(5160))
        {
            // In the mode keyed 5160 the cursor image follows the pointer and is scaled to match
            // one of three width presets.
            gmeImageText.transform.position = new Vector3(Lab3D.mouseX, Lab3D.mouseY, 0f);
            // The presets are 1, 2.5 and 4.5 times fWidthXiShu, matched within 0.1. With
            // fWidthXiShu 2, a fWidthNow of 5 picks scale 1. A width that matches none of them
            // leaves the previous scale in place.
            if (Mathf.Abs(fWidthNow - 1f * fWidthXiShu) < 0.1)
            {
                gmeImageText.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
            }
            else if (Mathf.Abs(fWidthNow - 2.5f * fWidthXiShu) < 0.1)
            {
                gmeImageText.transform.localScale = new Vector3(1f, 1f, 1f);
            }
            else if (Mathf.Abs(fWidthNow - 4.5f * fWidthXiShu) < 0.1)
            {
                gmeImageText.transform.localScale = new Vector3(1.6f, 1.6f, 1.6f);
            }
        }

        // An empty mode means no tool is active, so nothing is drawn.
        if (strCreatType == "")
        {
            return;
        }
        // Drawing continues only while the press that began on the panel is held.
        if (!isPanelForDrawingBoardMouseDown)
        {
            return;
        }

        // The dash period grows with roughly the cube root of the width. fBroken 10 and fWidthNow
        // 8 give about 20, so thicker dashed strokes get longer dashes and gaps.
        fBrokenWithWidth = fBroken * Mathf.Pow(fWidthNow, 0.333f);

        string strCreatType_Lab = strCreatType;
        // Freehand mode: every frame with a new pointer position appends one point and one
        // segment, so the stroke grows as a chain of pieces under the object's parent.
        if (strCreatType_Lab == StringTable.Get(8338))
        {
            //!↓！画笔
            var drawObj = drawObjs[drawObjs.Count - 1];
            // The last entry of drawObjs is taken as the shape being drawn, so an empty list would
            // throw here. An empty penDots marks the stroke's first frame. That frame stores the
            // start point with length 0, creates the parent, draws a dot, sets isCreated and
            // returns.
            if (drawObj.penDots.Count == 0)
            {
                drawObj.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                drawObj.penLengths.Add(0f);
                // The parent is named from key 8420 plus iNumber and sits at zero local position
                // and unit scale under the paint panel. Every piece of the shape hangs from this
                // one object, so destroying it, as the eraser does, removes the whole shape.
                GameObject gmeForLine = new GameObject(StringTable.Get(8420) + drawObj.iNumber);
                gmeForLine.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeForLine.transform.localPosition = Vector3.zero;
                gmeForLine.transform.localScale = new Vector3(1f, 1f, 1f);
                drawObj.gmeParent = gmeForLine;

                GameObject gmeForBroadPenDots = UnityEngine.Object.Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                gmeForBroadPenDots.transform.SetParent(drawObj.gmeParent.transform);
                gmeForBroadPenDots.transform.position = drawObj.penDots[0];
                gmeForBroadPenDots.transform.localScale = new Vector3(2f * fWidthNow, 2f * fWidthNow, 1f);
                gmeForBroadPenDots.GetComponent<Image>().color = colNow;
                gmeForBroadPenDots.SetActive(true);
                isCreated = true;
                return;
            }

            Vector2 vct2Last = drawObj.penDots[drawObj.penDots.Count - 1];
            // An unchanged pointer would add a zero-length segment with no direction, so such
            // frames are skipped.
            if (Lab3D.mouseX == vct2Last.x && Lab3D.mouseY == vct2Last.y)
            {
                return;
            }

            // The new point is appended before the segment is read back, so vct2From and vct2To
            // are the previous and the new pointer positions.
            drawObj.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
            Vector2 vct2From = drawObj.penDots[drawObj.penDots.Count - 2];
            Vector2 vct2To = drawObj.penDots[drawObj.penDots.Count - 1];
            float fLength = Vector2.Distance(vct2From, vct2To);
            // The segment's angle in degrees becomes the piece's z rotation, so a piece stretched
            // along its local x axis lies along the segment.
            float fRad = Math3D.XYToRad(vct2To.x - vct2From.x, vct2To.y - vct2From.y);
            float fAngle = fRad * Mathf.Rad2Deg;

            // Line type keyed 8434: one full image per segment, centred on the segment's midpoint.
            if (strLineType == StringTable.Get(8434))
            {
                GameObject gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                gmeForPiece.GetComponent<Image>().color = colNow;
                gmeForPiece.SetActive(true);
                // The length is divided by the paint panel's lossyScale.x because localScale is in
                // the parent's units while the points are in world units. A 50-unit segment under
                // a panel scaled 0.5 gets an x scale of 100.
                gmeForPiece.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
            }
            else if (strLineType == StringTable.Get(8446))
            {
                //!↓！虚线：按已画长度计算当前段在虚线周期中的起止位置
                float fPhaseStart = drawObj.fLengthAll / fBrokenWithWidth;
                // Phases measure distance from the stroke's start in dash periods. The integer
                // part counts whole periods; the fraction is where inside a period the segment
                // starts or ends. For short segments only fractions below 0.5 are drawn.
                int iPhaseStart = (int)fPhaseStart;
                float fFracStart = fPhaseStart - iPhaseStart;
                float fPhaseEnd = (drawObj.fLengthAll + fLength) / fBrokenWithWidth;
                int iPhaseEnd = (int)fPhaseEnd;
                float fFracEnd = fPhaseEnd - iPhaseEnd;

                // A segment shorter than one period is clipped into at most one solid piece. A
                // longer one uses the tiled texture in the else branch.
                if (fPhaseEnd - fPhaseStart < 1f)
                {
                    // The segment crosses into a new period, so the piece covers only the part
                    // after that boundary (fFracEnd of a period) and ends at vct2To. With period
                    // 20, fLengthAll 56 and fLength 8, the phases are 2.8 and 3.2. The length is 8
                    // / 0.4 * 0.2 = 4 units, centred 2 units back from vct2To.
                    if (iPhaseStart != iPhaseEnd)
                    {
                        GameObject gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                        gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                        gmeForPiece.transform.position = new Vector3(vct2To.x - fBrokenWithWidth * fFracEnd / 2f * Mathf.Cos(fRad), vct2To.y - fBrokenWithWidth * fFracEnd / 2f * Mathf.Sin(fRad), 0f);
                        gmeForPiece.GetComponent<Image>().color = colNow;
                        gmeForPiece.SetActive(true);
                        gmeForPiece.transform.localScale = new Vector3(fLength / (1f + fFracEnd - fFracStart) * fFracEnd / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                    }
                    else if (fFracEnd <= 0.5f)
                    {
                        // Start and end fall in the same period and the end is still in the drawn
                        // half, so the whole segment is drawn.
                        GameObject gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                        gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                        gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                        gmeForPiece.GetComponent<Image>().color = colNow;
                        gmeForPiece.SetActive(true);
                        gmeForPiece.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                    }
                    else if (fFracStart < 0.5f)
                    {
                        // The segment starts in the drawn half and ends in the gap, so only the
                        // part up to the half-period mark is drawn from vct2From. Period 20,
                        // fractions 0.3 and 0.7 and fLength 8 give 8 / 0.4 * 0.2 = 4 units,
                        // centred 2 units past vct2From. If both fractions are 0.5 or more, the
                        // segment lies in a gap and nothing is created.
                        GameObject gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                        gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                        gmeForPiece.transform.position = new Vector3(vct2From.x + fBrokenWithWidth * (0.5f - fFracStart) / 2f * Mathf.Cos(fRad), vct2From.y + fBrokenWithWidth * (0.5f - fFracStart) / 2f * Mathf.Sin(fRad), 0f);
                        gmeForPiece.GetComponent<Image>().color = colNow;
                        gmeForPiece.SetActive(true);
                        gmeForPiece.transform.localScale = new Vector3(fLength / (fFracEnd - fFracStart) * (0.5f - fFracStart) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                    }
                }
                else
                {
                    // A segment of a period or more uses the half-pattern image with its own
                    // material clone. mainTextureScale repeats the texture once per period, so
                    // fLength 50 at period 20 tiles 2.5 times. The offset is the fraction of a
                    // period already drawn, so the pattern carries on from the previous segment.
                    GameObject gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                    gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                    gmeForPiece.GetComponent<Image>().color = colNow;
                    gmeForPiece.SetActive(true);
                    gmeForPiece.transform.localScale = new Vector3((fLength + 0f) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                    gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                    Material matForDash = new Material(gmeForPiece.GetComponent<Image>().material);
                    matForDash.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1f);
                    int iOffset = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                    float fOffset = drawObj.fLengthAll / fBrokenWithWidth - iOffset;
                    matForDash.mainTextureOffset = new Vector2(fOffset, 1f);
                    gmeForPiece.GetComponent<Image>().material = matForDash;
                }
            }

            // Lengths are added only after the dash phase above has used the old fLengthAll.
            // Swapping the order would shift every dash of this segment by its own length.
            drawObj.penLengths.Add(fLength);
            drawObj.fLengthAll += fLength;

            // With the keyed-8434 line type, a dot twice the width is placed at each new point,
            // over the joint where this piece meets the next.
            if (strLineType == StringTable.Get(8434))
            {
                GameObject gmeForBroadPenDots = UnityEngine.Object.Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                gmeForBroadPenDots.transform.SetParent(drawObj.gmeParent.transform);
                gmeForBroadPenDots.transform.position = vct2To;
                gmeForBroadPenDots.transform.localScale = new Vector3(2f * fWidthNow, 2f * fWidthNow, 1f);
                gmeForBroadPenDots.GetComponent<Image>().color = colNow;
                gmeForBroadPenDots.SetActive(true);
            }
            return;
        }
        else if (strCreatType_Lab == StringTable.Get(8348))
        {
            //!↓！直线
            var drawObj = drawObjs[drawObjs.Count - 1];
            // Two-point line. The first frame records the start point and creates an empty parent
            // with no image. It does not set isCreated, so the next moving frame builds the piece.
            if (drawObj.penDots.Count == 0)
            {
                drawObj.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                drawObj.penLengths.Add(0f);
                GameObject gmeForLine = new GameObject(StringTable.Get(8420) + drawObj.iNumber);
                gmeForLine.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeForLine.transform.localPosition = Vector3.zero;
                gmeForLine.transform.localScale = new Vector3(1f, 1f, 1f);
                drawObj.gmeParent = gmeForLine;
                return;
            }

            Vector2 vct2Last = drawObj.penDots[drawObj.penDots.Count - 1];
            if (Lab3D.mouseX == vct2Last.x && Lab3D.mouseY == vct2Last.y)
            {
                return;
            }

            // On the first drag frame the end point is appended; after that it is overwritten.
            // penDots therefore holds just the start and the current pointer, and the shape is
            // redrawn in place while dragging.
            if (!isCreated)
            {
                drawObj.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
            }
            else
            {
                drawObj.penDots[drawObj.penDots.Count - 1] = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
            }

            Vector2 vct2From = drawObj.penDots[drawObj.penDots.Count - 2];
            Vector2 vct2To = drawObj.penDots[drawObj.penDots.Count - 1];
            float fLength = Vector2.Distance(vct2From, vct2To);
            float fAngle = Math3D.XYToRad(vct2To.x - vct2From.x, vct2To.y - vct2From.y) * Mathf.Rad2Deg;
            // Only the first drag frame appends a length entry.
            if (!isCreated)
            {
                drawObj.penLengths.Add(fLength);
            }

            if (strLineType == StringTable.Get(8434))
            {
                GameObject gmeForPiece;
                // Once created, the single piece is child 0 of the parent. It is moved and resized
                // rather than instantiated again.
                if (isCreated)
                {
                    gmeForPiece = drawObj.gmeParent.transform.GetChild(0).gameObject;
                }
                else
                {
                    gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                }
                gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                gmeForPiece.GetComponent<Image>().color = colNow;
                gmeForPiece.SetActive(true);
                gmeForPiece.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
            }
            else if (strLineType == StringTable.Get(8446))
            {
                GameObject gmeForPiece;
                if (isCreated)
                {
                    gmeForPiece = drawObj.gmeParent.transform.GetChild(0).gameObject;
                }
                else
                {
                    gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                }
                gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                gmeForPiece.GetComponent<Image>().color = colNow;
                gmeForPiece.SetActive(true);
                gmeForPiece.transform.localScale = new Vector3((fLength + 0f) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                // Each frame clones the current material for the new dash tiling. The replaced
                // clone is destroyed unless it is one of the two prefabs' materials, so dragging
                // does not pile up a Material per frame and the prefab materials stay intact.
                Material matOld = gmeForPiece.GetComponent<Image>().material;
                Material matForDash = new Material(matOld);
                matForDash.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1f);
                // The offset comes from fLengthAll, which this branch never changes, so the
                // pattern starts at whatever phase the object already held.
                int iOffset = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                float fOffset = drawObj.fLengthAll / fBrokenWithWidth - iOffset;
                matForDash.mainTextureOffset = new Vector2(fOffset, 1f);
                gmeForPiece.GetComponent<Image>().material = matForDash;
                if (isCreated && matOld != gmeImageBaseHalf.GetComponent<Image>().material && matOld != gmeImageBaseFull.GetComponent<Image>().material)
                {
                    UnityEngine.Object.Destroy(matOld);
                }
            }

            // Marks the children as built and stores the two end points. penDots[1] exists because
            // the first drag frame appended it.
            isCreated = true;
            drawObj.vct2Start = drawObj.penDots[0];
            drawObj.vct2End = drawObj.penDots[1];
            return;
        }
        else if (strCreatType_Lab == StringTable.Get(8360))
        {
            //!↓！箭头
            var drawObj = drawObjs[drawObjs.Count - 1];
            // Starts the same way as the straight line: the start point and an empty parent on the
            // first frame.
            if (drawObj.penDots.Count == 0)
            {
                drawObj.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                drawObj.penLengths.Add(0f);
                GameObject gmeForLine = new GameObject(StringTable.Get(8420) + drawObj.iNumber);
                gmeForLine.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeForLine.transform.localPosition = Vector3.zero;
                gmeForLine.transform.localScale = new Vector3(1f, 1f, 1f);
                drawObj.gmeParent = gmeForLine;
                return;
            }

            Vector2 vct2Last = drawObj.penDots[drawObj.penDots.Count - 1];
            if (Lab3D.mouseX == vct2Last.x && Lab3D.mouseY == vct2Last.y)
            {
                return;
            }

            // As for the straight line, the pointer end is appended once and then overwritten each
            // frame.
            if (!isCreated)
            {
                drawObj.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
            }
            else
            {
                drawObj.penDots[drawObj.penDots.Count - 1] = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
            }

            Vector2 vct2From = drawObj.penDots[drawObj.penDots.Count - 2];
            Vector2 vct2To = drawObj.penDots[drawObj.penDots.Count - 1];
            // vct2Arrow keeps the real pointer position for the head, while vct2To is pulled back
            // along the same direction.
            Vector2 vct2Arrow = drawObj.penDots[drawObj.penDots.Count - 1];
            // The shaft stops 10 units short of the pointer so that it ends under the head. A
            // result at or below 0 becomes 1. From (0,0) to (30,40), the distance is 50, the shaft
            // is 40 and vct2To becomes (24,32).
            float fLength = Vector2.Distance(vct2From, vct2To) - 10f;
            if (fLength <= 0f)
            {
                fLength = 1f;
            }
            vct2To = vct2From + (vct2Arrow - vct2From).normalized * fLength;
            float fAngle = Math3D.XYToRad(vct2To.x - vct2From.x, vct2To.y - vct2From.y) * Mathf.Rad2Deg;
            if (!isCreated)
            {
                drawObj.penLengths.Add(fLength);
            }

            if (strLineType == StringTable.Get(8434))
            {
                GameObject gmeForPiece;
                if (isCreated)
                {
                    gmeForPiece = drawObj.gmeParent.transform.GetChild(0).gameObject;
                }
                else
                {
                    gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                }
                gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                gmeForPiece.GetComponent<Image>().color = colNow;
                gmeForPiece.SetActive(true);
                gmeForPiece.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
            }
            else if (strLineType == StringTable.Get(8446))
            {
                GameObject gmeForPiece;
                if (isCreated)
                {
                    gmeForPiece = drawObj.gmeParent.transform.GetChild(0).gameObject;
                }
                else
                {
                    gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                }
                gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                gmeForPiece.GetComponent<Image>().color = colNow;
                gmeForPiece.SetActive(true);
                gmeForPiece.transform.localScale = new Vector3((fLength + 0f) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                Material matOld = gmeForPiece.GetComponent<Image>().material;
                Material matForDash = new Material(matOld);
                matForDash.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1f);
                int iOffset = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                float fOffset = drawObj.fLengthAll / fBrokenWithWidth - iOffset;
                matForDash.mainTextureOffset = new Vector2(fOffset, 1f);
                gmeForPiece.GetComponent<Image>().material = matForDash;
                if (isCreated && matOld != gmeImageBaseHalf.GetComponent<Image>().material && matOld != gmeImageBaseFull.GetComponent<Image>().material)
                {
                    UnityEngine.Object.Destroy(matOld);
                }
            }

            // The head is reused as child 1, after the shaft at child 0. On the first frame the
            // shaft must be instantiated before the head so that the reuse by index finds the
            // right objects.
            GameObject gmeForArrow;
            if (isCreated)
            {
                gmeForArrow = drawObj.gmeParent.transform.GetChild(1).gameObject;
            }
            else
            {
                gmeForArrow = UnityEngine.Object.Instantiate(gmeImageBaseArrow, Vector3.zero, Quaternion.identity);
            }
            gmeForArrow.transform.SetParent(drawObj.gmeParent.transform);
            gmeForArrow.transform.position = vct2Arrow;
            gmeForArrow.GetComponent<Image>().color = colNow;
            gmeForArrow.SetActive(true);
            // Head size grows with the width to the power 0.3. Width 8 gives 1.2 times about 1.87,
            // roughly 2.24.
            gmeForArrow.transform.localScale = new Vector3(1.2f * Mathf.Pow(fWidthNow, 0.3f), 1.2f * Mathf.Pow(fWidthNow, 0.3f), 1f);
            // The head takes the shaft's angle, which is the start-to-pointer direction because
            // vct2To lies on that line.
            gmeForArrow.transform.eulerAngles = new Vector3(0f, 0f, fAngle);

            isCreated = true;
            drawObj.vct2Start = drawObj.penDots[0];
            drawObj.vct2End = drawObj.penDots[1];
            return;
        }
        else if (strCreatType_Lab == StringTable.Get(8374))
        {
            //!↓！矩形
            var drawObj = drawObjs[drawObjs.Count - 1];
            // The first press stores the fixed corner and creates the parent. Unlike the line
            // branches, it adds no length entry.
            if (drawObj.penDots.Count == 0)
            {
                drawObj.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                GameObject gmeForLine = new GameObject(StringTable.Get(8420) + drawObj.iNumber);
                gmeForLine.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeForLine.transform.localPosition = Vector3.zero;
                gmeForLine.transform.localScale = new Vector3(1f, 1f, 1f);
                drawObj.gmeParent = gmeForLine;
                return;
            }

            Vector2 vct2Last = drawObj.penDots[drawObj.penDots.Count - 1];
            if (Lab3D.mouseX == vct2Last.x && Lab3D.mouseY == vct2Last.y)
            {
                return;
            }

            // penDots holds the fixed corner, then (corner.x, pointer.y), the pointer, (pointer.x,
            // corner.y) and the fixed corner again. Corner (0,0) and pointer (100,50) give (0,0),
            // (0,50), (100,50), (100,0), (0,0).
            Vector2 vct2Corner = drawObj.penDots[0];
            if (!isCreated)
            {
                drawObj.penDots.Add(new Vector2(vct2Corner.x, Lab3D.mouseY));
                drawObj.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                drawObj.penDots.Add(new Vector2(Lab3D.mouseX, vct2Corner.y));
                drawObj.penDots.Add(drawObj.penDots[0]);
            }
            else
            {
                // After creation only the three moving corners, indices Count-4 to Count-2, are
                // rewritten. Index 0 and the closing copy of the corner stay fixed.
                drawObj.penDots[drawObj.penDots.Count - 4] = new Vector2(vct2Corner.x, Lab3D.mouseY);
                drawObj.penDots[drawObj.penDots.Count - 3] = new Vector2(Lab3D.mouseX, Lab3D.mouseY);
                drawObj.penDots[drawObj.penDots.Count - 2] = new Vector2(Lab3D.mouseX, vct2Corner.y);
            }

            // Side 3 closes the outline back to penDots[0], which has the same value as the last
            // stored point.
            for (int iSide = 0; iSide < 4; iSide++)
            {
                Vector2 vct2From = drawObj.penDots[iSide];
                Vector2 vct2To;
                if (iSide == 3)
                {
                    vct2To = drawObj.penDots[0];
                }
                else
                {
                    vct2To = drawObj.penDots[iSide + 1];
                }
                float fLength = Vector2.Distance(vct2From, vct2To);
                float fAngle = Math3D.XYToRad(vct2To.x - vct2From.x, vct2To.y - vct2From.y) * Mathf.Rad2Deg;
                if (!isCreated)
                {
                    drawObj.penLengths.Add(fLength);
                }

                if (strLineType == StringTable.Get(8434))
                {
                    GameObject gmeForPiece;
                    if (isCreated)
                    {
                        // Reuses child iSide, so the first frame must instantiate the four sides
                        // in side order.
                        gmeForPiece = drawObj.gmeParent.transform.GetChild(iSide).gameObject;
                    }
                    else
                    {
                        gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    }
                    gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                    gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                    gmeForPiece.GetComponent<Image>().color = colNow;
                    gmeForPiece.SetActive(true);
                    // Each side is lengthened by one width, half a width past each corner, so
                    // neighbouring sides overlap and fill the corners. A 100-unit side at width 4
                    // is drawn 104 long.
                    gmeForPiece.transform.localScale = new Vector3((fLength + fWidthNow) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                    gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                }
                else if (strLineType == StringTable.Get(8446))
                {
                    GameObject gmeForPiece;
                    if (isCreated)
                    {
                        gmeForPiece = drawObj.gmeParent.transform.GetChild(iSide).gameObject;
                    }
                    else
                    {
                        gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    }
                    gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                    gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                    gmeForPiece.GetComponent<Image>().color = colNow;
                    gmeForPiece.SetActive(true);
                    gmeForPiece.transform.localScale = new Vector3((fLength + fWidthNow) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                    gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                    Material matOld = gmeForPiece.GetComponent<Image>().material;
                    Material matForDash = new Material(matOld);
                    matForDash.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1f);
                    // All dashed sides take one offset from fLengthAll, which this branch does not
                    // advance, so every side's pattern starts at the same phase.
                    int iOffset = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                    float fOffset = drawObj.fLengthAll / fBrokenWithWidth - iOffset;
                    matForDash.mainTextureOffset = new Vector2(fOffset, 1f);
                    gmeForPiece.GetComponent<Image>().material = matForDash;
                    if (isCreated && matOld != gmeImageBaseHalf.GetComponent<Image>().material && matOld != gmeImageBaseFull.GetComponent<Image>().material)
                    {
                        UnityEngine.Object.Destroy(matOld);
                    }
                }
            }

            drawObj.penLengths.Add(0f);
            isCreated = true;
            // The rect takes the fixed corner as its min and the pointer corner penDots[2] as its
            // max, in the order the user dragged.
            drawObj.rect.xMin = drawObj.penDots[0].x;
            drawObj.rect.yMin = drawObj.penDots[0].y;
            drawObj.rect.xMax = drawObj.penDots[2].x;
            drawObj.rect.yMax = drawObj.penDots[2].y;
            return;
        }
        else if (strCreatType_Lab == StringTable.Get(8386))
        {
            //!↓！椭圆
            var drawObj = drawObjs[drawObjs.Count - 1];
            // The first press fixes the rect's min corner at the pointer, stores one point and
            // creates the parent.
            if (drawObj.penDots.Count == 0)
            {
                drawObj.rect.xMin = Lab3D.mouseX;
                drawObj.rect.yMin = Lab3D.mouseY;
                drawObj.penDots.Add(new Vector2(Lab3D.mouseX, Lab3D.mouseY));
                GameObject gmeForLine = new GameObject(StringTable.Get(8420) + drawObj.iNumber);
                gmeForLine.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
                gmeForLine.transform.localPosition = Vector3.zero;
                gmeForLine.transform.localScale = new Vector3(1f, 1f, 1f);
                drawObj.gmeParent = gmeForLine;
                return;
            }

            // Compares with the fixed corner rather than the last point, so frames are skipped
            // only while the pointer sits on the start corner.
            if (Lab3D.mouseX == drawObj.rect.xMin && Lab3D.mouseY == drawObj.rect.yMin)
            {
                return;
            }

            // Setting xMax and yMax keeps the min corner and moves the opposite one, so the rect
            // spans the drag.
            drawObj.rect.xMax = Lab3D.mouseX;
            drawObj.rect.yMax = Lab3D.mouseY;
            int kSide = 120;
            Rect rectForEllipse = drawObj.rect;
            // CreatEllipsePoints gets kSide, the rect's center and its two half sizes. A drag from
            // (0,0) to (200,100) passes center (100,50) with half sizes 100 and 50.
            CreatEllipsePoints(drawObj, kSide, rectForEllipse.center, rectForEllipse.width / 2f, rectForEllipse.height / 2f);
            // The outline is rebuilt each frame, so the running length is reset and the dash phase
            // restarts at the first point.
            drawObj.fLengthAll = 0f;

            // Each point starts one segment, and the last point joins back to penDots[0], so n
            // points give n segments in a closed ring.
            for (int iDot = 0; iDot < drawObj.penDots.Count; iDot++)
            {
                Vector2 vct2From = drawObj.penDots[iDot];
                Vector2 vct2To;
                if (iDot == drawObj.penDots.Count - 1)
                {
                    vct2To = drawObj.penDots[0];
                }
                else
                {
                    vct2To = drawObj.penDots[iDot + 1];
                }
                float fLength = Vector2.Distance(vct2From, vct2To);
                float fRad = Math3D.XYToRad(vct2To.x - vct2From.x, vct2To.y - vct2From.y);
                float fAngle = fRad * Mathf.Rad2Deg;

                if (strLineType == StringTable.Get(8434))
                {
                    GameObject gmeForPiece;
                    if (isCreated)
                    {
                        // Solid children alternate piece and dot, so point iDot owns children
                        // 2*iDot and 2*iDot+1. The first frame creates them in that order.
                        gmeForPiece = drawObj.gmeParent.transform.GetChild(iDot * 2).gameObject;
                    }
                    else
                    {
                        gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    }
                    gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                    gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                    gmeForPiece.GetComponent<Image>().color = colNow;
                    gmeForPiece.SetActive(true);
                    gmeForPiece.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                    gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                }
                else if (strLineType == StringTable.Get(8446))
                {
                    // Uses the same period arithmetic as the freehand pen, with one child per
                    // segment at index iDot so that each segment can be found again.
                    float fPhaseStart = drawObj.fLengthAll / fBrokenWithWidth;
                    int iPhaseStart = (int)fPhaseStart;
                    float fFracStart = fPhaseStart - iPhaseStart;
                    float fPhaseEnd = (drawObj.fLengthAll + fLength) / fBrokenWithWidth;
                    int iPhaseEnd = (int)fPhaseEnd;
                    float fFracEnd = fPhaseEnd - iPhaseEnd;

                    if (fPhaseEnd - fPhaseStart < 1f)
                    {
                        if (iPhaseStart != iPhaseEnd)
                        {
                            GameObject gmeForPiece;
                            if (isCreated)
                            {
                                gmeForPiece = drawObj.gmeParent.transform.GetChild(iDot).gameObject;
                            }
                            else
                            {
                                gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            }
                            gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                            gmeForPiece.transform.position = new Vector3(vct2To.x - fBrokenWithWidth * fFracEnd / 2f * Mathf.Cos(fRad), vct2To.y - fBrokenWithWidth * fFracEnd / 2f * Mathf.Sin(fRad), 0f);
                            gmeForPiece.GetComponent<Image>().color = colNow;
                            gmeForPiece.SetActive(true);
                            gmeForPiece.transform.localScale = new Vector3(fLength / (1f + fFracEnd - fFracStart) * fFracEnd / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                            gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                        }
                        else if (fFracEnd <= 0.5f)
                        {
                            GameObject gmeForPiece;
                            if (isCreated)
                            {
                                gmeForPiece = drawObj.gmeParent.transform.GetChild(iDot).gameObject;
                            }
                            else
                            {
                                gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            }
                            gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                            gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                            gmeForPiece.GetComponent<Image>().color = colNow;
                            gmeForPiece.SetActive(true);
                            gmeForPiece.transform.localScale = new Vector3(fLength / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                            gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                        }
                        else if (fFracStart >= 0.5f)
                        {
                            //!↓！空白段：保留透明占位以便按序号复用子节点
                            GameObject gmeForPiece;
                            // The placeholder is only moved and made transparent, not resized or
                            // rotated. A reused child keeps its earlier shape while hidden, and a
                            // later frame that draws it sets colNow again.
                            if (isCreated)
                            {
                                gmeForPiece = drawObj.gmeParent.transform.GetChild(iDot).gameObject;
                            }
                            else
                            {
                                gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            }
                            gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                            gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                            gmeForPiece.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
                            gmeForPiece.SetActive(true);
                        }
                        else
                        {
                            // The segment starts in the drawn half and ends in the gap, so only
                            // the part up to the half-period mark is drawn, as in the freehand
                            // case.
                            GameObject gmeForPiece;
                            if (isCreated)
                            {
                                gmeForPiece = drawObj.gmeParent.transform.GetChild(iDot).gameObject;
                            }
                            else
                            {
                                gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            }
                            gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                            gmeForPiece.transform.position = new Vector3(vct2From.x + fBrokenWithWidth * (0.5f - fFracStart) / 2f * Mathf.Cos(fRad), vct2From.y + fBrokenWithWidth * (0.5f - fFracStart) / 2f * Mathf.Sin(fRad), 0f);
                            gmeForPiece.GetComponent<Image>().color = colNow;
                            gmeForPiece.SetActive(true);
                            gmeForPiece.transform.localScale = new Vector3(fLength / (fFracEnd - fFracStart) * (0.5f - fFracStart) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                            gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                        }
                    }
                    else
                    {
                        GameObject gmeForPiece;
                        if (isCreated)
                        {
                            gmeForPiece = drawObj.gmeParent.transform.GetChild(iDot).gameObject;
                        }
                        else
                        {
                            gmeForPiece = UnityEngine.Object.Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                        }
                        gmeForPiece.transform.SetParent(drawObj.gmeParent.transform);
                        gmeForPiece.transform.position = (vct2From + vct2To) / 2f;
                        gmeForPiece.GetComponent<Image>().color = colNow;
                        gmeForPiece.SetActive(true);
                        gmeForPiece.transform.localScale = new Vector3((fLength + 0f) / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, fWidthNow, 1f);
                        gmeForPiece.transform.eulerAngles = new Vector3(0f, 0f, fAngle);
                        // Clones the material for the new tiling and destroys the replaced clone,
                        // but never a prefab's material.
                        Material matOld = gmeForPiece.GetComponent<Image>().material;
                        Material matForDash = new Material(matOld);
                        matForDash.mainTextureScale = new Vector2(fLength / fBrokenWithWidth, 1f);
                        int iOffset = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                        float fOffset = drawObj.fLengthAll / fBrokenWithWidth - iOffset;
                        matForDash.mainTextureOffset = new Vector2(fOffset, 1f);
                        gmeForPiece.GetComponent<Image>().material = matForDash;
                        if (isCreated && matOld != gmeImageBaseHalf.GetComponent<Image>().material && matOld != gmeImageBaseFull.GetComponent<Image>().material)
                        {
                            UnityEngine.Object.Destroy(matOld);
                        }
                    }
                }

                // fLengthAll grows only after this segment's phase was computed, so the next
                // segment picks up the dash pattern where this one stopped.
                drawObj.penLengths.Add(fLength);
                drawObj.fLengthAll += fLength;

                if (strLineType == StringTable.Get(8434))
                {
                    GameObject gmeForDot;
                    if (isCreated)
                    {
                        // The dot is reused at child 2*iDot+1 and placed at the segment's end
                        // point, over the joint with the next segment.
                        gmeForDot = drawObj.gmeParent.transform.GetChild(iDot * 2 + 1).gameObject;
                    }
                    else
                    {
                        gmeForDot = UnityEngine.Object.Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                    }
                    gmeForDot.transform.SetParent(drawObj.gmeParent.transform);
                    gmeForDot.transform.position = vct2To;
                    gmeForDot.transform.localScale = new Vector3(2f * fWidthNow / gmePanelForDrawingBoard_Paint.transform.lossyScale.x, 2f * fWidthNow, 1f);
                    gmeForDot.GetComponent<Image>().color = colNow;
                    gmeForDot.SetActive(true);
                }
            }

            // Set after the first full build, so later frames reuse the children by index. This
            // needs CreatEllipsePoints to give the same point count every frame; a larger count
            // would make GetChild go out of range.
            isCreated = true;
            return;
        }
    }
}
