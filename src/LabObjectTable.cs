/*
 * Holds the settings and recorded data of a table object: auto-record timing, row count, size,
 * header and index-column colours, position, and a list of columns that each carry their own
 * colours and a list of values. SubCopy deep-copies another table's settings into this one,
 * SubSave writes them to a binary stream, and SubLoad reads them back in exactly the order SubSave
 * wrote them. Any field added to one of the three must be added to the others at the same point,
 * or every later value in a saved stream is read from the wrong bytes. A copy always starts with
 * isRecording false, while SubLoad restores the saved flag.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;



public class LabObjectTable : LabObject
{
    public bool isAutoRecord;                       //是否自動定時記錄
    public float fTimeStep = 1;                     //自動記錄的時間間隔

    public bool isRecording;                                //是否正在記錄

    public int iRowCount = 500;                             //表格記錄的筆數

    public float fWidth = 500 + 50;                        //整體表格的寬
    public float fHeight = 500;                            //整體表格的高

    public Color ColTitleBG = Color.green;                      //表頭顏色
    public Color ColTitleFont = Color.black;

    public Color ColXuHaoBG = Color.yellow;                     //序號顏色
    public Color ColXuHaoFont = Color.black;

    public bool isDrawLine = true;                          //是否顯示框線

    public Vector2 anchoredPosition = new Vector2(0, 0);            //於父體座標下位置

    public List<Column> columns = new List<Column>();     //各行資訊

    /// <summary>
    /// One table column: the header text, its unit, the strBLName value, colours, and its own list
    /// of values. The three strings start as null.
    /// </summary>
    public class Column
    {
        public string strShowName;                                      //要顯示的表頭名稱
        public string strShowDW;                                        //要失規名稱後面的單位
        public string strBLName;                                        //商列對應的實際名稱

        public Color ColBG = Color.grey;                                //背景顏色
        public Color ColFont = Color.black;                             //字形顏色

        public List<RecordData> recordDatas = new List<RecordData>();   //資料集

        /// <summary>
        /// One stored value with its own format string and isOn flag. strFormat defaults to an
        /// empty string, so a record can be saved even if no format was ever set.
        /// </summary>
        public class RecordData
        {
            public float fData;                                 //欲記錄的資料，
            public string strFormat = "";                       //小數顯示格式            "F5"
            public bool isOn;                                   //是否要記錄此項資訊
            public RecordData() { }
        }
    }



#region    SubFunctions
    /// <summary>
    /// Deep-copies every setting and column from another table. If from is not a LabObjectTable,
    /// the as-cast yields null and the first field access throws NullReferenceException.
    /// </summary>
    public override void SubCopy(LabObject from)
    {
        LabObjectTable lt = from as LabObjectTable;

        isAutoRecord = lt.isAutoRecord;
        fTimeStep = lt.fTimeStep;

        // Not copied: the new table always starts out not recording.
        isRecording = false;

        iRowCount = lt.iRowCount;

        fWidth = lt.fWidth;
        fHeight = lt.fHeight;

        // Color and Vector2 are structs, so a plain assignment would copy them too; building new
        // values gives the same result.
        ColTitleBG = new Color(lt.ColTitleBG.r, lt.ColTitleBG.g, lt.ColTitleBG.b, lt.ColTitleBG.a);
        ColTitleFont = new Color(lt.ColTitleFont.r, lt.ColTitleFont.g, lt.ColTitleFont.b, lt.ColTitleFont.a);
        ColXuHaoBG = new Color(lt.ColXuHaoBG.r, lt.ColXuHaoBG.g, lt.ColXuHaoBG.b, lt.ColXuHaoBG.a);
        ColXuHaoFont = new Color(lt.ColXuHaoFont.r, lt.ColXuHaoFont.g, lt.ColXuHaoFont.b, lt.ColXuHaoFont.a);
        
        anchoredPosition = new Vector2(lt.anchoredPosition.x, lt.anchoredPosition.y);

        // Cleared first so the copy replaces this table's columns rather than appending to them.
        columns.Clear();
        int iOriCount = lt.columns.Count;
        for (int a = 0; a < iOriCount; a++)
        {
            Column c = new Column();
            c.strShowName = lt.columns[a].strShowName;
            c.strShowDW = lt.columns[a].strShowDW;

            c.strBLName = lt.columns[a].strBLName;

            c.ColBG = new Color(lt.columns[a].ColBG.r, lt.columns[a].ColBG.g, lt.columns[a].ColBG.b, lt.columns[a].ColBG.a);
            c.ColFont = new Color(lt.columns[a].ColFont.r, lt.columns[a].ColFont.g, lt.columns[a].ColFont.b, lt.columns[a].ColFont.a);

            // Each record is rebuilt as a new object, so the two tables share no RecordData and
            // editing one leaves the other unchanged.
            int iOriRecordCount = lt.columns[a].recordDatas.Count;
            for (int b = 0; b < iOriRecordCount; b++)
            {
                Column.RecordData cd = new Column.RecordData();

                cd.fData = lt.columns[a].recordDatas[b].fData;

                cd.strFormat = lt.columns[a].recordDatas[b].strFormat;

                cd.isOn = lt.columns[a].recordDatas[b].isOn;

                c.recordDatas.Add(cd);
            }

            columns.Add(c);
        }
    }
    /// <summary>
    /// Writes the binary layout that SubLoad reads. Bools take 1 byte and floats and ints 4 each,
    /// so the part before the first column is 1+4+1+4+4+4 = 18 bytes, plus 64 for four colours, 8
    /// for the position and 4 for the column count: 94 bytes.
    /// </summary>
    public override void SubSave(BinaryWriter bw)
    {
        bw.Write(isAutoRecord);
        bw.Write(fTimeStep);

        bw.Write(isRecording);

        bw.Write(iRowCount);

        bw.Write(fWidth);
        bw.Write(fHeight);

        // Each colour is stored as four floats in r, g, b, a order; SubLoad rebuilds it in the
        // same order.
        bw.Write(ColTitleBG.r);
        bw.Write(ColTitleBG.g);
        bw.Write(ColTitleBG.b);
        bw.Write(ColTitleBG.a);

        bw.Write(ColTitleFont.r);
        bw.Write(ColTitleFont.g);
        bw.Write(ColTitleFont.b);
        bw.Write(ColTitleFont.a);

        bw.Write(ColXuHaoBG.r);
        bw.Write(ColXuHaoBG.g);
        bw.Write(ColXuHaoBG.b);
        bw.Write(ColXuHaoBG.a);

        bw.Write(ColXuHaoFont.r);
        bw.Write(ColXuHaoFont.g);
        bw.Write(ColXuHaoFont.b);
        bw.Write(ColXuHaoFont.a);

        bw.Write(anchoredPosition.x);
        bw.Write(anchoredPosition.y);

        // The count comes before the items so SubLoad knows how many columns to read.
        bw.Write(columns.Count);

        for (int a = 0; a < columns.Count; a++)
        {
            // BinaryWriter throws on a null string, and these three names have no default, so
            // they must be set before saving.
            bw.Write(columns[a].strShowName);
            bw.Write(columns[a].strShowDW);

            bw.Write(columns[a].strBLName);

            bw.Write(columns[a].ColBG.r);
            bw.Write(columns[a].ColBG.g);
            bw.Write(columns[a].ColBG.b);
            bw.Write(columns[a].ColBG.a);

            bw.Write(columns[a].ColFont.r);
            bw.Write(columns[a].ColFont.g);
            bw.Write(columns[a].ColFont.b);
            bw.Write(columns[a].ColFont.a);

            // Each record takes 4 bytes for fData, a length-prefixed string and 1 byte for isOn;
            // with strFormat "F5" that is 4 + 1 + 2 + 1 = 8 bytes.
            bw.Write(columns[a].recordDatas.Count);

            for (int b = 0; b < columns[a].recordDatas.Count; b++)
            {
                bw.Write(columns[a].recordDatas[b].fData);

                bw.Write(columns[a].recordDatas[b].strFormat);

                bw.Write(columns[a].recordDatas[b].isOn);
            }
        }

    }
    /// <summary>
    /// Reads the fields in exactly SubSave's order. A stream that ends early makes BinaryReader
    /// throw EndOfStreamException, leaving this table partly overwritten.
    /// </summary>
    public override void SubLoad(BinaryReader br)
    {
        isAutoRecord = br.ReadBoolean();
        fTimeStep = br.ReadSingle();

        isRecording = br.ReadBoolean();

        iRowCount = br.ReadInt32();

        fWidth = br.ReadSingle();
        fHeight = br.ReadSingle();

        float r = br.ReadSingle();
        float g = br.ReadSingle();
        float b = br.ReadSingle();
        float a = br.ReadSingle();
        ColTitleBG = new Color(r, g, b, a);

        r = br.ReadSingle();
        g = br.ReadSingle();
        b = br.ReadSingle();
        a = br.ReadSingle();
        ColTitleFont = new Color(r, g, b, a);

        r = br.ReadSingle();
        g = br.ReadSingle();
        b = br.ReadSingle();
        a = br.ReadSingle();
        ColXuHaoBG = new Color(r, g, b, a);

        r = br.ReadSingle();
        g = br.ReadSingle();
        b = br.ReadSingle();
        a = br.ReadSingle();
        ColXuHaoFont = new Color(r, g, b, a);

        float x = br.ReadSingle();
        float y = br.ReadSingle();
        anchoredPosition = new Vector2(x, y);

        // Cleared so loading replaces the existing columns instead of adding to them.
        columns.Clear();
        // A count of zero or less skips the loop and leaves the table with no columns.
        int iColumnCount = br.ReadInt32();
        for (int i = 0; i < iColumnCount; i++)
        {
            Column c = new Column();
            c.strShowName = br.ReadString();
            c.strShowDW = br.ReadString();
            c.strBLName = br.ReadString();

            r = br.ReadSingle();
            g = br.ReadSingle();
            b = br.ReadSingle();
            a = br.ReadSingle();
            c.ColBG = new Color(r, g, b, a);

            r = br.ReadSingle();
            g = br.ReadSingle();
            b = br.ReadSingle();
            a = br.ReadSingle();
            c.ColFont = new Color(r, g, b, a);

            int iRecordCount = br.ReadInt32();
            // Named a2 because a already holds the alpha value read just above.
            for (int a2 = 0; a2 < iRecordCount; a2++)
            {
                Column.RecordData cd = new Column.RecordData();
                cd.fData = br.ReadSingle();

                cd.strFormat = br.ReadString();
                cd.isOn = br.ReadBoolean();

                c.recordDatas.Add(cd);
            }

            columns.Add(c);
        }

    }
#endregion
}
