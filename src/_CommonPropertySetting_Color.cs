/*
 * Opens a color-setting panel for the child "Image" of this object and keeps only one such panel
 * under PanelColorPicker at a time. The new panel is seeded with the Image's current color and
 * given the Image as its return target. On OK the panel writes the chosen color back to it. Slider
 * changes only flag the parent property window for an update.
 */
using UnityEngine;
using UnityEngine.UI;

public class _CommonPropertySetting_Color : MonoBehaviour {
    //对象属性设置YQSZ的父窗体
    public GameObject gmeParentCPS;

    //图片对象拾取颜色的按钮点击事件
    public void OnImageColorDown()
    {
        GameObject gmePanelColorPicker = GameObject.Find("PanelColorPicker");
        GameObject gmePanelSetColor = Lab3D.GetChildGameObjectStartsWith(gmePanelColorPicker, "PanelSetColor");
        GameObject gmeChild = Lab3D.GetChildGameObjectStartsWith(base.gameObject, "Image");
        Rect rect;

        // An existing PanelSetColor means a picker is already open, so no second one is created.
        if (gmePanelSetColor != null)
        {
            return;
        }

        Lab3D.lastSelectedGmeObjName = null;
        gmePanelSetColor = GameObject.Instantiate(Resources.Load("Prefab/PanelSetColor"), Vector3.zero, Quaternion.identity) as GameObject;
        gmePanelSetColor.transform.SetParent(gmePanelColorPicker.transform);
        // Scales by the inverse of the form scale ratio, e.g. a PanelFormScale twice
        // PanelFormScaleBase gives 0.5, so the panel keeps a steady size.
        gmePanelSetColor.transform.localScale = new Vector3(Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale, Lab3D.PanelFormScaleBase / Lab3D.PanelFormScale);
        rect = gmePanelColorPicker.GetComponent<RectTransform>().rect;
        // Shifts the panel left by half the picker's width.
        gmePanelSetColor.GetComponent<RectTransform>().anchoredPosition = new Vector2(-rect.width / 2, 0);
        // Safe to set after Instantiate because _ColorSetting_S.Start runs later, before its first
        // Update, and then reads these values.
        gmePanelSetColor.GetComponent<_ColorSetting_S>().color = gmeChild.GetComponent<Image>().color;
        gmePanelSetColor.GetComponent<_ColorSetting_S>().gmeReturn = gmeChild.gameObject;

        if (CameraMain_S.Is3D || CameraMain_S.IsVR)
        {
            // In 3D or VR only local z is reset to 0, so the panel lies in the picker's plane.
            gmePanelSetColor.transform.localPosition = new Vector3(gmePanelSetColor.transform.localPosition.x, gmePanelSetColor.transform.localPosition.y, 0);
        }
    }

    //图片对象显示滚动滑块时的属性设置值改变事件
    public void OnSliderChanged()
    {
        if (gmeParentCPS != null)
        {
            gmeParentCPS.GetComponent<_CommonPropertySetting_S>().isNeedUpdate = true;
        }
    }
}
