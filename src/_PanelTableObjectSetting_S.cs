/*
 * Edits a table object's name, title and row-number colors, line drawing, and its list of columns
 * in a settings panel, committing nothing until OK is pressed. Start copies the table's columns
 * into a working list and builds one row per column under gmeContent. SelectGme, Add, Delete and
 * Modify keep that list and the rows in the same order, so a row's child index is also its column
 * index. The color swatches open a shared color picker through SetColor, and their image colors
 * are read back when Add, Modify or OK run. OK checks the name, writes everything back to
 * labObjTable, refreshes gmePanelTableObject and destroys this panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class _PanelTableObjectSetting_S : MonoBehaviour
{
    public GameObject gmePanelLayer;
    public InputField inputTableName;
    /// <summary>
    /// These images serve as color swatches; their color fields are where Add, Modify and OK read
    /// colors from, so a picked color reaches the data only when one of those buttons runs.
    /// </summary>
    public Image imageTitleBGColor, imageTitleFontColor, imageXuHaoBGColor, imageXuHaoFontColor, imageBGColor, imageFontColor;

    public Toggle toggleIsDrawLine;
    public Dropdown dropDownBL;
    public GameObject gmeContent;
    public InputField inputFieldName, inputFieldDW;
    public LabObjectTable labObjTable;
    public GameObject  gmePanelTableObject;

    /// <summary>
    /// Working copy of the table's columns, built from new Column and RecordData objects in Start,
    /// so edits here leave labObjTable untouched until OK replaces its column list.
    /// </summary>
    public List<LabObjectTable.Column> colums = new List<LabObjectTable.Column>();
    /// <summary>
    /// Number of records per column, taken from the first column in Start; if the table has no
    /// columns it keeps its current value.
    /// </summary>
    public int recordCount;
    /// <summary>
    /// Index of the selected column, equal to the selected row's child index under gmeContent;
    /// after the last column is deleted it becomes -1.
    /// </summary>
    int index;
    bool isSelectingGme, isModified;

    // Use this for initialization
    void Start () {
        int i, j, n;

        LabObjectTable.Column.RecordData recordData;
        LabObjectTable.Column column;
        UnityEngine.UI.Dropdown.OptionData optionData;
        GameObject gmeLine;

        gmePanelLayer.SetActive(true);
        inputTableName.text = labObjTable.showName;
        imageTitleBGColor.color = labObjTable.ColTitleBG;
        imageTitleFontColor.color = labObjTable.ColTitleFont;
        imageXuHaoBGColor.color = labObjTable.ColXuHaoBG;
        imageXuHaoFontColor.color = labObjTable.ColXuHaoFont;
        toggleIsDrawLine.isOn = labObjTable.isDrawLine;

        // Every field is copied into new objects rather than sharing references, and Color is a
        // struct, so nothing in colums aliases the table's own columns.
        for (i = 0; i < labObjTable.columns.Count; i++)
        {
            if (i == 0)
                recordCount = labObjTable.columns[i].recordDatas.Count;
            column = new LabObjectTable.Column();
            column.strShowName = labObjTable.columns[i].strShowName;
            column.strShowDW = labObjTable.columns[i].strShowDW;
            column.strBLName = labObjTable.columns[i].strBLName;
            column.ColBG = labObjTable.columns[i].ColBG;
            column.ColFont = labObjTable.columns[i].ColFont;
            for (j = 0; j < labObjTable.columns[i].recordDatas.Count; j++)
            {
                recordData = new LabObjectTable.Column.RecordData();
                recordData.fData = labObjTable.columns[i].recordDatas[j].fData;
                recordData.strFormat = labObjTable.columns[i].recordDatas[j].strFormat;
                recordData.isOn = labObjTable.columns[i].recordDatas[j].isOn;
                column.recordDatas.Add(recordData);
            }
            colums.Add(column);
        }

        for (i = gmeContent.transform.childCount - 1; i >= 0; i--)
            Destroy(gmeContent.transform.GetChild(i).gameObject);

        // Option 0 is an empty entry, so the name options are shifted by one against
        // LabProgram.BLs and value 0 stands for no match.
        dropDownBL.options.Clear();
        optionData = new Dropdown.OptionData();
        optionData.text = "";
        dropDownBL.options.Add(optionData);
        for (i = 0; i < LabProgram.BLs.Count; i++)
        {
            optionData = new Dropdown.OptionData();
            optionData.text = LabProgram.BLs[i].name;
            dropDownBL.options.Add(optionData);
        }

        for (i = 0; i < colums.Count; i++)
        {
            // Rows are created in the same order as colums, which keeps the row-index to
            // column-index mapping that SelectGme and the buttons depend on.
            gmeLine = Instantiate(Resources.Load("_PanelTableObjectSettingLine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeLine.name = "_PanelTableObjectSettingLine" + i;
            gmeLine.transform.SetParent(gmeContent.transform);
            gmeLine.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
            // Each row is given a reference back to this panel's GameObject.
            gmeLine.GetComponent<_PanelTableObjectSettingLine_S>().gmePanelTableObjectSetting = gameObject;
            Lab3D.GetChildGameObjectByName(gmeLine, "text0").GetComponent<Text>().text = colums[i].strShowName;
            // The first column starts out selected and its values fill the editors, matching what
            // SelectGme does on a later click.
            if (i == 0)
            {
                index = i;
                gmeLine.GetComponent<Image>().color = new Color(0xF9 / 255f, 0xC7 / 255f, 0x9C / 255f);
                inputFieldName.text = colums[i].strShowName;
                inputFieldDW.text = colums[i].strShowDW;
                imageBGColor.color = colums[i].ColBG;
                imageFontColor.color = colums[i].ColFont;
                // If strBLName matches no option the dropdown stays at 0, the empty entry; an
                // empty strBLName matches that entry directly.
                dropDownBL.value = 0;
                for (n = 0; n < dropDownBL.options.Count; n++)
                {
                    if (dropDownBL.options[n].text == colums[i].strBLName)
                    {
                        dropDownBL.value = n;
                        break;
                    }
                }
            }
        }
        // Each row takes 19.5 units of height, so for example 4 columns give a content height of
        // 78.
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * colums.Count);
        gmeContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }
	
	// Update is called once per frame
	void Update () {

    }

    /// <summary>
    /// Finds gme among the rows by reference, loads that column into the editors and highlights the
    /// row while setting all others to the 0xEE color; if gme is not a row, every row is reset and
    /// index stays unchanged.
    /// </summary>
    public void SelectGme(GameObject gme)
    {
        int i, j;

        // This flag is true only while the editors are being filled from the selected column.
        isSelectingGme = true;
        for (i = 0; i < gmeContent.transform.childCount; i++)
        {
            if (gmeContent.transform.GetChild(i).gameObject == gme)
            {
                index = i;
                gme.GetComponent<Image>().color = new Color(0xF9 / 255f, 0xC7 / 255f, 0x9C / 255f);
                inputFieldName.text = colums[i].strShowName;
                inputFieldDW.text = colums[i].strShowDW;

                imageBGColor.color = colums[i].ColBG;
                imageFontColor.color = colums[i].ColFont;

                dropDownBL.value = 0;
                for (j = 0; j < dropDownBL.options.Count; j++)
                {
                    if (dropDownBL.options[j].text == colums[i].strBLName)
                    {
                        dropDownBL.value = j;
                        break;
                    }
                }
            }
            else
            {
                gmeContent.transform.GetChild(i).gameObject.GetComponent<Image>().color =
                    new Color(0xEE / 255f, 0xEE / 255f, 0xEE / 255f);
            }
        }
        isSelectingGme = false;
    }
    /// <summary>
    /// Builds a column from the editor values and gives it recordCount empty records (fData 0,
    /// empty format) so every column holds the same number of records.
    /// </summary>
    public void OnButtonAddClick()
    {
        LabObjectTable.Column column;
        LabObjectTable.Column.RecordData recordData;
        int i;

        column = new LabObjectTable.Column();
        column.strShowName = inputFieldName.text;
        column.strShowDW = inputFieldDW.text; 
        column.strBLName = dropDownBL.options[dropDownBL.value].text;

        // An alpha below 0.01 is raised to exactly 0.01 with red, green and blue kept, and both
        // the swatch and the stored column get the raised value.
        if (imageBGColor.color.a < 0.01f)
        {
            imageBGColor.color = new Color(imageBGColor.color.r, 
                imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        }
        if (imageFontColor.color.a < 0.01f)
        {
            imageFontColor.color = new Color(imageFontColor.color.r, 
                imageFontColor.color.g, imageFontColor.color.b, 0.01f);
        }
        column.ColBG = imageBGColor.color;
        column.ColFont = imageFontColor.color;

        if (colums.Count > 0)
        {
            for (i = 0; i < recordCount; i++)
            {
                recordData = new LabObjectTable.Column.RecordData();
                recordData.fData = 0;
                // Each new record copies isOn from the same record of column 0, so a record hidden
                // in the first column starts hidden in the new one too; with no columns every
                // record starts on.
                recordData.isOn = colums[0].recordDatas[i].isOn;
                recordData.strFormat = "";
                column.recordDatas.Add(recordData);
            }
        }
        else
        {
            for (i = 0; i < recordCount; i++)
            {
                recordData = new LabObjectTable.Column.RecordData();
                recordData.fData = 0;
                recordData.isOn = true;
                recordData.strFormat = "";
                column.recordDatas.Add(recordData);
            }
        }

        colums.Add(column);
        GameObject gmeLine = Instantiate(Resources.Load("_PanelTableObjectSettingLine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        gmeLine.name = "_PanelTableObjectSettingLine" + colums.Count;
        gmeLine.transform.SetParent(gmeContent.transform);

        gmeLine.transform.localScale = new UnityEngine.Vector3(1, 1, 1);
        gmeLine.GetComponent<_PanelTableObjectSettingLine_S>().gmePanelTableObjectSetting = gameObject;
        Lab3D.GetChildGameObjectByName(gmeLine, "text0").GetComponent<Text>().text = column.strShowName;
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 19.5f * colums.Count);

        // The new row is the last child, so selecting it moves index to the new column.
        SelectGme(gmeLine);
        isModified = true;
    }
    /// <summary>
    /// Removes the selected column and its row, then selects the nearest remaining row.
    /// </summary>
    public void OnButtonDeleteClick()
    {
        if (index < 0 || index >= colums.Count)
            return;

        isModified = true;
        colums.RemoveAt(index);
        // DestroyImmediate takes the row out of the hierarchy at once, so the GetChild call below
        // sees the shifted indices instead of the row being removed.
        DestroyImmediate(gmeContent.transform.GetChild(index).gameObject);
        // Deleting the last of 3 columns (index 2) moves the selection to index 1; deleting the
        // only column leaves index at -1 and selects nothing.
        if (index >= colums.Count)
            index = colums.Count - 1;
        if (index >= 0)
            SelectGme(gmeContent.transform.GetChild(index).gameObject);
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * colums.Count);
    }
    /// <summary>
    /// Writes the editor values into the selected column and relabels its row; the column's records
    /// are not changed.
    /// </summary>
    public void OnButtonModifyClick()
    {
        if (index >= 0 && index < colums.Count)
        {
            isModified = true;
            colums[index].strShowName = inputFieldName.text;
            colums[index].strShowDW = inputFieldDW.text;
            colums[index].strBLName = dropDownBL.options[dropDownBL.value].text;

            if (imageBGColor.color.a < 0.01f)
            {
                imageBGColor.color = new Color(imageBGColor.color.r, 
                    imageBGColor.color.g, imageBGColor.color.b, 0.01f);
            }
            if (imageFontColor.color.a < 0.01f)
            {
                imageFontColor.color = new Color(imageFontColor.color.r,
                    imageFontColor.color.g, imageFontColor.color.b, 0.01f);
            }

            colums[index].ColBG = imageBGColor.color;
            colums[index].ColFont = imageFontColor.color;
            Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(index).gameObject, "text0").GetComponent<Text>().text = inputFieldName.text;
        }
    }
    public void OnButtonOKClick()
    {
        int i;

        // The name must be unique among the other lab objects; labObjTable itself is skipped by
        // reference, so keeping its current name passes.
        for (i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObjTable)
            {
                if (inputTableName.text == Lab3D.labObjs[i].showName)
                {
                    // On a duplicate name a message box is shown and nothing is written back.
                    Lab3D.ShowMessageBox("对象名字已存在！", "提示", 0, inputTableName);
                    return;
                }
            }
        }

        labObjTable.showName = inputTableName.text;

        if (imageTitleBGColor.color.a < 0.01f)
        {
            imageTitleBGColor.color = new Color(imageTitleBGColor.color.r,
                imageTitleBGColor.color.g, imageTitleBGColor.color.b, 0.01f);
        }
        if (imageTitleFontColor.color.a < 0.01f)
        {
            imageTitleFontColor.color = new Color(imageTitleFontColor.color.r,
                imageTitleFontColor.color.g, imageTitleFontColor.color.b, 0.01f);
        }
        if (imageXuHaoBGColor.color.a < 0.01f)
        {
            imageXuHaoBGColor.color = new Color(imageXuHaoBGColor.color.r,
                imageXuHaoBGColor.color.g, imageXuHaoBGColor.color.b, 0.01f);
        }
        if (imageXuHaoFontColor.color.a < 0.01f)
        {
            imageXuHaoFontColor.color = new Color(imageXuHaoFontColor.color.r,
                imageXuHaoFontColor.color.g, imageXuHaoFontColor.color.b, 0.01f);
        }

        labObjTable.ColTitleBG = imageTitleBGColor.color;
        labObjTable.ColTitleFont = imageTitleFontColor.color;
        labObjTable.ColXuHaoBG = imageXuHaoBGColor.color;
        labObjTable.ColXuHaoFont = imageXuHaoFontColor.color;
        labObjTable.isDrawLine = toggleIsDrawLine.isOn;
        // The table's column list is refilled with the edited Column objects themselves rather
        // than copies.
        labObjTable.columns.Clear();
        for (i = 0; i < colums.Count; i++)
            labObjTable.columns.Add(colums[i]);

        // The other panel's Start is called only after every value above has been written, so it
        // sees the updated table; this panel is then destroyed.
        gmePanelTableObject.GetComponent<_PanelTableObject_S>().Start();
        Destroy(gameObject);
    }
    public void OnButtonCancelClick()
    {

    }
    /// <summary>
    /// Opens the color picker for one swatch, seeding it with the swatch color and passing the
    /// swatch's GameObject as gmeReturn.
    /// </summary>
    void SetColor(Image image)
    {
        GameObject gmeColor, gmePanelLayer;

        // The layer is looked up by name here rather than taken from the gmePanelLayer field.
        gmePanelLayer = GameObject.Find("_PanelLayer");
        gmeColor = Lab3D.GetChildGameObjectStartsWith(gmePanelLayer, "_ColorSetting");
        // If a child whose name starts with "_ColorSetting" already exists under the layer, no
        // second picker is opened.
        if (gmeColor != null)
            return;

        Lab3D.lastSelectedGmeObjName = null;
        gmeColor = (GameObject.Instantiate(Resources.Load("_PanelColor"), Vector3.zero, Quaternion.identity) as GameObject);
        gmeColor.transform.SetParent(gmePanelLayer.transform);
        gmeColor.transform.localScale = new Vector3(1, 1, 1);
        RectTransform rectRetun = gmeColor.GetComponent<RectTransform>();
        var rt = gmePanelLayer.GetComponent<RectTransform>().rect;
        // The picker is shifted left by half the layer's width, so an 800-wide layer places it at
        // (-400, 0).
        rectRetun.anchoredPosition = new Vector2(-rt.width / 2f, 0f);

        gmeColor.GetComponent<_ColorSetting_S>().color = image.color;
        gmeColor.GetComponent<_ColorSetting_S>().gmeReturn = image.gameObject;

        // In 3D or VR camera modes the picker's local z is set to 0 while x and y are kept.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmeColor.transform.localPosition = new Vector3(gmeColor.transform.localPosition.x,
                gmeColor.transform.localPosition.y, 0);
        }
    }
    /// <summary>
    /// Each of these handlers opens the picker for one swatch; the choice affects data only when
    /// Add, Modify or OK later reads that swatch.
    /// </summary>
    public void OnColorTitleBGDown()
    {
        SetColor(imageTitleBGColor);
    }
    public void OnColorTitleFontDown()
    {
        SetColor(imageTitleFontColor);
    }
    public void OnColorXuHaoBGDown()
    {
        SetColor(imageXuHaoBGColor);
    }
    public void OnColorXuHaoFontDown()
    {
        SetColor(imageXuHaoFontColor);
    }
    public void OnColorBGDown()
    {
        SetColor(imageBGColor);
    }
    public void OnColorFontDown()
    {
        SetColor(imageFontColor);
    }
    
}
