/*
 * Drives a settings panel for one curve object. Start finds the object through
 * Lab3D.lastSelectedGmeObjName, copies its settings into the panel's controls, and builds one list
 * row per curve. Add, Delete and Modify edit only the panel's own curves list and rows. SelectGme
 * keeps index, the row highlight and the per-curve editor in step. OnButtonApply writes everything
 * back to the curve object and restarts its display component. The list rows, the curves list and
 * index must stay parallel, because a row's child position is used directly as the curve index.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Lab3D.lastSelectedGmeObjName must name a LabObjectCurve before Start runs; otherwise the cast
/// gives null and the first member access throws.
/// </summary>
public class _PanelCurveObjectSetting_S : MonoBehaviour
{
    [MethodImpl(MethodImplOptions.NoInlining)]
    void Start()
    {
        labObjCurve = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName) as LabObjectCurve;
        // gmePanelCurveObject is kept so OnButtonApply can reach the _PanelCurveObject_S component
        // that draws this curve object.
        gmePanelCurveObject = labObjCurve.gmeObj;
        gmePanelLayer.SetActive(true);
        inputCurveName.text = labObjCurve.showName;
        inputFieldStrX.text = labObjCurve.strX;
        inputFieldStrY.text = labObjCurve.strY;
        inputFieldScaleX.text = labObjCurve.dScaleX.ToString();
        inputFieldScaleY.text = labObjCurve.dScaleY.ToString();
        imageBGColor.color = labObjCurve.colBG;
        imageFrontColor.color = labObjCurve.colFront;
        toggleIsDrawLine.isOn = labObjCurve.isShowGrid;
        toggleIsDrawSubLine.isOn = labObjCurve.isShowSubGrid;
        toggleIsAutoRecord.isOn = labObjCurve.isAuto;
        sliderScale.value = labObjCurve.fScale;
        // The order Center, Left, Right, Window, Gizmo = 0..4 must match the mapping in
        // OnButtonApply. Any other string leaves the dropdown at its current value.
        if (labObjCurve.strShowWhere == "Center")
        {
            dropdownListShow.value = 0;
        }
        else if (labObjCurve.strShowWhere == "Left")
        {
            dropdownListShow.value = 1;
        }
        else if (labObjCurve.strShowWhere == "Right")
        {
            dropdownListShow.value = 2;
        }
        else if (labObjCurve.strShowWhere == "Window")
        {
            dropdownListShow.value = 3;
        }
        else if (labObjCurve.strShowWhere == "Gizmo")
        {
            dropdownListShow.value = 4;
        }

        // curves receives the same Curve objects, not copies. Curve is a class, since Modify
        // assigns to fields through the list indexer. Edits made by Modify therefore reach
        // labObjCurve.curves before Apply, while adds and deletes reach it only when Apply copies
        // the list back.
        for (int i = 0; i < labObjCurve.curves.Count; i++)
        {
            curves.Add(labObjCurve.curves[i]);
        }

        // Destroy is deferred to the end of the frame, so childCount does not shrink during the
        // loop and every child left in the content is removed.
        for (int i = 0; i < gmeContent.transform.childCount; i++)
        {
            Destroy(gmeContent.transform.GetChild(i).gameObject);
        }

        if (curves.Count != 0)
        {
            for (int i = 0; i < curves.Count; i++)
            {
                // Each row is created from the Resources prefab and gets a back-reference to this
                // panel, so clicking a row can call SelectGme.
                GameObject gme = Instantiate(Resources.Load("_PanelCurveObjectSettingLine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
                gme.name = "Option" + i;
                gme.transform.SetParent(gmeContent.transform);
                gme.transform.localScale = new Vector3(1, 1, 1);
                gme.GetComponent<_PanelCurveObjectSettingLine_S>().gmePanelCurveObjectSetting = this.gameObject;
                gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
                Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = curves[i].strShowName;

                // Only the first row is highlighted and loaded into the editor; the other rows
                // keep the prefab's colour until SelectGme repaints them.
                if (i == 0)
                {
                    index = i;
                    gme.GetComponent<Image>().color = new Color(249 / 255f, 199 / 255f, 156 / 255f);
                    SetSelectedIndex(i);
                }
            }
        }
        else
        {
            // With no curves there is no SetSelectedIndex call, so the X/Y link lists are filled
            // here with "无" plus one "table/column" entry per column of every LabObjectTable.
            dropdownDataSource.value = 0;

            dropdownLinkX.options.Clear();
            dropdownLinkY.options.Clear();

            Dropdown.OptionData option = new Dropdown.OptionData();
            option.text = "无";
            dropdownLinkX.options.Add(option);
            dropdownLinkY.options.Add(option);

            for (int k = 0; k < Lab3D.labObjs.Count; k++)
            {
                if (Lab3D.labObjs[k].strClassName == "LabObjectTable")
                {
                    LabObjectTable labObjTable = Lab3D.labObjs[k] as LabObjectTable;
                    for (int v = 0; v < labObjTable.columns.Count; v++)
                    {
                        Dropdown.OptionData option2 = new Dropdown.OptionData();
                        option2.text = labObjTable.showName + "/" + labObjTable.columns[v].strShowName;
                        dropdownLinkX.options.Add(option2);
                        dropdownLinkY.options.Add(option2);
                    }
                }
            }
        }

        // The content height grows by 19.5 per row; for example, 4 curves give 78, which keeps the
        // scroll area sized to the rows.
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * curves.Count);
        gmeContent.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 0);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void Update()
    {
    }

    /// <summary>
    /// Rebuilds both link dropdowns when the data source changes. They always start with "无".
    /// Source 0 adds the table columns and selects draw type 2 (Bar). Any other source adds
    /// "&lt;option&gt;" and every LabProgram.BLs name and selects draw type 1 (Line). Both
    /// selections are then reset to the first entry.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnDataSourceTypeChanged()
    {
        dropdownLinkX.options.Clear();
        dropdownLinkY.options.Clear();

        Dropdown.OptionData optionNone = new Dropdown.OptionData();
        optionNone.text = "无";
        dropdownLinkX.options.Add(optionNone);
        dropdownLinkY.options.Add(optionNone);

        if (dropdownDataSource.value == 0)
        {
            dropdownDrawType.value = 2;

            for (int i = 0; i < Lab3D.labObjs.Count; i++)
            {
                if (Lab3D.labObjs[i].strClassName == "LabObjectTable")
                {
                    LabObjectTable labObjTable = Lab3D.labObjs[i] as LabObjectTable;
                    for (int j = 0; j < labObjTable.columns.Count; j++)
                    {
                        Dropdown.OptionData option = new Dropdown.OptionData();
                        option.text = labObjTable.showName + "/" + labObjTable.columns[j].strShowName;
                        dropdownLinkX.options.Add(option);
                        dropdownLinkY.options.Add(option);
                    }
                }
            }
        }
        else
        {
            dropdownDrawType.value = 1;

            Dropdown.OptionData optionFirst = new Dropdown.OptionData();
            optionFirst.text = "<option>";
            dropdownLinkX.options.Add(optionFirst);
            dropdownLinkY.options.Add(optionFirst);

            for (int i = 0; i < LabProgram.BLs.Count; i++)
            {
                Dropdown.OptionData option = new Dropdown.OptionData();
                option.text = LabProgram.BLs[i].name;
                dropdownLinkX.options.Add(option);
                dropdownLinkY.options.Add(option);
            }
        }

        dropdownLinkX.value = 0;
        dropdownLinkY.value = 0;
    }

    /// <summary>
    /// Loads curve i into the per-curve editor. It rebuilds the link lists the same way as
    /// OnDataSourceTypeChanged, but keeps the curve's own draw type instead of forcing one.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetSelectedIndex(int i)
    {
        inputFieldOneName.text = curves[i].strShowName;

        // Any source type other than "MainProgram" is shown as source 1.
        if (curves[i].strDataSourceType == "MainProgram")
        {
            dropdownDataSource.value = 0;
        }
        else
        {
            dropdownDataSource.value = 1;
        }

        dropdownLinkX.options.Clear();
        dropdownLinkY.options.Clear();

        Dropdown.OptionData optionNone = new Dropdown.OptionData();
        optionNone.text = "无";
        dropdownLinkX.options.Add(optionNone);
        dropdownLinkY.options.Add(optionNone);

        if (curves[i].strDataSourceType == "MainProgram")
        {
            for (int k = 0; k < Lab3D.labObjs.Count; k++)
            {
                if (Lab3D.labObjs[k].strClassName == "LabObjectTable")
                {
                    LabObjectTable labObjTable = Lab3D.labObjs[k] as LabObjectTable;
                    for (int v = 0; v < labObjTable.columns.Count; v++)
                    {
                        Dropdown.OptionData option2 = new Dropdown.OptionData();
                        option2.text = labObjTable.showName + "/" + labObjTable.columns[v].strShowName;
                        dropdownLinkX.options.Add(option2);
                        dropdownLinkY.options.Add(option2);
                    }
                }
            }
        }
        else
        {
            Dropdown.OptionData optionFirst = new Dropdown.OptionData();
            optionFirst.text = "<option>";
            dropdownLinkX.options.Add(optionFirst);
            dropdownLinkY.options.Add(optionFirst);

            for (int j2 = 0; j2 < LabProgram.BLs.Count; j2++)
            {
                Dropdown.OptionData option2 = new Dropdown.OptionData();
                option2.text = LabProgram.BLs[j2].name;
                dropdownLinkX.options.Add(option2);
                dropdownLinkY.options.Add(option2);
            }
        }

        // Restores the stored link by matching option text. If nothing matches, the choice stays
        // at 0, the "无" entry. For example, an empty strNameX saved from a "无" choice falls back
        // here.
        dropdownLinkX.value = 0;
        for (int k = 0; k < dropdownLinkX.options.Count; k++)
        {
            if (dropdownLinkX.options[k].text == curves[i].strNameX)
            {
                dropdownLinkX.value = k;
                break;
            }
        }

        dropdownLinkY.value = 0;
        for (int k = 0; k < dropdownLinkY.options.Count; k++)
        {
            if (dropdownLinkY.options[k].text == curves[i].strNameY)
            {
                dropdownLinkY.value = k;
                break;
            }
        }

        toggleIsAbsX.isOn = curves[i].isAbsX;
        toggleIsAbsY.isOn = curves[i].isAbsY;

        // Dots, Line and Bar map to 0, 1 and 2, the same mapping Add and Modify use in reverse. An
        // unknown string leaves the dropdown as it was.
        if (curves[i].strDrawType == "Dots")
        {
            dropdownDrawType.value = 0;
        }
        else if (curves[i].strDrawType == "Line")
        {
            dropdownDrawType.value = 1;
        }
        else if (curves[i].strDrawType == "Bar")
        {
            dropdownDrawType.value = 2;
        }

        imageDrawColor.color = curves[i].colFront;
    }

    /// <summary>
    /// Walks every row: the matching one becomes the selection and gets the orange highlight, and
    /// all others are reset to grey. index is the row's child position, which is also its position
    /// in curves.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SelectGme(GameObject gme)
    {
        isSelectingGme = true;
        for (int i = 0; i < gmeContent.transform.childCount; i++)
        {
            if (gmeContent.transform.GetChild(i).gameObject == gme)
            {
                index = i;
                gme.GetComponent<Image>().color = new Color(249 / 255f, 199 / 255f, 156 / 255f);
                SetSelectedIndex(i);
            }
            else
            {
                gmeContent.transform.GetChild(i).gameObject.GetComponent<Image>().color = new Color(238 / 255f, 238 / 255f, 238 / 255f);
            }
        }
        isSelectingGme = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonAddClick()
    {
        // isModified is raised by Add, Delete and Modify, but only when Modify has a valid
        // selection.
        isModified = true;

        // The new curve is built from whatever the per-curve editor currently shows. A "无" link is
        // stored as an empty string, so SetSelectedIndex maps it back to 0.
        LabObjectCurve.Curve curve = new LabObjectCurve.Curve();
        curve.strShowName = inputFieldOneName.text;

        if (dropdownDataSource.value == 0)
        {
            curve.strDataSourceType = "MainProgram";
        }
        else if (dropdownDataSource.value == 1)
        {
            curve.strDataSourceType = "LabObject";
        }

        if (dropdownLinkX.options[dropdownLinkX.value].text == "无")
        {
            curve.strNameX = "";
        }
        else
        {
            curve.strNameX = dropdownLinkX.options[dropdownLinkX.value].text;
        }

        if (dropdownLinkX.options[dropdownLinkY.value].text == "无")
        {
            curve.strNameY = "";
        }
        else
        {
            curve.strNameY = dropdownLinkX.options[dropdownLinkY.value].text;
        }

        curve.isAbsX = toggleIsAbsX.isOn;
        curve.isAbsY = toggleIsAbsY.isOn;

        if (dropdownDrawType.value == 0)
        {
            curve.strDrawType = "Dots";
        }
        else if (dropdownDrawType.value == 1)
        {
            curve.strDrawType = "Line";
        }
        else if (dropdownDrawType.value == 2)
        {
            curve.strDrawType = "Bar";
        }

        // An alpha below 0.01 is raised to 0.01 on both the swatch and the stored colour. For
        // example, alpha 0 becomes 0.01 with r, g and b kept.
        if (imageDrawColor.color.a < 0.01f)
        {
            imageDrawColor.color = new Color(imageDrawColor.color.r, imageDrawColor.color.g, imageDrawColor.color.b, 0.01f);
        }
        curve.colFront = imageDrawColor.color;

        // The curve is appended to curves before its row is created, so the row's child position
        // equals the curve's list position.
        curves.Add(curve);

        GameObject gme = Instantiate(Resources.Load("_PanelCurveObjectSettingLine"), new Vector3(0, 0, 0), Quaternion.identity) as GameObject;
        gme.name = "Option" + curves.Count;
        gme.transform.SetParent(gmeContent.transform);
        gme.transform.localScale = new Vector3(1, 1, 1);
        gme.GetComponent<_PanelCurveObjectSettingLine_S>().gmePanelCurveObjectSetting = this.gameObject;
        gme.transform.localPosition = new Vector3(gme.transform.localPosition.x, gme.transform.localPosition.y, 0);
        Lab3D.GetChildGameObjectByName(gme, "Text").GetComponent<Text>().text = curve.strShowName;
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(100, 19.5f * curves.Count);

        // Selecting the new row sets index to it and reloads the editor from the curve just added.
        SelectGme(gme);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonDeleteClick()
    {
        // The guard also covers index -1, which occurs once the last curve has been deleted.
        if (index < 0 || index >= curves.Count)
        {
            return;
        }

        isModified = true;
        curves.RemoveAt(index);
        // DestroyImmediate removes the row at once, so GetChild(index) below already sees the
        // remaining rows shifted down.
        DestroyImmediate(gmeContent.transform.GetChild(index).gameObject);

        // When the last row is deleted, the selection moves to the new last row. For example, with
        // 3 curves, deleting index 2 leaves 2 curves and selects index 1. Deleting the only curve
        // gives -1, so nothing is selected and the editor keeps its old values.
        if (index >= curves.Count)
        {
            index = curves.Count - 1;
        }

        if (index >= 0)
        {
            SelectGme(gmeContent.transform.GetChild(index).gameObject);
        }
        gmeContent.GetComponent<RectTransform>().sizeDelta = new Vector2(98, 19.5f * curves.Count);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonModifyClick()
    {
        if (index >= 0 && index < curves.Count)
        {
            isModified = true;

            curves[index].strShowName = inputFieldOneName.text;
            if (dropdownDataSource.value == 0)
            {
                curves[index].strDataSourceType = "MainProgram";
            }
            else if (dropdownDataSource.value == 1)
            {
                curves[index].strDataSourceType = "LabObject";
            }

            if (dropdownLinkX.options[dropdownLinkX.value].text == "无")
            {
                curves[index].strNameX = "";
            }
            else
            {
                curves[index].strNameX = dropdownLinkX.options[dropdownLinkX.value].text;
            }

            if (dropdownLinkX.options[dropdownLinkY.value].text == "无")
            {
                curves[index].strNameY = "";
            }
            else
            {
                curves[index].strNameY = dropdownLinkX.options[dropdownLinkY.value].text;
            }

            curves[index].isAbsX = toggleIsAbsX.isOn;
            curves[index].isAbsY = toggleIsAbsY.isOn;

            if (dropdownDrawType.value == 0)
            {
                curves[index].strDrawType = "Dots";
            }
            else if (dropdownDrawType.value == 1)
            {
                curves[index].strDrawType = "Line";
            }
            else if (dropdownDrawType.value == 2)
            {
                curves[index].strDrawType = "Bar";
            }

            if (imageDrawColor.color.a < 0.01f)
            {
                imageDrawColor.color = new Color(imageDrawColor.color.r, imageDrawColor.color.g, imageDrawColor.color.b, 0.01f);
            }
            curves[index].colFront = imageDrawColor.color;

            // The row label is updated directly, because rows are not rebuilt from curves after a
            // change.
            Lab3D.GetChildGameObjectByName(gmeContent.transform.GetChild(index).gameObject, "Text").GetComponent<Text>().text = inputFieldOneName.text;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonApply()
    {
        // A name already used by any other lab object stops the whole apply before anything is
        // written, and the message box is tied to the name field.
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObjCurve && inputCurveName.text == Lab3D.labObjs[i].showName)
            {
                Lab3D.ShowMessageBox("错误", "你所输入的名称与其他对象名称重复。", 0, inputCurveName);
                return;
            }
        }

        labObjCurve.showName = inputCurveName.text;
        labObjCurve.strX = inputFieldStrX.text;
        labObjCurve.strY = inputFieldStrY.text;

        // A failed TryParse sets v to 0, so the message shows for any unparsable text and that
        // scale keeps its old value. The rest of the apply still runs.
        float v = 0;
        if (float.TryParse(inputFieldScaleX.text, out v))
        {
            labObjCurve.dScaleX = v;
        }
        else if (v <= 0)
        {
            Lab3D.ShowMessageBox("错误", "输入的参数X有误。", 0, inputFieldScaleX);
        }

        if (float.TryParse(inputFieldScaleY.text, out v))
        {
            labObjCurve.dScaleY = v;
        }
        else if (v <= 0)
        {
            Lab3D.ShowMessageBox("错误", "输入的参数Y缩放有误。", 0, inputFieldScaleY);
        }

        // The same 0.01 alpha floor used for curve colours is applied to the background and front
        // colours before they are stored.
        if (imageBGColor.color.a < 0.01f)
        {
            imageBGColor.color = new Color(imageBGColor.color.r, imageBGColor.color.g, imageBGColor.color.b, 0.01f);
        }

        if (imageFrontColor.color.a < 0.01f)
        {
            imageFrontColor.color = new Color(imageFrontColor.color.r, imageFrontColor.color.g, imageFrontColor.color.b, 0.01f);
        }

        labObjCurve.colBG = imageBGColor.color;
        labObjCurve.colFront = imageFrontColor.color;
        labObjCurve.isShowGrid = toggleIsDrawLine.isOn;
        labObjCurve.isShowSubGrid = toggleIsDrawSubLine.isOn;
        labObjCurve.isAuto = toggleIsAutoRecord.isOn;
        labObjCurve.fScale = sliderScale.value;

        if (dropdownListShow.value == 0)
        {
            labObjCurve.strShowWhere = "Center";
        }
        else if (dropdownListShow.value == 1)
        {
            labObjCurve.strShowWhere = "Left";
        }
        else if (dropdownListShow.value == 2)
        {
            labObjCurve.strShowWhere = "Right";
        }
        else if (dropdownListShow.value == 3)
        {
            labObjCurve.strShowWhere = "Window";
        }
        else if (dropdownListShow.value == 4)
        {
            labObjCurve.strShowWhere = "Gizmo";
        }

        // The object's list is emptied and refilled from the panel's list, so curves added or
        // deleted here take effect only at this point.
        labObjCurve.curves.Clear();
        for (int i = 0; i < curves.Count; i++)
        {
            labObjCurve.curves.Add(curves[i]);
        }

        // Start on the curve object's _PanelCurveObject_S component is called directly, so it runs
        // again with the values just written.
        gmePanelCurveObject.GetComponent<_PanelCurveObject_S>().Start();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonOKClick()
    {
        OnButtonApply();
        // The panel stays open when the name check in OnButtonApply stopped the apply.
        if (!IsNameTakenByOther())
        {
            Destroy(this.gameObject);
        }
    }

    /// <summary>
    /// Repeats the name test at the top of OnButtonApply. It returns true when any lab object other
    /// than this one already has the typed name.
    /// </summary>
    private bool IsNameTakenByOther()
    {
        for (int i = 0; i < Lab3D.labObjs.Count; i++)
        {
            if (Lab3D.labObjs[i] != labObjCurve && inputCurveName.text == Lab3D.labObjs[i].showName)
            {
                return true;
            }
        }
        return false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnButtonCancelClick()
    {
    }

    /// <summary>
    /// Opens the colour picker for one swatch. It opens nothing if CanvasUI already has a child
    /// whose name starts with "_ObjColorRead". The picker receives the swatch's current colour and
    /// the swatch's GameObject as gmeReturn.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void SetColor(Image image)
    {
        GameObject gmeCanvasUI = GameObject.Find("CanvasUI");
        GameObject gmePanelColor = Lab3D.GetChildGameObjectStartsWith(gmeCanvasUI, "_ObjColorRead");
        if (gmePanelColor != null)
        {
            return;
        }

        Lab3D.lastSelectedGmeObjName = null;
        gmePanelColor = Instantiate(Resources.Load("Prefab/_PanelColor"), Vector3.zero, Quaternion.identity) as GameObject;
        gmePanelColor.transform.SetParent(gmeCanvasUI.transform);
        // Each axis is scaled by PanelFormScaleBase / PanelFormScale; for example, a base of 1 and
        // a scale of 2 give 0.5.
        gmePanelColor.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);

        RectTransform rt = gmePanelColor.GetComponent<RectTransform>();
        Rect rtCanvasUI = gmeCanvasUI.GetComponent<RectTransform>().rect;
        // An anchored x of minus half the canvas width places the picker left of the canvas
        // centre; for example, a width of 1600 gives -800.
        rt.anchoredPosition = new Vector2(-rtCanvasUI.width / 2, 0);

        gmePanelColor.GetComponent<_ColorSetting_S>().color = image.color;
        gmePanelColor.GetComponent<_ColorSetting_S>().gmeReturn = image.gameObject;

        // In 3D or VR camera modes the local z is reset to 0, so the picker lies in the canvas
        // plane.
        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            gmePanelColor.transform.localPosition = new Vector3(gmePanelColor.transform.localPosition.x, gmePanelColor.transform.localPosition.y, 0);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageBGColorDown()
    {
        SetColor(imageBGColor);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageFrontColorDown()
    {
        SetColor(imageFrontColor);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void OnImageDrawColorDown()
    {
        SetColor(imageDrawColor);
    }

    public GameObject gmePanelLayer;
    public InputField inputCurveName;
    public InputField inputFieldStrX;
    public InputField inputFieldStrY;
    public InputField inputFieldScaleX;
    public InputField inputFieldScaleY;
    public Image imageBGColor;
    public Image imageFrontColor;
    public Toggle toggleIsDrawLine;
    public Toggle toggleIsDrawSubLine;
    public Toggle toggleIsAutoRecord;
    public Slider sliderScale;
    public InputField inputFieldOneName;
    public Dropdown dropdownDataSource;
    public Dropdown dropdownLinkX;
    public Dropdown dropdownLinkY;
    public Toggle toggleIsAbsX;
    public Toggle toggleIsAbsY;
    public Dropdown dropdownDrawType;
    public Image imageDrawColor;
    public GameObject gmeContent;
    public Dropdown dropdownListShow;
    /// <summary>
    /// labObjCurve is the curve object being edited, resolved in Start. OnButtonApply writes all
    /// results to it.
    /// </summary>
    public LabObjectCurve labObjCurve;
    public GameObject gmePanelCurveObject;
    /// <summary>
    /// curves is the working list behind the rows; row i in gmeContent shows curves[i].
    /// </summary>
    public List<LabObjectCurve.Curve> curves = new List<LabObjectCurve.Curve>();
    /// <summary>
    /// index is the selected row and curve position. It starts at 0, is set by SelectGme, and
    /// becomes -1 after the last curve is deleted.
    /// </summary>
    int index;
    /// <summary>
    /// isSelectingGme is true only while SelectGme is running.
    /// </summary>
    bool isSelectingGme;
    bool isModified;
}
