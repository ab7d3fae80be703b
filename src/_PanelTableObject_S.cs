/*
 * Builds and maintains a scrollable data table in Unity UI from a LabObjectTable model, where each
 * column carries a display name, a unit, colors and a list of records, and each row is a prefab
 * line with a toggle, a 1-based number and one value cell per column. Awake creates the model and
 * adds it to Lab3D.labObjs, and OnDestroy removes it. Start, which DeleteAllLine also reruns,
 * destroys and regenerates the header and every row. The button handlers append a row sampled from
 * LabProgram.BLs, delete the first selected row or all rows, open a settings panel, or copy the
 * table as tab-separated text. Update clamps the content's scroll position every frame, then
 * DealTopBottomLine and DealPanelVLine redraw the header offset, borders and separators from that
 * position. Row objects under gmeTableContent must stay in the same order as every column's
 * recordDatas, because child index and record index are used interchangeably.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;
using System;

/// <summary>
/// Every GameObject and Text field below is used without a null check, so each must be assigned to
/// the matching part of the panel hierarchy.
/// </summary>
public class _PanelTableObject_S : MonoBehaviour {

    //使用
    public GameObject gmeScrollView;
    public GameObject gmeViewPort;
    /// <summary>
    /// Parent of the row objects, one child per record in recordDatas order; its GridLayoutGroup
    /// stacks the children in that order, so child order is also the visual row order.
    /// </summary>
    public GameObject gmeTableContent;//表格内容（包括标题）

    /// <summary>
    /// Update copies the content's horizontal offset here, so the column titles scroll sideways
    /// with the data.
    /// </summary>
    public GameObject gmePanelTableTop;//表格上方区域
    public GameObject gmePanelTableXuHao;//表格序号区域
    public GameObject gmePanelTableTopGroup;//标题放置区
    public GameObject gmePanelTopLine;//上边线
    public GameObject gmePanelBottomLine;//下边线
    /// <summary>
    /// DealPanelVLine empties and refills this container on every call; its children are clones of
    /// gmePanelVLineSource.
    /// </summary>
    public GameObject gmePanelVLines;//竖线放置区
    public GameObject gmePanelVLineSource;//竖线源

    public Text textTitle;//标题文本
    public Text textTitleXuHao;//标题文本 序号

    /// <summary>
    /// Shared by reference with each row's PanelTableObjectLine_S, each cell's
    /// PanelTableLine_TextData_S and the settings panel, so all of them read and change the same
    /// column data.
    /// </summary>
    LabObjectTable labObjTable;

    /// <summary>
    /// True only while Start runs; ChangeToggle returns at once while it is set.
    /// </summary>
    bool isStarting;

    void Awake()
    {
        //原子名Object和对应数据类，进入静态数据列表
        gameObject.name = "Table_";
        // The model is added to the shared static list here and removed in OnDestroy, so the list
        // holds it for exactly as long as this object exists.
        labObjTable = new LabObjectTable();
        Lab3D.labObjs.Add(labObjTable);

        labObjTable.gmeObj = gameObject;
        // Initial size comes from the panel's RectTransform; Update keeps fWidth and fHeight
        // current after this.
        labObjTable.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjTable.fHeight = gameObject.GetComponent<RectTransform>().rect.height;

    }

    // Use this for initialization
    public void Start() {

        //按labObjTable初始化
        //表格主体基本参数
        //标题栏基本参数
        //竖线基本参数
        //数据：按R列数据初始化
        isStarting = true;

        // The GameObject takes the model's name, replacing the placeholder set in Awake.
        labObjTable.gmeObj.name = labObjTable.name;

        //标题栏
        textTitle.text = labObjTable.showName;

        //删除原有的内容
        //清理先前生成的标题条目
        for (int iChild = gmePanelTableTopGroup.transform.childCount - 1; iChild >= 0; --iChild)//要倒着来
        {
            // Children are destroyed from the last index down, and immediately, so removing one
            // does not shift the indices still to be visited; this lets Start be rerun without
            // leaving old header items behind.
            DestroyImmediate(gmePanelTableTopGroup.transform.GetChild(iChild).gameObject);
        }

        //去除所有子控件中原来表格的内容
        for (int iChild = gmeTableContent.transform.childCount - 1; iChild >= 0; --iChild)//要倒着来
        {
            // The same reverse clearing for row objects, so a rerun always begins with empty
            // content.
            DestroyImmediate(gmeTableContent.transform.GetChild(iChild).gameObject);
        }

        int i;

        //背景透明度取标题、序号和各列背景中最小的
        float fAlpha = labObjTable.ColTitleBG.a;
        // Example: title alpha 1, index alpha 0.5 and column alphas 0.8 and 0.3 give fAlpha 0.3,
        // which goes to this panel's Image and later to the viewport.
        if (fAlpha > labObjTable.ColXuHaoBG.a)
        {
            fAlpha = labObjTable.ColXuHaoBG.a;
        }
        for (i = 0; i < labObjTable.columns.Count; ++i)
        {
            if (fAlpha > labObjTable.columns[i].ColBG.a)
            {
                fAlpha = labObjTable.columns[i].ColBG.a;
            }
        }
        Color colBG = GetComponent<Image>().color;
        // Only alpha is replaced; the background keeps its existing RGB.
        GetComponent<Image>().color = new Color(colBG.r, colBG.g, colBG.b, fAlpha);

        //序号标题及背景色
        gmePanelTableXuHao.GetComponent<Image>().color = labObjTable.ColTitleBG;
        textTitleXuHao.color = labObjTable.ColTitleFont;

        //先生成序号 标题 再数值
        //针对每一个列生成标题
        for (i = 0; i < labObjTable.columns.Count; ++i)
        {
            //新建标题对象
            GameObject goTableTitle = Instantiate(Resources.Load("OnePanelObject/Table/TableTopItemGroup_6.0_Source"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            // One header item per column, in column order, with the column index as its name
            // suffix.
            goTableTitle.name = "TableTopItemGroup_6.0_Source_" + i;
            goTableTitle.transform.SetParent(gmePanelTableTopGroup.transform);
            goTableTitle.transform.localScale = new Vector3(1f, 1f, 1f);

            //背景色
            goTableTitle.GetComponent<Image>().color = labObjTable.ColTitleBG;
            //标题名
            Lab3D.GetChildGameObjectByName(goTableTitle, "TextData_").GetComponent<Text>().text = labObjTable.columns[i].strShowName;
            Lab3D.GetChildGameObjectByName(goTableTitle, "TextData_").GetComponent<Text>().color = labObjTable.ColTitleFont;
            //标题单位
            Lab3D.GetChildGameObjectByName(goTableTitle, "TextDW").GetComponent<Text>().text = labObjTable.columns[i].strShowDW;
            Lab3D.GetChildGameObjectByName(goTableTitle, "TextDW").GetComponent<Text>().color = labObjTable.ColTitleFont;

        }

        //viewport 透明度
        Color colViewPort = gmeViewPort.GetComponent<Image>().color;
        // The viewport uses the same minimum alpha as the panel background.
        gmeViewPort.GetComponent<Image>().color = new Color(colViewPort.r, colViewPort.g, colViewPort.b, fAlpha);

        //逐行生成表格
        GameObject goTableLine;
        // The row count comes from column 0 alone, so every column's recordDatas must hold at
        // least that many entries; with no columns, no rows are built. Example: 3 columns of 4
        // records give 4 lines of 3 cells each.
        for (int iRow = 0; labObjTable.columns.Count > 0 && iRow < labObjTable.columns[0].recordDatas.Count; ++iRow)
        {

            //生成一行
            goTableLine = Instantiate(Resources.Load("OnePanelObject/Table/TableLine0"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            goTableLine.name = "TableLine0_" + iRow;
            goTableLine.transform.SetParent(gmeTableContent.transform);
            goTableLine.transform.localScale = new Vector3(1f, 1f, 1f);
            // Each line keeps a back-reference to this panel, its row index and the shared model;
            // DeleteSelectedLine rewrites index when rows shift.
            goTableLine.GetComponent<PanelTableObjectLine_S>().gmeContent = gameObject;
            goTableLine.GetComponent<PanelTableObjectLine_S>().index = iRow;
            goTableLine.GetComponent<PanelTableObjectLine_S>().labObjTable = labObjTable;

            //序号 颜色调整
            if (labObjTable.isDrawLine)
            {
                Lab3D.GetChildGameObjectByName(goTableLine, "ImageXuHao").GetComponent<Image>().color =
                    new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            }
            else
            {
                Lab3D.GetChildGameObjectByName(goTableLine, "ImageXuHao").GetComponent<Image>().color =
                    new Color(0, 0, 0, 0);
            }

            // The toggle state is read from column 0's record; ChangeToggle keeps isOn equal in
            // every column of a row.
            Lab3D.GetChildGameObjectByName(goTableLine, "Toggle").GetComponent<Toggle>().isOn = labObjTable.columns[0].recordDatas[iRow].isOn;

            //行标
            Lab3D.GetChildGameObjectByName(goTableLine, "TextXuHao").GetComponent<Text>().text = (iRow + 1).ToString();

            //序号 前景色
            Lab3D.GetChildGameObjectByName(goTableLine, "TextXuHao").GetComponent<Text>().color=labObjTable.ColXuHaoFont;

            //序号 背景
            Lab3D.GetChildGameObjectByName(goTableLine, "ImageXuHao").GetComponent<Image>().color = labObjTable.ColXuHaoBG;

            //逐列生成
            GameObject goRecordData;
            // Each column adds two children to the line, a background image TextDataColor_i and a
            // text cell TextData_i, both at x = 55 + 65*i. For example, i = 2 gives x = 185, so
            // the first 55 units hold the index column and each data column is 65 wide.
            for (i = 0; i < labObjTable.columns.Count; ++i)
            {

                //生成一数值背景矩形
                GameObject goRecordDataColor = Instantiate(Resources.Load("OnePanelObject/Table/TextDataItemBG"),
                    new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                goRecordDataColor.name = "TextDataColor_" + i;
                goRecordDataColor.transform.SetParent(goTableLine.transform);
                goRecordDataColor.transform.localScale = new Vector3(1f, 1f, 1f);
                goRecordDataColor.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + i * 65, -10.5f);
                //应用数据
                goRecordDataColor.GetComponent<Image>().color = labObjTable.columns[i].ColBG;

                //生成一数值矩形
                goRecordData = Instantiate(Resources.Load("OnePanelObject/Table/TextDataItem"),
                    new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                goRecordData.name = "TextData_" + i;
                goRecordData.transform.SetParent(goTableLine.transform);
                goRecordData.transform.localScale = new Vector3(1f, 1f, 1f);
                goRecordData.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + i * 65, -10.0f);
                //应用数据
                goRecordData.GetComponent<Text>().text = labObjTable.columns[i].recordDatas[iRow].fData.ToString();
                // The cell script gets its line, row, column and the model, so it can address
                // columns[iCol].recordDatas[iRow].
                goRecordData.GetComponent<PanelTableLine_TextData_S>().gmeTableLine = goTableLine;
                goRecordData.GetComponent<PanelTableLine_TextData_S>().iRow = iRow;
                goRecordData.GetComponent<PanelTableLine_TextData_S>().iCol = i;
                goRecordData.GetComponent<PanelTableLine_TextData_S>().labObjTable = labObjTable;
                goRecordData.GetComponent<Text>().color = labObjTable.columns[i].ColFont;

            }

            //按勾选状态设置各单元格前景色
            for (int iChild = 0; iChild < goTableLine.transform.childCount; ++iChild)
            {
                // This second pass runs over the finished line and skips children without a Text
                // component.
                GameObject goChild = goTableLine.transform.GetChild(iChild).gameObject;

                if (goChild.GetComponent<Text>() != null)
                {
                    // An unchecked row turns every Text in it gray, whatever the column colors; a
                    // checked row gets the index font color and each column's own font color.
                    if (!labObjTable.columns[0].recordDatas[iRow].isOn)
                    {
                        //未勾选 显示灰色
                        goChild.GetComponent<Text>().color = new Color(0.5f, 0.5f, 0.5f);
                    }
                    else if (goChild.name == "TextXuHao")
                    {
                        goChild.GetComponent<Text>().color = labObjTable.ColXuHaoFont;
                    }
                    else if (goChild.name.StartsWith("TextData_"))
                    {
                        // The column index is the text after the last underscore. For TextData_12
                        // the underscore is at 8, so start 9 and length 11 - 8 - 1 = 2 give 12.
                        // The prefix TextDataColor_ does not match TextData_, so background
                        // objects never reach this parse.
                        string strDataIndex =
                            goChild.name.Substring(goChild.name.LastIndexOf("_") + 1, goChild.name.Length - goChild.name.LastIndexOf("_") - 1);
                        //利用下划线分割名字，取出对应列序号的数据 进行文本设置

                        goChild.GetComponent<Text>().color =
                            labObjTable.columns[int.Parse(strDataIndex)].ColFont;
                    }
                }
            }
        }

        //最后表格平滑回到0 0 ,表格主体内容
        gmeTableContent.GetComponent<UnityEngine.RectTransform>().anchoredPosition =
            Vector2.zero;
        // Width is 55 plus 65 per column and height is 19.5 per row; 3 columns and 4 rows give 250
        // by 78. The grid cell spans the full row width, so the layout stacks one line per cell.
        gmeTableContent.GetComponent<RectTransform>().sizeDelta =
            new Vector2(55 + 65 * labObjTable.columns.Count, gmeTableContent.transform.childCount * 19.5f);
        gmeTableContent.GetComponent<GridLayoutGroup>().cellSize =
            new Vector2(55 + labObjTable.columns.Count * 65, 19.5f);

        //另外根据是否开启上下边框 设置上下边框
        DealTopBottomLine();

        //处理内部竖线
        DealPanelVLine();

        // Cleared only after all rows and lines exist, so the whole rebuild, including every
        // Toggle.isOn assignment, runs with ChangeToggle disabled.
        isStarting = false;
    }
    /// <summary>
    /// Runs every frame: it clamps the scroll offsets, mirrors the panel's size and pose into the
    /// model, and rebuilds all border and separator lines, so they always follow the current
    /// content position.
    /// </summary>
    private void Update()
    {
        //if 表格主体右侧边框 小于 viewport右侧边框
        if (gmeTableContent.GetComponent<RectTransform>().rect.width + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x
            < gmeScrollView.GetComponent<RectTransform>().rect.width)
        {
            //表格主体右侧与viewport对齐
            gmeTableContent.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(gmeScrollView.GetComponent<RectTransform>().rect.width - gmeTableContent.GetComponent<RectTransform>().rect.width,
                    gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y);

            //if 表格主体比viewport窄 则左侧对齐
            if (gmeTableContent.GetComponent<RectTransform>().rect.width < gmeScrollView.GetComponent<RectTransform>().rect.width)
            {
                // Example: a scroll view 300 wide with content 250 wide at x = -20 has its right
                // edge at 230 < 300, so x moves to 50; because 250 < 300, x then becomes 0,
                // pinning narrow content to the left.
                gmeTableContent.GetComponent<RectTransform>().anchoredPosition =
                    new Vector2(0, gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y);
            }
        }

        //if 表格主体下边框 小于 viewport下侧边框
        if (gmeTableContent.GetComponent<RectTransform>().rect.height - gmeTableContent.GetComponent<RectTransform>().anchoredPosition.y
            < gmeScrollView.GetComponent<RectTransform>().rect.height)
        {
            // y is capped at content height minus view height. Example: content 500 high in a
            // 200-high view at y = 350 gives 500 - 350 = 150 < 200, so y becomes 300 and the
            // content's bottom meets the view's bottom.
            gmeTableContent.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x,
                    gmeTableContent.GetComponent<RectTransform>().rect.height
                        - gmeScrollView.GetComponent<RectTransform>().rect.height);

            //if 表格主体比viewport矮 则上侧对齐
            if (gmeTableContent.GetComponent<RectTransform>().rect.height < gmeScrollView.GetComponent<RectTransform>().rect.height)
            {
                // Content shorter than the view, e.g. 78 high in a 200-high view, first gets y =
                // -122 from the cap and then ends at 0.
                gmeTableContent.GetComponent<RectTransform>().anchoredPosition =
                    new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x,
                        0);
            }
        }

        //表格大小变化
        labObjTable.fWidth = gameObject.GetComponent<RectTransform>().rect.width;
        labObjTable.fHeight = gameObject.GetComponent<RectTransform>().rect.height;



        // Both are world-space values of this transform, refreshed each frame.
        labObjTable.position0 = transform.position;
        labObjTable.eulerAngles0 = transform.eulerAngles;

        //标题区跟随表格主体横向移动
        gmePanelTableTop.GetComponent<RectTransform>().anchoredPosition =
            new Vector2(gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x,
                gmePanelTableTop.GetComponent<RectTransform>().anchoredPosition.y);

        //处理内部竖线
        DealPanelVLine();

        //处理标题（背景）的上下两边线
        DealTopBottomLine();
    }

    /// <summary>
    /// Clears the selection on every row: it resets isSelected, destroys any LineBGColorSelect
    /// child and sets the line's own Image to the fixed color below. Destroy is deferred to the end
    /// of the frame, so a lookup later in the same frame can still find the highlight object.
    /// </summary>
    public void SelectNull()
    {
        //取消全选
        for (int i = 0; i < gmeTableContent.transform.childCount; ++i)
        {
            // Every child of the content must carry PanelTableObjectLine_S; for a child without
            // it, GetComponent returns null and this line throws.
            gmeTableContent.transform.GetChild(i).gameObject.GetComponent<PanelTableObjectLine_S>().isSelected = false;

            GameObject goLineSelectSource = Lab3D.GetChildGameObjectByName(gmeTableContent.transform.GetChild(i).gameObject, "LineBGColorSelect");
            if (goLineSelectSource != null)
            {
                UnityEngine.Object.Destroy(goLineSelectSource);
            }

            //序号栏白字
            gmeTableContent.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color(0.14117648f, 0.14117648f, 0.14117648f, 0.5019608f);
        }
    }

    /// <summary>
    /// Scans from the top and deletes only the first selected row. The row's child index doubles as
    /// its record index, which relies on the content children and recordDatas sharing the same
    /// order.
    /// </summary>
    public void DeleteSelectedLine()
    {
        for (int iRow = 0; iRow < gmeTableContent.transform.childCount; ++iRow)
        {
            if (gmeTableContent.transform.GetChild(iRow).gameObject.GetComponent<PanelTableObjectLine_S>().isSelected)
            {
                //删除一行R数据
                for (int iCol = 0; iCol < labObjTable.columns.Count; ++iCol)
                {

                    // Removing the row from every column keeps all recordDatas lists the same
                    // length. The line object is then destroyed with DestroyImmediate, so
                    // childCount already excludes it when size and numbering are recomputed below.
                    labObjTable.columns[iCol].recordDatas.RemoveAt(iRow);
                }

                //删除一行包括行号的对象
                UnityEngine.Object.DestroyImmediate(gmeTableContent.transform.GetChild(iRow).gameObject);

                //gmeTableContent.GetComponent<RectTransform>().sizeDelta 重置
                gmeTableContent.GetComponent<RectTransform>().sizeDelta =
                    new Vector2(55 + 65 * labObjTable.columns.Count, gmeTableContent.transform.childCount * 19.5f);
                //序号需重置
                for (int iRowFrom = 0; iRowFrom < gmeTableContent.transform.childCount; ++iRowFrom)
                {
                    //重置序号对象的“行数” 对应行【序号】要重新计算
                    gmeTableContent.transform.GetChild(iRowFrom).GetComponent<PanelTableObjectLine_S>().index = iRowFrom;

                    // Renumbering from 0 keeps each line's index equal to its child index and
                    // keeps labels 1-based. Example: deleting the second of five rows relabels the
                    // old rows 3 to 5 as 2 to 4.
                    Lab3D.GetChildGameObjectByName(gmeTableContent.transform.GetChild(iRowFrom).gameObject, "TextXuHao").GetComponent<Text>().text =
                        (iRowFrom + 1).ToString();

                    //设置序列色色彩
                    Lab3D.GetChildGameObjectByName(gmeTableContent.transform.GetChild(iRowFrom).gameObject, "TextXuHao").GetComponent<Text>().color =
                        labObjTable.ColXuHaoFont;


                }

                // Border and separator heights depend on the new row count, so both are redrawn
                // before returning.
                DealTopBottomLine();

                //竖线设置(删除一行默认是整区改变 暂时不考虑只改变单边风格色的情况）
                DealPanelVLine();

                //每次只删除一个选中的行
                return;

            }
        }
    }

    /// <summary>
    /// Empties every column's data, destroys all line objects and reruns Start, which rebuilds the
    /// headers and, with zero records, no rows.
    /// </summary>
    public void DeleteAllLine()
    {


        //只更改数据
        for (int iCol = 0; iCol < labObjTable.columns.Count; ++iCol)
        {
            labObjTable.columns[iCol].recordDatas.Clear();
        }

        //重刷行对象队列 
        for (int iRow = 0; iRow < gmeTableContent.transform.childCount; ++iRow)
        {
            //删除一行包括行号的对象
            UnityEngine.Object.DestroyImmediate(gmeTableContent.transform.GetChild(iRow).gameObject);

            // DestroyImmediate moves the next child to index 0, so this decrement holds iRow at 0
            // until the content is empty.
            iRow--;
        }

        // Start also resets the content position and size, reapplies colors and redraws the lines.
        Start();

    }

    /// <summary>
    /// Applies one row's checkbox state. index is both the record index in every column and the
    /// child index of the line under the content. Recoloring follows Start's rules: gray when
    /// unchecked, otherwise the index font color and each column's font color.
    /// </summary>
    public void ChangeToggle(int index, bool isOn)
    {
        //调整相应数据
        //在start中修改一行toggle 这个函数也会被执行 此时不处理
        if(isStarting)
        {
            return;
        }

        //修改某一个R数据对应的isOn 每行对应每个原子的每个整数R数据项的isOn 都是一样的
        for (int iCol = 0; iCol < labObjTable.columns.Count; ++iCol)
        {
            // isOn is kept identical across columns, so column 0 can stand for the whole row in
            // Start.
            labObjTable.columns[iCol].recordDatas[index].isOn = isOn;
        }

        for (int iChild = 0; iChild < gmeTableContent.transform.GetChild(index).gameObject.transform.childCount; ++iChild)
        {
            GameObject goTextData = gmeTableContent.transform.GetChild(index).gameObject.transform.GetChild(iChild).gameObject;

            if (goTextData.GetComponent<Text>() == null)
            {
                continue;
            }

            //勾选上或者取消
            if (isOn)
            {
                //针对对应行各个单元格的数据 修改其前景色
                if (goTextData.name == "TextXuHao")
                {
                    //序号单元格取消灰色
                    goTextData.GetComponent<Text>().color = labObjTable.ColXuHaoFont;
                }
                else if (goTextData.name.StartsWith("TextData_"))
                {
                    //这样前提是TextData_后面对应单元格的index和标题列表对应 至少前面从0开始计数是这样的
                    string strDataIndex = goTextData.name.Substring(goTextData.name.LastIndexOf("_") + 1, goTextData.name.Length - goTextData.name.LastIndexOf("_") - 1);
                    // Same name-to-column parse as in Start; the suffix must be a valid column
                    // index or int.Parse and the list lookup fail.
                    goTextData.GetComponent<Text>().color = labObjTable.columns[int.Parse(strDataIndex)].ColFont;
                }
            }
            else
            {
                //显示灰色
                goTextData.GetComponent<Text>().color = new Color(0.5f, 0.5f, 0.5f);
            }
        }
    }

    //弹出表格设置
    public void OnButtonSettingClick()
    {
        // Opens at most one settings panel: it searches Main/Canvas_Objects for a child whose name
        // starts with PanelTableObjectSetting_S and creates one only when none exists.
        GameObject goCanvas = GameObject.Find("Main/Canvas_Objects");

        if (null == Lab3D.GetChildGameObjectStartsWith(goCanvas, "PanelTableObjectSetting_S"))
        {
            GameObject goTableSetting = Instantiate(Resources.Load("OnePanelObject/Table/TableObjectSetting_4.0"), Vector3.zero, Quaternion.identity) as GameObject;

            // This exact name is what the check above finds on the next click.
            goTableSetting.name = "PanelTableObjectSetting_S";

            goTableSetting.transform.SetParent(goCanvas.transform);
            goTableSetting.transform.localScale = new Vector3(1f, 1f, 1f);
            // Screen.width / 2 is integer division, so 1920 by 1080 gives (960, 540); the position
            // is set after parenting.
            goTableSetting.transform.position = new Vector3(Screen.width / 2, Screen.height / 2, 0);

            // The panel receives the same model instance and this panel's GameObject, so it works
            // on this table's data and object.
            goTableSetting.GetComponent<_PanelTableObjectSetting_S>().labObjTable = labObjTable;
            goTableSetting.GetComponent<_PanelTableObjectSetting_S>().gmePanelTableObject = gameObject;
        }

    }
    //记录数据
    public void OnButtonRecordClick()
    {
        //记录数据
        LabObjectTable.Column.RecordData goColRecord;

        // After the append, this holds column 0's record count, which is both the new row's
        // 1-based label and, minus one, its record index; 4 existing records give 5 and 4.
        int iRecordCount = 0;

        for (int iCol = 0; iCol < labObjTable.columns.Count; ++iCol)
        {
            goColRecord = new LabObjectTable.Column.RecordData();

            //咨询数值LabProgram.BLs
            int iBLIndex = LabProgram.NameToIndex(labObjTable.columns[iCol].strBLName);
            float fBLValue;
            // strBLName is mapped to an index into LabProgram.BLs and that entry's strValue is
            // parsed as float; float.TryParse without a provider uses the current culture.
            if (iBLIndex != -1 && float.TryParse(LabProgram.BLs[iBLIndex].strValue, out fBLValue))
            {
                goColRecord.fData = fBLValue;
            }
            else
            {
                //找不到或无法解析时记0
                goColRecord.fData = 0.0f;
            }
            // New records start checked, matching the Toggle set on the new line below.
            goColRecord.isOn = true;

            //某一列添加数据 （所有列数据结构相同）
            labObjTable.columns[iCol].recordDatas.Add(goColRecord);

            if (0 == iCol)
            {
                iRecordCount = labObjTable.columns[0].recordDatas.Count;
            }
        }

        //生成一行（包括toggle、序号文本）
        GameObject goTableLine = Instantiate(Resources.Load("OnePanelObject/Table/TableLine0"),
            new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        // The name and index use the new last record index, the same values Start would assign on
        // a rebuild.
        goTableLine.name = "TableLine0_" + (labObjTable.columns[0].recordDatas.Count - 1).ToString();
        goTableLine.transform.SetParent(gmeTableContent.transform);
        goTableLine.transform.localScale = new Vector3(1f, 1f, 1f);
        goTableLine.GetComponent<PanelTableObjectLine_S>().gmeContent = gameObject;
        goTableLine.GetComponent<PanelTableObjectLine_S>().index = labObjTable.columns[0].recordDatas.Count - 1;
        goTableLine.GetComponent<PanelTableObjectLine_S>().labObjTable = labObjTable;

        //序号 颜色调整
        if (labObjTable.isDrawLine)
        {
            Lab3D.GetChildGameObjectByName(goTableLine, "ImageXuHao").GetComponent<Image>().color =
                new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
        }
        else
        {
            Lab3D.GetChildGameObjectByName(goTableLine, "ImageXuHao").GetComponent<Image>().color =
                new Color(0, 0, 0, 0);
        }

        Lab3D.GetChildGameObjectByName(goTableLine, "Toggle").GetComponent<Toggle>().isOn = true;

        //行标
        Lab3D.GetChildGameObjectByName(goTableLine, "TextXuHao").GetComponent<Text>().text = iRecordCount.ToString();

        //序号 前景色
        Lab3D.GetChildGameObjectByName(goTableLine, "TextXuHao").GetComponent<Text>().color = labObjTable.ColXuHaoFont;

        //序号 背景
        Lab3D.GetChildGameObjectByName(goTableLine, "ImageXuHao").GetComponent<Image>().color = labObjTable.ColXuHaoBG;

        // Cells are built the same way and at the same x positions as in Start, reading the record
        // just appended at iRecordCount - 1.
        for (int iCol = 0; iCol < labObjTable.columns.Count; ++iCol)
        {
            //生成一数值背景矩形
            GameObject goRecordDataColor = Instantiate(Resources.Load("OnePanelObject/Table/TextDataItemBG"),
                new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            goRecordDataColor.name = "TextDataColor_" + iCol;
            goRecordDataColor.transform.SetParent(goTableLine.transform);
            goRecordDataColor.transform.localScale = new Vector3(1f, 1f, 1f);
            goRecordDataColor.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + iCol * 65, -10.5f);
            //应用数据
            goRecordDataColor.GetComponent<Image>().color = labObjTable.columns[iCol].ColBG;

            //生成一数值矩形
            GameObject goRecordData = Instantiate(Resources.Load("OnePanelObject/Table/TextDataItem"),
                new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            goRecordData.name = "TextData_" + iCol;
            goRecordData.transform.SetParent(goTableLine.transform);
            goRecordData.transform.localScale = new Vector3(1f, 1f, 1f);
            goRecordData.transform.GetComponent<RectTransform>().anchoredPosition = new Vector2(55 + iCol * 65, -10.0f);
            //应用数据
            goRecordData.GetComponent<Text>().text = labObjTable.columns[iCol].recordDatas[iRecordCount - 1].fData.ToString("F2");
            goRecordData.GetComponent<PanelTableLine_TextData_S>().gmeTableLine = goTableLine;
            goRecordData.GetComponent<PanelTableLine_TextData_S>().iRow = iRecordCount - 1;
            goRecordData.GetComponent<PanelTableLine_TextData_S>().iCol = iCol;
            goRecordData.GetComponent<PanelTableLine_TextData_S>().labObjTable = labObjTable;
            goRecordData.GetComponent<Text>().color = labObjTable.columns[iCol].ColFont;


        }

        //改变表格容器大小
        //已经添加行条目后再取大小
        gmeTableContent.GetComponent<RectTransform>().sizeDelta =
       new Vector2(55 + 65 * labObjTable.columns.Count, gmeTableContent.transform.childCount * 19.5f);

        // Borders and separators are redrawn for the taller content.
        DealTopBottomLine();

        DealPanelVLine();

    }

    /// <summary>
    /// Places the two horizontal rules: the top one at y = 30 and the bottom one under the last
    /// row. Both are as wide as the content and shifted by its horizontal scroll offset.
    /// </summary>
    void DealTopBottomLine()
    {
        float fY;

        //不画线时上下两条线移出显示区
        if (!labObjTable.isDrawLine)
        {
            // Returns early, so the size and color from the last drawing are left unchanged.
            gmePanelBottomLine.GetComponent<UnityEngine.RectTransform>().anchoredPosition =
                new Vector2(0, 100);

            gmePanelTopLine.GetComponent<UnityEngine.RectTransform>().anchoredPosition =
                new Vector2(0, 100);
            return;
        }

        gmePanelBottomLine.GetComponent<UnityEngine.RectTransform>().sizeDelta = 
            new Vector2(gmeTableContent.GetComponent<UnityEngine.RectTransform>().rect.width, 1);

        //下线 位置 设置 y < 30 - 表格范围 - 表格下移量 min y < 0
        fY = -(gmeTableContent.GetComponent<UnityEngine.RectTransform>().anchoredPosition.y
            + gmeTableContent.GetComponent<RectTransform>().rect.height);//这个y值只能向下

        //超过viewport的高度则下线停在viewport底部
        if (fY < -gmeViewPort.GetComponent<RectTransform>().rect.height)
        {
            // Example: content at y = 0 with height 78 gives fY = -78, which fits a 200-high
            // viewport; content 500 high scrolled to y = 100 gives -600, clamped to -200 so the
            // rule stays at the viewport bottom.
            fY = -gmeViewPort.GetComponent<RectTransform>().rect.height;
        }

        gmePanelBottomLine.GetComponent<RectTransform>().anchoredPosition =
          new Vector2(
              gmeTableContent.GetComponent<UnityEngine.RectTransform>().anchoredPosition.x,
          fY);

        // The color is the title font RGB times 0.8 with its alpha, e.g. (1,1,1,1) gives
        // (0.8,0.8,0.8,1); the vertical separators use the same color.
        gmePanelBottomLine.GetComponent<UnityEngine.UI.Image>().color =
            new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);

        gmePanelTopLine.GetComponent<UnityEngine.RectTransform>().sizeDelta =
            new Vector2(gmeTableContent.GetComponent<UnityEngine.RectTransform>().rect.width, 1);

        //上线 位置 根据 表格内容横向移动量设置
        gmePanelTopLine.GetComponent<RectTransform>().anchoredPosition =
          new Vector2(
              gmeTableContent.GetComponent<UnityEngine.RectTransform>().anchoredPosition.x,
          30.0f);

        gmePanelTopLine.GetComponent<UnityEngine.UI.Image>().color =
            new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
    }

    //设置表格内部竖线
    void DealPanelVLine()
    {
        // Rebuilds the vertical separators from scratch on each call: old clones are destroyed,
        // then, when lines are enabled, columns.Count + 2 new ones are cloned from
        // gmePanelVLineSource, each 0.8 wide.
        float height; float width = 0.8f;

        //删除所有旧竖线
        for (int i = gmePanelVLines.transform.childCount - 1; i >= 0; --i)
        {
            // Reverse order and immediate destruction, for the same reason as the clearing loops
            // in Start.
            DestroyImmediate(gmePanelVLines.transform.GetChild(i).gameObject);
        }

        //不画线时只清除
        if (!labObjTable.isDrawLine)
        {
            return;
        }

        // Height spans the 30-unit header plus 19.5 per row, capped at 30 plus the scroll view
        // height; 4 rows give 108, while 40 rows (810) in a 200-high view give 230.
        height = 30 + gmeTableContent.transform.childCount * 19.5f;

        //超过viewport时只填充到viewport高度
        if (height - 30 > gmeScrollView.GetComponent<RectTransform>().rect.height)
        {
            height = 30 + gmeScrollView.GetComponent<RectTransform>().rect.height;
        }

        //最左一竖线
        {
            GameObject goVLine = GameObject.Instantiate(gmePanelVLineSource, Vector3.zero,
                gmePanelVLineSource.transform.rotation);
            goVLine.transform.SetParent(gmePanelVLines.transform);
            goVLine.transform.localScale = new Vector3(1, 1, 1);
            goVLine.GetComponent<Image>().color = 
                new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            goVLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
            // Every separator sits at y = 30 and adds the content's x offset, so the separators
            // scroll sideways with the rows.
            goVLine.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(0 + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 30);
        }

        for (int i = 0; i < labObjTable.columns.Count; ++i)
        {
            GameObject goVLine = GameObject.Instantiate(gmePanelVLineSource, Vector3.zero,
                gmePanelVLineSource.transform.rotation);
            goVLine.transform.SetParent(gmePanelVLines.transform);
            goVLine.transform.localScale = new Vector3(1, 1, 1);
            goVLine.GetComponent<Image>().color = 
                new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            goVLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
            // Example with 3 columns: the left edge is at 0, the column starts are at 55, 120 and
            // 185, and the right edge is at 250, matching the cell positions in Start.
            goVLine.GetComponent<RectTransform>().anchoredPosition =
                /*起始位置 序号与第一项数据间隔后开始+ i*矩阵 单元格宽度*/
                new Vector2(55 + 65 * i + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 30);

        }

        //最后一竖线
        {
            GameObject goVLine = GameObject.Instantiate(gmePanelVLineSource, Vector3.zero,
                gmePanelVLineSource.transform.rotation);
            goVLine.transform.SetParent(gmePanelVLines.transform);
            goVLine.transform.localScale = new Vector3(1, 1, 1);
            goVLine.GetComponent<Image>().color = 
            new Color(labObjTable.ColTitleFont.r * 0.8f, labObjTable.ColTitleFont.g * 0.8f, labObjTable.ColTitleFont.b * 0.8f, labObjTable.ColTitleFont.a);
            goVLine.GetComponent<RectTransform>().sizeDelta = new Vector2(width, height);
            goVLine.GetComponent<RectTransform>().anchoredPosition =
                new Vector2(55 + 65 * labObjTable.columns.Count + gmeTableContent.GetComponent<RectTransform>().anchoredPosition.x, 30);
        }

    }

    /// <summary>
    /// Copies the table as tab-separated text. The first line holds 序号 and the column names; each
    /// record then gets a line with its 1-based number and each value formatted by
    /// Lab3D.strNumberRule. Lines are joined with CRLF, with none after the last.
    /// </summary>
    public void OnButtonCopyClick()
    {
        TextEditor te = new TextEditor();
        te.text = "";

        // With no columns the text stays empty, and the empty string is still copied.
        if (labObjTable.columns.Count > 0)
        {
            //序号列标题
            te.text += "序号\t";

            //列名
            for (int iCol = 0; iCol < labObjTable.columns.Count; ++iCol)
            {
                // The last column is written without a trailing tab, and then the loop ends.
                if (iCol == labObjTable.columns.Count - 1)
                {
                    te.text += labObjTable.columns[iCol].strShowName;
                    break;
                }
                te.text = te.text + labObjTable.columns[iCol].strShowName + "\t";

            }
            te.text += "\r\n";

            //检查数据序号
            for (int iRecIndex = 0; iRecIndex < labObjTable.columns[0].recordDatas.Count; ++iRecIndex)
            {
                // Example with columns A and B and two records: the header line, then 1 TAB value
                // TAB value, then 2 TAB value TAB value.
                te.text = te.text + (iRecIndex + 1) + "\t";

                for (int iCol = 0; iCol < labObjTable.columns.Count; ++iCol)
                {
                    if (iCol == labObjTable.columns.Count - 1)
                    {
                        te.text = te.text + labObjTable.columns[iCol].recordDatas[iRecIndex].fData.ToString(Lab3D.strNumberRule);//需要设置相应的数据格式
                        break;
                    }
                    te.text = te.text + labObjTable.columns[iCol].recordDatas[iRecIndex].fData.ToString(Lab3D.strNumberRule) + "\t";//需要设置相应的数据格式
                }

                //最后一行不加多余的"\r\n"
                if (iRecIndex != labObjTable.columns[0].recordDatas.Count - 1)
                {
                    te.text += "\r\n";
                }
            }
        }

        // OnFocus selects the whole text, so Copy puts all of it on the system clipboard.
        te.OnFocus();
        te.Copy();
    }

    /// <summary>
    /// Removes the model that Awake added to Lab3D.labObjs.
    /// </summary>
    void OnDestroy()
    {
        
        //原子名Object和对应数据类，移出静态数据列表
        
        Lab3D.labObjs.Remove(labObjTable);
        
    }

}
