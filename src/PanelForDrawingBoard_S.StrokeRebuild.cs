/*
 * Rebuilds the on-screen visuals of one stored drawing object under the paint panel, picking a
 * construction by comparing its strType with strings returned by KX0HrYNeb. Each run destroys the
 * object's previous container, makes a fresh one, and fills it with copies of the template objects
 * gmeImageBaseFull, gmeImageBaseHalf, gmeImageBaseDot, gmeImageBaseArrow or gmeInputField. Those
 * copies are placed from penDots, or from vct2Start for the input-field case. While walking
 * consecutive points, the code rewrites penLengths and the running total fLengthAll, and that
 * running total is the phase that keeps a dash pattern continuous from one segment to the next.
 * Two branches also set the shared isCreated flag, and the input-field branch ends by calling
 * FinishTextInput(false).
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PanelForDrawingBoard_S : MonoBehaviour
{
    /// <summary>
    /// Calling this with no argument or with null does nothing. Otherwise it reads the points,
    /// rect, colour, width and line style already stored on drawObj, and writes back gmeParent and,
    /// in the point-based branches, penLengths and fLengthAll.
    /// </summary>
    void ReFresh(DrawObject drawObj = null)
    {
        if (drawObj == null)
        {
            return;
        }
        // DestroyImmediate removes the old container and every image under it within this call,
        // unlike Destroy, which waits until the end of the frame, so the old and rebuilt visuals
        // do not overlap. If strType matches none of the branches below, the stroke is left with
        // no visuals.
        if (drawObj.gmeParent != null)
        {
            DestroyImmediate(drawObj.gmeParent);
        }
        string strType = drawObj.strType;
        // First point-based branch: an open polyline through every point, with the look of each
        // segment chosen by strLineType, plus dots at the start and at every joint when the style
        // compared with KX0HrYNeb(8434) is used.
        if (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8338) == strType)
        {
            // penLengths is rebuilt to line up with penDots: index 0 holds 0 and index i holds the
            // length of the segment ending at penDots[i]. Example: points (0,0), (3,4), (3,10)
            // give penLengths [0, 5, 6] and fLengthAll 11.
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0f);
            drawObj.fLengthAll = 0;
            // The container is placed at the paint panel's origin with unit scale, so penDots
            // values serve directly as local coordinates under the panel.
            GameObject gmeMask = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8420) + drawObj.iNumber);
            gmeMask.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeMask.transform.localPosition = Vector3.zero;
            gmeMask.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeMask;
            // The starting dot is scaled 2 * fWidth on both axes; penDots must hold at least one
            // point, or the index on penDots[0] fails.
            GameObject obj = Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
            obj.transform.SetParent(drawObj.gmeParent.transform);
            obj.transform.localPosition = drawObj.penDots[0];
            obj.transform.localScale = new Vector3(2 * drawObj.fWidth, 2 * drawObj.fWidth, 1f);
            obj.GetComponent<Image>().color = drawObj.col;
            obj.SetActive(true);
            // Each pass draws the segment from penDots[i - 1] to penDots[i]; with a single point
            // the loop does not run and only the starting dot remains.
            for (int i = 1; i < drawObj.penDots.Count; i++)
            {
                Vector2 vctStart = drawObj.penDots[i - 1];
                Vector2 vctEnd = drawObj.penDots[i];
                float fLen = Vector2.Distance(vctStart, vctEnd);
                // fRad is kept in radians because the dash cases below move image centres along
                // the segment with its Cos and Sin; fAngle in degrees feeds eulerAngles.
                float fRad = Math3D.XYToRad(vctEnd.x - vctStart.x, vctEnd.y - vctStart.y);
                float fAngle = fRad * Mathf.Rad2Deg;
                if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8434))
                {
                    // One full image is centred on the segment midpoint, stretched by fLen along x
                    // and fWidth along y, then turned by fAngle so its x axis follows the segment.
                    GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImgObj.transform.localPosition = (vctStart + vctEnd) / 2;
                    gmeImgObj.GetComponent<Image>().color = drawObj.col;
                    gmeImgObj.SetActive(true);
                    gmeImgObj.transform.localScale = new Vector3(fLen, drawObj.fWidth, 1f);
                    // eulerAngles is a world rotation, so fAngle is applied regardless of any
                    // rotation on the panel above.
                    gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8446))
                {
                    // Progress along the stroke is measured in periods of fBrokenWithWidth, and in
                    // the short-segment cases only the part whose fractional progress is below
                    // 0.5, the first half of each period, gets an image. iStart and iEnd are whole
                    // periods at the segment's ends, and fStartLeft and fEndLeft are the
                    // fractions.
                    float fProgressStart = drawObj.fLengthAll / fBrokenWithWidth;
                    int iStart = (int)fProgressStart;
                    float fStartLeft = fProgressStart - iStart;
                    float fProgressEnd = (drawObj.fLengthAll + fLen) / fBrokenWithWidth;
                    int iEnd = (int)fProgressEnd;
                    float fEndLeft = fProgressEnd - iEnd;
                    // This test is true when fLen is less than one period, so the segment crosses
                    // at most one period boundary.
                    if (fProgressEnd - fProgressStart < 1f)
                    {
                        // Crossing a boundary: only the part after it, fEndLeft of a period long,
                        // is drawn, ending at vctEnd. Example with period 10, fLengthAll 28 and
                        // fLen 4: progress runs from 2.8 to 3.2, fEndLeft is 0.2, the x scale is 4
                        // / 0.4 * 0.2 = 2, and the centre sits 1 unit back from vctEnd.
                        if (iStart != iEnd)
                        {
                            GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImgObj.transform.localPosition = new Vector3(vctEnd.x - fBrokenWithWidth * fEndLeft / 2f * Mathf.Cos(fRad), vctEnd.y - fBrokenWithWidth * fEndLeft / 2f * Mathf.Sin(fRad), 0f);
                            gmeImgObj.GetComponent<Image>().color = drawObj.col;
                            gmeImgObj.SetActive(true);
                            gmeImgObj.transform.localScale = new Vector3(fLen / (1f + fEndLeft - fStartLeft) * fEndLeft, drawObj.fWidth, 1f);
                            gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        }
                        else if (fEndLeft <= 0.5f)
                        {
                            // Same period and the end fraction is at most 0.5, so the whole
                            // segment lies in the drawn half and is stretched in full.
                            GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImgObj.transform.localPosition = (vctStart + vctEnd) / 2;
                            gmeImgObj.GetComponent<Image>().color = drawObj.col;
                            gmeImgObj.SetActive(true);
                            gmeImgObj.transform.localScale = new Vector3(fLen, drawObj.fWidth, 1f);
                            gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        }
                        else if (fStartLeft < 0.5f)
                        {
                            // Same period, starting in the drawn half but ending past it: the
                            // image runs from vctStart to the half-period mark. Example with
                            // period 10, fLengthAll 23 and fLen 4: the fractions are 0.3 and 0.7,
                            // the x scale is 4 / 0.4 * 0.2 = 2, and the centre is 1 unit along
                            // from vctStart. When both fractions are 0.5 or more, no image is
                            // added.
                            GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImgObj.transform.localPosition = new Vector3(vctStart.x + fBrokenWithWidth * (0.5f - fStartLeft) / 2f * Mathf.Cos(fRad), vctStart.y + fBrokenWithWidth * (0.5f - fStartLeft) / 2f * Mathf.Sin(fRad), 0f);
                            gmeImgObj.GetComponent<Image>().color = drawObj.col;
                            gmeImgObj.SetActive(true);
                            gmeImgObj.transform.localScale = new Vector3(fLen / (fEndLeft - fStartLeft) * (0.5f - fStartLeft), drawObj.fWidth, 1f);
                            gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        }
                    }
                    else
                    {
                        // A segment of one period or more uses a single half-pattern image
                        // stretched over the whole segment, and the dash pattern comes from its
                        // material's texture tiling rather than from separate pieces.
                        GameObject gmeImgObjMask = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                        gmeImgObjMask.transform.SetParent(drawObj.gmeParent.transform);
                        gmeImgObjMask.transform.localPosition = (vctStart + vctEnd) / 2;
                        gmeImgObjMask.GetComponent<Image>().color = drawObj.col;
                        gmeImgObjMask.SetActive(true);
                        gmeImgObjMask.transform.localScale = new Vector3(fLen + 0f, drawObj.fWidth, 1f);
                        gmeImgObjMask.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        // Copying the material gives this segment its own texture scale and
                        // offset, so setting them does not change other images that use the
                        // template's material.
                        Material mat = new Material(gmeImgObjMask.GetComponent<Image>().material);
                        // The texture repeats once per period. Example: fLen 35 with period 10
                        // gives a scale of 3.5, and fLengthAll 23 gives an offset of 0.3, so the
                        // pattern resumes where the previous segment stopped.
                        mat.mainTextureScale = new Vector2(fLen / fBrokenWithWidth, 1f);
                        int iWholePeriods = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                        float fYushu = drawObj.fLengthAll / fBrokenWithWidth - iWholePeriods;
                        mat.mainTextureOffset = new Vector2(fYushu, 1);
                        gmeImgObjMask.GetComponent<Image>().material = mat;
                    }
                }
                // The bookkeeping comes after drawing because the dash cases above need fLengthAll
                // as it stood at the segment's start.
                drawObj.penLengths.Add(fLen);
                drawObj.fLengthAll += fLen;
                if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8434))
                {
                    // The end dot matches the starting dot in size and colour, so every joint and
                    // the stroke's last point get one.
                    GameObject objDot = Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                    objDot.transform.SetParent(drawObj.gmeParent.transform);
                    objDot.transform.localPosition = vctEnd;
                    objDot.transform.localScale = new Vector3(2 * drawObj.fWidth, 2 * drawObj.fWidth, 1f);
                    objDot.GetComponent<Image>().color = drawObj.col;
                    objDot.SetActive(true);
                }
            }
        }
        else if (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8348) == strType)
        {
            // Second point-based branch: the same open polyline and bookkeeping as the first,
            // without dots.
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0f);
            drawObj.fLengthAll = 0;
            GameObject gmeMask = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8420) + drawObj.iNumber);
            gmeMask.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeMask.transform.localPosition = Vector3.zero;
            gmeMask.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeMask;
            for (int i = 1; i < drawObj.penDots.Count; i++)
            {
                Vector2 vctStart = drawObj.penDots[i - 1];
                Vector2 vctEnd = drawObj.penDots[i];
                float fLen = Vector2.Distance(vctStart, vctEnd);
                float fAngle = Math3D.XYToRad(vctEnd.x - vctStart.x, vctEnd.y - vctStart.y) * Mathf.Rad2Deg;
                if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8434))
                {
                    GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImgObj.transform.localPosition = (vctStart + vctEnd) / 2;
                    gmeImgObj.GetComponent<Image>().color = drawObj.col;
                    gmeImgObj.SetActive(true);
                    gmeImgObj.transform.localScale = new Vector3(fLen, drawObj.fWidth, 1f);
                    gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8446))
                {
                    // Unlike the first branch, every dash segment, short or long, uses the tiled
                    // half-pattern material, with its phase taken from fLengthAll so the pattern
                    // runs on across joints.
                    GameObject gmeImgObjMask = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    gmeImgObjMask.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImgObjMask.transform.localPosition = (vctStart + vctEnd) / 2;
                    gmeImgObjMask.GetComponent<Image>().color = drawObj.col;
                    gmeImgObjMask.SetActive(true);
                    gmeImgObjMask.transform.localScale = new Vector3(fLen + 0f, drawObj.fWidth, 1f);
                    gmeImgObjMask.transform.eulerAngles = new Vector3(0, 0, fAngle);
                    Material mat = new Material(gmeImgObjMask.GetComponent<Image>().material);
                    mat.mainTextureScale = new Vector2(fLen / fBrokenWithWidth, 1f);
                    int iWholePeriods = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                    float fYushu = drawObj.fLengthAll / fBrokenWithWidth - iWholePeriods;
                    mat.mainTextureOffset = new Vector2(fYushu, 1);
                    gmeImgObjMask.GetComponent<Image>().material = mat;
                }
                drawObj.penLengths.Add(fLen);
                drawObj.fLengthAll += fLen;
            }
        }
        else if (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8360) == strType)
        {
            // Third branch: for each segment, a shaft plus an arrowhead at the segment's end
            // point, with the shaft shortened so it stops before the head.
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0f);
            drawObj.fLengthAll = 0;
            GameObject gmeMask = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8420) + drawObj.iNumber);
            gmeMask.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeMask.transform.localPosition = Vector3.zero;
            gmeMask.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeMask;
            for (int i = 1; i < drawObj.penDots.Count; i++)
            {
                Vector2 vctStart = drawObj.penDots[i - 1];
                Vector2 vctArr = drawObj.penDots[i];
                // The shaft is 10 units shorter than the segment, and a result of zero or less is
                // forced to 1. Example: points 25 apart give a 15-unit shaft ending 10 short of
                // vctArr, and points 8 apart give a 1-unit shaft.
                float fLen = Vector2.Distance(vctStart, vctArr) - 10f;
                if (fLen <= 0f)
                {
                    fLen = 1f;
                }
                // vctEnd is the shortened end along the direction to vctArr; if the two points
                // coincide, normalized gives a zero vector and vctEnd equals vctStart.
                Vector2 vctEnd = vctStart + (vctArr - vctStart).normalized * fLen;
                float fAngle = Math3D.XYToRad(vctEnd.x - vctStart.x, vctEnd.y - vctStart.y) * Mathf.Rad2Deg;
                if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8434))
                {
                    GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImgObj.transform.localPosition = (vctStart + vctEnd) / 2;
                    gmeImgObj.GetComponent<Image>().color = drawObj.col;
                    gmeImgObj.SetActive(true);
                    gmeImgObj.transform.localScale = new Vector3(fLen, drawObj.fWidth, 1f);
                    gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8446))
                {
                    GameObject gmeImgObjMask = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    gmeImgObjMask.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImgObjMask.transform.localPosition = (vctStart + vctEnd) / 2;
                    gmeImgObjMask.GetComponent<Image>().color = drawObj.col;
                    gmeImgObjMask.SetActive(true);
                    gmeImgObjMask.transform.localScale = new Vector3(fLen + 0f, drawObj.fWidth, 1f);
                    gmeImgObjMask.transform.eulerAngles = new Vector3(0, 0, fAngle);
                    Material mat = new Material(gmeImgObjMask.GetComponent<Image>().material);
                    mat.mainTextureScale = new Vector2(fLen / fBrokenWithWidth, 1f);
                    // The dash phase here comes from the sum of earlier shortened shaft lengths,
                    // not from the distances between the points.
                    int iWholePeriods = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                    float fYushu = drawObj.fLengthAll / fBrokenWithWidth - iWholePeriods;
                    mat.mainTextureOffset = new Vector2(fYushu, 1);
                    gmeImgObjMask.GetComponent<Image>().material = mat;
                }
                // The head sits on the real point vctArr and is turned to the shaft's angle. Its
                // scale follows fWidth to the power 0.3, so thick strokes get only somewhat larger
                // heads. Example: fWidth 8 gives 1.2 * 8^0.3, about 2.24.
                GameObject obj = Instantiate(gmeImageBaseArrow, Vector3.zero, Quaternion.identity);
                obj.transform.SetParent(drawObj.gmeParent.transform);
                obj.transform.localPosition = vctArr;
                obj.GetComponent<Image>().color = drawObj.col;
                obj.SetActive(true);
                obj.transform.localScale = new Vector3(1.2f * Mathf.Pow(drawObj.fWidth, 0.3f), 1.2f * Mathf.Pow(drawObj.fWidth, 0.3f), 1f);
                obj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                // penLengths and fLengthAll record the shortened shaft length, not the
                // point-to-point distance.
                drawObj.penLengths.Add(fLen);
                drawObj.fLengthAll += fLen;
            }
        }
        else if (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8374) == strType)
        {
            // Fourth branch: a closed four-sided outline through penDots[0] to penDots[3], with
            // the last side returning to penDots[0]. penDots must hold at least four points, and
            // any beyond the fourth are ignored.
            drawObj.penLengths.Clear();
            drawObj.penLengths.Add(0f);
            drawObj.fLengthAll = 0;
            GameObject gmeMask = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8420) + drawObj.iNumber);
            gmeMask.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeMask.transform.localPosition = Vector3.zero;
            gmeMask.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeMask;
            for (int i = 0; i < 4; i++)
            {
                Vector2 vctStart = drawObj.penDots[i];
                Vector2 vctEnd = (i == 3) ? drawObj.penDots[0] : drawObj.penDots[i + 1];
                float fLen = Vector2.Distance(vctStart, vctEnd);
                float fAngle = Math3D.XYToRad(vctEnd.x - vctStart.x, vctEnd.y - vctStart.y) * Mathf.Rad2Deg;
                if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8434))
                {
                    GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImgObj.transform.localPosition = (vctStart + vctEnd) / 2;
                    gmeImgObj.GetComponent<Image>().color = drawObj.col;
                    gmeImgObj.SetActive(true);
                    // Each side is lengthened by fWidth, reaching half a width past each corner,
                    // so neighbouring sides overlap and fill the corners without joint dots.
                    gmeImgObj.transform.localScale = new Vector3(fLen + drawObj.fWidth, drawObj.fWidth, 1f);
                    gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8446))
                {
                    // Dash sides always use the tiled material; the image is stretched to fLen +
                    // fWidth while the texture scale is based on fLen alone.
                    GameObject gmeImgObjMask = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                    gmeImgObjMask.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImgObjMask.transform.localPosition = (vctStart + vctEnd) / 2;
                    gmeImgObjMask.GetComponent<Image>().color = drawObj.col;
                    gmeImgObjMask.SetActive(true);
                    gmeImgObjMask.transform.localScale = new Vector3(fLen + drawObj.fWidth, drawObj.fWidth, 1f);
                    gmeImgObjMask.transform.eulerAngles = new Vector3(0, 0, fAngle);
                    Material mat = new Material(gmeImgObjMask.GetComponent<Image>().material);
                    mat.mainTextureScale = new Vector2(fLen / fBrokenWithWidth, 1f);
                    int iWholePeriods = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                    float fYushu = drawObj.fLengthAll / fBrokenWithWidth - iWholePeriods;
                    mat.mainTextureOffset = new Vector2(fYushu, 1);
                    gmeImgObjMask.GetComponent<Image>().material = mat;
                }
                drawObj.penLengths.Add(fLen);
                drawObj.fLengthAll += fLen;
            }
            // A trailing 0 closes the list, so penLengths ends as [0, four side lengths, 0], six
            // entries in all.
            drawObj.penLengths.Add(0f);
        }
        else if (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8386) == strType)
        {
            // Fifth branch: a closed ring through the points left in penDots after
            // CreatEllipsePoints, drawn per segment with the same styles and dash cases as the
            // first branch.
            GameObject gmeMask = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8420) + drawObj.iNumber);
            gmeMask.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeMask.transform.localPosition = Vector3.zero;
            gmeMask.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeMask;
            Rect rect = drawObj.rect;
            // 120 is passed as the point count, with rect.center as the centre and half the rect's
            // width and height as the two radii. Example: a 200 by 100 rect gives radii 100 and
            // 50.
            int iCount = 120;
            CreatEllipsePoints(drawObj, iCount, (Vector3)rect.center, rect.width / 2, rect.height / 2);
            // fLengthAll is zeroed after the points are made, so the dash phase starts at
            // penDots[0].
            drawObj.fLengthAll = 0;
            for (int i = 0; i < drawObj.penDots.Count; i++)
            {
                Vector2 vctStart = drawObj.penDots[i];
                // The last pass joins the final point back to penDots[0] and closes the ring, so
                // there are as many segments as points.
                Vector2 vctEnd = (i == drawObj.penDots.Count - 1) ? drawObj.penDots[0] : drawObj.penDots[i + 1];
                float fLen = Vector2.Distance(vctStart, vctEnd);
                float fRad = Math3D.XYToRad(vctEnd.x - vctStart.x, vctEnd.y - vctStart.y);
                float fAngle = fRad * Mathf.Rad2Deg;
                if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8434))
                {
                    GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                    gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                    gmeImgObj.transform.localPosition = (vctStart + vctEnd) / 2;
                    gmeImgObj.GetComponent<Image>().color = drawObj.col;
                    gmeImgObj.SetActive(true);
                    gmeImgObj.transform.localScale = new Vector3(fLen, drawObj.fWidth, 1f);
                    gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                }
                else if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8446))
                {
                    float fProgressStart = drawObj.fLengthAll / fBrokenWithWidth;
                    int iStart = (int)fProgressStart;
                    float fStartLeft = fProgressStart - iStart;
                    float fProgressEnd = (drawObj.fLengthAll + fLen) / fBrokenWithWidth;
                    int iEnd = (int)fProgressEnd;
                    float fEndLeft = fProgressEnd - iEnd;
                    if (fProgressEnd - fProgressStart < 1f)
                    {
                        if (iStart != iEnd)
                        {
                            GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImgObj.transform.localPosition = new Vector3(vctEnd.x - fBrokenWithWidth * fEndLeft / 2f * Mathf.Cos(fRad), vctEnd.y - fBrokenWithWidth * fEndLeft / 2f * Mathf.Sin(fRad), 0f);
                            gmeImgObj.GetComponent<Image>().color = drawObj.col;
                            gmeImgObj.SetActive(true);
                            gmeImgObj.transform.localScale = new Vector3(fLen / (1f + fEndLeft - fStartLeft) * fEndLeft, drawObj.fWidth, 1f);
                            gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        }
                        else if (fEndLeft <= 0.5f)
                        {
                            GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImgObj.transform.localPosition = (vctStart + vctEnd) / 2;
                            gmeImgObj.GetComponent<Image>().color = drawObj.col;
                            gmeImgObj.SetActive(true);
                            gmeImgObj.transform.localScale = new Vector3(fLen, drawObj.fWidth, 1f);
                            gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        }
                        else if (fStartLeft < 0.5f)
                        {
                            GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImgObj.transform.localPosition = new Vector3(vctStart.x + fBrokenWithWidth * (0.5f - fStartLeft) / 2f * Mathf.Cos(fRad), vctStart.y + fBrokenWithWidth * (0.5f - fStartLeft) / 2f * Mathf.Sin(fRad), 0f);
                            gmeImgObj.GetComponent<Image>().color = drawObj.col;
                            gmeImgObj.SetActive(true);
                            gmeImgObj.transform.localScale = new Vector3(fLen / (fEndLeft - fStartLeft) * (0.5f - fStartLeft), drawObj.fWidth, 1f);
                            gmeImgObj.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        }
                        else
                        {
                            // Both fractions lie in the undrawn half: unlike the first branch, a
                            // fully transparent full image is still added at the midpoint, with no
                            // scale or rotation set.
                            GameObject gmeImgObj = Instantiate(gmeImageBaseFull, Vector3.zero, Quaternion.identity);
                            gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
                            gmeImgObj.transform.localPosition = (vctStart + vctEnd) / 2;
                            gmeImgObj.GetComponent<Image>().color = new Color(0f, 0f, 0f, 0f);
                            gmeImgObj.SetActive(true);
                        }
                    }
                    else
                    {
                        GameObject gmeImgObjMask = Instantiate(gmeImageBaseHalf, Vector3.zero, Quaternion.identity);
                        gmeImgObjMask.transform.SetParent(drawObj.gmeParent.transform);
                        gmeImgObjMask.transform.localPosition = (vctStart + vctEnd) / 2;
                        gmeImgObjMask.GetComponent<Image>().color = drawObj.col;
                        gmeImgObjMask.SetActive(true);
                        gmeImgObjMask.transform.localScale = new Vector3(fLen + 0f, drawObj.fWidth, 1f);
                        gmeImgObjMask.transform.eulerAngles = new Vector3(0, 0, fAngle);
                        Material mat = new Material(gmeImgObjMask.GetComponent<Image>().material);
                        mat.mainTextureScale = new Vector2(fLen / fBrokenWithWidth, 1f);
                        int iWholePeriods = (int)(drawObj.fLengthAll / fBrokenWithWidth);
                        float fYushu = drawObj.fLengthAll / fBrokenWithWidth - iWholePeriods;
                        mat.mainTextureOffset = new Vector2(fYushu, 1);
                        gmeImgObjMask.GetComponent<Image>().material = mat;
                    }
                }
                drawObj.penLengths.Add(fLen);
                drawObj.fLengthAll += fLen;
                // In this style the dot on the closing segment lands on penDots[0].
                if (drawObj.strLineType == vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8434))
                {
                    GameObject objDot = Instantiate(gmeImageBaseDot, Vector3.zero, Quaternion.identity);
                    objDot.transform.SetParent(drawObj.gmeParent.transform);
                    objDot.transform.localPosition = vctEnd;
                    objDot.transform.localScale = new Vector3(2 * drawObj.fWidth, 2 * drawObj.fWidth, 1f);
                    objDot.GetComponent<Image>().color = drawObj.col;
                    objDot.SetActive(true);
                }
            }
            // isCreated is set only here and in the input-field branch.
            isCreated = true;
        }
        else if (vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5160) == strType)
        {
            // Last branch: instead of stroke images, one input-field instance is placed at
            // vct2Start, showing strText in colour col.
            GameObject gmeMask = new GameObject(vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8420) + drawObj.iNumber);
            gmeMask.transform.SetParent(gmePanelForDrawingBoard_Paint.transform);
            gmeMask.transform.localPosition = Vector3.zero;
            gmeMask.transform.localScale = new Vector3(1, 1, 1);
            drawObj.gmeParent = gmeMask;
            GameObject gmeImgObj = Instantiate(gmeInputField, Vector3.zero, Quaternion.identity);
            gmeImgObj.name = vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(8462);
            gmeImgObj.transform.SetParent(drawObj.gmeParent.transform);
            gmeImgObj.transform.localPosition = drawObj.vct2Start;
            gmeImgObj.transform.localScale = new Vector3(1, 1, 1);
            gmeImgObj.SetActive(true);
            // The Text child is looked up by the same string that matched strType, and the lookup
            // is repeated for each font-size assignment below.
            Lab3D.GetChildGameObjectByName(gmeImgObj, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5160)).GetComponent<Text>().color = drawObj.col;
            // fWidth picks the font size when it is within 0.1 of 1, 2.5 or 4.5 times fWidthXiShu,
            // giving 13, 20 or 32; any other width keeps the instance's existing size. Example:
            // with fWidthXiShu 2, fWidth 5.05 is within 0.1 of 5 and gives 20.
            if (Mathf.Abs(drawObj.fWidth - 1f * fWidthXiShu) < 0.1f)
            {
                Lab3D.GetChildGameObjectByName(gmeImgObj, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5160)).GetComponent<Text>().fontSize = 13;
            }
            else if (Mathf.Abs(drawObj.fWidth - 2.5f * fWidthXiShu) < 0.1f)
            {
                Lab3D.GetChildGameObjectByName(gmeImgObj, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5160)).GetComponent<Text>().fontSize = 20;
            }
            else if (Mathf.Abs(drawObj.fWidth - 4.5f * fWidthXiShu) < 0.1f)
            {
                Lab3D.GetChildGameObjectByName(gmeImgObj, vJiGl01UUJfXfNWas3.DyyVDbaRvM1YfIq9il.KX0HrYNeb(5160)).GetComponent<Text>().fontSize = 32;
            }
            gmeImgObj.GetComponent<InputField>().text = drawObj.strText;
            isCreated = true;
            // By this point the text, colour, size and isCreated are all set, and
            // FinishTextInput(false) runs last.
            FinishTextInput(false);
        }
    }
}
