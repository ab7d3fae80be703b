using UnityEngine;

public partial class CameraMain_S : MonoBehaviour
{
    public GameObject gmePanelPopMenu_VR, gmePanelPopMenu_nor;
    public static string NowShowModel { get { return Lab3D.showModel; } }
    private Vector3 vctCameraMainPosition_Before_Zoom_By_Touch, RayCastPoint, RayCastPointToPosition, oldPositionUsedByMove, MTQPosition, MTQDistance, LefeLow;

    /// <summary>
    /// Opens the colour editor (Prefab/PanelSetColor) under PanelColorPicker, as
    /// _CommonPropertySetting_Color does: it starts from col and writes the chosen colour back to
    /// gmeReturn on OK. A second call while it is open does nothing.
    /// </summary>
    public void ShowColorBox(GameObject gmeReturn, Color col)
    {
        GameObject gmePanelColorPicker = GameObject.Find("PanelColorPicker");
        if (Lab3D.GetChildGameObjectStartsWith(gmePanelColorPicker, "PanelSetColor") != null)
        {
            return;
        }
        Lab3D.lastSelectedGmeObjName = null;
        GameObject gmePanelSetColor = GameObject.Instantiate(Resources.Load("Prefab/PanelSetColor"), Vector3.zero, Quaternion.identity) as GameObject;
        gmePanelSetColor.transform.SetParent(gmePanelColorPicker.transform);
        gmePanelSetColor.transform.localScale = Vector3.one * (Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        gmePanelSetColor.GetComponent<RectTransform>().anchoredPosition = new Vector2(-gmePanelColorPicker.GetComponent<RectTransform>().rect.width / 2, 0);
        gmePanelSetColor.GetComponent<_ColorSetting_S>().color = col;
        gmePanelSetColor.GetComponent<_ColorSetting_S>().gmeReturn = gmeReturn;
        if (Is3D || IsVR)
        {
            gmePanelSetColor.transform.localPosition = new Vector3(gmePanelSetColor.transform.localPosition.x, gmePanelSetColor.transform.localPosition.y, 0);
        }
    }
}
