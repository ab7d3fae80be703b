/*
 * Handles clicks on a table cell label. The first click on an unselected row only selects the row.
 * A click on a row that is already selected opens an edit box over the cell. The box is found by
 * name under the row or created from a prefab. It then gets the cell's row, column, table and
 * label, is moved beside the label, and is filled with the label's text and focused.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelTableLine_TextData_S : MonoBehaviour
{
    public GameObject gmeTableLine;
    public int iRow;
    public int iCol;
    public LabObjectTable labObjTable;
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
        // The early return means that editing needs two clicks: one to select the row and one to
        // open the box.
        if (gmeTableLine.GetComponent<PanelTableObjectLine_S>().isSelected == false)
        {
            gmeTableLine.GetComponent<PanelTableObjectLine_S>().OnPointDown();
            return;
        }
        // The name lookup reuses an existing box, so a row holds at most one edit box; the name
        // assigned below must match this lookup.
        GameObject gmeInputField = Lab3D.GetChildGameObjectByName(gmeTableLine, "_PanelTableLine_InputField");
        if (gmeInputField == null)
        {
            gmeInputField = GameObject.Instantiate(Resources.Load("_panel/_PanelTableLine_InputField_S")
                , new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
            gmeInputField.name = "_PanelTableLine_InputField";
            gmeInputField.transform.SetParent(gmeTableLine.transform);
            // SetParent keeps the world transform by default, which can change the local scale, so
            // it is reset to 1 after parenting.
            gmeInputField.transform.localScale = new Vector3(1, 1, 1);
        }

        gmeInputField.GetComponent<PanelTableLine_InputField_S>().gmeTableLine = gmeTableLine;
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().labObjTable = labObjTable;
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().gmeTextData = this.gameObject;
        // strOld starts as the current label text so the edit script can tell when nothing was
        // changed.
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().strOld = this.gameObject.GetComponent<Text>().text;
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().iRow = iRow;
        gmeInputField.GetComponent<PanelTableLine_InputField_S>().iCol = iCol;
        // A label at anchored position (40, -10) puts the box at (42, -10).
        gmeInputField.GetComponent<RectTransform>().anchoredPosition = new Vector2(
            this.gameObject.GetComponent<RectTransform>().anchoredPosition.x + 2, 
            this.gameObject.GetComponent<RectTransform>().anchoredPosition.y);
        gmeInputField.GetComponent<InputField>().text = this.gameObject.GetComponent<Text>().text;
        // Activating the field gives it focus, so typing goes straight into it.
        gmeInputField.GetComponent<InputField>().ActivateInputField();
    }
}
