/*
 * Handles the edit box placed over one numeric table cell; the cell script fills its fields before
 * showing it. When editing ends, Escape removes the box. Unchanged text is ignored. Non-numeric
 * text brings up a message box. Otherwise the parsed float is written into the table, copied to
 * the cell label and flagged as a change.
 */
using UnityEngine;
using UnityEngine.UI;
public class PanelTableLine_InputField_S : MonoBehaviour
{
    public GameObject gmeTableLine;
    public int iRow;
    public int iCol;
    public LabObjectTable labObjTable;
    public GameObject gmeTextData;
    public string strOld;
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    public void OnPointDown()
    {
        Lab3D.isMouseCtrlButton = true;
        Debug.Log("有人点我,否则不要点我");

    }
    public void OnEndEdit()
    {
        // GetKeyDown is true only in the frame Escape was pressed, so the box is destroyed without
        // writing anything.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            print("KeyCode.Escape");
            Destroy(gameObject);
            return;
        }

        // strOld holds the label text from when the box opened, so leaving the text unchanged does
        // not set isChanged.
        if (this.gameObject.GetComponent<InputField>().text == strOld)
        {
            return;
        }

        float f2;
        // Text such as "abc" fails to parse, so the message box appears and both the table and the
        // label stay as they were.
        if (!float.TryParse(this.gameObject.GetComponent<InputField>().text, out f2))
        {
            Lab3D.ShowMessageBox("有问题,没有用", "请输入数字", 0, gameObject.GetComponent<InputField>());
            return;
        }

        Debug.Log("修改了行=" + labObjTable.name + "," + iRow + "," + iCol + "为");
        // The column comes first and then the row, so iCol picks the column and iRow picks the
        // record.
        labObjTable.columns[iCol].recordDatas[iRow].fData = f2;
        gmeTextData.GetComponent<Text>().text = this.gameObject.GetComponent<InputField>().text;
        // Refreshing strOld means that ending the edit again without typing anything is a no-op.
        strOld = gmeTextData.GetComponent<Text>().text;
        labObjTable.isChanged = true;
    }
}
