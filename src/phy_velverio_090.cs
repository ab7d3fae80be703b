/*
 * Records measurements into a table of columns under biaoContent, where children 1 and 2 hold
 * input cells and later children hold text cells, and the index inside each child is the column.
 * Each record press writes a slider reading times 100 and a trimmed timing label into one column,
 * then writes their ratio beside them. ceLiangNum points at the column to fill next:
 * UpdateCeLiangNum recomputes it from the cells beside line4Object, and the delete and clear
 * buttons move it back. When no empty column remains, the four template objects are cloned to add
 * one column and maxData grows by one. Update shows two blocking panels while
 * CameraMain_S.IsChange is set and hides the shadow image 0.2 seconds after a mouse state of 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class phy_velverio_090 : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run.
    /// </summary>
    public static phy_velverio_090 instance;
    Button againButton;
    Button vragainButton;
    /// <summary>
    /// Shown only while CameraMain_S.IsChange is true; Update sets both panels every frame.
    /// </summary>
    public Transform biaoVRNoClickButtom;
    public Transform biaoVRNoClickTop;
    Transform canvas;
    Transform vrcanvas;
    Transform cameraMain;
    Transform canvasTB;
    /// <summary>
    /// In biaoContent, child 0 is never written or cleared here; children 1 and 2 hold InputField
    /// cells, and children 3 onward hold Text cells at GetChild(0).GetChild(1).
    /// </summary>
    public Transform biaoContent, panelBody;
    public Transform content;
    /// <summary>
    /// Templates cloned when the table grows; their parents receive the new column cells.
    /// </summary>
    public GameObject line1Object, line2Object, line3Object, line4Object;
    public Scrollbar hSlider;
    /// <summary>
    /// ceLiangNum is the next column to write; records are refused once it reaches maxData;
    /// clearInt is the column the delete button erases, or -1 for none.
    /// </summary>
    public int ceLiangNum, maxData,clearInt;
    void Start()
    {
        instance = this;
        content.localPosition = new Vector3(-123.0f, 36.077f, 0f);
        hSlider.onValueChanged.AddListener(OnValueChange);
        // -1 means no column is marked, so the delete button does nothing.
        clearInt = -1;
    }
    void Update()
    {
        if (CameraMain_S.IsChange)
        {
            biaoVRNoClickButtom.gameObject.SetActive(true);
            biaoVRNoClickTop.gameObject.SetActive(true);
        }
        else
        {
            biaoVRNoClickButtom.gameObject.SetActive(false);
            biaoVRNoClickTop.gameObject.SetActive(false);
        }

        if (phy_velverio_090_ShadowImage.biaoImageTra != null)
        {
            if (phy_velverio_090_ShadowImage.biaoImageTra.gameObject.activeSelf)
            {
                if (Lab3D.mouseState == 1)
                {
                    // canSetFalse is cleared before the coroutine starts so frames during the 0.2
                    // s wait cannot start a second one; this class never sets it back.
                    if (phy_velverio_090_ShadowImage.canSetFalse)
                    {
                        phy_velverio_090_ShadowImage.canSetFalse = false;
                        StartCoroutine(SetImageFalse());
                    }
                }
            }
        }
    }

    IEnumerator SetImageFalse()
    {
        yield return new WaitForSeconds(0.2f);
        phy_velverio_090_ShadowImage.biaoImageTra.gameObject.SetActive(false);
        // Resetting here means a later delete press does nothing once the image has been hidden.
        clearInt = -1;
    }
    public void OnClickBiaoRecordLeftButton()
    {
        // Records only while the left landing label is visible.
        if (celiangzizuixialuodesudu.instance.downLeftText.gameObject.activeSelf)
        {
            // With maxData 6 and ceLiangNum 6 every column is full and nothing is written.
            if (ceLiangNum < maxData)
            {
                // "{0:f}" gives two decimals, so a slider value of 0.5 writes "50.00".
                biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = string.Format("{0:f}", celiangzizuixialuodesudu.instance.sd.value * 100);
                // The landing label reads " : t秒"; the cell takes its number t.
                biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = celiangzizuixialuodesudu.instance.downLeftText.text.Trim(' ', ':', '米', '每', '毫', '秒');
                // The ratio is taken from the parsed cell texts, so the row-1 number is divided
                // back by 100: "50.00" and "0.32" give 0.5 / 0.32 = 1.5625, shown as "1.56".
                // float.Parse throws if the trimmed label is not a plain number.
                float a = (float.Parse(biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text)) / 100;
                float b = float.Parse(biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text);
                biaoContent.GetChild(3).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:f}", a/b);
                // The pointer is recomputed instead of incremented, so it lands on the first empty
                // column, which can be a gap left by the delete button.
                UpdateCeLiangNum();
                // Equal only when no empty column was found, so one more column is added.
                if (ceLiangNum == maxData)
                {
                    maxData++;
                    GameObject line1, line2, line3, line4;
                    line1 = Instantiate(line1Object);
                    line1.transform.parent = line1Object.transform.parent;
                    // The offset is measured from the template, not the last clone: after maxData
                    // goes from 6 to 7 the clone sits 31 units right of the template, and from 7
                    // to 8 it sits 62 units right.
                    line1.GetComponent<RectTransform>().anchoredPosition = new Vector3(line1Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData-6), line1Object.GetComponent<RectTransform>().anchoredPosition.y);
                    // The name is the new column's zero-based index and the label shows its
                    // one-based number, for example "6" and "7".
                    line1.name = (maxData-1).ToString();
                    line1.transform.localPosition = new Vector3(line1Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line1.transform.localPosition.y,0);
                    line1.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = maxData.ToString();
                    // Assigning transform.parent keeps the world transform, so the local scale is
                    // put back to one.
                    line1.transform.localScale = Vector3.one;
                    line2 = Instantiate(line2Object);
                    line2.transform.parent = line2Object.transform.parent;
                    line2.GetComponent<RectTransform>().anchoredPosition = new Vector3(line2Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData-6),line2Object.GetComponent<RectTransform>().anchoredPosition.y);
                    line2.name = (maxData-1).ToString();
                    line2.GetComponent<RectTransform>().localPosition = new Vector3(line2Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line2.GetComponent<RectTransform>().localPosition.y,0);

                    line3 = Instantiate(line3Object);
                    line3.transform.parent = line3Object.transform.parent;
                    line3.GetComponent<RectTransform>().anchoredPosition = new Vector3(line3Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData-6), line3Object.GetComponent<RectTransform>().anchoredPosition.y);
                    line3.name = (maxData-1).ToString();
                    line3.GetComponent<RectTransform>().localPosition = new Vector3(line3Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData-6), line3.GetComponent<RectTransform>().localPosition.y,0);
                    // A clone copies the template's current cell contents, so its input is
                    // emptied.
                    line3.transform.GetChild(0).GetComponent<InputField>().text ="";
                    line3.transform.localScale = Vector3.one;
                    line4 = Instantiate(line4Object);
                    line4.transform.parent = line4Object.transform.parent;
                    line4.GetComponent<RectTransform>().anchoredPosition = new Vector3(line4Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line4Object.GetComponent<RectTransform>().anchoredPosition.y);
                    line4.name = (maxData-1).ToString();
                    line4.GetComponent<RectTransform>().localPosition = new Vector3(line4Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line4.GetComponent<RectTransform>().localPosition.y,0);
                    // This text must be empty, otherwise UpdateCeLiangNum would count the new
                    // column as filled.
                    line4.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "";
                    line4.transform.localScale = Vector3.one;
                    line2.transform.GetChild(0).GetComponent<InputField>().text = "";
                    line2.transform.localScale = Vector3.one;

                    // Widens the content by one column width so scrolling reaches the new column.
                    biaoContent.GetComponent<RectTransform>().sizeDelta = new Vector2(biaoContent.GetComponent<RectTransform>().sizeDelta.x + 31, biaoContent.GetComponent<RectTransform>().sizeDelta.y);
                }
            }
        }
    }
    public void OnClickBiaoRecordRightButton()
    {
        // Same steps as the left button, reading the right landing label instead.
        if (celiangzizuixialuodesudu.instance.downRightText.gameObject.activeSelf)
        {
            if (ceLiangNum < maxData)
            {
                biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = string.Format("{0:f}", celiangzizuixialuodesudu.instance.sd.value * 100);
                // The right label is trimmed the same way to leave only its number.
                biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text = celiangzizuixialuodesudu.instance.downRightText.text.Trim(' ', ':', '米', '每', '毫', '秒');
                float a = (float.Parse(biaoContent.GetChild(1).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text)) / 100;
                float b = float.Parse(biaoContent.GetChild(2).GetChild(ceLiangNum).GetChild(0).GetComponent<InputField>().text);
                biaoContent.GetChild(3).GetChild(ceLiangNum).GetChild(0).GetChild(1).GetComponent<Text>().text = string.Format("{0:f}", a/b);
                UpdateCeLiangNum();
                if (ceLiangNum == maxData)
                {
                    maxData++;
                    GameObject line1, line2, line3, line4;
                    line1 = Instantiate(line1Object);
                    line1.transform.parent = line1Object.transform.parent;
                    line1.GetComponent<RectTransform>().anchoredPosition = new Vector3(line1Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line1Object.GetComponent<RectTransform>().anchoredPosition.y);
                    line1.name = (maxData - 1).ToString();
                    line1.GetComponent<RectTransform>().localPosition = new Vector3(line1Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line1.GetComponent<RectTransform>().localPosition.y,0);
                    line1.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = maxData.ToString();
                    line1.transform.localScale = Vector3.one;
                    line2 = Instantiate(line2Object);
                    line2.transform.parent = line2Object.transform.parent;
                    line2.GetComponent<RectTransform>().anchoredPosition = new Vector3(line2Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line2Object.GetComponent<RectTransform>().anchoredPosition.y);
                    line2.name = (maxData - 1).ToString();
                    line2.GetComponent<RectTransform>().localPosition = new Vector3(line2Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line2.GetComponent<RectTransform>().localPosition.y,0);

                    line3 = Instantiate(line3Object);
                    line3.transform.parent = line3Object.transform.parent;
                    line3.GetComponent<RectTransform>().anchoredPosition = new Vector3(line3Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line3Object.GetComponent<RectTransform>().anchoredPosition.y);
                    line3.name = (maxData - 1).ToString();
                    line3.GetComponent<RectTransform>().localPosition = new Vector3(line3Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line3.GetComponent<RectTransform>().localPosition.y,0);
                    line3.transform.GetChild(0).GetComponent<InputField>().text = "";
                    line3.transform.localScale = Vector3.one;
                    line4 = Instantiate(line4Object);
                    line4.transform.parent = line4Object.transform.parent;
                    line4.GetComponent<RectTransform>().anchoredPosition = new Vector3(line4Object.GetComponent<RectTransform>().anchoredPosition.x + 31 * (maxData - 6), line4Object.GetComponent<RectTransform>().anchoredPosition.y);
                    line4.name = (maxData - 1).ToString();
                    line4.GetComponent<RectTransform>().localPosition = new Vector3(line4Object.GetComponent<RectTransform>().localPosition.x + 31 * (maxData - 6), line4.GetComponent<RectTransform>().localPosition.y,0);
                    line4.transform.GetChild(0).GetChild(1).GetComponent<Text>().text = "";
                    line4.transform.localScale = Vector3.one;
                    line2.transform.GetChild(0).GetComponent<InputField>().text = "";
                    line2.transform.localScale = Vector3.one;
                    biaoContent.GetComponent<RectTransform>().sizeDelta = new Vector2(biaoContent.GetComponent<RectTransform>().sizeDelta.x + 31, biaoContent.GetComponent<RectTransform>().sizeDelta.y);
                }
            }
        }
    }
    public void OnValueChange(float f)
    {

        // Sets Lab3D.isMouseCtrlButton whenever the scrollbar moves; nothing in this class sets it
        // back to false.
        Lab3D.isMouseCtrlButton = true;

    }
    public void OnClickBiaoDeleteButton()
    {
        // Acts only when a column is marked; with -1 nothing changes.
        if (clearInt >= 0)
        {
            phy_velverio_090_ShadowImage.biaoImageTra.gameObject.SetActive(false);
            // Starts at 1, so child 0 keeps its contents.
            for (int i = 1; i < biaoContent.childCount; i++)
            {
                // Children 1 and 2 hold InputField cells; the rest hold Text cells one level
                // deeper.
                if (i < 3)
                {
                    biaoContent.GetChild(i).GetChild(clearInt).GetChild(0).GetComponent<InputField>().text = "";
                }
                else
                {
                    biaoContent.GetChild(i).GetChild(clearInt).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
                }
            }
            // Moves the pointer back only when the erased column is earlier: with ceLiangNum 4 and
            // clearInt 1 the next record fills column 1.
            if (ceLiangNum > clearInt)
            {
                ceLiangNum = clearInt;
            }
            clearInt = -1;
        }
    }
    public void OnClickBiaoClearButton()
    {

        // Runs over every column, cloned ones included, but keeps maxData and the column count.
        for (int i = 1; i < biaoContent.childCount; i++)
        {
            for (int j = 0; j < biaoContent.GetChild(i).childCount; j++)
            {
                if (i < 3)
                {
                    biaoContent.GetChild(i).GetChild(j).GetChild(0).GetComponent<InputField>().text = "";
                }
                else
                {
                    biaoContent.GetChild(i).GetChild(j).GetChild(0).GetChild(1).GetComponent<Text>().text = "";
                }
            }
        }
        // The next record goes to the first column.
        ceLiangNum = 0;

    }
    public void UpdateCeLiangNum()
    {
        // Scans the cells beside line4Object for the first one with empty text.
        for (int i = 0; i < line4Object.transform.parent.childCount; i++)
        {
            if (line4Object.transform.parent.GetChild(i).GetChild(0).GetChild(1).GetComponent<Text>().text == "")
            {
                ceLiangNum = i;
                return;
            }
            // Set on every pass, so finishing the loop without an empty cell leaves ceLiangNum
            // equal to the child count; with no children it keeps its old value.
            ceLiangNum = line4Object.transform.parent.childCount;
        }
    }
}
