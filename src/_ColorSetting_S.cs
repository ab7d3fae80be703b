/*
 * Holds one editable color and keeps it in step with four RGBA sliders and a preview Image. The
 * color changes when a slider moves or a preset button is clicked. OK copies the color to the
 * gmeReturn Image and destroys the panel. The isCanSlider flag stops slider callbacks from
 * overwriting the color while code is setting the slider values itself; Update turns the flag back
 * on each frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class _ColorSetting_S : MonoBehaviour
{
    //被修改颜色
    public Color color;

    //颜色控制区背景颜色设置面板
    public GameObject gmePanelColor;

    //颜色滑动输入
    public Slider sliderR;
    public Slider sliderG;
    public Slider sliderB;
    public Slider sliderA;

    //颜色回退区
    public GameObject gmeReturn;

    //场景设置文件
    LabObject labObj;

    /// <summary>
    /// Starts false and is only set true in Update, so slider callbacks fired by the assignments in
    /// Start (before the first Update) are ignored.
    /// </summary>
    bool isCanSlider;

    // Use this for initialization
    void Start()
    {
        sliderR.value = color.r;
        sliderG.value = color.g;
        sliderB.value = color.b;
        sliderA.value = color.a;
        //被修改颜色的区域
        gmePanelColor.GetComponent<Image>().color = color;
        labObj = Lab3D.FindLabObjectByName(Lab3D.lastSelectedGmeObjName);
    }

    private void Update()
    {
        isCanSlider = true;
    }

    public void OnSliderChanger()
    {
        // Skips rebuilding while Refresh is pushing values. Each slider assignment can fire this
        // callback, and reading all four sliders halfway through would mix the new red with the
        // old green, blue and alpha.
        if (!isCanSlider)
        {
            return;
        }
        color = new Color(sliderR.value, sliderG.value, sliderB.value, sliderA.value);
        gmePanelColor.GetComponent<Image>().color = color;
    }

    /// <summary>
    /// Pushes color out to the sliders and preview. isCanSlider stays false for the rest of this
    /// frame, so only user moves after the next Update change the color.
    /// </summary>
    private void Refresh()
    {
        isCanSlider = false;
        sliderR.value = color.r;
        sliderG.value = color.g;
        sliderB.value = color.b;
        sliderA.value = color.a;
        gmePanelColor.GetComponent<Image>().color = color;
    }

    public void OnButtonOkClick()
    {
        // gmeReturn is optional; without it OK just closes the panel.
        if (gmeReturn != null)
        {
            gmeReturn.GetComponent<Image>().color = color;
        }
        // Destroys the whole panel object, so nothing is returned when the panel closes by any
        // other path.
        Destroy(gameObject);
    }

    /// <summary>
    /// Presets give each channel on a 0–255 scale divided by 255 to fit Color's 0–1 range, e.g.
    /// 192f/255 ≈ 0.753, with alpha always 1. Each preset calls Refresh so the sliders and preview
    /// follow.
    /// </summary>
    public void OnColorButton1_1Click()
    {
        color = new Color(255f / 255, 255f / 255, 255f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton1_2Click()
    {
        color = new Color(204f / 255, 204f / 255, 204f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton1_3Click()
    {
        color = new Color(153f / 255, 153f / 255, 153f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton1_4Click()
    {
        color = new Color(192f / 255, 0f / 255, 0f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton1_5Click()
    {
        color = new Color(255f / 255, 192f / 255, 0f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton1_6Click()
    {
        color = new Color(146f / 255, 208f / 255, 80f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton1_7Click()
    {
        color = new Color(0f / 255, 176f / 255, 240f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton1_8Click()
    {
        color = new Color(0f / 255, 32f / 255, 96f / 255, 255f / 255);
        Refresh();
    }

    /// <summary>
    /// Second row of presets, built the same way as the first.
    /// </summary>
    public void OnColorButton2_1Click()
    {
        color = new Color(0f / 255, 0f / 255, 0f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton2_2Click()
    {
        color = new Color(51f / 255, 51f / 255, 51f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton2_3Click()
    {
        color = new Color(102f / 255, 102f / 255, 102f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton2_4Click()
    {
        color = new Color(255f / 255, 0f / 255, 0f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton2_5Click()
    {
        color = new Color(255f / 255, 255f / 255, 0f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton2_6Click()
    {
        color = new Color(0f / 255, 176f / 255, 80f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton2_7Click()
    {
        color = new Color(0f / 255, 112f / 255, 192f / 255, 255f / 255);
        Refresh();
    }
    public void OnColorButton2_8Click()
    {
        color = new Color(112f / 255, 48f / 255, 160f / 255, 255f / 255);
        Refresh();
    }
}
