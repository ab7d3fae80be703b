/*
 * Fills a table of input fields with force readings taken from phy_velverio_112 and works out
 * differences between them. Start gathers the input fields of three prebuilt rows into
 * listTextAll, and every index calculation treats row r as the six entries r*6 to r*6+5.
 * AutoRecord picks a target row (a row the user clicked, then the lowest cleared row in listIndex,
 * then theRealyIndex), writes one reading and calls wordOutUpForce or workOutDeleWaterForce to
 * fill a derived column. The target row moves on once both derived columns are filled. Update
 * turns Lab3D.mouseState changes into the CheckText flag, and DeleSelect empties a row and queues
 * it for refilling.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DataCtrl112 : MonoBehaviour
{
    public static DataCtrl112 instance;
    public GameObject gmeBiaoGe;
    public GameObject gmeContent;
    public GameObject gmePerfabLine;
    public GameObject gmeLine1;
    public GameObject gmeLine2;
    public GameObject gmeLine3;
    /// <summary>
    /// Row count so far: starts at 3 to match gmeLine1 to gmeLine3, and Add increments it before
    /// placing and naming each new row.
    /// </summary>
    float numLine = 3;
    bool isFirstAdd;
    bool IsRecordData;
    public bool isFirstFrameDown;
    public bool isClickText;
    public bool CheckText;
    public List<InputField> listTextAll;
    public GameObject recordClickImage;
    public GameObject recordImageLate;
    /// <summary>
    /// Row that AutoRecord fills when no row is clicked and no cleared row is queued.
    /// </summary>
    public int theRealyIndex;
    public int theMaxIndex;
    /// <summary>
    /// One-based row number taken from a clicked object's name; AutoRecord and the derived-column
    /// methods subtract one.
    /// </summary>
    public int theClickTextIndex;
    /// <summary>
    /// Last phy_velverio_112.recordGme value seen; a change in it moves recording to a new row.
    /// </summary>
    public float recordGme;
    /// <summary>
    /// Rows emptied by DeleSelect that are waiting to be refilled, kept in ascending order so index
    /// 0 is the lowest.
    /// </summary>
    public List<int> listIndex;
    private void Start()
    {
        theRealyIndex = 0;
        instance = this;
        gmeContent.transform.localPosition = Vector3.zero;

        // The three rows are scanned in order, so the first row's fields land at indices 0 to 5,
        // the second's at 6 to 11, and so on.
        foreach (Transform item in gmeLine1.transform)
        {

            if (item.name == "7lTo8cRUho")
            {
                listTextAll.Add(item.GetChild(0).GetComponent<InputField>());
            }


        }
        foreach (Transform item in gmeLine2.transform)
        {

            if (item.name == "7lTo8cRUho")
            {
                listTextAll.Add(item.GetChild(0).GetComponent<InputField>());
            }


        }
        foreach (Transform item in gmeLine3.transform)
        {

            if (item.name == "7lTo8cRUho")
            {
                listTextAll.Add(item.GetChild(0).GetComponent<InputField>());
            }
        }
        theMaxIndex = 0;
    }

    private void Update()
    {
        // Clicking a row only sets isClickText, and the flag becomes CheckText here once
        // mouseState reaches 0, which lets AutoRecord target that row.
        if (Lab3D.mouseState == 0)
        {
            isFirstFrameDown = true;
            if (isClickText)
            {
                CheckText = true;
                isClickText = false;
            }
        }
        if (recordClickImage != null)
        {
            if (Lab3D.mouseState == 1 && isFirstFrameDown)
            {
                recordClickImage.GetComponent<ImageCtrl>().ImageClose2();
                recordClickImage = null;
                // recordImageLate, if set, is cleared half a second later, so DeleSelect has only
                // that window to act on it.
                StartCoroutine(late());
            }
        }
        if (CheckText)
        {
            if (Lab3D.mouseState == 1)
            {
                // CheckText is reset half a second after mouseState becomes 1, so a clicked row
                // stays the target only briefly.
                StartCoroutine(late2());
            }
        }
    }

    /// <summary>
    /// Empties every field and resets the row counters, but keeps rows that Add created and does
    /// not reset numLine.
    /// </summary>
    public void Clear()
    {
        for (int i = 0; i < listTextAll.Count; i++)
        {
            listTextAll[i].text = "";
        }
        phy_velverio_112.instance.recordGme = 0;
        theRealyIndex = 0;
        theMaxIndex = 0;
        recordGme = 0;
        listIndex.Clear();
        CheckText = false;
        isClickText = false;
        IsRecordData = false;
    }

    public void Add()
    {
        numLine += 1;
        var b = Instantiate(gmePerfabLine);
        b.transform.SetParent(gmeLine1.transform.parent);
        b.transform.localEulerAngles = gmeLine1.transform.localEulerAngles;
        b.transform.localScale = Vector3.one;
        // Each added row sits 36 units further along x; the fourth row (numLine 4) goes to x =
        // 108, and the content width becomes 214 + 36 = 250.
        b.GetComponent<RectTransform>().anchoredPosition = new Vector2(36 * (numLine - 1), -7.5f);
        b.GetComponent<RectTransform>().sizeDelta = new Vector2(246, 15);
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(214 + 36 * (numLine - 3), 118);
        // The row's name and its label text become its one-based number, for example "4".
        b.name = numLine.ToString();
        b.transform.localPosition = new Vector3(b.transform.localPosition.x, b.transform.localPosition.y, 0);
        foreach (Transform item in b.transform)
        {
            // New fields are appended at the end, so the new row takes the next block of six
            // indices.
            if (item.name == "7lTo8cRUho")
            {
                listTextAll.Add(item.GetChild(0).GetComponent<InputField>());
            }
            if (item.name == "aBxaqOjHKk")
            {
                item.GetChild(0).GetComponent<Text>().text = numLine.ToString();
            }
        }
        if (isFirstAdd)
        {
            gmeBiaoGe.GetComponent<RectTransform>().sizeDelta = new Vector2(215, 154);
            isFirstAdd = false;
        }
    }

    public void DeleSelect()
    {
        if (recordImageLate == null)
        {
            return;
        }
        // The selected image's parent is the row, and all of its input fields are emptied.
        foreach (Transform item in recordImageLate.transform.parent)
        {
            if (item.name == "7lTo8cRUho")
            {
                item.GetChild(0).GetComponent<InputField>().text = "";
            }
        }
        // The row's position among its siblings is used as its row index. Only rows at or before
        // the current row are queued, and because listIndex does not skip repeats, deleting the
        // same row twice queues it twice.
        if (recordImageLate.transform.parent.GetSiblingIndex() <= theRealyIndex)
        {
            listIndex.Add(recordImageLate.transform.parent.GetSiblingIndex());
            listIndex.Sort();
        }
        recordImageLate = null;
    }

    public void AutoRecord()
    {
        int index;
        // A new recordGme value from phy_velverio_112 marks a new object, which moves recording to a
        // fresh row, but only once the previous row is no longer mid-record.
        if (recordGme == 0)
        {
            recordGme = phy_velverio_112.instance.recordGme;
        }
        else if (phy_velverio_112.instance.recordGme != recordGme && !IsRecordData)
        {
            theMaxIndex += 1;
            theRealyIndex = theMaxIndex;
            recordGme = phy_velverio_112.instance.recordGme;
        }

        // The same priority order is repeated in wordOutUpForce and workOutDeleWaterForce, so all
        // three must agree on the row they read and write.
        if (CheckText)
        {
            index = theClickTextIndex - 1;
        }
        else if (listIndex.Count != 0)
        {
            index = listIndex[0];
        }
        else
        {
            index = theRealyIndex;
            CheckText = false;
        }

        // Adds one row when the target's six fields would run past the list; for example, index 3
        // with 18 fields gives 24 > 18, so a fourth row is added.
        if ((index + 1) * 6 > listTextAll.Count)
        {
            Add();
        }

        if (phy_velverio_112.instance.isMetal || phy_velverio_112.instance.isCu)
        {
            if (phy_velverio_112.instance.isAddFouce)
            {
                // Column 1 stores (force - upForce)/10; for example, force 25 and upForce 5 give
                // "2.0".
                listTextAll[index * 6 + 1].text = (phy_velverio_112.instance.force / 10 - phy_velverio_112.instance.upForce / 10).ToString("0.0");
            }
            else if (phy_velverio_112.instance.DeleY != 0)
            {
                // Column 0 stores force/10 minus DeleY/(2.5*disScale)/10; for example, force 30,
                // DeleY 5 and disScale 1 give 3 - 0.2 = "2.8".
                listTextAll[index * 6].text = (phy_velverio_112.instance.force / 10 - (phy_velverio_112.instance.DeleY / (2.5f * phy_velverio_112.instance.disScale) / 10)).ToString("0.0");
            }
            else
            {
                listTextAll[index * 6].text = (phy_velverio_112.instance.force / 10).ToString("0.0");
            }
            IsRecordData = true;
            wordOutUpForce();
        }

        if (phy_velverio_112.instance.isXiaoTong)
        {
            // A zero-scaled waterXiaoTong, or a row whose columns 4 and 2 are both empty, sends
            // the reading to column 4; otherwise it goes to column 3.
            if (phy_velverio_112.instance.waterXiaoTong.transform.localScale == Vector3.zero)
            {
                listTextAll[index * 6 + 4].text = (phy_velverio_112.instance.force / 10).ToString("0.0");
            }
            else if (listTextAll[index * 6 + 4].text == "" && listTextAll[index * 6 + 2].text == "")
            {
                listTextAll[index * 6 + 4].text = (phy_velverio_112.instance.force / 10).ToString("0.0");
            }
            else
            {
                listTextAll[index * 6 + 3].text = (phy_velverio_112.instance.force / 10).ToString("0.0");
            }
            IsRecordData = true;
            workOutDeleWaterForce();
        }
    }

    public void onValueChange()
    {
        Lab3D.isMouseCtrlButton = true;
    }

    public void wordOutUpForce()
    {
        int index;
        if (CheckText)
        {
            index = theClickTextIndex - 1;
        }
        else if (listIndex.Count != 0)
        {
            index = listIndex[0];
        }
        else
        {
            index = theRealyIndex;
        }

        // Column 2 is computed only when both source columns hold text. float.Parse throws if the
        // user has typed something that is not a number.
        if (listTextAll[index * 6].text == "")
        {
            return;
        }
        if (listTextAll[index * 6 + 1].text == "")
        {
            return;
        }

        listTextAll[index * 6 + 2].text =
               (float.Parse(listTextAll[index * 6].text) -
                 float.Parse(listTextAll[index * 6 + 1].text)).ToString("0.0");

        // A filled column 5 means both derived columns are done, so the row is finished: a queued
        // cleared row is taken off first, otherwise theRealyIndex moves on.
        if (listTextAll[index * 6 + 5].text != "")
        {
            if (listIndex.Count != 0)
            {
                listIndex.RemoveAt(0);
                listIndex.Sort();
            }
            else
            {
                theRealyIndex++;
                CheckText = false;
            }
            IsRecordData = false;
        }
    }

    public void workOutDeleWaterForce()
    {
        int index;
        if (CheckText)
        {
            index = theClickTextIndex - 1;
        }
        else if (listIndex.Count != 0)
        {
            index = listIndex[0];
        }
        else
        {
            index = theRealyIndex;
        }

        if (listTextAll[index * 6 + 3].text == "")
        {
            return;
        }
        if (listTextAll[index * 6 + 4].text == "")
        {
            return;
        }

        // Column 5 stores column 3 minus column 4; for example, "3.0" and "2.2" give "0.8".
        listTextAll[index * 6 + 5].text = (float.Parse(listTextAll[index * 6 + 3].text) - float.Parse(listTextAll[index * 6 + 4].text)).ToString("0.0");

        // Same completion rule as in wordOutUpForce, this time checked on column 2, but
        // IsRecordData is not reset here.
        if (listTextAll[index * 6 + 2].text != "")
        {
            if (listIndex.Count != 0)
            {
                listIndex.RemoveAt(0);
                listIndex.Sort();
            }
            else
            {
                theRealyIndex++;
                CheckText = false;
            }
        }
    }

    IEnumerator late()
    {
        yield return new WaitForSeconds(0.5f);
        recordImageLate = null;
    }
    IEnumerator late2()
    {
        yield return new WaitForSeconds(0.5f);
        CheckText = false;
    }

    public void ClickText(GameObject Gme)
    {
        if (Gme == null)
        {
            return;
        }
        isClickText = true;
        // int.Parse throws unless the object's name is a whole number, as the row names set by Add
        // are.
        theClickTextIndex = int.Parse(Gme.name);
    }


}
